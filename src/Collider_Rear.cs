using UnityEngine;

public class Collider_Rear : MonoBehaviour
{
	/// <summary>
	/// Static flag shared by all instances, true while overlapping a collider tagged "Front".
	/// </summary>
	public static bool isfront;

	// Start is called before the first frame update
	void Start()
    {
		isfront = false;
	}

	// Update is called once per frame
	void Update()
    {
        
    }

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Front") {
			isfront = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Front") {
			isfront = false;
		}
	}
}
