using UnityEngine;

/// <summary>
/// The garage camera: while enabled, during a repair, it circles the car.
/// </summary>
public class CameraGarage_Rotate : MonoBehaviour
{
    // Degrees a second.
    public float rotateSpeed = 20f;

    void Update ()
    {
        transform.RotateAround (GameObject.Find ("Vehicl").transform.position, Vector3.up, rotateSpeed * Time.deltaTime);
    }
}
