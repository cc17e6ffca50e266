/*
 * Ends the game when the player's car, matched by its root object, enters this trigger.
 */
using UnityEngine;

public class WaterCollision : MonoBehaviour {

    private void OnTriggerEnter(Collider col)
    {
        if(col.transform.root.gameObject == GameMgr.Instance.playerCarController.gameObject)
        {
            GameMgr.Instance.GameOver();
        }
    }
}
