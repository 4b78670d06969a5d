/*
 * Shows a pre-level briefing (level number, allowed clashes, time limit) while input and the
 * vehicle's collision game-over check are off; TouchtoStart re-enables both, turns on the car
 * controller matching the selected index and hides this panel. Per-level arrays are read at
 * current level minus one, so level 1 uses index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayStart_ : MonoBehaviour
{
    public GameObject can_input;
    public Text txtLevel;
    public Text txtDrive;
    public Text txtTime;
    // Start is called before the first frame update
    void Start()
    {
        can_input.SetActive(false);
        GameObject.Find("Vehicl").transform.Find("Colli_").GetComponent<GameOver>().enabled = false;
        // Splits the limit in seconds into two-digit minutes and seconds, e.g. 125 gives "02" and
        // "05", shown as 02:05.
        string time_left_min = Mathf.Floor(GameLoader.LevelFinishTimeLimite[GameLoader.CurretnLevel-1] / 60).ToString("00");
        string time_left_sec = (GameLoader.LevelFinishTimeLimite[GameLoader.CurretnLevel-1] % 60).ToString("00");
        txtLevel.text = GameLoader.CurretnLevel.ToString();
        // Displays health minus one, so a health of 3 reads as 2 clashes.
        txtDrive.text = "Car can bear Maximum " + (GameLoader.LevelPlayerHealth[GameLoader.CurretnLevel-1] - 1) + " clash";
        txtTime.text = "Park car within "+time_left_min+":"+ time_left_sec+" to get full earning";
    }
    public void TouchtoStart()
    {
		can_input.SetActive(true);
        GameObject.Find("Vehicl").transform.Find("Colli_").GetComponent<GameOver>().enabled = true;
        // An index outside 0 to 3 enables no controller.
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
        this.gameObject.SetActive(false);
    }

    // Update is called
    void Update()
    {
        
    }
}
