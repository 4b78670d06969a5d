using UnityEngine;

/// <summary>
/// Traffic. While enabled it drives its object toward its waypoint, and within the waypoint's radius
/// heads on to that waypoint's nextPoint. With none set it starts at the one tagged "FIRSTWAYPOINT".
/// </summary>
public class AgentPathCreator : MonoBehaviour
{
    public WaypointNode currentWaypoint;
    public float speed = 8f;

    void Start ()
    {
        if (!currentWaypoint)
            currentWaypoint = GameObject.FindGameObjectWithTag ("FIRSTWAYPOINT").GetComponent<WaypointNode> ();
    }

    void Update ()
    {
        if (!currentWaypoint)
            return;
        Vector3 target = currentWaypoint.transform.position;
        Vector3 next = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
        if (next != transform.position)
            transform.rotation = Quaternion.LookRotation (next - transform.position);
        transform.position = next;
        if (Vector3.Distance (next, target) <= currentWaypoint.radius)
            currentWaypoint = currentWaypoint.nextPoint;
    }
}
