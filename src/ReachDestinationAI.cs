using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PRIBENIX Vehicle Physics 2.0/Vehicle Movement/ReachDestinationAI")]
public class ReachDestinationAI : MonoBehaviour {

	// components
	private VehicleControl vehicle;

	// chase data
	public ChaseData chaseType;
	public Transform target;
	private Transform playerTransform;

	// for timer
	private float timer;
	private float reverTimer;
	public float reverseDelay = 3f;
	public float reverseTime = 2f;
	private bool reversing;
	public bool stayStoppedAtDestination;

	// stats
	public float StopDistance = 10f;

	// flag for flip
	private bool flipNow;

	// respawn 
	public bool SetSpawnPoint;
	public float respawnWait = 6f;
	public Vector3 spawnPoint = Vector3.zero;

	// Use this for initialization
	void Start () {
		
		TrackTargets();
		vehicle = GetComponent<VehicleControl>();
	}
	void TrackTargets(){

		// Only the chase-player mode overrides target; other modes keep the target set in the
		// Inspector.
		if (chaseType != ChaseData.ChasePlayer)
			return;
		
		// Assumes an object tagged "Player" exists at Start; with none, FindGameObjectWithTag
		// returns null and .transform throws.
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		target = playerTransform;

	}
	
	void FixedUpdate () {


		// make it impossible to shift in gears
			vehicle.Transmission = GearBox.Automatic;

			GetInput();

			ResetCar();

	}

	void GetInput(){

		// transform position
		Vector3 localTarget = transform.InverseTransformPoint(target.position.x, transform.position.y, target.position.z);

		// gearshift
		bool allowAutomaticClutch = true;
		bool allowAutomaticGear = true;

		// turn direction
		float steerTurn = Mathf.Clamp(localTarget.x / localTarget.magnitude, -1f, 1f);

		// brake
		bool braking = false;

		float gasInput =  braking ? 0f : 1f;
		float reverseTrueInput = -1f;

		// brake
		if(localTarget.magnitude <= StopDistance && stayStoppedAtDestination){

			// Inside the stop radius it drives backwards only while faster than 2 m/s, which acts
			// as braking until nearly stopped.
			if(vehicle.GetComponent<Rigidbody>().velocity.magnitude>2){
			vehicle.HandleMotor(-1f, steerTurn);
			}
			braking = true;
		}
		else if(!reversing){
			braking = false;
			
			vehicle.HandleMotor(gasInput, steerTurn);
		}

		// accelleration mechanics
		if(vehicle.GetComponent<Rigidbody>().velocity.magnitude < 2f && !reversing && !braking){

			// add time
			timer += Time.deltaTime;

			// reverse self
			if(timer >= reverseDelay){
				
				timer = 0f;
				reversing = true;
			}

		}else if(!reversing){
			timer = 0f;
		}
		// Once stuck for reverseDelay seconds below 2 m/s away from the destination, it reverses
		// for reverseTime seconds, then tries forward again.
		if(reversing){
			reverTimer += Time.deltaTime;

			if(reverTimer >= reverseTime){
				
				reverTimer = 0f;
				reversing = false;
			}
		}
		if(reversing){

			// change drive to reverse
			vehicle.HandleMotor(reverseTrueInput, steerTurn);
		}
		else if(!braking){
			// At the destination the braking input set above stands.
			vehicle.HandleMotor(gasInput, steerTurn);
		}

		vehicle.Braking(braking);
		vehicle.GearShifting(allowAutomaticClutch, allowAutomaticGear);


	}

	// reset the car if it flips accidently 
	void ResetCar(){


		// if gameobject doesnt have a spawnPoint
		if(!SetSpawnPoint){

			// check rotations
			if(transform.localEulerAngles.z > 80f){
				// Angles between 80 and 280 degrees of roll mean the car is on its side or roof.
				if(transform.localEulerAngles.z< 280f){
					
					// reset if condition is true
					StartCoroutine("Flip");

				}}

		}

		// if it does
		else{

			if(transform.localEulerAngles.z > 80f){
				if(transform.localEulerAngles.z< 280f){

					// Starts a new Flip coroutine on every physics step while tipped over, so
					// several can be waiting at once.
					StartCoroutine("Flip");

					// reset car position if required
					transform.position = spawnPoint;
					
				}}

		}



	}

	IEnumerator Flip(){

		flipNow = true;

		// wait
		yield return new WaitForSeconds(respawnWait);

		// if still required
		if(flipNow){

			// fix the car flip
			vehicle.FlipCar();
			flipNow = false;
		}

	}


}
