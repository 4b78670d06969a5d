/*
 * Covers a passenger pickup zone, a path-following avatar, a replay trigger, a more-apps button
 * grid and skid marks, each built from bare objects, driven by sent trigger messages or stepped
 * frames, and checked through the scene. At places an object at a world position and Tagged makes
 * a tagged collider to pass in trigger messages. The pickup test keeps two sensors, the car
 * Rigidbody, four buttons and paired spawn points in step across several seconds of frames through
 * Hold; the skid test alternates a road and a dirt run to fill a capped mark mesh.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PluginAndPickupTests : EngineTest
{
    static GameObject At(string name, float x, float y, float z, GameObject parent = null)
    {
        GameObject g = Make(name, parent);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static Collider Tagged(string tag)
    {
        GameObject g = Make(tag);
        g.tag = tag;
        return g.AddComponent<Collider>();
    }

    [Theory]
    [InlineData("Front", "Rear", 0)]
    [InlineData("Rear", "Front", 1)]
    public void PickupHoldsTheCarUntilThePassengerIsIn(string inLeft, string inRight, int alt)
    {
        // The zone is built inactive and switched on only after every field of PickUP_Left is
        // filled.
        Rigidbody car = Make("Vehicl").AddComponent<Rigidbody>();
        GameObject zone = Make("Zone", null, false), right = Make("Right", zone);
        right.AddComponent<PickUp2>();
        PickUP_Left left = Make("Left", zone).AddComponent<PickUP_Left>();
        Button[] b = Enumerable.Range(0, 4).Select(i => Make("B" + i).AddComponent<Button>()).ToArray();
        left.btnLvr_1 = b[0]; left.btnLvr_2 = b[1]; left.btnBrk_1 = b[2]; left.btnBrk_2 = b[3];
        left.PS_square = Make("Square");
        left.img_Fade = Make("Fade");
        // Spawn and meeting points come in pairs; alt picks the pair a row expects, 0 when the
        // left sensor sees "Front" and 1 when it sees "Rear".
        Transform[] spawn = { left.spwn_point = At("S", 3, 0, 0).transform, left.spwn_point_1 = At("S1", 0, 0, 3).transform };
        GameObject[] meet = { left.target_Human = At("T", 0, 0, 0), left.target_Human_1 = At("T1", 0, 0, 6) };
        left.trans_driver = At("D", 1, 1, 1).transform;
        left.trans_driver_1 = At("D1", 2, 2, 2).transform;
        left.human_ = new[] { Engine.Prefab("Passenger") };
        left.human_[0].AddComponent<HumanPickUp_Left>();
        left.driver_human = new[] { Engine.Prefab("Sitting") };
        left.driver_real = new[] { Make("Driver", car.gameObject) };
        zone.SetActive(true);
        Collider a = Tagged(inLeft), c = Tagged(inRight);
        void Hold(float s, bool both = true)
        {
            // Counts frames as 0.02 s each; the -0.5 keeps float error from adding or dropping a
            // frame, so 0.2 s gives exactly 10 frames (0.2 / 0.02 - 0.5 = 9.5, so i runs 0 to 9).
            for (int i = 0; i < s / 0.02f - 0.5f; i++)
            {
                left.gameObject.SendMessage("OnTriggerStay", a);
                if (both)
                    right.SendMessage("OnTriggerStay", c);
                Engine.Frame();
            }
        }

        left.gameObject.SendMessage("OnTriggerEnter", a);
        // One sensor alone does not freeze the car, and leaving clears both static point flags so
        // the next attempt starts over.
        Hold(0.2f, false);
        Assert.Equal(RigidbodyConstraints.None, car.constraints);
        left.gameObject.SendMessage("OnTriggerExit", a);
        Assert.False(PickUP_Left.is1stPoint || PickUP_Left.is1stPoint_1);

        left.gameObject.SendMessage("OnTriggerEnter", a);
        right.SendMessage("OnTriggerEnter", c);
        // After 4.8 s with both sensors held the car is frozen and all four buttons are disabled,
        // but no passenger exists yet; 0.4 s more crosses the spawn time.
        Hold(4.8f);
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, car.constraints);
        Assert.All(b, x => Assert.False(x.interactable));
        Assert.Null(GameObject.Find("Passenger(Clone)"));
        Hold(0.4f);
        GameObject p = GameObject.Find("Passenger(Clone)");
        Assert.False(left.driver_real[0].activeSelf);
        Assert.True(Vector3.Distance(p.transform.position, spawn[alt].position) < 0.5f);
        // The sitting driver appears at trans_driver for pair 0 and trans_driver_1 for pair 1,
        // placed at (1,1,1) and (2,2,2).
        Assert.Equal(Vector3.one * (alt + 1), GameObject.Find("Sitting(Clone)").transform.position);
        // Steps single frames, at most 500, until the passenger reports arrival, so the walk's
        // length does not fix the timing that follows.
        for (int i = 0; i < 500 && !HumanPickUp_Left.isReach; i++)
            Hold(0.02f);
        Assert.True(Vector3.Distance(p.transform.position, meet[alt].transform.position) < 0.3f);
        // The car stays held for between 2.9 and 3.1 s after arrival; then it is released, the
        // buttons return, the pickup count is 1, the zone hides, the real driver reappears and the
        // sitting copy is destroyed.
        Hold(2.9f);
        Assert.NotEqual(RigidbodyConstraints.None, car.constraints);
        Hold(0.2f);
        Assert.Equal(RigidbodyConstraints.None, car.constraints);
        Assert.All(b, x => Assert.True(x.interactable));
        Assert.Equal(1, PickUP_Left.PickUp_Collect);
        Assert.False(zone.activeSelf);
        Assert.True(left.driver_real[0].activeSelf);
        Assert.Null(GameObject.Find("Sitting(Clone)"));
    }

    [Fact]
    public void PathSplinesCarriesOneAvatarThroughTheEightPoints()
    {
        GameObject[] avatars = { Engine.Prefab("A"), Engine.Prefab("B") };
        foreach (GameObject g in avatars)
            g.AddComponent<Animator>();
        GameObject host = Make("Path", null, false);
        PathSplines path = host.AddComponent<PathSplines>();
        // Eight points from x 5 to 8.5 in steps of 0.5, with z alternating 0 and 1.
        path.trans = Enumerable.Range(0, 8).Select(i => At("P" + i, 5 + i * 0.5f, 0, i % 2).transform).ToArray();
        path.AvatarN = avatars;
        path.RunSpeedMin = 4;
        path.RunSpeedMax = 5;
        host.SetActive(true);
        float[] near = Enumerable.Repeat(9f, 8).ToArray();
        // Every one of 260 frames must find exactly one Animator, so only one avatar runs at a
        // time; each point's closest approach is kept and must end under 0.1.
        for (int f = 0; f < 260; f++)
        {
            Engine.Frame();
            Transform run = Assert.Single(Object.FindObjectsOfType<Animator>()).transform;
            for (int k = 0; k < 8; k++)
                near[k] = Mathf.Min(near[k], Vector3.Distance(run.position, path.trans[k].position));
        }
        Assert.All(near, d => Assert.True(d < 0.1f));
    }

    [Fact]
    public void RecordingStartRecordsLiveWhileThePlayerIsInside()
    {
        EZReplayManager rec = EZReplayManager.get;
        rec.isRecording = false;
        rec.currentMode = ViewMode.REPLAY;
        GameObject zone = Make("Rec");
        zone.AddComponent<RecordingStart>();
        Engine.Frame();
        Collider player = Tagged("Player");
        // An "Obstacls" collider does not start recording; "Player" does, switching to LIVE and
        // raising isFlash, and its exit stops both.
        zone.SendMessage("OnTriggerEnter", Tagged("Obstacls"));
        Assert.False(rec.isRecording);
        zone.SendMessage("OnTriggerEnter", player);
        Assert.True(rec.isRecording && RecordingStart.isFlash && rec.currentMode == ViewMode.LIVE);
        Assert.False(RecordingStart.isRecordingStart);
        zone.SendMessage("OnTriggerExit", player);
        Assert.False(rec.isRecording || RecordingStart.isFlash);
    }

    [Fact]
    public void MoreAppsLaysOutAButtonPerAppThatOpensItsLink()
    {
        GameObject btn = Engine.Prefab("Btn");
        Make("Text", btn).AddComponent<Text>();
        Make("Button", btn).AddComponent<Button>().gameObject.AddComponent<Image>();
        GameObject grid = Make("Grid");
        MoreApps_ more = grid.AddComponent<MoreApps_>();
        more.btnd = btn;
        // Expected positions step 100 across per column and 50 down per row in two columns: App0
        // at (100, 0), App1 at (200, 0), App2 at (100, -50).
        more.btnVSpacing = 100;
        more.btnHSpacing = 50;
        more.maxColumn = 2;
        AppItem[] apps = new AppItem[3];
        for (int i = 0; i < 3; i++)
        {
            apps[i] = Make("App" + i).AddComponent<AppItem>();
            apps[i].appName = "N" + i;
            apps[i].link = "L" + i;
            apps[i].logo = new Sprite();
        }
        more.appItems = apps.Select(x => x.gameObject).ToArray();
        Engine.Frame();
        Assert.Equal(3, grid.transform.childCount);
        for (int i = 0; i < 3; i++)
        {
            Transform t = grid.transform.GetChild(i);
            Assert.Equal(new Vector3(100 + i % 2 * 100, i / 2 * -50, 0), t.position);
            Assert.Equal("N" + i, t.Find("Text").GetComponent<Text>().text);
            Assert.Same(apps[i].logo, t.Find("Button").GetComponent<Image>().sprite);
            // Each button's click is expected to open the link of its own app.
            t.Find("Button").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("L" + i, Application.openedURL);
        }
    }

    [Fact]
    public void SkidMarksFollowSlipAndGround()
    {
        GameObject marks = Make("Marks", null, false);
        Mesh mesh = marks.AddComponent<MeshFilter>().mesh;
        MeshRenderer look = marks.AddComponent<MeshRenderer>();
        // maxMarks is set while the object is inactive, before the generator starts.
        marks.AddComponent<SkidMarkMeshGenerator>().maxMarks = 8;
        marks.SetActive(true);
        Rigidbody body = Make("Car").AddComponent<Rigidbody>();
        GameObject w = Make("Wheel", body.gameObject, false);
        WheelCollider wc = w.AddComponent<WheelCollider>();
        AudioSource audio = w.AddComponent<AudioSource>();
        VehicleSkidMarks skid = w.AddComponent<VehicleSkidMarks>();
        skid.skidSound = new AudioClip();
        skid.skidVolume = 0.8f;
        skid.Smoke = Engine.Prefab("Smoke");
        skid.DirtParticles = Engine.Prefab("Spray");
        skid.Smoke.AddComponent<ParticleEmitter>();
        skid.DirtParticles.AddComponent<ParticleEmitter>();
        skid.roadSkid = new Material();
        skid.dirtSkid = new Material();
        w.SetActive(true);
        Collider surface = null;
        wc.isGrounded = true;
        void Drive(int frames, float s, float speed)
        {
            body.velocity = new Vector3(0, 0, speed);
            for (int i = 0; i < frames; i++)
            {
                // The contact point advances with time at the car's speed so each frame lands
                // somewhere new; the hit collider's tag decides road or dirt.
                wc.groundHit = new WheelHit { point = new Vector3(0, 0, speed * Time.time), normal = Vector3.up, sidewaysSlip = s, collider = surface };
                Engine.Frame();
            }
        }

        // Child 0 is expected to emit on road and child 1 on dirt.
        bool Fx(int k) => w.transform.GetChild(k).GetComponent<ParticleEmitter>().emit;
        // Road marks need slip; dirt marks are laid without it. With 8 marks at most, the second
        // strip leaves one quad of the first.
        for (int run = 0; run < 2; run++)
        {
            bool road = run == 0;
            surface = Tagged(road ? "Road" : "Dirt");
            Drive(6, road ? 0.5f : 0f, 10);
            // Road slip plays the skid sound at skidVolume 0.8, while dirt plays none.
            Assert.Equal(road ? 0.8f : 0f, audio.volume);
            Assert.Equal(road, Fx(0));
            Assert.Equal(!road, Fx(1));
            // 15 slow frames without slip fade the sound below 0.01 and stop both emitters, ending
            // the strip.
            Drive(15, 0, 3);
            Assert.True(audio.volume < 0.01f);
            Assert.False(Fx(0) || Fx(1));
        }
        Assert.Equal(2, mesh.subMeshCount);
        // Each quad is two triangles, six indices, so 36 indices make six quads: one road quad
        // left plus five dirt ones.
        Assert.Equal(6, mesh.triangles.Length / 6);
        int r = System.Array.IndexOf(look.materials, skid.roadSkid);
        Assert.Same(skid.dirtSkid, look.materials[1 - r]);
        Assert.Equal(1, mesh.GetTriangles(r).Length / 6);
        Assert.Equal(5, mesh.GetTriangles(1 - r).Length / 6);
    }
}
