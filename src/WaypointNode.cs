/*
 * Marks one point in a chain of waypoints with a radius and a link to the next node, and draws
 * both as editor gizmos. The two reminder fields only carry header text shown in the inspector.
 */
using UnityEngine;

public class WaypointNode : MonoBehaviour {

    public float radius = 15.0f;

    public WaypointNode nextPoint;

    [Header("REMEMBER: ALWAYS TAG THE FIRST"), SerializeField]
    private float reminderLineOne;
    [Header("WAYPOINT \"FIRSTWAYPOINT\""), SerializeField]
    private float reminderLineTwo;


    //Gizmo lines, Optional way to see where the robots will go

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere( transform.position, radius );

        if (nextPoint)
        {
            Gizmos.color = new Color(255.0f, 0f, 255.0f, 1.0f);

            Gizmos.DrawLine(transform.position, nextPoint.transform.position);

        }
    }
}
