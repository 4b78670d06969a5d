/*
 * Runs one parking attempt from static flags that the wheel and bumper trigger scripts set. When
 * all four wheel flags are set, or both end flags are set, and no result is pending, the Done
 * arrow appears. The player's Done click sets UICarInput.isParkingdone, and the next Update judges
 * it: all four wheels gives success, both end flags gives failure. Touching an object tagged
 * "Obstacls" also fails. Each outcome goes through PrepareGameOver, which hides the arrow and
 * swaps canvases three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver_Practies : MonoBehaviour
{
    public static bool isFail;
    public static bool isSuccess;
    public static bool isPark;
    public static bool isOpposPark;


    float timerC;
    public static bool isGreen;
    public static bool isRed;


    public GameObject Arrow_Done;

   public AudioSource levelfinishSound;

    // Start is called before the first frame update
    void Start()
    {
        Arrow_Done.SetActive(false);
       
    }

    /// <summary>
    /// The result flags are static and outlive this object, so each enable clears them; isPark and
    /// isOpposPark are not reset here.
    /// </summary>
    void OnEnable()
    {

         isRed = false;
        isGreen = false;
        timerC = 0;
        isFail = false;
        isSuccess = false;
    }



    public void OnClickParkingDONE()
    {
        Arrow_Done.SetActive(false);
        UICarInput.isParkingdone = true;
    }


    // Update is called once per frame
    void Update()
    {
        // The Done arrow shows whether all four wheels are in the bay or the car is reversed, so
        // either case can be confirmed; once a result is pending it stays hidden.
        if (Collider_FL.whl_fl && Collider_RL.whl_rl && Collider_FR.whl_fr && Collider_RR.whl_rr && !isSuccess && !isFail)
        {
            Arrow_Done.SetActive(true);
        }
        else
        {

        }

        if (Collider_Front.isrear && Collider_Rear.isfront && !isSuccess && !isFail)
        {
            Arrow_Done.SetActive(true);
        }
        else
        {

        }


        // The click flag is cleared before judging, so one click is judged only once.
        if (UICarInput.isParkingdone)
        {
            UICarInput.isParkingdone = false;
            if (Collider_FL.whl_fl  && Collider_RL.whl_rl && Collider_FR.whl_fr && Collider_RR.whl_rr)
            {
                WheelOnPlace();
            }

          if (Collider_Front.isrear && Collider_Rear.isfront)
          {
              WheelOpposPlace();
          }

        }




    }


    private void OnTriggerEnter(Collider other)
    {
        print("Ontrigger Enter:::::::::::");

        // The tag must match "Obstacls" exactly.
        if (other.gameObject.tag =="Obstacls")
        {
            
                     isFail = true;
                    print("Touch to Side");
            PrepareGameOver();

        }

       
    }


    void WheelOpposPlace()
    {
        
        print("Parking Not Successed...U lost");
        isFail = true;
        isRed = true;

        // Plays the AudioSource on this GameObject, not levelfinishSound.
        GetComponent<AudioSource>().Play();

        PrepareGameOver();
    }

    void WheelOnPlace()
    {
        
        print("Park Successeddd ::");
        isSuccess = true;
        isGreen = true;


        levelfinishSound.Play();

        PrepareGameOver();

    }
    void PrepareGameOver()
    {
        Arrow_Done.SetActive(false);
        StartCoroutine(WaittoGameResult());
    }

    /// <summary>
    /// Looks up both canvases by name only after the wait; each must then exist and have at least
    /// one child.
    /// </summary>
    private IEnumerator WaittoGameResult()
    {
        yield return new WaitForSeconds(3);

        GameObject.Find("CanvasInput").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("CanvasGameOver").transform.GetChild(0).gameObject.SetActive(true);
    }
}
