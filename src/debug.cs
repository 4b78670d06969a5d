/*
 * Groups five UI toggle references into one serializable, Inspector-editable field.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class debug{

	public Toggle TC;
	public Toggle droneCars;
	public Toggle angryDrones;
	public Toggle manual;
	public Toggle revLimit;

}
