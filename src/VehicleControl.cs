using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kit's vehicle controller. VehicleControlInput and ReachDestinationAI drive it through its
/// methods each physics step; ShowCarStats reads its speed, gear, rpm and boost.
/// </summary>
[AddComponentMenu("PRIBENIX Vehicle Physics 2.0/Vehicle Movement/VehicleControl")]
public class VehicleControl : MonoBehaviour
{
    public List<AxleInfo> axleInfos = new List<AxleInfo> ();
    public GearBox Transmission;
    public float maxMotorTorque = 400f;
    public float maxSteeringAngle = 30f;
    public float maxBrakeTorque = 1500f;

    [Tooltip("top speed of each gear in mph; the automatic box shifts up past it")]
    public float[] gearSpeeds = { 20f, 40f, 60f, 85f, 120f };
    public float[] gearRatios = { 3.6f, 2.2f, 1.5f, 1.1f, 0.9f };
    public bool skipFirstGear;
    [Tooltip("seconds a gear change takes")]
    public float shiftTime = 0.3f;
    public float idleRPM = 800f;
    public float maxRPM = 7000f;

    [Tooltip("percent of boost left")]
    public float boostLeft = 100f;
    public float boostForce = 8000f;
    [Tooltip("percent of boost used a second")]
    public float boostUse = 25f;

    [HideInInspector] public float throttle;
    [HideInInspector] public int m_currentGear;
    [HideInInspector] public float m_currentSpeed;
    [HideInInspector] public float m_engineRPM;
    [HideInInspector] public bool Shifting;

    bool movementDisabled;
    float shiftTimer;

    protected virtual void FixedUpdate ()
    {
        m_currentSpeed = GetComponent<Rigidbody> ().velocity.magnitude * 2.237f;

        float wheelRPM = 0f;
        int wheels = 0;
        foreach (AxleInfo axle in axleInfos)
        {
            if (axle.motor)
            {
                wheelRPM += axle.leftWheel.rpm + axle.rightWheel.rpm;
                wheels += 2;
            }
        }
        if (wheels > 0)
            wheelRPM /= wheels;
        m_engineRPM = Mathf.Round (Mathf.Clamp (idleRPM + Mathf.Abs (wheelRPM) * gearRatios [m_currentGear], idleRPM, maxRPM));

        shiftTimer -= Time.deltaTime;
        Shifting = shiftTimer > 0f;
    }

    /// <summary>
    /// Throttle -1..1 drives the motor wheels (below 0 brakes and then reverses); steer -1..1 turns
    /// the steering wheels.
    /// </summary>
    public void HandleMotor (float throttle, float steer)
    {
        this.throttle = throttle;
        float torque = movementDisabled ? 0f : throttle * maxMotorTorque;
        foreach (AxleInfo axle in axleInfos)
        {
            if (axle.steering)
            {
                axle.leftWheel.steerAngle = steer * maxSteeringAngle;
                axle.rightWheel.steerAngle = steer * maxSteeringAngle;
            }
            if (axle.motor)
            {
                axle.leftWheel.motorTorque = torque;
                axle.rightWheel.motorTorque = torque;
            }
        }
    }

    public void Braking (bool braking)
    {
        foreach (AxleInfo axle in axleInfos)
        {
            axle.leftWheel.brakeTorque = braking ? maxBrakeTorque : 0f;
            axle.rightWheel.brakeTorque = braking ? maxBrakeTorque : 0f;
        }
    }

    /// <summary>
    /// The automatic box picks the gear by speed; the manual one shifts by the two flags.
    /// </summary>
    public void GearShifting (bool shiftUp, bool shiftDown)
    {
        int lowest = skipFirstGear ? 1 : 0;
        int gear = m_currentGear;
        if (Transmission == GearBox.Automatic)
        {
            gear = lowest;
            while (gear < gearSpeeds.Length - 1 && m_currentSpeed > gearSpeeds [gear])
                gear++;
        }
        else
        {
            if (shiftUp)
                gear++;
            if (shiftDown)
                gear--;
            gear = Mathf.Clamp (gear, lowest, gearSpeeds.Length - 1);
        }
        if (gear != m_currentGear)
        {
            m_currentGear = gear;
            shiftTimer = shiftTime;
            Shifting = true;
        }
    }

    /// <summary>Pushes the car forward while boost is left, using it up.</summary>
    public void Boosting (bool boosting)
    {
        if (boosting && boostLeft > 0f)
        {
            GetComponent<Rigidbody> ().AddForce (transform.forward * boostForce);
            boostLeft = Mathf.Max (0f, boostLeft - boostUse * Time.deltaTime);
        }
    }

    /// <summary>Sets the car back on its wheels, facing the way it faced, a little above the ground.</summary>
    public void FlipCar ()
    {
        transform.rotation = Quaternion.Euler (0f, transform.eulerAngles.y, 0f);
        transform.position += Vector3.up;
        GetComponent<Rigidbody> ().velocity = Vector3.zero;
        GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
    }

    /// <summary>
    /// While the car lies on its side or roof (80 to 280 degrees of roll) the wheels get no drive.
    /// </summary>
    public void DisableMovement (float acceleration)
    {
        float roll = transform.localEulerAngles.z;
        movementDisabled = acceleration != 0f && roll > 80f && roll < 280f;
    }

    public string DisplayGearState ()
    {
        return throttle < 0f ? "R" : (m_currentGear + 1).ToString ();
    }
}
