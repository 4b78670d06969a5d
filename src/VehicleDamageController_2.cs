using UnityEngine;

/// <summary>
/// Body damage of car 3 (selectWeapon 2): Repair restores the stock body and clears the damage
/// saved under the _3 keys, as VehicleDamageController_1 does for car 2.
/// </summary>
public class VehicleDamageController_2 : MonoBehaviour
{
	public MeshFilter[] DeformMeshes;
	public Mesh mesh_Defaultmain;

	protected virtual string damageKey { get { return PPs.PPDamageCar_3; } }
	protected virtual string damageValueKey { get { return PPs.PPDamageValCar_3; } }

	public void Repair (bool repair)
	{
		if (repair)
		{
			PlayerPrefs.DeleteKey (damageValueKey);
			Mesh body = DeformMeshes [0].mesh;
			body.vertices = mesh_Defaultmain.vertices;
			body.triangles = mesh_Defaultmain.triangles;
			body.uv = mesh_Defaultmain.uv;
			body.RecalculateBounds ();
			body.RecalculateNormals ();
			PlayerPrefs.SetInt (damageKey, 0);
			PlayerPrefs.Save ();
		}
	}
}
