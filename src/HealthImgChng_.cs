/*
 * Shows the heart sprite on this object's Image, swaps to the broken-heart sprite after 0.3
 * seconds, then deactivates the object one second later, through two chained coroutines started by
 * HeartImgShow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthImgChng_ : MonoBehaviour
{
    public Sprite HeartBreckImg, HeartImg;
    void Start()
    {

    }
    public void HeartImgShow()
    {
        gameObject.GetComponent<Image>().sprite = HeartImg;
        StartCoroutine(waitForImgChng());
    }
    IEnumerator waitForImgChng()
    {
        yield return new WaitForSeconds(0.3f);
        gameObject.GetComponent<Image>().sprite = HeartBreckImg;
        StartCoroutine(waitForImgChngDsbl());
    }
    IEnumerator waitForImgChngDsbl()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
    void Update()
    {

    }
}
