using UnityEngine;

/// <summary>
/// Level data for the level scenes. CurretnLevel is 1-based; the arrays hold one entry for each of
/// PPs.TOTAL_LEVEL levels.
/// </summary>
public class GameLoader : MonoBehaviour
{
    public static int CurretnLevel = 1;
    // Seconds to park within for full earning.
    public static int[] LevelFinishTimeLimite = { 120, 120, 110, 110, 100, 100, 90, 90, 80, 80 };
    // Clashes the car bears, plus one for the last hit that ends the level.
    public static int[] LevelPlayerHealth = { 6, 6, 5, 5, 5, 4, 4, 4, 3, 3 };
    // Tank size of each car.
    public static float Fuelmaxval_1 = 100f;
    public static float Fuelmaxval_2 = 120f;
    public static float Fuelmaxval_3 = 150f;
    public static float Fuelmaxval_4 = 200f;
}
