using UnityEngine;

/// <summary>
/// Car 1's controller on "Vehicl". While enabled, each physics step it holds the centre of mass at
/// centerOfGravity and drives the wheels from the on-screen controls (accelerator forward, brake
/// back) and the steering wheel, with no drive the way it moves at or above maxSpeed. The damage
/// controllers and the garage set both values.
/// </summary>
public class CarControlCSNew : VehicleControl
{
    public Vector3 centerOfGravity = new Vector3 (0f, -0.3f, 0f);
    [Tooltip("top speed in km/h")]
    public float maxSpeed = 70f;

    protected override void FixedUpdate ()
    {
        base.FixedUpdate ();
        GetComponent<Rigidbody> ().centerOfMass = centerOfGravity;

        // Hidden controls give no input.
        UICarInput controls = FindObjectOfType<UICarInput> ();
        SteeringWheel wheel = FindObjectOfType<SteeringWheel> ();
        float drive = controls ? controls.LeverPressed - controls.LeftPressed : 0f;
        // The limit cuts drive the way the car moves; the brake pedal still works.
        Vector3 velocity = GetComponent<Rigidbody> ().velocity;
        if (velocity.magnitude * 3.6f >= maxSpeed && drive * Vector3.Dot (velocity, transform.forward) > 0f)
            drive = 0f;
        HandleMotor (drive, wheel && wheel.enabled ? wheel.GetClampedValue () : 0f);
        Braking (controls && controls.handBreaked == 1);
    }
}
