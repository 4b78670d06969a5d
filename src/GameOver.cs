using UnityEngine;

/// <summary>
/// On "Vehicl/Colli_". Raises isTouchtoBarri once the car touches an obstacle while this component
/// is enabled; the level scripts switch it off while the car stands in the garage or at the pump.
/// </summary>
public class GameOver : MonoBehaviour
{
    public static bool isTouchtoBarri;

    void Start ()
    {
        isTouchtoBarri = false;
    }

    private void OnTriggerEnter (Collider other)
    {
        // Trigger messages reach disabled components too, so the switch is checked here.
        if (enabled && other.gameObject.tag == "Obstacls")
        {
            isTouchtoBarri = true;
        }
    }
}
