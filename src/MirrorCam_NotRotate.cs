/*
 * Forces this object's local rotation to fixed Euler angles every frame, overriding any other
 * rotation.
 */
using UnityEngine;

public class MirrorCam_NotRotate : MonoBehaviour
{
    float angleX, angleY, angleZ;
    void Start()
    {
        angleX = 8.2f;
        angleY = 180f;
        angleZ = 0f;        
    }
    void Update()
    {
        gameObject.transform.localEulerAngles = new Vector3(angleX, angleY, angleZ);
    }
}
