/*
 * Tracks which end of the vehicle is inside this trigger, in two static flags that PickUP_Left
 * reads: is2ndPoint for a "Rear" collider and is2ndPoint_1 for a "Front" one. Enable, enter and
 * exit clear both flags, and OnTriggerStay sets one on each step the overlap lasts.
 */
using UnityEngine;

public class PickUp2 : MonoBehaviour
{
    public static bool is2ndPoint;
    public static bool is2ndPoint_1;
    void OnEnable()
    {
        is2ndPoint = false;
        is2ndPoint_1 = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Rear")
        {
            is2ndPoint = false;
            is2ndPoint_1 = false;
        }
        if (other.gameObject.tag == "Front")
        {
            is2ndPoint_1 = false;
            is2ndPoint = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Rear")
        {
            is2ndPoint = false;
            is2ndPoint_1 = false;
        }
        if (other.gameObject.tag == "Front")
        {
            is2ndPoint_1 = false;
            is2ndPoint = false;
        }
    }
    /// <summary>
    /// Each call handles one collider, so if Rear and Front are both inside, the last Stay call in
    /// the step decides which flag is true.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Rear")
        {
            is2ndPoint = true;
            is2ndPoint_1 = false;
        }
        if (other.gameObject.tag == "Front")
        {
            is2ndPoint_1 = true;
            is2ndPoint = false;
        }
    }
}
