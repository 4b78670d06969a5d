/*
 * Runs the roadside repair screen for the player's car. When the object is enabled, it stops the
 * car and most traffic, switches to the repair camera, prices the repair from the damage
 * percentage, and offers either a coin payment or a rewarded video. Update waits for the mechanic
 * to signal arrival through Human_posSet.isReach, places him beside the car and unlocks the
 * matching button. Paying or finishing the video starts timers that repair the car at 3 s, show
 * the fade image at 10 s and leave at 12 s. OnClickBack restores cameras, controls and the saved
 * vehicle pose, then deactivates the object so OnDisable re-enables traffic and the car
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class RepairCarProcess : MonoBehaviour {
	/// <summary>
	/// Price charged by OnClickProcess, copied from DamageCoinInvest each time the screen is
	/// enabled.
	/// </summary>
	int Invest_Coin = 0;
	public Button btn_Process ,btn_video;
	public GameObject txt_connection;

	public GameObject btn_obj_repair ,btn_obj_video ,txt_video;
	public GameObject Cnvs_Input;
	public Camera Cam_Main;
	public Camera Cam_Repair;
	public GameObject Process_Cube;
	/// <summary>
	/// Set true once a paid or video repair starts, which blocks Update's paid branch. OnEnable
	/// clears it.
	/// </summary>
	public static bool isprocess;
	public Text txtCoin;
	/// <summary>
	/// Damage percentage written from outside this class; read only by CoinInvestAccordingToDamage
	/// when the screen opens.
	/// </summary>
	public static float DamagePersntage;
	int DamageCoinInvest;
	public Text txtReapairCoin;
	public Camera Cam_Driver;
	public Camera Cam_Ps;
	public Camera Cam_Static;

	/// <summary>
	/// Running total of coins spent on repairs. It is zeroed in Start and increased only by paid
	/// repairs, not by video ones.
	/// </summary>
	public static int RepairTotalInvest=0;
	public GameObject Garage, Conform_;
	public Text txtConform_;

	public GameObject img_fade;
	public GameObject vehical;
	/// <summary>
	/// Local position and rotation of vehical saved in OnEnable, so OnClickBack can put the car
	/// back where it stood before the repair.
	/// </summary>
	Vector3 transVehical ,transVehical_rot;
	AgentPathCreator[] other_carspath;

	public Text txt_mechanical;
	public Transform repair_position;
	public GameObject Img_fade;
	/// <summary>
	/// One-shot latches for Update's paid and video arrival branches, both reset to true in
	/// OnEnable.
	/// </summary>
	bool isbtntxt ,isvideo;
	public GameObject img_call, img_repair;
	/// <summary>
	/// True from the moment a repair is paid for or earned by video; reset to false in OnEnable.
	/// </summary>
	public static bool IsRepair = false;
	public GameObject obj_speedMsg;
	public Button btnback;

	// Use this for initialization
	void Start () {
		RepairTotalInvest = 0;
	}
	void OnEnable(){
		btnback.interactable = true;
		obj_speedMsg.SetActive (false);
		IsRepair = false;
		txt_mechanical.enabled = true;
		img_call.SetActive (true);
		img_repair.SetActive (true);
		Img_fade.SetActive (false);
		isbtntxt = true; isvideo = true;
		Cam_Repair.enabled = true;
		Cam_Repair.transform.localPosition = new Vector3 (2.37f ,1.32f ,5.95f);
		Cam_Repair.transform.localEulerAngles = new Vector3 (13.3f, 202.59f, 0f);
		// Clears the arrival flag before the mechanic is called, so an arrival left over from an
		// earlier visit cannot unlock a button in Update.
		Human_posSet.isReach = false;
		isprocess = false;
		txt_mechanical.enabled = true;
		txt_mechanical.text = "Calling...";

		other_carspath = GameObject.FindObjectsOfType<AgentPathCreator>();
		// Starts at index 1, so the first AgentPathCreator returned by FindObjectsOfType stays
		// enabled. OnDisable re-enables the same range.
		for (int i = 1; i < other_carspath.Length; i++) {
			other_carspath[i].GetComponent<AgentPathCreator> ().enabled = false;
		}

		GameObject.Find("Vehicl").transform.Find ("Colli_").GetComponent<GameOver> ().enabled = false;
		// Multiplying by zero stops the car's rigidbody at once.
		GameObject.Find ("Vehicl").GetComponent<Rigidbody> ().velocity *= 0;

		transVehical = vehical.transform.localPosition; transVehical_rot = vehical.transform.localEulerAngles;
		img_fade.SetActive (false);
		Conform_.SetActive (false);
		GameObject.Find ("Vehicl").transform.Find ("Colli_").GetComponent<GameOver> ().enabled = false;
		Cam_Main.enabled = false;
		Cam_Driver.enabled = false;
		Cam_Ps.enabled = false;
		Cam_Static.enabled = false;
		Cnvs_Input.SetActive (false);
		Garage.SetActive (true);
		Process_Cube.SetActive (false);
		// The price must be computed before Invest_Coin copies it and before the coin check below
		// uses it.
		CoinInvestAccordingToDamage ();
		Invest_Coin = DamageCoinInvest; 
		btn_obj_video.SetActive(false);
		btn_video.interactable = false;
		btn_Process.interactable = false;
		btn_obj_repair.SetActive (false);
		txt_connection.SetActive (false);
		txtReapairCoin.color = new Color32 (143, 143, 143, 255);

		// Having exactly the price counts as too few: with 20 coins and a 20-coin repair, only the
		// video option appears. In both branches the video button stays disabled until Update sees
		// the mechanic arrive.
		if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) <= DamageCoinInvest) {
			print (":::::::::: Repair :::::::::::");
			btn_obj_video.SetActive(true);
			// Offline players see a message. The video button stays disabled here whether or not a
			// connection exists.
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				txt_connection.SetActive (true);
				txt_connection.GetComponent<Text> ().text = "Internet connection not available";
				btn_video.interactable = false;
				txt_video.GetComponent<Text> ().color = new Color32 (143, 143, 143, 255);
			} else {
				txt_connection.SetActive (false);
				txt_connection.GetComponent<Text> ().text = string.Empty;
				btn_video.interactable = false;
				txt_video.GetComponent<Text> ().color = new Color32 (143, 143, 143, 255);
			}

			btn_obj_repair.SetActive (false);
			btn_Process.interactable = false;
			txtReapairCoin.color = new Color32 (143, 143, 143, 255);
			txtReapairCoin.text = string.Empty ;
		} else {
			btn_video.interactable = false;
			txt_video.GetComponent<Text> ().color = new Color32 (143, 143, 143, 255);
			btn_obj_video.SetActive(false);
			btn_obj_repair.SetActive (true);
			btn_Process.interactable = true;
			txtReapairCoin.color = new Color32 (255, 255, 255, 255);
			txtReapairCoin.text = "pay " + DamageCoinInvest.ToString () + "/- for repair";
			txtConform_.text = "Are You sure want to spend " + DamageCoinInvest.ToString () + " coins..??";
		}

		// Hides the calling text and icons two seconds after the screen opens.
		StartCoroutine (waitForMechtxt_dsbl ());
		Cam_Repair.GetComponent<CameraGarage_Rotate> ().enabled = false;

		// Disables the controller that matches the selected car so it cannot be driven during the
		// repair. A value outside 0–3 leaves every controller as it was.
		if (UIWeaponSelection.selectWeapon == 0) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCSNew>().enabled = false;
		} else if (UIWeaponSelection.selectWeapon == 1) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCS_2>().enabled = false;
		} else if (UIWeaponSelection.selectWeapon == 2) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_3>().enabled = false;
		} else if (UIWeaponSelection.selectWeapon == 3) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_4>().enabled = false;
		}
	}

	IEnumerator waitForMechtxt_dsbl(){
		yield return new WaitForSeconds (2f);
		txt_mechanical.enabled = false;
		img_call.SetActive (false);
		img_repair.SetActive (false);
	}
	/// <summary>
	/// Undoes OnEnable: restores the car controller for the selected car and the paused traffic,
	/// removes the mechanic and re-arms GameOver. It runs whenever this object is deactivated,
	/// including from OnClickBack.
	/// </summary>
	void OnDisable()
	{
		if (UIWeaponSelection.selectWeapon == 0) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCSNew>().enabled = true;
		} else if (UIWeaponSelection.selectWeapon == 1) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCS_2>().enabled = true;
		} else if (UIWeaponSelection.selectWeapon == 2) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_3>().enabled = true;
		} else if (UIWeaponSelection.selectWeapon == 3) {
			GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_4>().enabled = true;
		}

		// Reverses the loop in OnEnable over the same cached array, again skipping index 0.
		for (int i = 1; i < other_carspath.Length; i++) {
			other_carspath[i].enabled = true;
		}
		// Finds the mechanic by tag and destroys him when the screen closes.
		GameObject mechanicalMan = GameObject.FindGameObjectWithTag("mechanical");
		DestroyObject(mechanicalMan);
		GameObject.Find("Vehicl").transform.Find ("Colli_").GetComponent<GameOver> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {
		// Refreshes the coin display every frame, so a deduction by OnClickProcess shows
		// immediately.
		txtCoin.text = PlayerPrefs.GetInt (PPs.TOTAL_COIN).ToString ();
		// Runs once per arrival, unless a repair is already under way. isbtntxt latches it, and
		// clearing isReach below also keeps the video block from firing on the same arrival.
		if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) > DamageCoinInvest && Human_posSet.isReach == true && isbtntxt && !isprocess) {
			Img_fade.SetActive (true);
			GameObject mechanicalMan = GameObject.FindGameObjectWithTag("mechanical");
			// Moves the arrived mechanic to repair_position facing -90° on Y, then reparents his
			// fuel_pipe under otherParent at a fixed local offset and angle.
			mechanicalMan.transform.position = repair_position.position;
			mechanicalMan.transform.localEulerAngles = new Vector3 (0f, -90f, 0f);
			print ("NAMEEEEEEEEEEEEEEEEEEEEEEEEE " + mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.gameObject.name);
			mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.transform.parent = mechanicalMan.GetComponent<Human_posSet> ().otherParent.transform;
			mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.transform.localPosition = new Vector3 (-0.73f, 0f, 0f);
			mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.transform.localEulerAngles = new Vector3 (0f, 90f, 0f); //fuel_pipe
			StartCoroutine (wait_txtdsbl ());
			btn_Process.interactable = true;
			txtReapairCoin.color = new Color32 (255, 255, 255, 255);
			Human_posSet.isReach = false;
			isbtntxt = false;
		}
		// Video branch: reached only if the paid branch did not consume isReach on this arrival.
		// That happens when the player cannot afford the repair or a repair is already under way.
		if (Human_posSet.isReach == true && isvideo) {
			Img_fade.SetActive (true);
			GameObject mechanicalMan = GameObject.FindGameObjectWithTag("mechanical");
			mechanicalMan.transform.position = repair_position.position;
			mechanicalMan.transform.localEulerAngles = new Vector3 (0f, -90f, 0f);
			mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.transform.parent = mechanicalMan.GetComponent<Human_posSet> ().otherParent.transform;
			mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.transform.localPosition = new Vector3 (-0.73f, 0f, 0f);
			mechanicalMan.GetComponent<Human_posSet> ().fuel_pipe.transform.localEulerAngles = new Vector3 (0f, 90f, 0f);
			StartCoroutine (wait_txtdsbl ());
			btn_video.interactable = true;
			txt_video.GetComponent<Text> ().color = new Color32 (255, 255, 255, 255);
			isvideo = false;
		}

	}
	/// <summary>
	/// Clears the mechanic text two seconds after he arrives; started by both arrival branches in
	/// Update.
	/// </summary>
	IEnumerator wait_txtdsbl(){
		yield return new WaitForSeconds (2f);
		txt_mechanical.enabled = false;
		txt_mechanical.text = " ";
	}
	/// <summary>
	/// Maps damage to a price in steps: up to 10 costs 20 coins, up to 15 costs 30, up to 20 costs
	/// 40 and up to 25 costs 45. The last test is true for every number, so anything above 25 costs
	/// 50; for example, 22.5 costs 45 and 27 costs 50. A NaN percentage matches no branch and
	/// leaves the previous price.
	/// </summary>
	void CoinInvestAccordingToDamage(){
		if (DamagePersntage <= 10f) {
			DamageCoinInvest = 20;
		} else if (DamagePersntage <= 15f) {
			DamageCoinInvest = 30;
		} else if (DamagePersntage <= 20f) {
			DamageCoinInvest = 40;
		} else if (DamagePersntage <= 25f) {
			DamageCoinInvest = 45;
		} else if (DamagePersntage >= 30f || DamagePersntage <= 30f) {
			DamageCoinInvest = 50;
		}

	}
	/// <summary>
	/// Pays straight away through OnClickProcess without showing the Conform_ panel. It also locks
	/// the back button so the player cannot leave mid-repair.
	/// </summary>
	public void OnClickRepair(){
		txt_mechanical.enabled = false;
		btnback.interactable = false;
		OnClickProcess ();
	}
	public void OnClickRepair_cancle(){
		Conform_.SetActive (false);
	}
	/// <summary>
	/// Only Android and iPhone builds try to show an ad; on other platforms this does nothing. If
	/// the rewardedVideo placement is not ready, the player sees a loading message and must press
	/// again.
	/// </summary>
	public void ShowUnityVidAd(){
		if (Application.platform == RuntimePlatform.Android) {
			Advertisement.Initialize ("YOUR_ANDROID_GAME_ID");
			if (Advertisement.IsReady ("rewardedVideo")) {
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show ("rewardedVideo", options);
				txt_connection.SetActive (false);
				txt_connection.GetComponent<Text> ().text = string.Empty;
			}
			else {
				txt_connection.SetActive (true);
				txt_connection.GetComponent<Text> ().text = "Video loading...";
				print("unity Ads not Ready");
			}
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Advertisement.Initialize ("YOUR_IOS_GAME_ID");
			if (Advertisement.IsReady ("rewardedVideo")) {
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show ("rewardedVideo", options);
				txt_connection.SetActive (false);
				txt_connection.GetComponent<Text> ().text = " ";
			}
			else {
				txt_connection.SetActive (true);
				txt_connection.GetComponent<Text> ().text = "Video loading...";
				print("unity Ads not Ready");
			}
		}
	}
	/// <summary>
	/// Only a finished ad grants the repair, through Watchvideo. A skipped or failed ad just clears
	/// the message and leaves the video button usable for another try.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
		Debug.Log("The ad was successfully shown.");
		Watchvideo();
			txt_connection.SetActive (false);
			txt_connection.GetComponent<Text> ().text = " ";
		break;
		case ShowResult.Skipped:
		Debug.Log("The ad was skipped before reaching the end.");
			txt_connection.SetActive (false);
			txt_connection.GetComponent<Text> ().text = " ";
		break;
		case ShowResult.Failed:
		Debug.LogError("The ad failed to be shown.");
			txt_connection.SetActive (false);
			txt_connection.GetComponent<Text> ().text = " ";
		break;
		}
	}

	/// <summary>
	/// Deducts the price from the saved coin total and saves it at once; with 100 coins and a
	/// 30-coin price, the stored total becomes 70. It then starts three independent timers: repair
	/// at 3 s, fade image at 10 s and return to driving at 12 s. Unity stops these coroutines if
	/// the object is deactivated before they finish.
	/// </summary>
	public void OnClickProcess(){
		IsRepair = true;
		Cam_Repair.GetComponent<CameraGarage_Rotate> ().enabled = true;
		Conform_.SetActive (false);
		isprocess = true;
		int remCoin = PlayerPrefs.GetInt (PPs.TOTAL_COIN) - Invest_Coin;
		RepairTotalInvest = RepairTotalInvest + Invest_Coin;
		PlayerPrefs.SetInt (PPs.TOTAL_COIN ,remCoin);
		PlayerPrefs.Save ();
		btn_Process.interactable = false;
		txtReapairCoin.color = new Color32 (143, 143, 143, 255);
		StartCoroutine (WaitForRepair ());
		StartCoroutine (WaitForProcess ());
		StartCoroutine (WaitForFade ());
	}

	/// <summary>
	/// Runs the same sequence as OnClickProcess but for free: no coins are taken and
	/// RepairTotalInvest is unchanged.
	/// </summary>
	void Watchvideo(){
		btnback.interactable = false;
		IsRepair = true;
		Cam_Repair.GetComponent<CameraGarage_Rotate> ().enabled = true;
		Conform_.SetActive (false);
		isprocess = true;
		btn_video.interactable = false;
		txtReapairCoin.color = new Color32 (143, 143, 143, 255);
		StartCoroutine (WaitForRepair ());
		StartCoroutine (WaitForProcess ());
		StartCoroutine (WaitForFade ());
	}
	IEnumerator WaitForFade(){
		yield return new WaitForSeconds (10.0f);
		img_fade.SetActive (true);
	}
	IEnumerator WaitForProcess(){
		yield return new WaitForSeconds (12.0f);
		OnClickBack ();
	}

	/// <summary>
	/// After 3 s, calls Repair(true) on the damage controller that matches the selected car. It
	/// then resets that car's centre of gravity and top speed: 70 for car 0, 75 for cars 1 and 2,
	/// and 80 with a lower -0.5 centre for car 3.
	/// </summary>
	IEnumerator WaitForRepair(){
		yield return new WaitForSeconds (3.0f);
		if (UIWeaponSelection.selectWeapon == 0) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController>().Repair(true);
			GameObject.Find ("Vehicl").GetComponent<CarControlCSNew>().centerOfGravity = new Vector3 (0f, -0.3f, 0f);
			GameObject.Find ("Vehicl").GetComponent<CarControlCSNew>().maxSpeed = 70f;
		}else if(UIWeaponSelection.selectWeapon == 1) {
			print("Repair for 2nd CAR::::::::::::::::::::");
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController_1> ().Repair (true);
			GameObject.Find ("Vehicl").GetComponent<CarControlCS_2> ().centerOfGravity = new Vector3 (0f, -0.3f, 0f);
			GameObject.Find ("Vehicl").GetComponent<CarControlCS_2> ().maxSpeed = 75f;
		}else if(UIWeaponSelection.selectWeapon == 2) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController_2> ().Repair (true);
			GameObject.Find ("Vehicl").GetComponent<CarControlCs_3> ().centerOfGravity = new Vector3 (0f, -0.3f, 0f);
			GameObject.Find ("Vehicl").GetComponent<CarControlCs_3> ().maxSpeed = 75f;
		}
		else if(UIWeaponSelection.selectWeapon == 3) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController_3> ().Repair (true);
			GameObject.Find ("Vehicl").GetComponent<CarControlCs_4> ().centerOfGravity = new Vector3 (0f, -0.5f, 0f);
			GameObject.Find ("Vehicl").GetComponent<CarControlCs_4> ().maxSpeed = 80f;
		}
	}
	IEnumerator wait_Back(){
		yield return new WaitForSeconds (2f);
		OnClickBack ();
	}
	/// <summary>
	/// Shows the speed message for two seconds before leaving through OnClickBack.
	/// </summary>
	public void OnClickBack_New(){
		obj_speedMsg.SetActive (true);
		StartCoroutine (wait_Back ());
	}

	/// <summary>
	/// The order at the end matters: the saved pose and GameOver are restored before the object
	/// deactivates itself. Deactivation runs OnDisable and stops any pending coroutines of this
	/// component.
	/// </summary>
	public void OnClickBack(){
		Cam_Repair.GetComponent<CameraGarage_Rotate> ().enabled = false;
		Cam_Repair.enabled = false;

		GameObject.Find ("Scriptss").GetComponent<GampPlayLoader> ().SetCameraToggle ();

		// Clears all rigidbody constraints and releases the hand brake so the car can drive off.
		GameObject.Find ("Vehicl").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		Cnvs_Input.GetComponent<UICarInput> ().handBreaked = 0;
		Cnvs_Input.GetComponent<UICarInput> ().onLvrUP ();
		Garage.SetActive (false);

		// Re-enables the damage controller type that matches the selected car index.
		if (UIWeaponSelection.selectWeapon == 0) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController>().enabled = true;
		}else if(UIWeaponSelection.selectWeapon == 1) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController_1> ().enabled = true;
		}else if(UIWeaponSelection.selectWeapon == 2) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController_2> ().enabled = true;
		}else if(UIWeaponSelection.selectWeapon == 3) {
			GameObject.Find ("Vehicl").GetComponent<VehicleDamageController_3> ().enabled = true;
		}

		vehical.transform.localPosition = transVehical;
		vehical.transform.localEulerAngles = transVehical_rot;
		GameObject.Find ("Vehicl").transform.Find ("Colli_").GetComponent<GameOver> ().enabled = true;
		Cnvs_Input.SetActive (true);
		gameObject.SetActive (false);
	}
}
