/*
 * Finds its spawn point and checkpoints among named children in Awake; passTime is just a stored
 * value.
 */
using UnityEngine;

public class Level : MonoBehaviour {
    public Transform spawnPoint;
    public CheckPoint[] checkPoints;
    public float passTime;//通过关卡所用的时间
    // Use this for initialization
    void Awake () {
        spawnPoint = transform.FindChild("SpawnPoint");
        checkPoints = transform.FindChild("CheckPoints").GetComponentsInChildren<CheckPoint>();
    }
}
