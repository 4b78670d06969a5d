/*
 * Result screen for practice mode. On enable it shows the replay and next buttons and writes
 * success or failure from the GameOver_Practies flags. Each button sets time scale back to 1
 * before loading a scene, and next or back first shifts the practice stage counter.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

using UnityEngine.Advertisements;


public class UI_PractiesNextStage : MonoBehaviour
{

    Transform canvTrans;

    void OnEnable()
    {
        canvTrans = gameObject.transform;
        canvTrans.Find("btnReplay").gameObject.SetActive(true);
        canvTrans.Find("btnNextLevel").gameObject.SetActive(true);
        // If neither flag is set, the result text keeps whatever it already held.
        if (GameOver_Practies.isSuccess)
        {
            canvTrans.Find("txtresult").GetComponent<Text>().text = "Mission Success";
        }
        else if(GameOver_Practies.isFail)
        {
            canvTrans.Find("txtresult").GetComponent<Text>().text = "Mission Fail !!";
        }
    }

    // Use this for initialization
    void Start ()
	{
    }
    public void OnClickMainMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }

    public void OnClickReplay()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Practies");
    }
    public void OnClickNext()
    {
        Time.timeScale = 1;
        GamePlayerLoader_Prts.currentStage++;
        Application.LoadLevel("Practies");
    }
    public void OnClickBack()
    {
        Time.timeScale = 1;
        GamePlayerLoader_Prts.currentStage--;
        Application.LoadLevel("Practies");
    }
}
