/*
 * Runs the refuel stop as a sequence driven by enable, Update and button callbacks. Enabling
 * starts the call to the mechanic, and Update waits for Human_posSet.isReach before moving the
 * camera and opening start_panel. A purchase comes from OnClickCoin or, after a rewarded video,
 * from WatchedVid_after. Both write the tank maximum to PlayerPrefs and raise isRefill and
 * iscamzoom, which Update turns into gauge fill, needle sweep and zoom. A full gauge schedules
 * OnClickClose, and deactivation runs OnDisable. Throughout, UIWeaponSelection.selectWeapon (0 to
 * 3) picks the controller type, PlayerPrefs key, tank maximum and price.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Refuel panel. Enabling it stops the car, hands the view to Cam_Ps and waits for the mechanic.
/// Disabling it gives control back. A full tank is bought with coins or with a finished Unity Ads
/// or AdMob rewarded video.
/// </summary>
public class UI_FuelPurchase : MonoBehaviour
{
    public Button btnCoin;
    /// <summary>
    /// Price for the selected car, copied from levelCoin in OnEnable; it is what OnClickCoin
    /// deducts and what the button and confirm texts show.
    /// </summary>
    int coinForFuel;
    int IncreFuel;

    CarControlCSNew carcontrol;
    UICarInput uicarcontrol;
    public GameObject txt_Internet;
    public GameObject txt_VidLoad;
    public AudioSource Fuel_open;

    /// <summary>
    /// AdMob rewarded-video singleton, assigned in RewardedVideoEvents; it has to be set before
    /// RequestRewardBasedVideo calls LoadAd on it.
    /// </summary>
    RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Set true when either ad network reports a rewarded view, and cleared again by
    /// WatchedVid_after and by OnEnable.
    /// </summary>
    bool IsShow_Vid_Fuel;
    public Button btn_Vid;

    /// <summary>
    /// Filled by FuelCoinAccordingToLevel from the Coin_Car_n and Fuel_Car_n fields; an index
    /// outside 0 to 3 leaves the previous values in place.
    /// </summary>
    int levelCoin;
    int levelFuel;
    public Text txtNeedInvestCoin;
    public Text txtwatchVid;
   
    public Camera Cam_main;
    public Camera Cam_Driver;
    public Camera Cam_Garage;
    public Camera Cam_Ps;
    public Camera Cam_Static;
    /// <summary>
    /// Static running total of coins spent here, reset to zero in Start and raised by each
    /// OnClickCoin.
    /// </summary>
    public static int FuelTotalInvest;
    public GameObject Cnv_Input;
    public Rigidbody rb_;
    public GameObject Conform_;
    public Text txtConform_;
    public GameObject HumanDetact_Fuel;
    public GameObject start_panel;
    /// <summary>
    /// Traffic path components found in OnEnable; both OnEnable and OnDisable loop from index 1, so
    /// the same entries are disabled and re-enabled.
    /// </summary>
    AgentPathCreator[] other_carspath;

    /// <summary>
    /// isRefill drives the gauge fill and needle in Update; iscamzoom narrows Cam_Ps until its
    /// field of view drops below 35. A purchase sets both; OnEnable and OnDisable clear both.
    /// </summary>
    bool isRefill, iscamzoom;
    /// <summary>
    /// Static one-shot flag: set in OnEnable and cleared by Update on the first frame the mechanic
    /// has arrived, so the arrival setup runs once per opening.
    /// </summary>
    public static bool isStart;
    public Image img_fuel;
    float old_fuel;

    public Text txt_mech;

    /// <summary>
    /// Per-car price (Coin_Car_n) and fuel amount (Fuel_Car_n); FuelCoinAccordingToLevel maps
    /// selection index 0 to the _1 fields, 1 to _2, and so on.
    /// </summary>
    public int Coin_Car_1;
    public int Coin_Car_2;
    public int Coin_Car_3;
    public int Coin_Car_4;
    public int Fuel_Car_1;
    public int Fuel_Car_2;
    public int Fuel_Car_3;
    public int Fuel_Car_4;
    public GameObject img_arrow;
    /// <summary>
    /// Needle angle in degrees, reset to 60 on enable. While refilling it drops 20 per second until
    /// it passes -65, so the 125-degree sweep takes about 6.25 seconds.
    /// </summary>
    float needleAngle = 60f;
    bool isNeedleSweeping;
    public Transform fuel_pos;
    public GameObject Img_fade;
    public GameObject img_call;
    public GameObject img_toast;

    /// <summary>
    /// Public static flag: lowered on each enable and raised once fuel is bought by coins or by
    /// video.
    /// </summary>
    public static bool IsFuelRefill;
    GameObject fuel_Pipe;
    // Use this for initialization
    void Start()
    {
        // Start runs after this component's first OnEnable, so the total is reset once for the
        // component, not on every opening.
        FuelTotalInvest = 0;
        uicarcontrol = GameObject.Find("CanvasInput").transform.Find("Canvas").GetComponent<UICarInput>();
        // Handlers are attached and rewardBasedVideo assigned before the first load request, which
        // uses that field.
        RewardedVideoEvents();
        RequestRewardBasedVideo();
    }



    /// <summary>
    /// Each opening resets the gauge, needle, camera pose and flags. It also disables the car's
    /// controller and game-over component and freezes the rigidbody, so the car stays put while the
    /// mechanic comes over.
    /// </summary>
    void OnEnable ()
    {
	  IsFuelRefill = false;

        txt_mech.enabled = true;
        img_call.SetActive(true);
        img_toast.SetActive(true);


        isNeedleSweeping = true;
        Img_fade.SetActive(false);
        needleAngle = 60f;
        // Only the z angle changes, so the needle turns in the UI plane and keeps its x and y
        // rotation.
        img_arrow.transform.localEulerAngles = new Vector3(img_arrow.transform.localEulerAngles.x,img_arrow.transform.localEulerAngles.y,needleAngle);
        start_panel.SetActive(false);
        // Cam_Ps starts at the calling pose with a 60-degree field of view; Update moves it when
        // the mechanic arrives, and the zoom later narrows it.
        Cam_Ps.fieldOfView = 60;
        Cam_Ps.transform.localPosition = new Vector3(2.27f,1.38f,4.6f);
        Cam_Ps.transform.localEulerAngles = new Vector3(21.33f,208.8f,0f);
        txt_mech.enabled = true;
        txt_mech.text = "Calling...";
        carcontrol = GameObject.Find("Vehicl").GetComponent<CarControlCSNew>();
        uicarcontrol = GameObject.Find("CanvasInput").transform.Find("Canvas").GetComponent<UICarInput>();
        other_carspath = FindObjectsOfType<AgentPathCreator>();
        // Starts at index 1, so the first element of the returned array keeps its path component
        // enabled.
        for (int i = 1; i < other_carspath.Length; i++)
        {
            other_carspath[i].GetComponent<AgentPathCreator>().enabled = false;
        }
        // Cleared here so Update waits for a fresh arrival signal instead of reacting to one left
        // from an earlier opening.
        Human_posSet.isReach = false;
        isStart = true;
        isRefill = false;
        iscamzoom = false;
        if (UIWeaponSelection.selectWeapon == 0)
        {
            // The gauge shows stored fuel as a fraction of this car's maximum; for example, 30 of
            // 120 gives 0.25.
            img_fuel.fillAmount = PlayerPrefs.GetFloat(PPs.PPFuelCar_1) / GameLoader.Fuelmaxval_1;

            old_fuel = img_fuel.fillAmount;
        }
        else if (UIWeaponSelection.selectWeapon == 1)
        {
            img_fuel.fillAmount = PlayerPrefs.GetFloat(PPs.PPFuelCar_2) / GameLoader.Fuelmaxval_2;
            old_fuel = img_fuel.fillAmount;
        }

        else if (UIWeaponSelection.selectWeapon == 2)
        {
            img_fuel.fillAmount = PlayerPrefs.GetFloat(PPs.PPFuelCar_3) / GameLoader.Fuelmaxval_3;
            old_fuel = img_fuel.fillAmount;
        }

        else if (UIWeaponSelection.selectWeapon == 3)
        {
            img_fuel.fillAmount = PlayerPrefs.GetFloat(PPs.PPFuelCar_4) / GameLoader.Fuelmaxval_4;
            old_fuel = img_fuel.fillAmount;
        }
        HumanDetact_Fuel.SetActive(true);
        // Game-over checks on the car's collider stay off during the stop and are turned back on
        // in OnDisable.
        GameObject.Find("Vehicl").transform.Find("Colli_").GetComponent<GameOver>().enabled = false;
        Conform_.SetActive(false);
        Cnv_Input.SetActive(false);
        Cam_main.enabled = false;
        Cam_Driver.enabled = false;
        Cam_Garage.enabled = false;
        Cam_Ps.enabled = true;
        Cam_Static.enabled = false;

        // Must run before the next two assignments, which copy its results; levelCoin also feeds
        // the affordability check below.
        FuelCoinAccordingToLevel(UIWeaponSelection.selectWeapon);

        coinForFuel = levelCoin;

        IncreFuel = levelFuel;

        txt_VidLoad.SetActive(false);
        txt_VidLoad.GetComponent<Text>().enabled = false;
        IsShow_Vid_Fuel = false;
        Fuel_open.Play();
		

        // The video button is greyed out and disabled when no network is reachable; this is
        // checked once per opening.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            txtwatchVid.color = new Color32(143, 143, 143, 255);
            btn_Vid.interactable = false;
            txt_Internet.SetActive(true);

        }
        else
        {
            txtwatchVid.color = new Color32(255, 255, 255, 255);
            btn_Vid.interactable = true;
            txt_Internet.SetActive(false);

        }

        print("Fuel Purchase Start");

        // Buying with coins needs strictly more coins than the price. At a price of 50, a balance
        // of 50 still disables the button.
        if (PlayerPrefs.GetInt(PPs.TOTAL_COIN) <= levelCoin)
        {
            txtNeedInvestCoin.color = new Color32(143, 143, 143, 255);
            btnCoin.interactable = false;

        }
        else
        {
            txtNeedInvestCoin.color = new Color32(255, 255, 255, 255);
            btnCoin.interactable = true;

        }

        txtNeedInvestCoin.text = "Purchase Fuel  " + coinForFuel.ToString() + "/-";
        txtConform_.text = "Are You sure want to spend " + coinForFuel.ToString() + " coins..??";
        // Zeroing velocity and freezing every position axis holds the car in place; OnDisable
        // zeroes velocity again and removes all constraints.
        rb_.velocity *= 0;
        rb_.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezePositionZ;
		// Hides the calling text and icons after 4 seconds, whether or not the mechanic has
		// arrived.
		StartCoroutine (wai_txtdsbl());
        // Each car index has its own controller type, so the same index test picks what to disable
        // here and re-enable in OnDisable; any other index disables nothing.
        if (UIWeaponSelection.selectWeapon == 0)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCSNew>().enabled = false;
        }
        else if (UIWeaponSelection.selectWeapon == 1)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCS_2>().enabled = false;
        }
        else if (UIWeaponSelection.selectWeapon == 2)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_3>().enabled = false;
        }
        else if (UIWeaponSelection.selectWeapon == 3)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_4>().enabled = false;
        }
    }
	/// <summary>
	/// Coroutines stop when the GameObject is deactivated, so if the panel closes within 4 seconds
	/// these elements are not hidden by this routine.
	/// </summary>
	IEnumerator wai_txtdsbl()
	{
		yield return new WaitForSeconds (4);
		txt_mech.enabled = false;
		img_call.SetActive (false);
		img_toast.SetActive (false);
	}

    /// <summary>
    /// Undoes OnEnable: frees the car, restores its controller, the paused traffic and game-over
    /// checks, removes the mechanic and plays the fade.
    /// </summary>
    void OnDisable()
    {
        rb_.velocity *= 0;

        if (UIWeaponSelection.selectWeapon == 0)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCSNew>().enabled = true;
        }
        else if (UIWeaponSelection.selectWeapon == 1)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCS_2>().enabled = true;
        }
        else if (UIWeaponSelection.selectWeapon == 2)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_3>().enabled = true;
        }
        else if (UIWeaponSelection.selectWeapon == 3)
        {
            GameObject.Find("Vehicl").transform.gameObject.GetComponent<CarControlCs_4>().enabled = true;
        }

        // Uses the same bound as OnEnable, so exactly the entries disabled there are re-enabled.
        for (int i = 1; i < other_carspath.Length; i++)
        {
            other_carspath[i].enabled = true;
        }
        print("*************************************** " + PlayerPrefs.GetFloat(PPs.PPFuelCar_1));

        // Constraints are cleared entirely rather than restored to an earlier value.
        rb_.constraints = RigidbodyConstraints.None;
        uicarcontrol.handBreaked = 1;
        uicarcontrol.handBreaked = 0;
        // Resets UICarInput's hand brake, lever and left inputs to zero before the car can be
        // driven again.
        uicarcontrol.LeverPressed = 0;
        uicarcontrol.LeftPressed = 0;
        // Deactivating and then activating forces a fresh enable on the fade object, even when
        // Update already left it active.
        Img_fade.SetActive(false);
        Img_fade.SetActive(true);
        GameObject.Find("Vehicl").transform.Find("Colli_").GetComponent<GameOver>().enabled = true;

        Cam_Ps.enabled = false;
        GameObject obj = GameObject.FindGameObjectWithTag("mechanical");
        Destroy(obj);
        HumanDetact_Fuel.SetActive(false);
        isRefill = false;
        iscamzoom = false;
        GameObject.Find("Scriptss").GetComponent<GampPlayLoader>().SetCameraToggle();
    }
    /// <summary>
    /// Maps the zero-based car index to the one-based case: index 2 gives case 3 and the
    /// Coin_Car_3/Fuel_Car_3 pair. Other values hit default and leave levelCoin and levelFuel
    /// unchanged.
    /// </summary>
    void FuelCoinAccordingToLevel(int currentlvl)
    {
        switch (currentlvl + 1)
        {

            case 1:
                levelCoin = Coin_Car_1;
                levelFuel = Fuel_Car_1;
                break; 
            case 2:
                levelCoin =  Coin_Car_2;
                levelFuel =  Fuel_Car_2;
                break;
            case 3:
                levelCoin = Coin_Car_3;
                levelFuel = Fuel_Car_3;
                break;
            case 4:
                levelCoin= Coin_Car_4;
                levelFuel = Fuel_Car_4;
                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

        // Runs on the frame both the arrival flag and isStart are set. It moves Cam_Ps to the pump
        // view, places the mechanic at fuel_pos with its pipe shown, and opens start_panel.
        // Clearing isStart stops it from repeating.
        if (Human_posSet.isReach && isStart)
        {
            Img_fade.SetActive(true);
            Cam_Ps.transform.localPosition = new Vector3(-2.81f,0.96f,2.37f);
            Cam_Ps.transform.localEulerAngles = new Vector3(0,-200,0);
            GameObject obj = GameObject.FindGameObjectWithTag("mechanical");
            obj.GetComponent<Human_posSet>().fuel_pipe.SetActive(true);
            obj.transform.position = fuel_pos.position;
            obj.transform.localEulerAngles = new Vector3(0,-166,0);
           
            txt_mech.enabled = false;
            txt_mech.text = " ";
            start_panel.SetActive(true);
            isStart = false;
        }
        // Narrows the view by 10 degrees per second; starting from 60, it passes below 35 after
        // about 2.5 seconds, and then the flag clears.
        if (iscamzoom)
        {
            if(Cam_Ps.fieldOfView >= 35)
            Cam_Ps.fieldOfView -= Time.deltaTime * 10;
            else
                iscamzoom = false;
        }
        // The four branches differ only in the PlayerPrefs key. Fill grows by 24 / stored fuel per
        // second. With a stored full tank of 120, the gauge gains 0.2 per second, so going from
        // 0.25 to full takes about 3.75 seconds.
        if (isRefill)
        {
            if (UIWeaponSelection.selectWeapon == 0)
            {
                // The fill fraction is compared with the stored fuel value; once it exceeds that
                // value, isRefill clears and the animation stops.
                if (img_fuel.fillAmount <= PlayerPrefs.GetFloat(PPs.PPFuelCar_1))
                {
                    img_fuel.fillAmount += 0.8f * (Time.deltaTime * 30) / PlayerPrefs.GetFloat(PPs.PPFuelCar_1);
                    // A full gauge starts wait_ForClose, which closes the panel six seconds later.
                    if (img_fuel.fillAmount >= 1f)
                    {
                        StartCoroutine(wait_ForClose());

                    }
                    // The needle sweep runs on its own timer and stops at -65 even if the gauge is
                    // still rising.
                    if (isNeedleSweeping)
                    {
                        if (needleAngle >= -65)
                        {
                            needleAngle -= Time.deltaTime * 20;
                            img_arrow.transform.localEulerAngles = new Vector3(img_arrow.transform.localEulerAngles.x, img_arrow.transform.localEulerAngles.y, needleAngle);
                        }
                        else
                        {
                            isNeedleSweeping = false;
                        }
                    }

                }
                else
                {
                    isRefill = false;
                }
            }
            else if (UIWeaponSelection.selectWeapon == 1)
            {
                if (img_fuel.fillAmount <= PlayerPrefs.GetFloat(PPs.PPFuelCar_2))
                {
                    img_fuel.fillAmount += 0.8f * (Time.deltaTime * 30) / PlayerPrefs.GetFloat(PPs.PPFuelCar_2);
                    if (img_fuel.fillAmount >= 1f)
                    {
                        StartCoroutine(wait_ForClose());

                    }
                    if (isNeedleSweeping)
                    {
                        if (needleAngle >= -65)
                        {
                            needleAngle -= Time.deltaTime * 20;
                            img_arrow.transform.localEulerAngles = new Vector3(img_arrow.transform.localEulerAngles.x, img_arrow.transform.localEulerAngles.y, needleAngle);
                        }
                        else
                        {
                            isNeedleSweeping = false;
                        }
                    }

                }
                else
                {
                    isRefill = false;
                }
            }
            else if (UIWeaponSelection.selectWeapon == 2)
            {
                if (img_fuel.fillAmount <= PlayerPrefs.GetFloat(PPs.PPFuelCar_3))
                {
                    img_fuel.fillAmount += 0.8f * (Time.deltaTime * 30) / PlayerPrefs.GetFloat(PPs.PPFuelCar_3);
                    if (img_fuel.fillAmount >= 1f)
                    {
                        StartCoroutine(wait_ForClose());

                    }
                    if (isNeedleSweeping)
                    {
                        if (needleAngle >= -65)
                        {
                            needleAngle -= Time.deltaTime * 20;
                            img_arrow.transform.localEulerAngles = new Vector3(img_arrow.transform.localEulerAngles.x, img_arrow.transform.localEulerAngles.y, needleAngle);
                        }
                        else
                        {
                            isNeedleSweeping = false;
                        }
                    }

                }
                else
                {
                    isRefill = false;

                }
            }
            else if (UIWeaponSelection.selectWeapon == 3)
            {
                if (img_fuel.fillAmount <= PlayerPrefs.GetFloat(PPs.PPFuelCar_4))
                {
                    img_fuel.fillAmount += 0.8f * (Time.deltaTime * 30) / PlayerPrefs.GetFloat(PPs.PPFuelCar_4);
                    if (img_fuel.fillAmount >= 1f)
                    {
                        StartCoroutine(wait_ForClose());

                    }
                    if (isNeedleSweeping)
                    {
                        if (needleAngle >= -65)
                        {
                            needleAngle -= Time.deltaTime * 20;
                            img_arrow.transform.localEulerAngles = new Vector3(img_arrow.transform.localEulerAngles.x, img_arrow.transform.localEulerAngles.y, needleAngle);
                        }
                        else
                        {
                            isNeedleSweeping = false;
                        }
                    }

                }
                else
                {
                    isRefill = false;

                }
            }

        }
    }
    /// <summary>
    /// Waits six seconds after a full gauge before OnClickClose hides the panel, which then runs
    /// OnDisable.
    /// </summary>
    IEnumerator wait_ForClose()
    {
        yield return new WaitForSeconds(6);
        OnClickClose();
    }
    /// <summary>
    /// Reward path for both ad networks. It writes the selected car's maximum to its PlayerPrefs
    /// key, then raises the same flags and greys out the same buttons as OnClickCoin, without
    /// touching the coin balance.
    /// </summary>
    void WatchedVid_after()
    {
        if (UIWeaponSelection.selectWeapon == 0)
        {
            float tankFull = GameLoader.Fuelmaxval_1;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_1, tankFull);
            PlayerPrefs.Save();
        }
        else if (UIWeaponSelection.selectWeapon == 1)
        {
            float tankFull = GameLoader.Fuelmaxval_2;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_2, tankFull);
            PlayerPrefs.Save();
        }
        else if (UIWeaponSelection.selectWeapon == 2)
        {
            float tankFull = GameLoader.Fuelmaxval_3;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_3, tankFull);
            PlayerPrefs.Save();
        }
        else if (UIWeaponSelection.selectWeapon == 3)
        {
            float tankFull = GameLoader.Fuelmaxval_4;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_4, tankFull);
            PlayerPrefs.Save();
        }
        Conform_.SetActive(false);
        isRefill = true;
        iscamzoom = true;
        IsFuelRefill = true;
        print("Fuel status for human   "+IsFuelRefill);
        // Both buttons stay disabled until the next OnEnable recomputes them, which blocks a
        // second purchase in the same stop.
        txtwatchVid.color = new Color32(143, 143, 143, 255);
        btn_Vid.interactable = false;
        btnCoin.interactable = false;
        txtNeedInvestCoin.color = new Color32(143, 143, 143, 255);
        IsShow_Vid_Fuel = false;

    }

    /// <summary>
    /// This button goes through Unity Ads only; ShowRewardBasedVideoFuel is the AdMob route.
    /// </summary>
    public void OnClickVideoWatch()
    {

        ShowUnityVidAd();

    }

    /// <summary>
    /// Initialize is called on each tap, before IsReady. On platforms other than Android and iPhone
    /// nothing happens. When no rewarded placement is ready, txt_VidLoad is shown instead.
    /// </summary>
    public void ShowUnityVidAd()
    {
      
        if (Application.platform == RuntimePlatform.Android)
        {
            Advertisement.Initialize("UNITY_ADS_ANDROID_GAME_ID", false);
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);

                txt_VidLoad.GetComponent<Text>().enabled = false;
                txt_VidLoad.SetActive(false);
            }
            else
            {
                txt_VidLoad.GetComponent<Text>().enabled = true;
                txt_VidLoad.SetActive(true);
                print("unity Ads not Ready");
            }
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
		    Advertisement.Initialize("UNITY_ADS_IOS_GAME_ID",false);
		    if (Advertisement.IsReady("rewardedVideo"))
		    {
			    var options = new ShowOptions { resultCallback = HandleShowResult };
			    Advertisement.Show("rewardedVideo", options);
			    txt_VidLoad.GetComponent<Text>().enabled = false;
			    txt_VidLoad.SetActive(false);
		    }
		    else
		    {
			    txt_VidLoad.GetComponent<Text>().enabled = true;
			    txt_VidLoad.SetActive(true);
			    print("unity Ads not Ready");
		    }
        }

    }

    /// <summary>
    /// Only Finished grants fuel; Skipped and Failed only hide the loading text.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                txt_VidLoad.GetComponent<Text>().enabled = false;
                txt_VidLoad.SetActive(false);
                IsShow_Vid_Fuel = true;
                WatchedVid_after();
                break;
            case ShowResult.Skipped:
                txt_VidLoad.GetComponent<Text>().enabled = false;
                txt_VidLoad.SetActive(false);
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
				txt_VidLoad.GetComponent<Text>().enabled = false;
				txt_VidLoad.SetActive(false);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Confirm button of the Conform_ dialog; it buys directly through OnClickCoin.
    /// </summary>
    public void OnClickWant()
    {
        OnClickCoin();
    }

    public void OnClickDontWant()
    {
        Conform_.SetActive(false);
    }
    /// <summary>
    /// The balance check lives in OnEnable, which disables btnCoin unless coins exceed the price.
    /// This method subtracts coinForFuel without checking again; for example, 200 coins at a price
    /// of 50 leaves 150.
    /// </summary>
    public void OnClickCoin()
    {
        FuelTotalInvest += coinForFuel;

        int decrCoin = PlayerPrefs.GetInt(PPs.TOTAL_COIN) - coinForFuel;
        PlayerPrefs.SetInt(PPs.TOTAL_COIN, decrCoin);
        PlayerPrefs.Save();

        if (UIWeaponSelection.selectWeapon == 0)
        {
            float tankFull = GameLoader.Fuelmaxval_1;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_1, tankFull);
            PlayerPrefs.Save();
            print("::::::::::::::::::::::::::::::::::::: " + PlayerPrefs.GetFloat(PPs.PPFuelCar_1));
        }
        else if (UIWeaponSelection.selectWeapon == 1)
        {
            float tankFull = GameLoader.Fuelmaxval_2;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_2, tankFull);
            PlayerPrefs.Save();
        }
        else if (UIWeaponSelection.selectWeapon == 2)
        {
            float tankFull = GameLoader.Fuelmaxval_3;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_3, tankFull);
            PlayerPrefs.Save();
        }
        else if (UIWeaponSelection.selectWeapon == 3)
        {
            float tankFull = GameLoader.Fuelmaxval_4;
            PlayerPrefs.SetFloat(PPs.PPFuelCar_4, tankFull);
            PlayerPrefs.Save();
        }
        Conform_.SetActive(false);
        isRefill = true;
        iscamzoom = true;
        IsFuelRefill = true;
        print("Fuel status for human   "+IsFuelRefill);

        
        btnCoin.interactable = false;
        txtNeedInvestCoin.color = new Color32(143, 143, 143, 255);

        txtwatchVid.color = new Color32(143, 143, 143, 255);
        btn_Vid.interactable = false;

        print("++++++++++++++++++++++++++++++++++ "+PlayerPrefs.GetFloat(PPs.PPFuelCar_1));

    }

    /// <summary>
    /// Deactivates the panel after two seconds, which triggers OnDisable; unlike OnClickClose, it
    /// neither toggles the camera nor shows Cnv_Input.
    /// </summary>
    IEnumerator waitForLoop()

    {
        yield return new WaitForSeconds(2);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the input canvas again before deactivating; the deactivation runs OnDisable, which
    /// calls SetCameraToggle on GampPlayLoader as well.
    /// </summary>
    public void OnClickClose()
    {
        GameObject.Find("Scriptss").GetComponent<GampPlayLoader>().SetCameraToggle();
        Cnv_Input.SetActive(true);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// AdMob route: shows the loaded video if there is one, otherwise the loading text. In both
    /// cases it then requests the next video; the reward arrives through
    /// HandleRewardBasedVideoRewarded.
    /// </summary>
    public void ShowRewardBasedVideoFuel()
    {
        print("Show Admob_VID");

        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            txt_VidLoad.SetActive(false);


        }
        else
        {
            txt_VidLoad.SetActive(true);
            print("Reward based video ad is not ready yet");

        }

        RequestRewardBasedVideo();
    }
    /// <summary>
    /// Load results come back through the handlers attached in RewardedVideoEvents.
    /// </summary>
    void RequestRewardBasedVideo()
    {
        string adUnitId = PPs.ANDR_ADMB_REWARDEDVID;
        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);

    }

    /// <summary>
    /// Builds the AdMob request with test-device entries, a keyword, demographic and child-directed
    /// settings, and a background colour extra.
    /// </summary>
    AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()

                .AddTestDevice("SIMULATOR")
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("shooter action best game killer fantacy")
                .SetGender(Gender.Male)
                .SetBirthday(new System.DateTime(1990, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");

    }

    /// <summary>
    /// A failed load shows txt_VidLoad; no retry is made here, so the next load request comes from
    /// the next ShowRewardBasedVideoFuel call.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

        txt_VidLoad.SetActive(true);
        print("HandleRewardBasedVideoFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");

    }

    /// <summary>
    /// AdMob reward event: grants the full tank the same way a finished Unity Ads video does.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        IsShow_Vid_Fuel = true;
        WatchedVid_after();

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }



    /// <summary>
    /// Subscribes seven handlers to the shared AdMob singleton; OnDestroy removes the same seven.
    /// </summary>
    void RewardedVideoEvents()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>The AdMob singleton outlives the scene, so the handlers leave it with this component.</summary>
    void OnDestroy()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
    }


}
