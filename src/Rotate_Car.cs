using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Spins the display car about the world up axis.
/// </summary>
public class Rotate_Car : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// 30 degrees per second regardless of frame rate, so one full turn takes 12 s.
		transform.Rotate (Vector3.up * Time.deltaTime * 30, Space.World);
	}
}
