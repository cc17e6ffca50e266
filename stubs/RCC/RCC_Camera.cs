// Stand-in for the RCC asset's chase camera: the settings the game reads and writes, and
// ChangeCamera cycling TPS, FPS and WHEEL.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera Instance;

    public enum CameraMode { TPS, FPS, WHEEL }

    public Camera cam;
    public Transform playerCar;
    public float height;
    public float distance;
    public CameraMode cameraMode;
    public float maximumFOV = 70;
    public float speedf = 150;

    void Awake()
    {
        Instance = this;
    }

    public void ChangeCamera()
    {
        cameraMode = cameraMode == CameraMode.WHEEL ? CameraMode.TPS : cameraMode + 1;
    }
}
