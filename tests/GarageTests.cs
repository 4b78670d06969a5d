/*
 * Builds a level scene in code and drives the repair garage through it. LevelScene creates the car
 * with its damage controller, the input canvas, five cameras, two traffic agents, and the garage
 * and fuel canvases. It wires the fields of both panels and names their buttons so that
 * Press(panel, name) can find them. GarageTests saves a damage value and coins, activates the
 * garage, and then checks fees, payment, ad repairs and the hand-back of the car over simulated
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using Xunit;
using static LevelScene;

// A level scene: the car, controls, cameras, traffic, the garage and the pump.
public class LevelScene
{
    public GameObject controls;
    public Rigidbody body;
    public CarControlCSNew car;
    public GameOver gameOver;
    /// <summary>
    /// Index 0 is the main camera, 1 the driver, 2 the static, 3 the garage and 4 the one both
    /// panels call Cam_Ps.
    /// </summary>
    public Camera[] cams = new Camera[5];
    /// <summary>
    /// Both agents start on one waypoint at (0, 0, 100).
    /// </summary>
    public AgentPathCreator[] traffic = new AgentPathCreator[2];
    public RepairCarProcess garage;
    public UI_FuelPurchase pump;

    static GameObject Go(string n, GameObject p = null, bool on = true) { return PracticeScene.Make(n, p, on); }
    static T Add<T>(string n, GameObject p = null) where T : Component, new() { return Go(n, p).AddComponent<T>(); }
    static Button Btn(string n, GameObject p, UnityAction a)
    {
        Button b = Add<Button>(n, p);
        b.onClick.AddListener(a);
        return b;
    }
    /// <summary>
    /// Adds under p a child tagged mechanical at x = 5, whose Human_posSet gets two child objects
    /// as fuel pipe and hand.
    /// </summary>
    static void Mechanic(GameObject p)
    {
        GameObject m = Go("Mechanic", p);
        m.tag = "mechanical";
        m.transform.position = new Vector3(5f, 0f, 0f);
        Human_posSet h = m.AddComponent<Human_posSet>();
        h.fuel_pipe = Go("pipe", m);
        h.otherParent = Go("hand", m);
    }

    public static int Coins { get { return PlayerPrefs.GetInt(PPs.TOTAL_COIN); } }
    /// <summary>
    /// Fails the test on a disabled or hidden button instead of invoking it, so each press also
    /// checks that the button is offered.
    /// </summary>
    public static void Press(Button b)
    {
        Assert.True(b.interactable && b.gameObject.activeInHierarchy);
        b.onClick.Invoke();
    }
    /// <summary>
    /// Finds the button by child name; both Conform panels use yes and no, and both canvases have a
    /// button named video.
    /// </summary>
    public static void Press(GameObject panel, string name) { Press(panel.transform.Find(name).GetComponent<Button>()); }

    public LevelScene(int carNo)
    {
        UIWeaponSelection.selectWeapon = carNo;
        // The vehicle and both canvases start inactive, so every field below is set before
        // activation; only the vehicle is activated here, and the canvases wait for the tests.
        GameObject v = Go("Vehicl", null, false), g = Go("GarageCanvas", null, false), f = Go("FuelCanvas", null, false);
        body = v.AddComponent<Rigidbody>();
        car = carNo == 0 ? v.AddComponent<CarControlCSNew>() : v.AddComponent<CarControlCs_3>();
        MeshFilter[] mesh = { v.AddComponent<MeshFilter>() };
        // Car 0 gets the damage controller with a repair button, an animation and a dialog; other
        // cars get the second controller with meshes only.
        if (carNo == 0)
        {
            VehicleDamageController d = v.AddComponent<VehicleDamageController>();
            d.DeformMeshes = mesh;
            d.mesh_Defaultmain = new Mesh();
            d.btn_Repair = Go("btnRepairCar");
            d.btn_Repair.AddComponent<Animation>();
            d.ani_Repair = new AnimationClip();
            d.Repair_Dialog = d.RepairPop_Up = Go("dialog");
        }
        else
        {
            VehicleDamageController_2 d = v.AddComponent<VehicleDamageController_2>();
            d.DeformMeshes = mesh;
            d.mesh_Defaultmain = new Mesh();
        }
        gameOver = Add<GameOver>("Colli_", v);
        controls = Go("Canvas", Go("CanvasInput"));
        controls.AddComponent<UICarInput>();
        for (int i = 0; i < 5; i++)
            cams[i] = Add<Camera>("Cam" + i);
        cams[0].gameObject.AddComponent<TouchMainCam_>().enabled = false;
        cams[3].gameObject.AddComponent<CameraGarage_Rotate>();
        GampPlayLoader loader = Add<GampPlayLoader>("Scriptss");
        RepairCarProcess r = garage = g.AddComponent<RepairCarProcess>();
        UI_FuelPurchase u = pump = f.AddComponent<UI_FuelPurchase>();
        // The garage, the pump and the loader hold the same camera objects.
        r.Cam_Main = u.Cam_main = loader.camera1 = cams[0];
        r.Cam_Driver = u.Cam_Driver = loader.camera2 = cams[1];
        r.Cam_Static = u.Cam_Static = loader.camera3 = cams[2];
        r.Cam_Repair = u.Cam_Garage = cams[3];
        r.Cam_Ps = u.Cam_Ps = cams[4];
        r.Cnvs_Input = u.Cnv_Input = controls;
        WaypointNode node = Add<WaypointNode>("Waypoint");
        node.transform.position = new Vector3(0f, 0f, 100f);
        for (int i = 0; i < 2; i++)
            (traffic[i] = Add<AgentPathCreator>("Traffic" + i)).currentWaypoint = node;

        // The repair button only opens the confirm panel; payment happens on its yes button.
        r.btn_obj_repair = (r.btn_Process = Btn("repair", g, () => r.Conform_.SetActive(true))).gameObject;
        r.btn_obj_video = (r.btn_video = Btn("video", g, r.ShowUnityVidAd)).gameObject;
        r.txt_video = Add<Text>("txtVideo", g).gameObject;
        r.txt_connection = Add<Text>("txtNet", g).gameObject;
        r.txtCoin = Add<Text>("coins", g);
        r.txtReapairCoin = Add<Text>("fee", g);
        r.txt_mechanical = Add<Text>("mech", g);
        Mechanic(r.Garage = Go("Garage", null, false));
        r.txtConform_ = Add<Text>("ask", r.Conform_ = Go("Conform", g, false));
        Btn("yes", r.Conform_, r.OnClickRepair);
        Btn("no", r.Conform_, r.OnClickRepair_cancle);
        r.Process_Cube = r.img_fade = r.Img_fade = r.img_call = r.img_repair = Go("img", g);
        r.vehical = v;
        r.repair_position = Go("repairPos").transform;
        r.obj_speedMsg = Go("speedMsg", g);
        r.btnback = Btn("back", g, r.OnClickBack_New);

        // The offer panel holds coin, video, video2 and close, plus a hidden Conform panel with
        // yes and no.
        GameObject o = u.start_panel = Go("offer", f);
        u.btnCoin = Btn("coin", o, () => u.Conform_.SetActive(true));
        u.btn_Vid = Btn("video", o, u.OnClickVideoWatch);
        Btn("video2", o, u.ShowRewardBasedVideoFuel);
        Btn("close", o, u.OnClickClose);
        u.txtConform_ = Add<Text>("ask", u.Conform_ = Go("Conform", o, false));
        Btn("yes", u.Conform_, u.OnClickWant);
        Btn("no", u.Conform_, u.OnClickDontWant);
        u.txtNeedInvestCoin = Add<Text>("price", o);
        u.txtwatchVid = Add<Text>("watch", o);
        u.txt_Internet = Go("noNet", f);
        u.txt_VidLoad = Add<Text>("loading", f).gameObject;
        u.Fuel_open = f.AddComponent<AudioSource>();
        u.rb_ = body;
        Mechanic(u.HumanDetact_Fuel = Go("HumanDetect", null, false));
        u.img_fuel = Add<Image>("gauge", f);
        u.txt_mech = Add<Text>("mech", f);
        // Car 0 pays 40 and car 2 pays 60, as FuelTests expects.
        u.Coin_Car_1 = 40;
        u.Coin_Car_3 = 60;
        u.img_arrow = u.Img_fade = u.img_call = u.img_toast = Go("img", f);
        u.fuel_pos = Go("fuelPos").transform;

        v.SetActive(true);
        Engine.Frame();
    }
}

public class GarageTests : EngineTest
{
    static string Damage(int car) { return car == 0 ? PPs.PPDamageValCar_1 : PPs.PPDamageValCar_3; }

    /// <summary>
    /// Sets the damage both as a pref and in the static DamagePersntage before activating the
    /// garage; the default of 18 falls in the 40-coin band.
    /// </summary>
    static LevelScene Open(int car, int coins, float damage = 18f)
    {
        LevelScene s = new LevelScene(car);
        PlayerPrefs.SetInt(PPs.TOTAL_COIN, coins);
        PlayerPrefs.SetFloat(Damage(car), damage);
        RepairCarProcess.DamagePersntage = damage;
        s.garage.gameObject.SetActive(true);
        return s;
    }

    /// <summary>
    /// Traffic 0 moves within the first second while traffic 1 waits. Paying 40 at 1 s leaves 60
    /// coins and disables back. The damage key is still saved 2.9 s after paying and gone 0.2 s
    /// later, with maxSpeed then 70 for car 0 or 75 for car 2. The garage closes between 11.9 and
    /// 12.1 s after paying.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void PayingRepairsAt3sAndHandsTheCarBackAt12s(int car)
    {
        PlayerPrefs.SetInt(PPs.PPCAM_TOGGLE, 1);
        LevelScene s = Open(car, 100);
        RepairCarProcess r = s.garage;
        Assert.False(s.car.enabled || s.gameOver.enabled || s.controls.activeSelf || s.cams[1].enabled);
        Vector3 t0 = s.traffic[0].transform.position, t1 = s.traffic[1].transform.position;
        Engine.Run(1f);
        Assert.NotEqual(t0, s.traffic[0].transform.position);
        Assert.Equal(t1, s.traffic[1].transform.position);
        Press(r.btn_Process);
        Assert.Equal("Are You sure want to spend 40 coins..??", r.txtConform_.text);
        Press(r.Conform_, "yes");
        Assert.Equal(60, Coins);
        Assert.False(r.btnback.interactable);
        Engine.Run(2.9f);
        Assert.False(r.btn_Process.interactable);
        Assert.True(PlayerPrefs.HasKey(Damage(car)));
        Engine.Run(0.2f);
        Assert.False(PlayerPrefs.HasKey(Damage(car)));
        Assert.Equal(car == 0 ? 70f : 75f, s.car.maxSpeed);
        Engine.Run(8.8f);
        Assert.True(r.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(r.gameObject.activeSelf || r.Cam_Repair.enabled || s.cams[0].enabled || s.cams[2].enabled);
        // With PPCAM_TOGGLE at 1 the driver camera cams[1] comes back, and traffic 1 is enabled.
        Assert.True(s.car.enabled && s.gameOver.enabled && s.controls.activeSelf && s.cams[1].enabled && s.traffic[1].enabled);
    }

    /// <summary>
    /// The tested points give these bands: up to 10 costs 20, over 10 up to 15 costs 30, over 15 up
    /// to 20 costs 40, over 20 up to 25 costs 45, and over 25 costs 50; so 10.5 costs 30.
    /// </summary>
    [Theory]
    [InlineData(10f, 20)]
    [InlineData(10.5f, 30)]
    [InlineData(15f, 30)]
    [InlineData(15.5f, 40)]
    [InlineData(20f, 40)]
    [InlineData(20.5f, 45)]
    [InlineData(25f, 45)]
    [InlineData(25.5f, 50)]
    public void TheFeeFollowsTheDamageBand(float damage, int fee)
    {
        Assert.Equal("pay " + fee + "/- for repair", Open(0, 100, damage).garage.txtReapairCoin.text);
    }

    /// <summary>
    /// At 18 damage the fee is 40: 40 coins hide the paid repair and offer the video, and 41 coins
    /// do the reverse, so exactly one offer shows.
    /// </summary>
    [Theory]
    [InlineData(40, false)]
    [InlineData(41, true)]
    public void OnlyMoreCoinsThanTheFeeOfferThePaidRepair(int coins, bool paid)
    {
        RepairCarProcess r = Open(0, coins).garage;
        Engine.Run(2.5f);
        Assert.Equal(new[] { paid, paid, !paid, !paid },
            new[] { r.btn_Process.interactable, r.btn_obj_repair.activeSelf, r.btn_video.interactable, r.btn_obj_video.activeSelf });
    }

    /// <summary>
    /// Only a Finished ad clears the damage and closes the garage within 12.1 s; with no ad ready
    /// (null) the connection text reads Video loading..., and coins never change.
    /// </summary>
    [Theory]
    [InlineData(ShowResult.Finished, true)]
    [InlineData(ShowResult.Skipped, false)]
    [InlineData(ShowResult.Failed, false)]
    [InlineData(null, false)]
    public void OnlyAFinishedAdRepairsForFree(ShowResult? ad, bool repaired)
    {
        RepairCarProcess r = Open(0, 10).garage;
        Engine.Run(2.5f);
        Advertisement.ReadyForTest(ad);
        Press(r.btn_video);
        Assert.Equal(ad == null ? "Video loading..." : "", r.txt_connection.GetComponent<Text>().text.Trim());
        Assert.Equal(ad == null, r.txt_connection.activeSelf);
        Engine.Run(12.1f);
        Assert.Equal(repaired, !PlayerPrefs.HasKey(PPs.PPDamageValCar_1));
        Assert.Equal(repaired, !r.gameObject.activeSelf);
        Assert.Equal(10, Coins);
    }

    /// <summary>
    /// Offline, the video button stays visible but not interactable, beside the no-connection text.
    /// </summary>
    [Fact]
    public void OfflineTheVideoOfferSaysSo()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        RepairCarProcess r = Open(0, 10).garage;
        Assert.True(r.txt_connection.activeSelf && r.btn_obj_video.activeSelf);
        Assert.Equal("Internet connection not available", r.txt_connection.GetComponent<Text>().text);
        Assert.False(r.btn_video.interactable);
    }

    /// <summary>
    /// Back shows the speed message and closes the garage between 1.9 and 2.1 s later. With
    /// PPCAM_TOGGLE unset, the static camera cams[2] comes back, and the coins and the damage of 18
    /// stay.
    /// </summary>
    [Fact]
    public void CancelThenBackLeavesUnpaidAndUnrepaired()
    {
        LevelScene s = Open(0, 100);
        RepairCarProcess r = s.garage;
        Engine.Run(2.5f);
        Press(r.btn_Process);
        Press(r.Conform_, "no");
        Assert.False(r.Conform_.activeSelf);
        Press(r.btnback);
        Assert.True(r.obj_speedMsg.activeSelf);
        Engine.Run(1.9f);
        Assert.True(r.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(r.gameObject.activeSelf);
        Assert.True(s.car.enabled && s.gameOver.enabled && s.controls.activeSelf && s.cams[2].enabled);
        Assert.Equal(100, Coins);
        Assert.Equal(18f, PlayerPrefs.GetFloat(PPs.PPDamageValCar_1));
    }
}
