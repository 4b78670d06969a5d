using UnityEngine;

public class CarWheeRotate : MonoBehaviour
{
	private Rigidbody rb;

	// Start is called before the first frame update
	void Start()
    {
		rb = GetComponentInParent<Rigidbody> ();
		
	}

	 // Update is called once per frame
    void Update()
    {
		// Turns speed-many degrees about X each frame: 5 units/s gives 5°.
		transform.Rotate (rb.velocity.magnitude, 0,0);
    }
}
