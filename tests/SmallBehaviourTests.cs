/*
 * Tests single behaviours by building GameObjects with Make, adding one component, running frames
 * or timed runs, and then checking transforms, active flags, materials, sprites and static fields.
 * Trigger callbacks are called through SendMessage with a collider from Car, whose tag decides
 * whether the object counts as the player. Several components publish their state to static
 * fields, so the tests set those fields before frames and read them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallBehaviourTests : EngineTest
{
    /// <summary>
    /// Builds a tagged object with a Collider to pass as the trigger argument; the tag defaults to
    /// "Player".
    /// </summary>
    static Collider Car(string tag = "Player")
    {
        GameObject car = Make("Vehicl");
        car.tag = tag;
        return car.AddComponent<Collider>();
    }

    [Fact]
    public void CoinTextFollowsTheSavedCoins()
    {
        Text text = Make("Coin").AddComponent<Text>();
        Make("Canvas").AddComponent<UI_InvestCoin>().txtCoin = text;
        PlayerPrefs.SetInt(PPs.TOTAL_COIN, 250);
        Engine.Frame();
        // The text has to show the later value of 40 rather than 250, so it is refreshed on later
        // frames and not read only once; Trim allows for padding.
        PlayerPrefs.SetInt(PPs.TOTAL_COIN, 40);
        Engine.Frame();
        Assert.Equal("40", text.text.Trim());
    }

    [Theory]
    [InlineData("Player", true)]
    [InlineData("Untagged", false)]
    public void KnockedPedestrianIsReplacedByTheDeadFigure(string tag, bool dies)
    {
        GameObject man = Make("Man");
        man.transform.position = new Vector3(3, 0, 7);
        man.transform.rotation = Quaternion.Euler(0, 75, 0);
        man.AddComponent<GameOver_Dead>().dead_man = Engine.Prefab("Dead");
        Engine.Frame();
        // With the "Player" tag, the man is deactivated and a "Dead(Clone)" instance appears at
        // (3,0,7) with yaw 75. An untagged collider leaves him active and spawns nothing.
        man.SendMessage("OnTriggerEnter", Car(tag));
        GameObject dead = GameObject.Find("Dead(Clone)");
        Assert.Equal(!dies, man.activeSelf);
        Assert.Equal(dies, dead != null);
        if (dies)
        {
            Assert.Equal(man.transform.position, dead.transform.position);
            Assert.Equal(75f, dead.transform.eulerAngles.y, 3);
        }
    }

    [Fact]
    public void ParkingSpotHidesItsArrowWhileTheCarIsInside()
    {
        // The arrow starts inactive, and one frame with isFlash false must turn it on.
        GameObject arrow = Make("Arrow", null, false);
        GameObject spot = Make("Spot");
        spot.AddComponent<PlayerAround_Spot>().Arrow = arrow;
        RecordingStart.isFlash = false;
        Engine.Frame();
        Assert.True(arrow.activeSelf);
        // Entering hides the arrow and sets both isParkingArea and isFlash, while exiting clears
        // isParkingArea.
        spot.SendMessage("OnTriggerEnter", Car());
        Assert.False(arrow.activeSelf);
        Assert.True(PlayerAround_Spot.isParkingArea && RecordingStart.isFlash);
        spot.SendMessage("OnTriggerExit", Car());
        Assert.False(PlayerAround_Spot.isParkingArea);
    }

    [Fact]
    public void MapShowsTheMiniMapOnlyInsideTheZone()
    {
        GameObject zone = Make("Zone", null, false);
        MapDecision_ m = zone.AddComponent<MapDecision_>();
        // The first two objects are the track map and start inactive; the last two are the mini
        // map and start active.
        GameObject[] v = { m.CamTrack_map = Make("CT", null, false), m.imgMap_track = Make("IT", null, false), m.CamMini_map = Make("CM"), m.imgMap_mini = Make("IM") };
        void Shows(bool mini)
        {
            for (int i = 0; i < 4; i++)
                Assert.Equal(i < 2 != mini, v[i].activeSelf);
        }
        // No frame runs before the check, so setting the zone active alone has to switch to the
        // track map.
        zone.SetActive(true);
        Shows(false);
        zone.SendMessage("OnTriggerEnter", Car());
        Shows(true);
        zone.SendMessage("OnTriggerExit", Car());
        Shows(false);
    }

    [Fact]
    public void MapCameraFollowsTheVehicleAtFiveOnEachAxis()
    {
        GameObject car = Make("Vehicl");
        GameObject cam = Make("MapCam");
        cam.AddComponent<TrackmapPos>().vehicl = car;
        Engine.Frame();
        car.transform.position = new Vector3(1, 2, -3);
        Engine.Frame();
        // Moving the car to (1,2,-3) puts the camera at (6,7,2), which is 5 more on each axis.
        Assert.Equal(new Vector3(6, 7, 2), cam.transform.position);
    }

    /// <summary>
    /// 999 keeps the normal material and 1000 swaps to the fast one, so the threshold includes
    /// 1000.
    /// </summary>
    [Theory]
    [InlineData(999f, false)]
    [InlineData(1000f, true)]
    public void WheelTakesTheFastMaterialFromMinRpm(float rpm, bool fast)
    {
        GameObject wheel = Make("Wheel");
        Renderer look = wheel.AddComponent<Renderer>();
        AntiWagonWheelEffect anti = wheel.AddComponent<AntiWagonWheelEffect>();
        anti.inspectedWheel = wheel.AddComponent<WheelCollider>();
        anti.normalMat = new Material();
        anti.fastMat = new Material();
        anti.inspectedWheel.rpm = rpm;
        Engine.Frame();
        Assert.Same(fast ? anti.fastMat : anti.normalMat, look.material);
    }

    [Fact]
    public void WheelTurnsBySpeedEachFrame()
    {
        GameObject car = Make("Car");
        // The speed is 5 (a 3-4-5 triangle), and over 0.06 s the wheel turns 15 degrees on x,
        // which is 50 degrees per unit of speed per second.
        car.AddComponent<Rigidbody>().velocity = new Vector3(3, 0, 4);
        Make("Wheel", car).AddComponent<CarWheeRotate>();
        Engine.Run(0.06f);
        Assert.Equal(15f, car.transform.GetChild(0).localEulerAngles.x, 2);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(3)]
    public void OnlyTheChosenCarIsShownAndItsPosePublished(int chosen)
    {
        UIWeaponSelection.selectWeapon = chosen;
        GameObject holder = Make("Vehicl");
        // Using the chosen index as x gives each case a different position to publish.
        holder.transform.position = new Vector3(chosen, 1, 2);
        ChooseCarModel c = holder.AddComponent<ChooseCarModel>();
        GameObject[] cars = { c.car_1 = Make("c1", holder), c.car_2 = Make("c2", holder), c.car_3 = Make("c3", holder), c.car_4 = Make("c4", holder) };
        Engine.Frame();
        for (int i = 0; i < 4; i++)
            Assert.Equal(i == chosen, cars[i].activeSelf);
        Assert.Equal(holder.transform.position, ChooseCarModel.FlashVehcl_Pos);
    }

    [Fact]
    public void CubePublishesItsPoseEachFrame()
    {
        GameObject cube = Make("Cube");
        cube.AddComponent<CubePosition>();
        Engine.Frame();
        cube.transform.position = new Vector3(4, 5, 6);
        cube.transform.rotation = Quaternion.Euler(0, 40, 0);
        // The position and yaw set after the first frame are published by the next frame.
        Engine.Frame();
        Assert.Equal(cube.transform.position, CubePosition.FlashCube_Pos);
        Assert.Equal(40f, CubePosition.FlashCube_Rot.eulerAngles.y, 3);
    }

    [Fact]
    public void HeartShowsThenBreaksThenHides()
    {
        GameObject heart = Make("Heart");
        Image img = heart.AddComponent<Image>();
        HealthImgChng_ h = heart.AddComponent<HealthImgChng_>();
        h.HeartImg = new Sprite();
        h.HeartBreckImg = new Sprite();
        h.HeartImgShow();
        // Timeline: full heart at 0.2 s, broken heart by 0.4 s, still active at 1.2 s and hidden
        // by 1.4 s.
        Engine.Run(0.2f);
        Assert.Same(h.HeartImg, img.sprite);
        Engine.Run(0.2f);
        Assert.Same(h.HeartBreckImg, img.sprite);
        Engine.Run(0.8f);
        Assert.True(heart.activeSelf);
        Engine.Run(0.2f);
        Assert.False(heart.activeSelf);
    }

    [Fact]
    public void HealthBarDrainsOverWaitTime()
    {
        GameObject bar = Make("Bar");
        Image img = bar.AddComponent<Image>();
        bar.AddComponent<HealthNoties>().waitTime = 4f;
        Engine.Run(1f);
        // With a waitTime of 4, the bar drains a quarter of its fill per second, so it reads 0.75
        // after 1 s.
        Assert.Equal(0.75f, img.fillAmount, 2);
    }

    [Fact]
    public void ShowCarTurnsThirtyDegreesASecond()
    {
        GameObject car = Make("ShowCar");
        car.AddComponent<Rotate_Car>();
        Engine.Run(1f);
        // One second of running yields 30 degrees of yaw.
        Assert.Equal(30f, car.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void SpinTorqueScalesWithMass()
    {
        GameObject top = Make("Top");
        Rigidbody body = top.AddComponent<Rigidbody>();
        body.mass = 4f;
        top.AddComponent<rotate>();
        Engine.Frame();
        // With mass 4, one frame must leave an angular velocity of 5000 times the fixed step on y
        // only.
        Assert.Equal(new Vector3(0, 5000 * Time.fixedDeltaTime, 0), body.angularVelocity);
    }

    [Fact]
    public void MirrorKeepsItsFixedAngles()
    {
        GameObject mirror = Make("Mirror", Make("Car"));
        mirror.AddComponent<MirrorCam_NotRotate>();
        mirror.transform.parent.rotation = Quaternion.Euler(0, 90, 0);
        mirror.transform.localRotation = Quaternion.Euler(20, 10, 5);
        Engine.Frame();
        // After one frame, the local angles are (8.2,180,0) whatever rotation was set on the
        // mirror or its parent.
        Assert.True((mirror.transform.localEulerAngles - new Vector3(8.2f, 180, 0)).magnitude < 1e-3f);
    }

    [Fact]
    public void ObjectIsDestroyedAfterItsSeconds()
    {
        // Created inactive, so the lifetime counts from SetActive. The object is still there at
        // 0.9 s and destroyed by 1.1 s, and Unity's == treats a destroyed object as null.
        GameObject fx = Make("Fx", null, false);
        fx.AddComponent<DestroyMeAfterX>().giveMeLife_inSeconds = 1f;
        fx.SetActive(true);
        Engine.Run(0.9f);
        Assert.True(fx != null);
        Engine.Run(0.2f);
        Assert.True(fx == null);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(3, false)]
    public void ReverseArrowPanelHiddenFromTheThirdTimeAndByFR(int shown, bool visible)
    {
        GameObject panel = Make("ArrowCanvas");
        UI_ArrowRevers.Arrow_show = shown;
        UI_ArrowRevers a = Make("ArrowRev").AddComponent<UI_ArrowRevers>();
        a.canv_Arrow = panel;
        Engine.Frame();
        // Resetting the static after the frame stops the count carrying into other tests; a count
        // of 2 leaves the panel visible and 3 hides it.
        UI_ArrowRevers.Arrow_show = 0;
        Assert.Equal(visible, panel.activeSelf);
        // The FR click hides the panel in both cases.
        a.OnClickFR();
        Assert.False(panel.activeSelf);
    }
}
