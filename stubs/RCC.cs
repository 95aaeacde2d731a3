// Stand-in for Realistic Car Controller (vehicle physics; not rebuilt): the engine state, the steering
// helper's strength, and an AI that drives the car straight at its target.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed = 160f;
    public float brakeInput;
    public bool engineRunning;
    public float steeringHelperStrength;

    public void KillOrStartEngine() { engineRunning = !engineRunning; }
    public void StartEngine() { engineRunning = true; }
    public void KillEngine() { engineRunning = false; }
    /// <summary>Puts the car upright, keeping its heading.</summary>
    public void RestartCar() { transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0); }
}

public class RCC_AICarController : MonoBehaviour
{
    public enum AIType { FollowWaypoints, ChasePlayer }
    public AIType _AIType;
    public Transform targetChase;
    /// <summary>How near the car drives to its target before it waits.</summary>
    public float stopDistance = 6f;

    void Update()
    {
        RCC_CarControllerV3 car = GetComponent<RCC_CarControllerV3>();
        if (targetChase == null || !car.engineRunning || car.brakeInput > 0) return;
        Vector3 toTarget = targetChase.position - transform.position;
        toTarget.y = 0;
        if (toTarget.magnitude <= stopDistance) return;
        transform.rotation = Quaternion.LookRotation(toTarget);
        transform.position += toTarget.normalized * car.maxspeed / 36f * Time.deltaTime;
    }
}

public static class RCC_Customization
{
    public static void SetSHStrength(RCC_CarControllerV3 car, float strength) { car.steeringHelperStrength = strength; }
}
