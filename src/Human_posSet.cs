using UnityEngine;

/// <summary>
/// The mechanic, tagged "mechanical", at the garage and the pump. He walks up to the car and, on
/// arriving, sets isReach once; the garage and the pump then move him and his fuel pipe into place.
/// </summary>
public class Human_posSet : MonoBehaviour
{
    public static bool isReach;
    public GameObject fuel_pipe;
    public GameObject otherParent;
    public float walkSpeed = 1.5f;
    public float stopDistance = 2f;
    bool arrived;

    void Update ()
    {
        if (arrived)
            return;
        Vector3 car = GameObject.Find ("Vehicl").transform.position;
        // He stays on his own ground level.
        Vector3 target = new Vector3 (car.x, transform.position.y, car.z);
        transform.position = Vector3.MoveTowards (transform.position, target, walkSpeed * Time.deltaTime);
        if (Vector3.Distance (transform.position, target) <= stopDistance)
        {
            isReach = true;
            arrived = true;
        }
    }
}
