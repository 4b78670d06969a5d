using UnityEngine;

[AddComponentMenu("PRIBENIX Vehicle Physics 2.0/Extras/rotate")]
public class rotate : MonoBehaviour {

	void FixedUpdate () {
		// Torque is scaled by mass, so the spin-up is roughly the same whatever the body weighs;
		// applied every physics step it keeps accelerating.
		GetComponent<Rigidbody>().AddTorque(transform.up * 5000 * GetComponent<Rigidbody>().mass);
	}
}
