using UnityEngine;

/// <summary>
/// The chosen car, 0 to 3. The car-choice screen sets it; it stays 0 (car 1) until then.
/// </summary>
public class UIWeaponSelection : MonoBehaviour
{
    public static int selectWeapon;
}
