/*
 * Tests the practice scene's UI through the engine harness by loading the scene, pressing buttons
 * through their click handlers, faking touches and then checking enabled flags, active panels,
 * PlayerPrefs, static fields and the active scene. Small helpers turn several flags into one
 * string of 0s and 1s, so a single assertion covers a whole group of objects. Some tests write
 * PlayerPrefs or static fields before loading the scene, because the scene reads them while it
 * loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PracticeUiTests : EngineTest
{
    /// <summary>
    /// Runs one frame after loading, so the scene has updated once before any test inspects it.
    /// </summary>
    static PracticeScene Scene()
    {
        PracticeScene s = PracticeScene.Load();
        Engine.Frame();
        return s;
    }

    /// <summary>
    /// Joins the enabled flags in argument order; for example, only the second behaviour enabled
    /// gives "0100".
    /// </summary>
    static string On(params Behaviour[] b) => string.Concat(b.Select(x => x.enabled ? 1 : 0));

    [Fact]
    public void CameraButtonStepsThroughTheViews()
    {
        PracticeScene s = Scene();
        GamePlayerLoader_Prts l = s.loader;
        // Four presses in a row: the fourth returns to the state of the first, so the views cycle
        // through three states, and the saved pref goes 1, 2, 0, 1.
        foreach (var (views, sprite, saved) in new[] { ("0100", "degree", 1), ("1001", "static", 2), ("0010", "driver", 0), ("0100", "degree", 1) })
        {
            l.btnCamera.onClick.Invoke();
            Engine.Frame();
            // The fourth flag is camera1's touch-orbit component, which is expected on only
            // together with camera1 ("1001").
            Assert.Equal(views, On(l.camera1, l.camera2, l.camera3, l.camera1.GetComponent<TouchMainCam_>()));
            Assert.Equal(sprite, l.btnCamera.GetComponent<Image>().sprite.name);
            Assert.Equal(saved, PlayerPrefs.GetInt(PPs.PPCAMPrac_TOGGLE));
        }
    }

    // Panels: imgSteearWheel, btnLeftRight, imgSteearWheelRight, RightHandDrive, LeftHandDrive.
    [Theory]
    [InlineData(null, "10010")]
    [InlineData(1, "10010")]
    [InlineData(2, "00010")]
    [InlineData(3, "01010")]
    [InlineData(4, "00101")]
    public void LayoutFollowsTheSavedInputChoice(int? toggle, string shown)
    {
        // The null case leaves the pref unset, and it expects the same layout as toggle 1.
        if (toggle.HasValue)
            PlayerPrefs.SetInt(PPs.PPINPUT_TOGGLE, toggle.Value);
        PracticeScene s = Scene();
        s.tutorial.NextScreen_5();
        Assert.Equal(shown, Panels(s));
        // Reloading checks that a fresh scene shows the same layout from the saved pref alone,
        // without the tutorial step.
        s = Scene();
        Assert.Equal(shown, Panels(s));
    }

    /// <summary>
    /// Reads the active flags of the five children named above, in that order; "00101" means only
    /// imgSteearWheelRight and LeftHandDrive are active.
    /// </summary>
    static string Panels(PracticeScene s) => string.Concat(new[] { "imgSteearWheel", "btnLeftRight", "imgSteearWheelRight", "RightHandDrive", "LeftHandDrive" }
        .Select(n => s.controls.transform.Find(n).gameObject.activeSelf ? 1 : 0));

    [Theory]
    [InlineData(true, "Mission Success")]
    [InlineData(false, "Mission Fail !!")]
    public void ResultPanelTellsTheOutcome(bool success, string text)
    {
        PracticeScene s = Scene();
        GameOver_Practies.isSuccess = success;
        GameOver_Practies.isFail = !success;
        // No frame runs between activating the panel and reading its text, so the text has to be
        // set by the time activation finishes.
        s.resultPanel.SetActive(true);
        Assert.Equal(text, s.resultPanel.transform.Find("txtresult").GetComponent<Text>().text);
    }

    [Theory]
    [InlineData("btnReplay", 2, "Practies")]
    [InlineData("btnNextLevel", 3, "Practies")]
    [InlineData("Back", 1, "Practies")]
    [InlineData("MainMenu", 2, "MainMenu")]
    public void ResultButtonsLoadTheScene(string button, int stage, string scene)
    {
        GamePlayerLoader_Prts.currentStage = 2;
        PracticeScene s = Scene();
        s.resultPanel.SetActive(true);
        // Every button path is expected to set the time scale back to 1.
        Time.timeScale = 0;
        if (button == "Back")
            s.result.OnClickBack();
        else if (button == "MainMenu")
            s.result.OnClickMainMenu();
        else
            s.resultPanel.transform.Find(button).GetComponent<Button>().onClick.Invoke();
        Assert.Equal(stage, GamePlayerLoader_Prts.currentStage);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        // The scene instance must be new even when the same "Practies" scene is reloaded.
        Assert.NotSame(s, PracticeScene.Current);
        Assert.Equal(1f, Time.timeScale);
    }

    static Transform Orbit(int before)
    {
        PracticeScene s = Scene();
        // Going by the first test's cycle, one press from saved view 1 leads to the state where
        // camera1 and its touch-orbit component are enabled.
        PlayerPrefs.SetInt(PPs.PPCAMPrac_TOGGLE, 1);
        s.loader.btnCamera.onClick.Invoke();
        // Both drag counters, on two different classes, start from the same count.
        GampPlayLoader.ScreenDrangCounter = GamePlayerLoader_Prts.ScreenDrangCounter_ = before;
        return s.loader.camera1.transform;
    }

    static void Touch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
    {
        // Replaces all touches with this single touch, then runs one frame.
        Input.SetTouches(new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) });
        Engine.Frame();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // The tolerance absorbs float error in Euler angles and positions.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"{expected} != {actual}");
    }

    [Fact]
    public void DragInTheUpperAreaOrbitsTheCar()
    {
        Transform cam = Orbit(0);
        GameObject hint = cam.GetComponent<TouchMainCam_>().img_Drang;
        Touch(TouchPhase.Began, 1000, 800);
        Touch(TouchPhase.Moved, 1000, 800, 10, -20);
        Assert.True(hint.activeSelf);
        Assert.Equal(1, GampPlayLoader.ScreenDrangCounter);
        Assert.Equal(1, GamePlayerLoader_Prts.ScreenDrangCounter_);
        Touch(TouchPhase.Ended, 1000, 800);
        Assert.False(hint.activeSelf);
        Input.SetTouches();
        // Five seconds with no touches lets the camera settle. It should end at pitch 40, yaw 35,
        // 1.5 units behind the vehicle along the camera's rotation.
        Engine.Run(5);
        Near(new Vector3(40, 35, 0), cam.eulerAngles);
        Near(PracticeScene.Current.vehicle.transform.position + cam.rotation * new Vector3(0, 0, -1.5f), cam.position);
    }

    [Theory]
    [InlineData(1000, 300, -20, 9, 0, 10, true)]
    [InlineData(200, 800, -20, 0, 0, 10, true)]
    [InlineData(1000, 800, -100, 10, 35, 80, false)]
    public void DragOutsideOrPastTheLimits(float x, float y, float dy, int before, float yaw, float pitch, bool hint)
    {
        // The first two cases touch below the area (y 300) or left of it (x 200), and the pose
        // stays at pitch 10, yaw 0. The third turns yaw to 35 and expects pitch 80 for dy -100.
        // The hint shows at counts 9 and 0 but not at 10.
        Transform cam = Orbit(before);
        Touch(TouchPhase.Began, x, y);
        Touch(TouchPhase.Moved, x, y, 10, dy);
        Near(new Vector3(pitch, yaw, 0), cam.eulerAngles);
        Assert.Equal(hint, cam.GetComponent<TouchMainCam_>().img_Drang.activeSelf);
    }
}
