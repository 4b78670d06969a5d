using UnityEngine;

public class Collider_FR : MonoBehaviour
{
	/// <summary>
	/// Static flag shared by all instances, true while overlapping a collider tagged "FR".
	/// </summary>
	public static bool whl_fr;

	// Start is called before the first frame update
	void Start()
    {
		whl_fr = false;
	}

	// Update is called once per frame
	void Update()
    {
        
    }

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "FR") {
			whl_fr = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "FR") {
			whl_fr = false;
		}
	}
}
