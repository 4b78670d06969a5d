/*
 * Checks the practice parking scene, loaded whole through PracticeScene: stage setup, the
 * five-screen tutorial, the park-and-Done flow, failing cases and pedal driving. Drive loads the
 * scene, lets one frame run and jumps to the last tutorial screen, so later steps start with the
 * controls live. The stage test shows that once a tutorial has been finished, later loads start
 * with the start screen hidden and the car free.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PracticeTests : EngineTest
{
    /// <summary>
    /// The frame before NextScreen_5 lets the scene finish starting up first.
    /// </summary>
    static PracticeScene Drive()
    {
        PracticeScene s = PracticeScene.Load();
        Engine.Frame();
        s.tutorial.NextScreen_5();
        return s;
    }

    static bool Shown(PracticeScene s, string panel)
    {
        return s.controls.transform.Find(panel).gameObject.activeSelf;
    }

    [Theory]
    [InlineData(1, false, -72f, 98f, 0f)]
    [InlineData(2, true, -85f, 104f, 90f)]
    [InlineData(3, true, -66f, 94f, 0f)]
    public void StageSetsPoseButtonsAndStartScreen(int stage, bool later, float x, float z, float yaw)
    {
        // Finishing a tutorial first marks the rows where a reload skips the start screen.
        if (later)
            Drive();
        int arrows = UI_ArrowRevers.Arrow_show;
        GamePlayerLoader_Prts.currentStage = stage;
        PracticeScene s = PracticeScene.Load();
        Rigidbody body = s.vehicle.GetComponent<Rigidbody>();
        // FreezeAll and a disabled camera3 are set before the first frame to show the loader
        // replaces both: FreezeRotation while the start screen shows, None when it is skipped, and
        // camera3 as the only active camera.
        body.constraints = RigidbodyConstraints.FreezeAll;
        s.loader.camera3.enabled = false;
        Engine.Frame();
        GamePlayerLoader_Prts l = s.loader;
        Assert.Equal(new Vector3(x, 1.07f, z), s.vehicle.transform.position);
        Assert.Equal(yaw, s.vehicle.transform.eulerAngles.y, 3);
        Assert.NotNull(GameObject.Find("L" + stage));
        Assert.Equal(stage > 1, l.btnPrvs.interactable);
        Assert.Equal(stage < 3, l.btnNext.interactable);
        Assert.True(l.camera3.enabled && !l.camera2.enabled && !l.camera1.enabled);
        Assert.Equal(!later, s.startScreen.activeSelf);
        Assert.Equal(later, s.controls.activeInHierarchy);
        Assert.Equal(!later, Shown(s, "btnLeftRight"));
        Assert.Equal(later, s.vehicle.GetComponent<CarControlCSNew>().enabled);
        Assert.Equal(later ? RigidbodyConstraints.None : RigidbodyConstraints.FreezeRotation, body.constraints);
        // Arrow_show grows by one only for stage 3.
        Assert.Equal(arrows + (stage == 3 ? 1 : 0), UI_ArrowRevers.Arrow_show);
    }

    [Fact]
    public void TutorialShowsOneScreenAtATimeThenFreesTheCar()
    {
        PracticeScene s = PracticeScene.Load();
        Engine.Frame();
        UI_StartScreen t = s.tutorial;
        GameObject[] screens = { t.Screen_1, t.Screen_2, t.Screen_3, t.Screen_4, t.Screen_5 };
        Action[] next = { t.NextScreen_1, t.NextScreen_2, t.NextScreen_3, t.NextScreen_4, t.NextScreen_5 };
        CarControlCSNew car = s.vehicle.GetComponent<CarControlCSNew>();
        Rigidbody body = s.vehicle.GetComponent<Rigidbody>();
        // Exactly screen i is active before NextScreen_i runs, and the car stays disabled with
        // rotation frozen until the fifth press.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(new[] { i }, Enumerable.Range(0, 5).Where(j => screens[j].activeSelf));
            Assert.False(s.controls.activeInHierarchy || car.enabled);
            Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
            next[i]();
        }
        Assert.DoesNotContain(screens, g => g.activeSelf);
        Assert.True(s.controls.activeInHierarchy && car.enabled);
        Assert.False(Shown(s, "btnLeftRight"));
        Assert.True(GameObject.FindObjectOfType<SteeringWheel>().enabled);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
    }

    [Fact]
    public void ParkedInTheBayDoneGivesSuccessThreeSecondsLater()
    {
        PracticeScene s = Drive();
        foreach (string w in new[] { "FL", "FR", "RL" })
            s.sensors[w].SendMessage("OnTriggerStay", s.bay[w].GetComponent<Collider>());
        Engine.Frame();
        Assert.False(s.arrowDone.activeSelf);
        s.StayInBay(false);
        Engine.Frame();
        Assert.True(s.arrowDone.activeSelf);
        // A press with a wheel out of the bay does nothing and is not kept for later.
        s.sensors["RR"].SendMessage("OnTriggerExit", s.bay["RR"].GetComponent<Collider>());
        s.arrowDone.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        s.StayInBay(false);
        // 3.1 s after that press there is still no result, and Done is still offered.
        Engine.Run(3.1f);
        Assert.False(s.resultPanel.activeSelf);
        Assert.True(s.arrowDone.activeSelf);
        s.arrowDone.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        Assert.False(s.arrowDone.activeSelf);
        // 2.9 s and then 0.2 s straddle a 3 s delay between a valid press and the success panel,
        // which replaces the controls and plays the finish sound once.
        Engine.Run(2.9f);
        Assert.False(s.resultPanel.activeSelf);
        Assert.True(s.controls.activeSelf);
        Engine.Run(0.2f);
        Assert.True(s.resultPanel.activeSelf);
        Assert.False(s.controls.activeSelf);
        Assert.Equal(1, s.finishSound.playCount);
        Assert.Equal("Mission Success", GameObject.FindObjectOfType<Text>().text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ReversedOrTouchingAnObstacleFails(bool reversed)
    {
        PracticeScene s = Drive();
        if (reversed)
        {
            // A reversed stay followed by Done fails with the GameOver audio; the "Obstacls"
            // trigger fails without it; neither path plays the finish sound.
            s.StayInBay(true);
            Engine.Frame();
            s.arrowDone.GetComponent<Button>().onClick.Invoke();
        }
        else
        {
            GameObject wall = Make("Wall");
            wall.tag = "Obstacls";
            s.gameOver.gameObject.SendMessage("OnTriggerEnter", wall.AddComponent<Collider>());
        }
        Engine.Run(3.1f);
        Assert.False(s.controls.activeSelf);
        Assert.Equal("Mission Fail !!", GameObject.FindObjectOfType<Text>().text);
        Assert.Equal(0, s.finishSound.playCount);
        Assert.Equal(reversed, s.gameOver.GetComponent<AudioSource>().playCount > 0);
    }

    [Theory]
    [InlineData(60f, false, 400f, false)]
    [InlineData(80f, false, 0f, false)]
    [InlineData(80f, true, -400f, true)]
    public void PedalsDriveBelowMaxSpeedAndTheWheelSteers(float kmh, bool brake, float torque, bool later)
    {
        PracticeScene s = Drive();
        if (later)
        {
            // A reload after Drive starts with the tutorial already skipped.
            s = PracticeScene.Load();
            Engine.Frame();
        }
        CarControlCSNew car = s.vehicle.GetComponent<CarControlCSNew>();
        car.centerOfGravity = new Vector3(0f, -0.9f, 0.2f);
        // kmh / 3.6 gives m/s: 60 km/h is 16.7 m/s and 80 km/h is 22.2 m/s; the accelerator gives
        // 400 at 60 and nothing at 80, while the brake at 80 gives -400.
        s.vehicle.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, kmh / 3.6f);
        if (brake)
            s.carInput.onLeftDown();
        else
            s.carInput.onLvrDown();
        // A horizontal touch drag of 100 pixels turns the steering wheel far enough for 15 degrees
        // at the front wheels.
        Input.SetTouches(new Touch { position = new Vector2(300f, 250f), deltaPosition = new Vector2(100f, 0f) });
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(car.centerOfGravity, s.vehicle.GetComponent<Rigidbody>().centerOfMass);
        Assert.Equal(torque, car.axleInfos[1].leftWheel.motorTorque);
        Assert.Equal(15f, car.axleInfos[0].rightWheel.steerAngle, 3);
    }
}
