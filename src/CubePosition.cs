using UnityEngine;

public class CubePosition : MonoBehaviour
{
	public static Vector3 FlashCube_Pos;
	public static Quaternion FlashCube_Rot;

	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

		// Republished every frame so readers of these statics see the current pose.
		FlashCube_Pos = this.gameObject.transform.position;
		FlashCube_Rot = this.gameObject.transform.rotation;



	}
}
