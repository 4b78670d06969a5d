/*
 * Exercises the vehicle kit through xUnit: a four-wheel car is assembled in code, keys or an AI
 * target are set, the engine is stepped, and wheel torques, steer angles, transform and UI text
 * are checked. Car builds the rig every test shares; Front and Rear each read one wheel from the
 * steering and driven axles, and Ai puts a ReachDestinationAI on a car without keyboard input so
 * only the AI writes the wheels. Speed sets velocity directly, because several expectations depend
 * on speed rather than on torque.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitTests : EngineTest
{
    /// <summary>
    /// Axle 0 steers and axle 1 drives, which is why motor torque is read from Rear and steer angle
    /// from Front; keys false leaves out VehicleControlInput so the caller alone decides what
    /// drives the wheels.
    /// </summary>
    static VehicleControl Car(bool keys = true)
    {
        GameObject g = Make("Car");
        g.AddComponent<Rigidbody>().mass = 1000f;
        VehicleControl c = g.AddComponent<VehicleControl>();
        foreach (bool front in new[] { true, false })
            c.axleInfos.Add(new AxleInfo { leftWheel = Make("W", g).AddComponent<WheelCollider>(), rightWheel = Make("W", g).AddComponent<WheelCollider>(), steering = front, motor = !front });
        if (keys)
            g.AddComponent<VehicleControlInput>();
        return c;
    }

    static WheelCollider Front(Component c) { return c.GetComponent<VehicleControl>().axleInfos[0].leftWheel; }
    static WheelCollider Rear(Component c) { return c.GetComponent<VehicleControl>().axleInfos[1].rightWheel; }

    static ReachDestinationAI Ai(Vector3 target)
    {
        ReachDestinationAI ai = Car(false).gameObject.AddComponent<ReachDestinationAI>();
        ai.target = Make("Target").transform;
        ai.target.position = target;
        return ai;
    }

    /// <summary>
    /// Writes z velocity straight into the Rigidbody, giving gears, AI and stat displays a speed to
    /// react to without driving up to it.
    /// </summary>
    static void Speed(Component c, float z) { c.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, z); }

    [Fact]
    public void KeysDriveSteerBrakeAndBoost()
    {
        VehicleControl c = Car();
        Input.SetAxis("Vertical", 1f);
        Input.SetAxis("Horizontal", 0.5f);
        Input.SetButton("Jump", true);
        Input.SetKey(KeyCode.LeftControl, true);
        Engine.Frame();
        Assert.Equal(400f, Rear(c).motorTorque);
        Assert.Equal(0f, Front(c).motorTorque);
        Assert.Equal(15f, Front(c).steerAngle);
        Assert.Equal(0f, Rear(c).steerAngle);
        Assert.Equal(1500f, Rear(c).brakeTorque);
        // One frame of boost is expected to bring boostLeft to 99.5, checked to three decimal
        // places.
        Assert.Equal(99.5f, c.boostLeft, 3);
        Assert.True(c.GetComponent<Rigidbody>().velocity.z > 0f);
    }

    [Theory]
    [InlineData(GearBox.Manual, 1)]
    [InlineData(GearBox.Automatic, 2)]
    public void GearKeysShiftOnlyAManualBox(GearBox box, int gear)
    {
        VehicleControl c = Car();
        c.Transmission = box;
        Speed(c, 22f);
        Input.SetAxis("Vertical", 1f);
        // Each key is held for exactly one frame and then released, so every entry counts as one
        // press: up, up, then down.
        foreach (KeyCode k in new[] { KeyCode.RightShift, KeyCode.RightShift, KeyCode.LeftShift })
        {
            Input.SetKey(k, true);
            Engine.Frame();
            Input.SetKey(k, false);
        }
        // A manual box is expected to follow the presses, ending in gear 1, while an automatic box
        // ignores them and is expected in gear 2; both rows expect 66 on the driven wheel.
        Assert.Equal(gear, c.m_currentGear);
        Assert.Equal(66f, Rear(c).motorTorque, 3);
    }

    [Theory]
    [InlineData(false, 0f, 180f)]
    [InlineData(true, 400f, 0f)]
    public void OverturnedCarHasNoDriveUntilFlipped(bool flip, float torque, float roll)
    {
        VehicleControl c = Car();
        // Roll 180 lays the car on its roof with yaw 90; without Tab it keeps that pose and gets
        // no torque, with Tab it is righted, keeps yaw 90, is lifted to y 1 and drives.
        c.transform.eulerAngles = new Vector3(0f, 90f, 180f);
        Input.SetAxis("Vertical", 1f);
        Input.SetKey(KeyCode.Tab, flip);
        Engine.Frame();
        Assert.Equal(torque, Rear(c).motorTorque);
        Assert.Equal(roll, c.transform.eulerAngles.z, 2);
        Assert.Equal(90f, c.transform.eulerAngles.y, 2);
        Assert.Equal(flip ? 1f : 0f, c.transform.position.y);
    }

    [Theory]
    [InlineData(ChaseData.ChaseObject, -18f)]
    [InlineData(ChaseData.ChasePlayer, 18f)]
    public void AiDrivesTowardItsTarget(ChaseData mode, float steer)
    {
        // The player stands to the right and the target equally far to the left but 9 units up;
        // the mirrored -18 and 18 steer angles show each mode aims at its own goal and that the
        // height does not change the angle.
        GameObject player = Make("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(30f, 0f, 40f);
        ReachDestinationAI ai = Ai(new Vector3(-30f, 9f, 40f));
        ai.chaseType = mode;
        Engine.Frame();
        Assert.Equal(400f, Rear(ai).motorTorque);
        Assert.Equal(steer, Front(ai).steerAngle, 3);
    }

    [Theory]
    [InlineData(0f, -400f)]
    [InlineData(5f, 400f)]
    public void StuckAiReversesForAWhile(float speed, float torque)
    {
        ReachDestinationAI ai = Ai(new Vector3(0f, 0f, 100f));
        Speed(ai, speed);
        // 2.9 s plus 0.2 s straddles the 3 s mark: a car held at 0 m/s is expected to start
        // reversing then, a car at 5 m/s keeps driving, and 2 s later both are back to forward
        // torque.
        Engine.Run(2.9f);
        Assert.Equal(400f, Rear(ai).motorTorque);
        Engine.Run(0.2f);
        Assert.Equal(torque, Rear(ai).motorTorque);
        Engine.Run(2f);
        Assert.Equal(400f, Rear(ai).motorTorque);
    }

    [Theory]
    [InlineData(5f, true, 5f, 1500f, -400f)]
    [InlineData(5f, true, 0f, 1500f, 0f)]
    [InlineData(5f, false, 5f, 0f, 400f)]
    [InlineData(20f, true, 5f, 0f, 400f)]
    public void AiBrakesInsideStopDistanceWhenAsked(float distance, bool stay, float speed, float brake, float torque)
    {
        // 3.1 s is past the stuck delay, yet the stationary row inside the stop distance expects
        // torque 0 instead of the -400 of the stuck case; a moving car there brakes and reverses,
        // while a target 20 away or stayStoppedAtDestination off leaves it driving unbraked.
        ReachDestinationAI ai = Ai(new Vector3(0f, 0f, distance));
        ai.stayStoppedAtDestination = stay;
        Speed(ai, speed);
        Engine.Run(3.1f);
        Assert.Equal(brake, Rear(ai).brakeTorque);
        Assert.Equal(torque, Rear(ai).motorTorque);
    }

    [Theory]
    [InlineData(false, 5f, 1f)]
    [InlineData(true, 1f, 3f)]
    public void FlippedAiIsRightedAfterRespawnWait(bool spawn, float x, float y)
    {
        ReachDestinationAI ai = Ai(new Vector3(0f, 0f, 100f));
        ai.SetSpawnPoint = spawn;
        ai.spawnPoint = new Vector3(1f, 2f, 0f);
        ai.transform.position = new Vector3(5f, 0f, 0f);
        ai.transform.eulerAngles = new Vector3(0f, 0f, 180f);
        // Still upside down at 5.9 s and upright by 6.1 s; with SetSpawnPoint the car moves to
        // spawnPoint raised by 1, giving (1, 3, 0), otherwise it stays at x 5 and is raised to y
        // 1.
        Engine.Run(5.9f);
        Assert.Equal(180f, ai.transform.eulerAngles.z, 2);
        Engine.Run(0.2f);
        Assert.Equal(0f, ai.transform.eulerAngles.z, 2);
        Assert.Equal(new Vector3(x, y, 0f), ai.transform.position);
    }

    [Theory]
    [InlineData(StatMode.SpeedInMPH, "18")]
    [InlineData(StatMode.SpeedInKMH, "29")]
    [InlineData(StatMode.Gear, "R")]
    [InlineData(StatMode.EngineRPM, "1160")]
    [InlineData(StatMode.BoostLeft, "BOOST: 42%")]
    public void StatsShowTheCar(StatMode mode, string text)
    {
        // 8 m/s reads 18 mph (8 × 2.237 = 17.9, rounded) and 29 km/h (8 × 3.6 = 28.8, rounded);
        // full reverse input makes the gear read R, and both rear wheels get rpm 100 for the RPM
        // display.
        GameObject g = Make("Stat");
        Text t = g.AddComponent<Text>();
        g.AddComponent<ShowCarStats>().statType = mode;
        VehicleControl c = Car();
        c.boostLeft = 42f;
        Speed(c, 8f);
        Rear(c).rpm = 100f;
        c.axleInfos[1].leftWheel.rpm = 100f;
        Input.SetAxis("Vertical", -1f);
        Engine.Frame();
        Assert.Equal(text, t.text);
    }
}
