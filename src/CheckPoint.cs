/*
 * Tells the game manager once when the player's car enters this trigger, then destroys this
 * checkpoint.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.gameObject == GameMgr.Instance.playerCarController.gameObject)
        {
            GameMgr.Instance.CheckPoint();
            Destroy(gameObject);
        }       
    }
}
