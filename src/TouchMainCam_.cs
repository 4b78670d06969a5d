/*
 * Orbits the camera around `target` with single-finger touch drags and shows a hint object while a
 * drag is in progress. Each frame, the first touch's phase does three things: it advances static
 * counters held by other classes, toggles the hint while the finger moves, and turns drag deltas
 * into yaw and pitch. Pitch is clamped, and the camera then eases toward a point `distance` behind
 * the target along that rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TouchMainCam_ : MonoBehaviour
{
    private EventSystem system;

    public Transform target;
    private Rect topPanel;

    public float distance = 1.5f;

    public int cameraSpeed = 5;

    public float xSpeed = 175.0f;
    public float ySpeed = 75.0f;

    public int yMinLimit = 10;
    public int yMaxLimit = 80;

    public int xMinLimit = 10;
    public int xMaxLimit = 80;

    public float minDistance = 0.5f;
    public float maxDistance = 1.5f;

    private float x;
    private float y;

    private Touch touch;

    public GameObject img_Drang;
    private bool PlatForm;
     

    private float mouse_x;
    private float mouse_y;
    // Use this for initialization
    void Start()
    {
        img_Drang.SetActive(false);

        // Seeds yaw from the Y euler angle and pitch from the X euler angle, so the first frame
        // keeps the current view instead of snapping to zero.
        Vector3 angles = transform.eulerAngles; x = angles.y; y = angles.x;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            PlatForm = false;
        else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            PlatForm = false;
        else
            PlatForm = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (target && GetComponent<Camera>())
        {
            // With the defaults (0.5 to 1.5), an inspector value such as 3 is pulled back to 1.5
            // before it is used.
            distance = Mathf.Clamp(distance, minDistance, maxDistance);
            if (Input.touchCount >= 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    GampPlayLoader.ScreenDrangCounter++;
                    GamePlayerLoader_Prts.ScreenDrangCounter_++;
                }
            }
            if (Input.touchCount >= 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (GampPlayLoader.ScreenDrangCounter < 11)
                    {
                        img_Drang.SetActive(true);
                    }
                    else
                    {
                        img_Drang.SetActive(false);
                    }

                    // This check runs after the one above, so it alone decides whether `img_Drang`
                    // stays active.
                    if (GamePlayerLoader_Prts.ScreenDrangCounter_ < 11)
                    {
                        img_Drang.SetActive(true);
                    }
                    else
                    {
                        img_Drang.SetActive(false);
                    }

                    // Drags in the lower half of the screen, or with x below a third of the screen
                    // height, leave the angles unchanged. On a 1080-pixel-high screen, any touch
                    // with y < 540 is ignored.
                    if (Input.touches[0].position.y < Screen.height / 2)
                    {
                    }
                    else if (Input.touches[0].position.x < Screen.height / 3)
                    {
                    }
                    else
                    {
                        touch = Input.GetTouch(0);
                        // A 10-pixel drag to the right with `xSpeed` 175 adds 10 × 175 × 0.02 = 35
                        // degrees of yaw.
                        x += touch.deltaPosition.x * xSpeed * 0.02f;
                        y -= touch.deltaPosition.y * ySpeed * 0.02f;
                    }
                }
            }
            if (Input.touchCount >= 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    img_Drang.SetActive(false);
                }
            }
            

            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 position = new Vector3(0.0f, 0.0f, -distance);
            Vector3 targetPosition = (rotation * position) + target.position;

            // Moves a `cameraSpeed × deltaTime` fraction of the remaining gap each frame, which is
            // about 0.083 at 60 fps. The rotation is applied at once.
            transform.position = Vector3.Lerp(transform.position, targetPosition, cameraSpeed * Time.deltaTime);
            transform.rotation = rotation;
        }
    }
    /// <summary>
    /// Wraps the angle by one turn, then clamps it. For example, -370 becomes -10, which is then
    /// clamped to 10 with the default `yMinLimit`.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
