/*
 * Sets up a practice driving stage when the scene starts and handles the camera button. Start
 * chooses the starting camera and either the start screen or the driving input canvas, based on
 * the static isStart flag. It then enables the Prev/Next buttons for stages 1 to 3 and calls
 * SetAllNewStart to place the vehicle. Because currentStage and isStart are static, they keep
 * their values when the scene reloads. The camera choice and the input mode are read from
 * PlayerPrefs keys in PPs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayerLoader_Prts : MonoBehaviour
{
   /// <summary>
   /// Stage 1 disables Prev and stage 3 disables Next, so the buttons keep the stage within 1 to 3.
   /// </summary>
   public static int currentStage = 1;
    public Button btnNext;
    public Button btnPrvs;
    public Transform vehical;
    public GameObject CanV_Screen, Canv_Input;
    /// <summary>
    /// This is false on the first load, so the start screen is shown. SetAllNewStart sets it to
    /// true, so later loads in the same run go straight to driving.
    /// </summary>
    public static bool isStart;
    int start_counter;

    public Camera camera1, camera2, camera3;

    public static int ScreenDrangCounter_;
    public Sprite camsprt_static ,camsprt_driver,camsprt_degree;
    public Button btnCamera;
    void Start()
    {
        // Start opens on camera3 with the driver sprite without reading the saved toggle, so the
        // first click moves on from whatever value was stored.
        btnCamera.GetComponent<Image>().sprite = camsprt_driver;
        camera1.GetComponent<TouchMainCam_>().enabled = false;
        camera1.enabled = false;
        camera2.enabled = false;
		camera3.enabled = true;
		print ("Start Counter " + isStart);
        if (isStart)
        {
			
			CanV_Screen.SetActive (false);
			Canv_Input.SetActive (true);
			setSensorOrSteer ();
			vehical.gameObject.GetComponent<CarControlCSNew> ().enabled = true;
			// Removing all Rigidbody constraints lets physics move the car. On the start-screen
			// path the constraints stay as they were set in the scene.
			vehical.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
        }
        else
        {
			CanV_Screen.SetActive (true);
			Canv_Input.SetActive (false);
        }
		if (currentStage == 1) {
			btnPrvs.interactable = false;
			btnNext.interactable = true;		
		} else if (currentStage == 3) {
			btnPrvs.interactable = true;
			btnNext.interactable = false;
		} else {
			btnPrvs.interactable = true;
			btnNext.interactable = true;
		}
		SetAllNewStart (currentStage);
    }

    void Update()
    {


    }

    void SetAllNewStart(int currLevel)
    {
        isStart = true;
        
        // This activates the child named L plus the stage number under the matching Level object.
        // For example, stage 2 activates Level2/L2. GameObject.Find sees only active objects, so
        // the Level object must already be active.
        GameObject.Find("Level" + currLevel).transform.Find("L" + currLevel).gameObject.SetActive(true);
        switch (currLevel)
        {
            case 1:
                
                vehical.position = new Vector3(-72, 1.07f, 98f);
				vehical.eulerAngles = new Vector3 (0, 0, 0);
                break;
            case 2:
                vehical.position = new Vector3(-85, 1.07f, 104f);
				vehical.eulerAngles = new Vector3 (0, 90f, 0);
                break;
            case 3:
				// Only stage 3 increments this shared static counter, and it does so every time
				// that stage is set up.
				UI_ArrowRevers.Arrow_show++;
                vehical.position = new Vector3(-66, 1.07f, 94f);
				vehical.eulerAngles = new Vector3 (0, 0, 0);
                break;
            default:
                break;
        }
    }
public void OnClickCameraToggle(){
// The stored value cycles 0→1→2→0. At 0 it switches to camera2 and stores 1. At 1 it switches to
// camera1 with touch control and stores 2. At 2 it switches to camera3 and stores 0. A missing key
// reads as 0. Any other value changes nothing.
if(PlayerPrefs.GetInt(PPs.PPCAMPrac_TOGGLE) == 1){
	camera1.GetComponent<TouchMainCam_>().enabled = true;
	camera1.enabled = true;
	 camera2.enabled = false;
		camera3.enabled = false;
		btnCamera.GetComponent<Image>().sprite = camsprt_static;
		PlayerPrefs.SetInt(PPs.PPCAMPrac_TOGGLE,2);
}
else if(PlayerPrefs.GetInt(PPs.PPCAMPrac_TOGGLE) == 0){
	camera1.GetComponent<TouchMainCam_>().enabled = false;
	camera1.enabled = false;
	camera2.enabled = true;
	camera3.enabled = false;
	btnCamera.GetComponent<Image> ().sprite = camsprt_degree;
	PlayerPrefs.SetInt(PPs.PPCAMPrac_TOGGLE,1);
}
else if(PlayerPrefs.GetInt(PPs.PPCAMPrac_TOGGLE) == 2){
	camera1.GetComponent<TouchMainCam_>().enabled = false;
	camera1.enabled = false;
	camera2.enabled = false;
	camera3.enabled = true;
	btnCamera.GetComponent<Image> ().sprite = camsprt_driver;
	PlayerPrefs.SetInt(PPs.PPCAMPrac_TOGGLE,0);
}
	// This writes the new toggle value to storage right away, so it survives a restart.
	PlayerPrefs.Save ();
}

    /// <summary>
    /// Each branch sets all five controls, which clears what the previous mode showed. Start runs
    /// this after activating Canv_Input. GameObject.Find only finds active objects, so CanvasInput
    /// must be active at that point.
    /// </summary>
    void setSensorOrSteer(){
		print ("Input is " + PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE));
		if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 1)
		{
				GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheel").gameObject.SetActive (true);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("btnLeftRight").gameObject.SetActive(false);
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheelRight").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("RightHandDrive").gameObject.SetActive(true);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("LeftHandDrive").gameObject.SetActive(false);
        }
		else if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 2)
		{
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheel").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("btnLeftRight").gameObject.SetActive(false);
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheelRight").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("RightHandDrive").gameObject.SetActive(true);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("LeftHandDrive").gameObject.SetActive(false);
        }
		else if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 3)
		{
            GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheel").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("btnLeftRight").gameObject.SetActive(true);
            GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheelRight").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("RightHandDrive").gameObject.SetActive(true);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("LeftHandDrive").gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 4)
        {
				// Mode 4 is the only left-hand layout, using the right-side wheel image and
				// LeftHandDrive.
				print ("into 4th stage");
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheel").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("btnLeftRight").gameObject.SetActive(false);
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("imgSteearWheelRight").gameObject.SetActive (true);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("RightHandDrive").gameObject.SetActive(false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("LeftHandDrive").gameObject.SetActive(true);
        }
        else
        {
            // An unset preference (0) and any value outside 1 to 4 get the same layout as mode 1.
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("imgSteearWheel").gameObject.SetActive(true);
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("btnLeftRight").gameObject.SetActive (false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("imgSteearWheelRight").gameObject.SetActive(false);
            GameObject.Find("CanvasInput").transform.GetChild(0).Find("RightHandDrive").gameObject.SetActive(true);
                GameObject.Find ("CanvasInput").transform.GetChild (0).Find ("LeftHandDrive").gameObject.SetActive (false);
        }
    }
}
