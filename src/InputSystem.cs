/*
 * Hands the held race buttons to the car controller each frame while enabled (gas and brake 0 or
 * 1, steering -1, 0 or 1), and shows the control layout that the settings pick.
 */
using UnityEngine;

public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;
    public RCC_CarControllerV3 carController;
    public bool gas;
    public bool left;
    public bool right;

    // One group of GameView's buttons per layout: 0 G, 1 A1, 2 W.
    public GameObject[] controllers;

    private bool brake;

    void Awake()
    {
        inputSystem = this;
    }

    void Update()
    {
        carController.gasInput = gas ? 1 : 0;
        carController.brakeInput = brake ? 1 : 0;
        carController.steerInput = (right ? 1 : 0) - (left ? 1 : 0);
    }

    public void Brake(bool flag)
    {
        brake = flag;
    }

    public void SwitchController(int type)
    {
        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].SetActive(i == type);
        }
    }
}
