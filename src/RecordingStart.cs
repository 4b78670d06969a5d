/*
 * Drives an EZReplayManager recording from a trigger. Because isRecordingStart begins true, the
 * first Player-tagged entry calls stop once. Every entry then switches to live view and starts
 * recording, and every exit stops it.
 */
using UnityEngine;


public class RecordingStart : MonoBehaviour {
    public static bool isRecordingStart;
    public static bool isFlash;
    void Start()
    {
        isRecordingStart = true;
        isFlash = false;
    }

    void Update()
    {
        if (isRecordingStart) {

        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (isRecordingStart)
            {
                EZReplayManager.get.stop();
                isRecordingStart = false;
            }
            // isFlash is static and PlayerAround_Spot sets it too, so it holds whichever trigger
            // last changed it.
            isFlash = true;
            print("Player Enter:::::::");
            EZReplayManager.get.switchModeTo(ViewMode.LIVE);
            EZReplayManager.get.record();
        }

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            isFlash = false;
            isRecordingStart = false;
            print("Player Exit:::::::");
            EZReplayManager.get.stop();
        }

    }
}
