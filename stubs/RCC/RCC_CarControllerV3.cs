// Stand-in for the RCC asset's car controller: the tuning and inputs the game sets, a plain speed
// model (CurrentSpeed, driftingNow) and the timed gear change.
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public Rigidbody rigid;
    public Transform carHead;
    public GameObject Flame1;
    public GameObject Flame2;
    public AudioSource NOSSound;
    public AudioSource engineSoundOn;
    public RCC_WheelCollider[] allWheelColliders;
    public RCC_WheelCollider RearLeftWheelCollider;

    public float maxspeed = 200;
    public float brakeTorque = 4000;
    public float engineTorque = 3000;
    public float maxEngineRPM = 7000;
    public bool semiAutomaticGear;
    public bool automaticGear;
    public int currentGear;
    public int totalGears = 6;
    public bool changingGear;
    public int direction = 1;

    public float gasInput;
    public float brakeInput;
    public float steerInput;
    public float CurrentSpeed;
    public bool driftingNow;

    // Speed in km/h: gas adds engineTorque / 100 per second, brake takes brakeTorque / 50 per
    // second, and with neither the car coasts down by 10 per second.
    void Update()
    {
        float change = -10;
        if (gasInput > 0 || brakeInput > 0)
            change = gasInput * engineTorque / 100 - brakeInput * brakeTorque / 50;
        CurrentSpeed = Mathf.Clamp(CurrentSpeed + change * Time.deltaTime, 0, maxspeed);
        driftingNow = Mathf.Abs(steerInput) > 0 && CurrentSpeed > 40;
    }

    public IEnumerator ChangingGear(int gear)
    {
        changingGear = true;
        yield return new WaitForSeconds(0.2f);
        currentGear = gear;
        direction = gear == -1 ? -1 : 1;
        changingGear = false;
    }
}
