// Stand-in for the Unity engine (UnityEngine): bodies, colliders and wheels. No physics is
// simulated: these hold the values that the scripts and the host set. Forces and torques change
// the velocities by one fixed step, as Unity applies them; the host moves the bodies.
namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public Vector3 centerOfMass;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
        public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * Time.fixedDeltaTime; }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    public struct WheelHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float forwardSlip;
        public float sidewaysSlip;
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        /// <summary>Set by the host: the wheel touches the ground with this hit.</summary>
        public bool isGrounded;
        public WheelHit groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = isGrounded ? groundHit : default(WheelHit);
            return isGrounded;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    /// <summary>What the host delivers with an OnCollisionEnter message.</summary>
    public class Collision
    {
        public ContactPoint[] contacts = new ContactPoint[0];
        public Vector3 relativeVelocity;
        public GameObject gameObject;
    }
}
