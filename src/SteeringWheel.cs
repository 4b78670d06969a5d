using UnityEngine;

/// <summary>
/// The on-screen steering wheel. A touch that starts on the wheel turns it as it drags sideways, a
/// pixel a degree; let go, it springs back to the centre. Its angle is the car's steering.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
    public float maximumSteeringAngle = 200f;
    // Degrees a second back to the centre once let go.
    public float wheelReleasedSpeed = 350f;
    // Screen pixels around the wheel's centre that take hold of it.
    public float radius = 150f;

    float wheelAngle;
    int fingerId = -1;

    void Update ()
    {
        bool held = false;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && Vector3.Distance (touch.position, new Vector3 (transform.position.x, transform.position.y, 0f)) <= radius)
                fingerId = touch.fingerId;
            if (touch.fingerId != fingerId || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                continue;
            held = true;
            wheelAngle = Mathf.Clamp (wheelAngle + touch.deltaPosition.x, -maximumSteeringAngle, maximumSteeringAngle);
        }
        if (!held)
        {
            fingerId = -1;
            wheelAngle = Mathf.MoveTowards (wheelAngle, 0f, wheelReleasedSpeed * Time.deltaTime);
        }
        transform.localEulerAngles = new Vector3 (0f, 0f, -wheelAngle);
    }

    /// <summary>The steering, -1 (full left) to 1 (full right).</summary>
    public float GetClampedValue ()
    {
        return wheelAngle / maximumSteeringAngle;
    }
}
