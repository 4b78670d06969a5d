using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("PRIBENIX Vehicle Physics 2.0/Utillity/ShowCarStats")]
public class ShowCarStats : MonoBehaviour {

	// Private component
	Text statText;

	// Different Stats
	public StatMode statType;
	private VehicleControl vehicle;


	// Use this for initialization
	void Start () {
		
		// Expects a Text component on the same object; without one, every update that reaches the
		// readout throws.
		statText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// getcomponent
		if(vehicle == null){
			
			VehicleControlInput control = FindObjectOfType<VehicleControlInput>();

			// Keeps polling each frame until a VehicleControlInput exists, so the readout can
			// appear before the car spawns.
			if(!control)
				return;
			
			vehicle = control.GetComponent<VehicleControl>();
		
		}

		// if statType is SpeedInMPH
		if(statType == StatMode.SpeedInMPH){
			
			// change text
			statText.text = "" + Mathf.Round(vehicle.m_currentSpeed);
		
		}
		
		// if statType is SpeedInKMH
		if(statType == StatMode.SpeedInKMH){
			
			// change text
			statText.text = "" + Mathf.Round(vehicle.GetComponent<Rigidbody>().velocity.magnitude * 3.6f);
		
		}
		
		// if statType is gear
		if(statType == StatMode.Gear){
			
			// change text
			statText.text = vehicle.DisplayGearState();
		
		}

		// id statType is EngineRPM
		if(statType == StatMode.EngineRPM){
			
			// change text
			statText.text = "" + vehicle.m_engineRPM;
		
		}
		// show boost left
		if(statType == StatMode.BoostLeft){
			
			// change text
			statText.text = "BOOST: " + Mathf.Round(vehicle.boostLeft) + "%";
		
		}

	}
}
