using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


/// <summary>
/// Serializable so axle settings can be edited as nested entries in the Inspector.
/// </summary>
[System.Serializable]
public class AxleInfo {
	public WheelCollider leftWheel;
	public WheelCollider rightWheel;
	public bool motor; // is this wheel attached to motor?
	public bool steering; // does this wheel apply steer angle?

}
