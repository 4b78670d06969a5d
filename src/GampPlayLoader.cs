using UnityEngine;

/// <summary>
/// On a level's "Scriptss" object. Counts screen drags for the drag hint, and gives the view back
/// to the camera the saved PPCAM_TOGGLE names when the garage or the pump closes.
/// </summary>
public class GampPlayLoader : MonoBehaviour
{
    public static int ScreenDrangCounter;

    public Camera camera1, camera2, camera3;

    /// <summary>
    /// Same meaning as the practice toggle after a press: 2 is camera1 with touch orbit, 1 is
    /// camera2, anything else camera3.
    /// </summary>
    public void SetCameraToggle ()
    {
        int cam = PlayerPrefs.GetInt (PPs.PPCAM_TOGGLE);
        camera1.GetComponent<TouchMainCam_> ().enabled = cam == 2;
        camera1.enabled = cam == 2;
        camera2.enabled = cam == 1;
        camera3.enabled = cam != 1 && cam != 2;
    }
}
