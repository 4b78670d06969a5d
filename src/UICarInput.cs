using UnityEngine;

/// <summary>
/// The driving controls on "CanvasInput/Canvas": the on-screen buttons call the press and release
/// handlers, and the car controller reads what is held.
/// </summary>
public class UICarInput : MonoBehaviour
{
    /// <summary>Set by the Done arrow and taken once by GameOver_Practies; a new drive starts with it cleared.</summary>
    public static bool isParkingdone;

    public int handBreaked;
    // 1 while the accelerator lever is held.
    public int LeverPressed;
    // 1 while the brake pedal is held.
    public int LeftPressed;

    void OnEnable ()
    {
        isParkingdone = false;
    }

    public void onLvrDown ()
    {
        LeverPressed = 1;
    }

    public void onLvrUP ()
    {
        LeverPressed = 0;
    }

    public void onLeftDown ()
    {
        LeftPressed = 1;
    }

    public void onLeftUP ()
    {
        LeftPressed = 0;
    }

    public void onHandBreak ()
    {
        handBreaked = handBreaked == 1 ? 0 : 1;
    }
}
