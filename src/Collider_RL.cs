using UnityEngine;

public class Collider_RL : MonoBehaviour
{
	/// <summary>
	/// Static flag shared by all instances, true while overlapping a collider tagged "RL".
	/// </summary>
	public static bool whl_rl;

	// Start is called before the first frame update
	void Start()
    {
		whl_rl = false;
	}

	// Update is called once per frame
	void Update()
    {
        
    }

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "RL") {
			whl_rl = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "RL") {
			whl_rl = false;
		}
	}
}
