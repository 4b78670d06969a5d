using UnityEngine;

/// <summary>
/// The passenger that PickUP_Left spawns. Once PickUP_Left tags the meeting point "pickupleft" he
/// walks there and, on arriving, sets isReach.
/// </summary>
public class HumanPickUp_Left : MonoBehaviour
{
    public static bool isReach;
    public float walkSpeed = 1.5f;
    public float reachDistance = 0.2f;
    bool arrived;

    void Update ()
    {
        GameObject meetingPoint = GameObject.FindGameObjectWithTag ("pickupleft");
        if (arrived || !meetingPoint)
            return;
        transform.position = Vector3.MoveTowards (transform.position, meetingPoint.transform.position, walkSpeed * Time.deltaTime);
        if (Vector3.Distance (transform.position, meetingPoint.transform.position) <= reachDistance)
        {
            isReach = true;
            arrived = true;
        }
    }
}
