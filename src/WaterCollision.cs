using UnityEngine;

public class WaterCollision : MonoBehaviour {

    private void OnTriggerEnter(Collider col)
    {
        if(col.transform.root.gameObject == GameMgr.Instance.playerCarControll.gameObject)
        {
            GameMgr.Instance.GameOver();
        }
    }
}
