using UnityEngine;

public class Collider_FL : MonoBehaviour
{
	/// <summary>
	/// Static flag shared by all instances, true while overlapping a collider tagged "FL".
	/// </summary>
	public static bool whl_fl;

	// Start is called before the first frame update
	void Start()
    {
		whl_fl = false;
	}

	// Update is called once per frame
	void Update()
    {
        
    }

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "FL") {
			whl_fl = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "FL") {
			whl_fl = false;
		}
	}
}
