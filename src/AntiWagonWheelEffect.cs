using UnityEngine;

[AddComponentMenu("PRIBENIX Vehicle Physics 2.0/Utillity/AntiWagonWheelEffect")]
public class AntiWagonWheelEffect : MonoBehaviour {

	public WheelCollider inspectedWheel;
	public Material normalMat;
	public Material fastMat;

	// Tire rotation at speed
	public float minRPM = 1000f;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Resets to the normal material every frame before the speed check, so the slow look is
		// the default whenever the check does not pick fastMat.
		GetComponent<Renderer>().material = normalMat;
		HandleWheelSpins();
	}

	void HandleWheelSpins(){
		if (Mathf.Abs (inspectedWheel.rpm) >= minRPM){

				GetComponent<Renderer>().material = fastMat;
		}
		else{
				GetComponent<Renderer>().material = normalMat;
		}
	}

}
