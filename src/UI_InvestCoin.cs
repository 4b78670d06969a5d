using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

using UnityEngine.Advertisements;

/// <summary>
/// Shows total coins. It is read from PlayerPrefs every frame, so spending shows at once.
/// </summary>
public class UI_InvestCoin : MonoBehaviour {

    public Text txtCoin;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        txtCoin.text = "    " + PlayerPrefs.GetInt(PPs.TOTAL_COIN).ToString();

    }
   
}
