// Stand-in for the RCC asset's wheel collider: the object the wheel touches (set by the host).
using UnityEngine;

public class RCC_WheelCollider : MonoBehaviour
{
    public GameObject HitGameObject;

    public bool isGrounded
    {
        get { return HitGameObject != null; }
    }
}
