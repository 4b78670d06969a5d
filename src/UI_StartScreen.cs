/*
 * Runs a five-panel start sequence before driving begins. Start shows only the first panel, hides
 * the input canvas, disables the car controller and freezes the vehicle body's rotation. Each
 * public NextScreen_N method shows panel N+1 and hides the others. NextScreen_5 instead hides
 * every panel, shows the input canvas, chooses on-screen steering controls from a saved
 * preference, enables the steering and car-control components and removes all rigidbody
 * constraints, so the vehicle cannot be driven until that last step runs.
 */
using UnityEngine;

public class UI_StartScreen : MonoBehaviour
{
	public GameObject canv_input;
	public GameObject Screen_1;
	public GameObject Screen_2;
	public GameObject Screen_3;
	public GameObject Screen_4;
	public GameObject Screen_5;
	public GameObject Vehical;
	/// <summary>
	/// Must carry a SteeringWheel component; NextScreen_5 enables it, and Start does not disable
	/// it.
	/// </summary>
	public GameObject script_Steer;
    // Start is called before the first frame update
    void Start()
    {
		canv_input.SetActive(false);
		Vehical.GetComponent<CarControlCSNew>().enabled = false;
		// Only rotation is frozen, not position, so the body can still move under physics while
		// the panels are showing.
		Vehical.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
		

		Screen_1.SetActive(true);
		Screen_2.SetActive(false);
		Screen_3.SetActive(false);
		Screen_4.SetActive(false);
		Screen_5.SetActive(false);
	}

    // Update is called once per frame
    void Update()
    {
        
    }
	/// <summary>
	/// Every NextScreen method sets all five panels explicitly, so the result does not depend on
	/// which panel was active before; calling one out of order jumps straight to that state.
	/// </summary>
	public void NextScreen_1()
	{
		Screen_1.SetActive(false);
		Screen_2.SetActive(true);
		Screen_3.SetActive(false);
		Screen_4.SetActive(false);
		Screen_5.SetActive(false);
	}
	public void NextScreen_2()
	{
		Screen_1.SetActive(false);
		Screen_2.SetActive(false);
		Screen_3.SetActive(true);
		Screen_4.SetActive(false);
		Screen_5.SetActive(false);
	}
	public void NextScreen_3()
	{
		Screen_1.SetActive(false);
		Screen_2.SetActive(false);
		Screen_3.SetActive(false);
		Screen_4.SetActive(true);
		Screen_5.SetActive(false);
	}
	public void NextScreen_4()
	{
		Screen_1.SetActive(false);
		Screen_2.SetActive(false);
		Screen_3.SetActive(false);
		Screen_4.SetActive(false);
		Screen_5.SetActive(true);
	}
	public void NextScreen_5()
	{
		Screen_1.SetActive(false);
		Screen_2.SetActive(false);
		Screen_3.SetActive(false);
		Screen_4.SetActive(false);
		Screen_5.SetActive(false);
		// GameObject.Find only returns active objects, so the object named CanvasInput must be
		// active when setSensorOrSteer runs; if canv_input is that object, activating it on this
		// line is what lets the lookups succeed.
		canv_input.SetActive(true);
		setSensorOrSteer();
		script_Steer.GetComponent<SteeringWheel>().enabled = true;
		Vehical.GetComponent<CarControlCSNew>().enabled = true;
		// None clears the three rotation freezes set in Start.
		Vehical.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Reads the integer stored under PPs.PPINPUT_TOGGLE and toggles five named children under the
	/// first child of CanvasInput. 1 shows imgSteearWheel and RightHandDrive; 2 shows only
	/// RightHandDrive; 3 shows btnLeftRight and RightHandDrive; 4 shows imgSteearWheelRight and
	/// LeftHandDrive. If any named child is missing, Transform.Find returns null and the
	/// .gameObject access throws.
	/// </summary>
	private void setSensorOrSteer()
	{

		print("Input is " + PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE));
		// The preference is read again for each condition instead of once; nothing here changes it
		// between reads.
		if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 1)
		{
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheel").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("btnLeftRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheelRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("RightHandDrive").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("LeftHandDrive").gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 2)
		{
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheel").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("btnLeftRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheelRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("RightHandDrive").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("LeftHandDrive").gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 3)
		{
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheel").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("btnLeftRight").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheelRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("RightHandDrive").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("LeftHandDrive").gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetInt(PPs.PPINPUT_TOGGLE) == 4)
		{
			print("into 4th stage");
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheel").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("btnLeftRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheelRight").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("RightHandDrive").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("LeftHandDrive").gameObject.SetActive(true);
        }
		else
        {
			// Fallback for any other value, matching case 1. PlayerPrefs.GetInt returns 0 when the
			// key was never saved, so a first run lands here, as would a stored 7.
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheel").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("btnLeftRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("imgSteearWheelRight").gameObject.SetActive(false);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("RightHandDrive").gameObject.SetActive(true);
			GameObject.Find("CanvasInput").transform.GetChild(0).transform.Find("LeftHandDrive").gameObject.SetActive(false);
			
		}
	}
}
