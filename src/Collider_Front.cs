using UnityEngine;

public class Collider_Front : MonoBehaviour
{
	/// <summary>
	/// Static flag shared by all instances, true while overlapping a collider tagged "Rear".
	/// </summary>
	public static bool isrear;

	// Start is called before the first frame update
	void Start()
    {
		isrear = false;
	}

	// Update is called once per frame
	void Update()
    {
        
    }

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Rear") {
			isrear = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Rear") {
			isrear = false;
		}
	}

		
}
