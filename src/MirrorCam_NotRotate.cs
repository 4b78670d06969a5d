using UnityEngine;

public class MirrorCam_NotRotate : MonoBehaviour
{
    float tmpX, tmpY, tmpz;
    void Start()
    {
        tmpX = 8.2f;
        tmpY = 180f;
        tmpz = 0f;        
    }
    /// <summary>
    /// Resets the local angle every frame, overriding any other change to this rotation.
    /// </summary>
    void Update()
    {
        gameObject.transform.localEulerAngles = new Vector3(tmpX, tmpY, tmpz);
    }
}
