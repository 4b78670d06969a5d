using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PickUP_Left : MonoBehaviour
{

    /// <summary>
    /// spwn_point and trans_driver serve the Front-here orientation; the _1 fields serve the
    /// reversed one.
    /// </summary>
    public Transform spwn_point;
    public Transform spwn_point_1;
    public GameObject[] human_;
    private int rndm;
    private float tmr;
    /// <summary>
    /// Stays true until a passenger is spawned, so each enable spawns at most one passenger and
    /// driver.
    /// </summary>
    private bool isHuman;

    public Transform trans_driver;
    public Transform trans_driver_1;
    /// <summary>
    /// driver_human and driver_real are indexed by selectWeapon 0 to 3; any other value skips the
    /// driver swap and leaves human_driver unset.
    /// </summary>
    public GameObject[] driver_human;
    public GameObject[] driver_real;
    private GameObject human_obj;
    private GameObject human_driver;
    public GameObject PS_square;

    public Button btnLvr_1;
    public Button btnLvr_2;
    public Button btnBrk_1;
    public Button btnBrk_2;
    /// <summary>
    /// Reset to 0 on each enable of this component and raised once per finished pickup.
    /// </summary>
    public static int PickUp_Collect;

    public static bool is1stPoint;
    public static bool is1stPoint_1;
    public GameObject target_Human;
    public GameObject target_Human_1;
    public GameObject img_Fade;

    /// <summary>
    /// Resets state so the stop works again each time its parent is reactivated; both targets stay
    /// untagged until the vehicle is held.
    /// </summary>
    void OnEnable()
    {
        img_Fade.SetActive(false);
        is1stPoint = false;
        is1stPoint_1 = false;
        PickUp_Collect = 0;
        PS_square.SetActive(true);
        isHuman = true;
        target_Human.tag = "Untagged";
        target_Human_1.tag = "Untagged";

    }
    /// <summary>
    /// Runs when the coroutine deactivates the parent, removing the spawned passenger and driver
    /// and clearing the flags here, in PickUp2 and in HumanPickUp_Left.
    /// </summary>
    private void OnDisable()
    {
        DestroyObject(human_driver);
        DestroyObject(human_obj);
        is1stPoint = false;

        PickUp2.is2ndPoint = false;
        HumanPickUp_Left.isReach = false;

        is1stPoint_1 = false;

        PickUp2.is2ndPoint_1 = false;
        HumanPickUp_Left.isReach = false;

    }

    private void Random_Human()
    {
        // rndm falls in 0 to Length-1; an empty human_ makes the later human_[rndm] throw.
        rndm = Random.Range(0, human_.Length);
    }
    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        // Any collider entering or leaving restarts the five-second count.
        tmr = 0;
        if (other.gameObject.tag == "Front")
        {
            is1stPoint = false;

            PickUp2.is2ndPoint = false;
            HumanPickUp_Left.isReach = false;
        }
        if (other.gameObject.tag == "Rear")
        {
            is1stPoint_1 = false;

            PickUp2.is2ndPoint_1 = false;
            HumanPickUp_Left.isReach = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        tmr = 0;
        // Leaving with either end clears both orientations, while entering clears only the
        // matching one.
        if (other.gameObject.tag == "Front")
        {
            is1stPoint = false;

            PickUp2.is2ndPoint = false;
            HumanPickUp_Left.isReach = false;

            is1stPoint_1 = false;

            PickUp2.is2ndPoint_1 = false;
            HumanPickUp_Left.isReach = false;
        }
        if (other.gameObject.tag == "Rear")
        {
            is1stPoint_1 = false;

            PickUp2.is2ndPoint_1 = false;
            HumanPickUp_Left.isReach = false;

            is1stPoint = false;

            PickUp2.is2ndPoint = false;
            HumanPickUp_Left.isReach = false;
        }
    }
    /// <summary>
    /// Order matters: deactivating the parent comes last, because it disables this component and
    /// runs OnDisable.
    /// </summary>
    IEnumerator waitForPickUP_Dsbl()
    {
        yield return new WaitForSeconds(3);
        img_Fade.SetActive(true);
        PickUp_Collect++;
        DestroyObject(human_driver);
        DestroyObject(human_obj);
        // Needs an active object named "Vehicl" with a Rigidbody, else this throws; removing the
        // constraints lets it move again.
        GameObject.Find("Vehicl").gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        // ----- buttons enable -----
        btnLvr_1.interactable = true;
        btnLvr_2.interactable = true;
        btnBrk_1.interactable = true;
        btnBrk_2.interactable = true;

        if (UIWeaponSelection.selectWeapon == 0)
        {
            driver_real[0].SetActive(true);
        }
        else if (UIWeaponSelection.selectWeapon == 1)
        {
            driver_real[1].SetActive(true);
        }
        else if (UIWeaponSelection.selectWeapon == 2)
        {
            driver_real[2].SetActive(true);
        }
        else if (UIWeaponSelection.selectWeapon == 3)
        {
            driver_real[3].SetActive(true);
        }

        transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Called once per overlapping collider each physics step, so the held branch and tmr run once
    /// for each such collider.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Front")
        {
            is1stPoint = true;

            is1stPoint_1 = false;

        }
        if (other.gameObject.tag == "Rear")
        {
            is1stPoint_1 = true;

            is1stPoint = false;

        }
        // Front here and Rear in PickUp2's trigger means the vehicle spans both triggers in the
        // forward orientation.
        if (is1stPoint && PickUp2.is2ndPoint)
        {
            // Repeated each step, so the vehicle stays stopped and frozen for as long as the pair
            // holds.
            GameObject.Find("Vehicl").gameObject.GetComponent<Rigidbody>().velocity *= 0;
            GameObject.Find("Vehicl").gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            // ----- buttons disable -----
            btnLvr_1.interactable = false;
            btnLvr_2.interactable = false;
            btnBrk_1.interactable = false;
            btnBrk_2.interactable = false;
            PS_square.SetActive(false);
            // The tag is kept only while the vehicle is held; the else branch clears it once
            // either flag drops.
            target_Human.tag = "pickupleft";
            tmr += Time.deltaTime;
            // Whole seconds, wrapped at 60: tmr 5.3 gives 5 and spawns the passenger,
            // tmr 61.2 gives 1.
            int seconds = (int)(tmr % 60);
            // Clearing isReach right after starting the coroutine keeps the next step from
            // starting a second one.
            if (HumanPickUp_Left.isReach)
            {
                img_Fade.SetActive(false);
                StartCoroutine(waitForPickUP_Dsbl());
                HumanPickUp_Left.isReach = false;
            }
            // With a 0.02 step, 250 calls bring tmr to 5.0, seconds becomes 5 and the spawn runs
            // once.
            if (seconds >= 5 && isHuman)
            {
                img_Fade.SetActive(true);
                Random_Human();
                human_obj = Instantiate(human_[rndm], spwn_point.position, spwn_point.localRotation);
                if (UIWeaponSelection.selectWeapon == 0)
                {
                    driver_real[0].SetActive(false);
                    human_driver = Instantiate(driver_human[0], trans_driver.position, trans_driver.localRotation);
                }
                else if (UIWeaponSelection.selectWeapon == 1)
                {
                    driver_real[1].SetActive(false);
                    human_driver = Instantiate(driver_human[1], trans_driver.position, trans_driver.localRotation);
                }
                else if (UIWeaponSelection.selectWeapon == 2)
                {
                    driver_real[2].SetActive(false);
                    human_driver = Instantiate(driver_human[2], trans_driver.position, trans_driver.localRotation);
                }
                else if (UIWeaponSelection.selectWeapon == 3)
                {
                    driver_real[3].SetActive(false);
                    human_driver = Instantiate(driver_human[3], trans_driver.position, trans_driver.localRotation);
                }
                isHuman = false;
                
            }
            else
            {

            }

        }
        else
        {
            target_Human.tag = "Untagged";
        }

        // Reversed orientation: Rear here and Front in PickUp2's trigger, using the _1 spawn
        // points and target with the same steps.
        if (is1stPoint_1 && PickUp2.is2ndPoint_1)
        {
            GameObject.Find("Vehicl").gameObject.GetComponent<Rigidbody>().velocity *= 0;
            GameObject.Find("Vehicl").gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            // ----- buttons disable -----
            btnLvr_1.interactable = false;
            btnLvr_2.interactable = false;
            btnBrk_1.interactable = false;
            btnBrk_2.interactable = false;
            PS_square.SetActive(false);
            target_Human_1.tag = "pickupleft";
            tmr += Time.deltaTime;
            // Shares tmr with the forward branch, so time counted in either orientation adds to
            // the same total.
            int seconds = (int)(tmr % 60);
            if (HumanPickUp_Left.isReach)
            {
                img_Fade.SetActive(false);
                StartCoroutine(waitForPickUP_Dsbl());
                HumanPickUp_Left.isReach = false;
            }
            if (seconds >= 5 && isHuman)
            {
                img_Fade.SetActive(true);
                Random_Human();
                human_obj = Instantiate(human_[rndm], spwn_point_1.position, spwn_point_1.localRotation);
                if (UIWeaponSelection.selectWeapon == 0)
                {
                    driver_real[0].SetActive(false);
                    human_driver = Instantiate(driver_human[0], trans_driver_1.position, trans_driver_1.localRotation);
                }
                else if (UIWeaponSelection.selectWeapon == 1)
                {
                    driver_real[1].SetActive(false);
                    human_driver = Instantiate(driver_human[1], trans_driver_1.position, trans_driver_1.localRotation);
                }
                else if (UIWeaponSelection.selectWeapon == 2)
                {
                    driver_real[2].SetActive(false);
                    human_driver = Instantiate(driver_human[2], trans_driver_1.position, trans_driver_1.localRotation);
                }
                else if (UIWeaponSelection.selectWeapon == 3)
                {
                    driver_real[3].SetActive(false);
                    human_driver = Instantiate(driver_human[3], trans_driver_1.position, trans_driver_1.localRotation);
                }
                isHuman = false;

            }
            else
            {

            }

        }
        else
        {
            target_Human_1.tag = "Untagged";
        }
    }
}
