/*
 * Hides the arrow, sets RecordingStart.isFlash and raises the shared isParkingArea flag when a
 * Player-tagged collider enters this trigger. On exit only the flag clears, so the arrow stays
 * hidden.
 */
using UnityEngine;

public class PlayerAround_Spot : MonoBehaviour
{
    public GameObject Arrow;
    public static bool isParkingArea;

    void Start()
    {
        isParkingArea = false;
        Arrow.SetActive(true);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            RecordingStart.isFlash = true;

            Arrow.SetActive(false);
            isParkingArea = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            isParkingArea = false;
        }
    }
}
