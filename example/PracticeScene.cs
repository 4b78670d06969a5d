using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the practice scene "Practies": builds the objects the scene holds, with
/// the components and inspector fields wired as the scene wires them.
/// </summary>
public class PracticeScene
{
    public static PracticeScene Current;

    public GameObject vehicle, canvasInput, controls, canvasGameOver, resultPanel, startScreen, arrowDone;
    public GamePlayerLoader_Prts loader;
    public UI_StartScreen tutorial;
    public GameOver_Practies gameOver;
    public UICarInput carInput;
    public UI_PractiesNextStage result;
    public AudioSource finishSound;
    // The car's trigger sensors (FL, FR, RL, RR, Front, Rear) and the bay's zones with the same tags.
    public Dictionary<string, GameObject> sensors = new Dictionary<string, GameObject>();
    public Dictionary<string, GameObject> bay = new Dictionary<string, GameObject>();

    /// <summary>Lets Application.LoadLevel("Practies") build this scene, and loads it.</summary>
    public static PracticeScene Load()
    {
        Engine.SceneBuilder = name => Current = name == "Practies" ? Build() : null;
        Application.LoadLevel("Practies");
        return Current;
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static PracticeScene Build()
    {
        PracticeScene s = new PracticeScene();

        // The car, with its wheels and trigger sensors.
        s.vehicle = Make("Vehicl", null, false);
        s.vehicle.tag = "Player";
        s.vehicle.AddComponent<Rigidbody>().mass = 1200f;
        CarControlCSNew car = s.vehicle.AddComponent<CarControlCSNew>();
        car.enabled = false;
        foreach (bool front in new[] { true, false })
            car.axleInfos.Add(new AxleInfo
            {
                leftWheel = Make(front ? "WheelFL" : "WheelRL", s.vehicle).AddComponent<WheelCollider>(),
                rightWheel = Make(front ? "WheelFR" : "WheelRR", s.vehicle).AddComponent<WheelCollider>(),
                steering = front,
                motor = !front
            });
        GameObject colli = Make("Colli_", s.vehicle);
        colli.AddComponent<AudioSource>();
        s.finishSound = Make("LevelFinishSound").AddComponent<AudioSource>();
        s.arrowDone = Make("Arrow_Done");
        Button done = s.arrowDone.AddComponent<Button>();
        s.gameOver = colli.AddComponent<GameOver_Practies>();
        s.gameOver.Arrow_Done = s.arrowDone;
        s.gameOver.levelfinishSound = s.finishSound;
        done.onClick.AddListener(s.gameOver.OnClickParkingDONE);
        foreach (string tag in new[] { "FL", "FR", "RL", "RR", "Front", "Rear" })
        {
            GameObject sensor = Make("Sensor" + tag, s.vehicle);
            sensor.tag = tag;
            sensor.AddComponent<Collider>();
            s.sensors[tag] = sensor;
        }
        s.sensors["FL"].AddComponent<Collider_FL>();
        s.sensors["FR"].AddComponent<Collider_FR>();
        s.sensors["RL"].AddComponent<Collider_RL>();
        s.sensors["RR"].AddComponent<Collider_RR>();
        s.sensors["Front"].AddComponent<Collider_Front>();
        s.sensors["Rear"].AddComponent<Collider_Rear>();

        // The three stages, each with its bay.
        for (int n = 1; n <= 3; n++)
        {
            GameObject stage = Make("L" + n, Make("Level" + n), false);
            foreach (string tag in new[] { "FL", "FR", "RL", "RR", "Front", "Rear" })
            {
                GameObject zone = Make("Bay" + tag, stage);
                zone.tag = tag;
                zone.AddComponent<Collider>();
                if (n == 1)
                    s.bay[tag] = zone;
            }
        }

        // The driving controls: CanvasInput/Canvas with the layout panels.
        s.canvasInput = Make("CanvasInput");
        s.controls = Make("Canvas", s.canvasInput);
        s.carInput = s.controls.AddComponent<UICarInput>();
        GameObject wheel = Make("imgSteearWheel", s.controls);
        wheel.transform.position = new Vector3(300f, 250f, 0f);
        wheel.AddComponent<SteeringWheel>();
        foreach (string panel in new[] { "btnLeftRight", "imgSteearWheelRight", "RightHandDrive", "LeftHandDrive" })
            Make(panel, s.controls);

        // The result panel.
        s.canvasGameOver = Make("CanvasGameOver");
        s.resultPanel = Make("Panel", s.canvasGameOver, false);
        s.result = s.resultPanel.AddComponent<UI_PractiesNextStage>();
        Make("btnReplay", s.resultPanel).AddComponent<Button>().onClick.AddListener(s.result.OnClickReplay);
        Button next = Make("btnNextLevel", s.resultPanel).AddComponent<Button>();
        next.onClick.AddListener(s.result.OnClickNext);
        Button back = Make("btnBack", s.resultPanel).AddComponent<Button>();
        back.onClick.AddListener(s.result.OnClickBack);
        Make("txtresult", s.resultPanel).AddComponent<Text>();

        // The start screen with the five tutorial screens.
        s.startScreen = Make("CanvasScreen", null, false);
        s.tutorial = s.startScreen.AddComponent<UI_StartScreen>();
        s.tutorial.canv_input = s.canvasInput;
        s.tutorial.Vehical = s.vehicle;
        s.tutorial.script_Steer = wheel;
        s.tutorial.Screen_1 = Make("Screen_1", s.startScreen);
        s.tutorial.Screen_2 = Make("Screen_2", s.startScreen);
        s.tutorial.Screen_3 = Make("Screen_3", s.startScreen);
        s.tutorial.Screen_4 = Make("Screen_4", s.startScreen);
        s.tutorial.Screen_5 = Make("Screen_5", s.startScreen);

        // The cameras and the loader on "Scriptss".
        GameObject scripts = Make("Scriptss", null, false);
        s.loader = scripts.AddComponent<GamePlayerLoader_Prts>();
        s.loader.vehical = s.vehicle.transform;
        s.loader.CanV_Screen = s.startScreen;
        s.loader.Canv_Input = s.canvasInput;
        s.loader.camera1 = Make("Camera1").AddComponent<Camera>();
        TouchMainCam_ orbit = s.loader.camera1.gameObject.AddComponent<TouchMainCam_>();
        orbit.target = s.vehicle.transform;
        orbit.img_Drang = Make("img_Drang");
        s.loader.camera2 = Make("Camera2").AddComponent<Camera>();
        s.loader.camera3 = Make("Camera3").AddComponent<Camera>();
        // The stage buttons are the result panel's: the loader lets them go no further than 1 to 3.
        s.loader.btnNext = next;
        s.loader.btnPrvs = back;
        s.loader.btnCamera = Make("btnCamera").AddComponent<Button>();
        s.loader.btnCamera.gameObject.AddComponent<Image>();
        s.loader.camsprt_static = new Sprite { name = "static" };
        s.loader.camsprt_driver = new Sprite { name = "driver" };
        s.loader.camsprt_degree = new Sprite { name = "degree" };
        s.loader.btnCamera.onClick.AddListener(s.loader.OnClickCameraToggle);

        // As a scene opens: everything wakes at once.
        s.vehicle.SetActive(true);
        scripts.SetActive(true);
        return s;
    }

    /// <summary>The car stands in the bay: each sensor stays in the zone of its tag, or, reversed,
    /// the front sensor in the rear zone and the rear sensor in the front zone.</summary>
    public void StayInBay(bool reversed)
    {
        foreach (string tag in new[] { "FL", "FR", "RL", "RR" })
            sensors[tag].SendMessage("OnTriggerStay", bay[reversed ? Opposite(tag) : tag].GetComponent<Collider>());
        sensors["Front"].SendMessage("OnTriggerStay", bay[reversed ? "Rear" : "Front"].GetComponent<Collider>());
        sensors["Rear"].SendMessage("OnTriggerStay", bay[reversed ? "Front" : "Rear"].GetComponent<Collider>());
    }

    static string Opposite(string wheel)
    {
        return (wheel[0] == 'F' ? "R" : "F") + (wheel[1] == 'L' ? "R" : "L");
    }
}
