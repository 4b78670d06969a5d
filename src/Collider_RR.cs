using UnityEngine;

public class Collider_RR : MonoBehaviour
{
	/// <summary>
	/// Static flag shared by all instances, true while overlapping a collider tagged "RR".
	/// </summary>
	public static bool whl_rr;

	// Start is called before the first frame update
	void Start()
    {
		whl_rr = false;
	}

	// Update is called once per frame
	void Update()
    {
        
    }

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "RR") {
			whl_rr = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "RR") {
			whl_rr = false;
		}
	}
}
