/*
 * Reads the Unity input axes and keys each physics step and forwards them to the VehicleControl on
 * the same object, but only when ControlType is Keyboard. Start caches that VehicleControl and, if
 * present, a VehicleDamageController. Each step runs flipping, movement disabling, repair, gear
 * shifts, boost, motor and brakes in that order. While the car reports shifting with positive
 * throttle in a driving gear, the motor gets a fixed 0.165 in place of the Vertical axis.
 */
using UnityEngine;

[AddComponentMenu("SPB Vehicle Physics 2.0/Vehicle Movement/VehicleControlInput")]
[RequireComponent(typeof (VehicleControl))]
public class VehicleControlInput : MonoBehaviour
{
    private VehicleControl car;
    private VehicleDamageController damageController;

    [Header("Input Keys")]
    public KeyCode upKey = KeyCode.RightShift;
    public KeyCode downKey = KeyCode.LeftShift;
    public KeyCode FlipKey = KeyCode.Tab;
    public KeyCode RepairKey = KeyCode.Backspace;
    public KeyCode BoostKey = KeyCode.LeftControl;

    public Controls ControlType;
    [HideInInspector]
    public float steeringAngle;

    // Use this for initialization
    private void Start()
    {
        //Damage
        if (GetComponent<VehicleDamageController>())
        {
            // Stays null when no damage controller exists, which is why repair input is guarded
            // later.
            damageController = GetComponent<VehicleDamageController>();
        }

        car = GetComponent<VehicleControl>();
    }

    private void FixedUpdate()
    {
        if (ControlType == Controls.Keyboard)
        {
            // With Mobile selected this component sends nothing to the car.
            KeyBoardControls();
        }
    }

    void KeyBoardControls()
    {
        steeringAngle = Input.GetAxis("Horizontal");
        float acceleration = Input.GetAxis("Vertical");
        float handbrake = Input.GetAxis("Horizontal");

        bool braking = Input.GetButton("Jump"); //Set Default As A Space Bar

        //Flipcar
        bool flipCar = Input.GetKeyDown(FlipKey);

        //Repair
        bool repair = Input.GetKey(RepairKey);

        if (flipCar)
        {
            car.FlipCar();
        }

        // Called every step whether or not a flip happened, with the raw Vertical value.
        car.DisableMovement(acceleration); //If the car Flipped 

        if (damageController != null)
        {
            damageController.Repair(repair);
        }

        //Gear shifting keys
        bool gearShiftUp = Input.GetKeyDown(upKey);
        // Shifts use GetKeyDown, so holding a key shifts once per press, while boost and repair
        // use GetKey and act on every step the key is held.
        bool gearShiftDown = Input.GetKeyDown(downKey);

        //Will the player boost
        bool boosting = Input.GetKey(BoostKey);

        //Torgue, this is shifting torque
        float torgue = car.Shifting && car.throttle > 0f && (car.skipFirstGear ? car.m_currentGear > 0 : car.m_currentGear >= 0) ? 0.165f : acceleration;

        //Gearing
        car.GearShifting(gearShiftUp, gearShiftDown);

        //Boost
        car.Boosting(boosting);

        //Driving
        car.HandleMotor(torgue, handbrake);

        //Brakes
        car.Braking(braking);
    }
}
