using UnityEngine;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Keeps body damage for the car used when UIWeaponSelection.selectWeapon is 1. The damage value
/// and the first deform mesh persist under the _2 keys.
/// </summary>
public class VehicleDamageController_1 : MonoBehaviour
{
	#region inspector assignments

	[Tooltip("collision force multiplier")]
	public float maxDamage = 0.6f; // the max distance a damaged mesh vertex can travel

	public float maxCollisionPower = 50f; // an arbitrary "strong" collision force

	[Tooltip("like a giant sphere around the car, think of this as the damage radius")]
	public float destroyRange = 0.7f; // the max radius of where damage can occur, in local space

	[Tooltip("the bias towards the direction the deformed mesh travels")]
	public float directionManipulator = 0.95f; // 1 = in the direction of the force, 0 = spherical damage

	[Tooltip("the meshes that can be deformed")]
	public MeshFilter[] DeformMeshes;

	[Tooltip("how fast the mesh's vertices return to their original position")]
	public float repairSpeed = 1f;

	#endregion

	Vector3[] permaVerts;

	float sqrDestRange; // squared for optimisation

	bool sleep;
	public GameObject btn_Repair;
	public AnimationClip ani_Repair;
	int Count_MeshTouch;
	float Total_MeshTouch;
	public GameObject Repair_Dialog;
	public GameObject RepairPop_Up;
	public Mesh mesh_Damagestore;
	public Mesh mesh_Defaultmain;
	bool isPopUp;

	void OnEnable()
	{
		if (UIWeaponSelection.selectWeapon == 1)
		{
			scene_ = SceneManager.GetActiveScene ();
			scene_name = scene_.name;
			// Counters restart only while a repair process runs; otherwise they keep their values.
			if (RepairCarProcess.isprocess)
			{
				Count_MeshTouch = 0;
				Total_MeshTouch = 0;
			}
			btn_Repair.SetActive (false);
			Repair_Dialog.SetActive (false);
			ani_Repair.legacy = true;
			RepairPop_Up.SetActive (false);
		}
	}

	// Use this for initialization
	void Start()
	{
		if (UIWeaponSelection.selectWeapon == 1)
		{
			Count_MeshTouch = 0;
			Total_MeshTouch = 0;

			// Must be set before any collision. At 0 the range test never passes and no vertex
			// moves.
			sqrDestRange = destroyRange * destroyRange;

			foreach (MeshFilter m in DeformMeshes)
			{
				permaVerts = m.mesh.vertices;
			}
			// A missing or zero flag loads the stock body. A flag of 1 restores the saved dented
			// body.
			if (PlayerPrefs.GetInt (PPs.PPDamageCar_2) == 0)
			{
				print (" Default ");
				DeformMeshes [0].mesh.vertices = mesh_Defaultmain.vertices;
				DeformMeshes [0].mesh.triangles = mesh_Defaultmain.triangles;
				DeformMeshes [0].mesh.uv = mesh_Defaultmain.uv;
				DeformMeshes [0].mesh.RecalculateBounds ();
			}
			else
			{
				print (" Store ");
				// Vertices are set before triangles, so every triangle index already has a vertex.
				DeformMeshes [0].mesh.vertices = PlayerPrefsX.GetVector3Array (PPs.PPMESH_Vrs_2);
				DeformMeshes [0].mesh.triangles = PlayerPrefsX.GetIntArray (PPs.PPMESH_Tri_2);
				DeformMeshes [0].mesh.uv = PlayerPrefsX.GetVector2Array (PPs.PPMESH_Uv_2);
				DeformMeshes [0].mesh.RecalculateBounds ();
			}
		}
	}

	void InvestRepairCoin()
	{
		// Cost tiers: up to 10 costs 20 coins, up to 15 costs 30, up to 20 costs 40, up to 25
		// costs 45, and above that 50. The button shows only if TOTAL_COIN covers the tier.
		if (RepairCarProcess.DamagePersntage <= 10)
		{
			int InvestDamageCoin = 20;
			if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) >= InvestDamageCoin)
			{
				btn_Repair.SetActive (true);
				ani_Repair.legacy = true;
				btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
			}
			else
			{
				btn_Repair.SetActive (false);
			}
		}
		else if (RepairCarProcess.DamagePersntage <= 15)
		{
			int InvestDamageCoin = 30;
			if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) >= InvestDamageCoin)
			{
				btn_Repair.SetActive (true);
				ani_Repair.legacy = true;
				btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
			}
			else
			{
				btn_Repair.SetActive (false);
			}
		}
		else if (RepairCarProcess.DamagePersntage <= 20)
		{
			int InvestDamageCoin = 40;
			if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) >= InvestDamageCoin)
			{
				btn_Repair.SetActive (true);
				ani_Repair.legacy = true;
				btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
			}
			else
			{
				btn_Repair.SetActive (false);
			}
		}
		else if (RepairCarProcess.DamagePersntage <= 25)
		{
			int InvestDamageCoin = 45;
			if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) >= InvestDamageCoin)
			{
				btn_Repair.SetActive (true);
				ani_Repair.legacy = true;
				btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
			}
			else
			{
				btn_Repair.SetActive (false);
			}
		}
		else if (RepairCarProcess.DamagePersntage >= 30 || RepairCarProcess.DamagePersntage <= 30)
		{
			int InvestDamageCoin = 50;
			if (PlayerPrefs.GetInt (PPs.TOTAL_COIN) >= InvestDamageCoin)
			{
				btn_Repair.SetActive (true);
				ani_Repair.legacy = true;
				btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
			}
			else
			{
				btn_Repair.SetActive (false);
			}
		}
	}

	private Scene scene_;
	private String scene_name;

	void Update()
	{
		// No button or handling changes in menu scenes.
		if (scene_name == "MainMenu" || scene_name == "MainMenuScreen") {
		} else {
			if (UIWeaponSelection.selectWeapon == 1) {
				// Under 5 damage, or after GameOver.isTouchtoBarri is set, this car returns to
				// stock speed 75 and the button hides.
				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_2) >= 5 && GameOver.isTouchtoBarri == false) {
					btn_Repair.SetActive (true);
					ani_Repair.legacy = true;
					btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
				} else {
					gameObject.GetComponent<CarControlCS_2>().centerOfGravity = new Vector3(0, -0.3f, 0);
					gameObject.GetComponent<CarControlCS_2> ().maxSpeed = 75;
					btn_Repair.SetActive (false);
				}

				// Each check can overwrite the one before, so the last threshold reached sets the
				// values. Damage 16 gives speed 50 and centre of gravity (0.5, -0.4, 0.5).
				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_2) >= 10) {
					gameObject.GetComponent<CarControlCS_2> ().centerOfGravity = new Vector3 (0.4f, -0.4f, 0.4f);
					gameObject.GetComponent<CarControlCS_2> ().maxSpeed = 60;
				}

				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_2) >= 15) {
					gameObject.GetComponent<CarControlCS_2> ().centerOfGravity = new Vector3 (0.5f, -0.4f, 0.5f);
					gameObject.GetComponent<CarControlCS_2> ().maxSpeed = 50;
				}

				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_2) >= 20) {
					gameObject.GetComponent<CarControlCS_2> ().centerOfGravity = new Vector3 (0.53f, -0.5f, 0.53f);
					gameObject.GetComponent<CarControlCS_2> ().maxSpeed = 40;
				}

				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_2) >= 22) {
					gameObject.GetComponent<CarControlCS_2> ().centerOfGravity = new Vector3 (0.6f, -0.6f, 0.6f);
					gameObject.GetComponent<CarControlCS_2> ().maxSpeed = 30;
				}
				// Copied each frame for InvestRepairCoin.
				RepairCarProcess.DamagePersntage = PlayerPrefs.GetFloat (PPs.PPDamageValCar_2);
			}
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (UIWeaponSelection.selectWeapon == 1)
		{
			sleep = false; // wake up in any case
			if (other.contacts.Length > 0)
			{
				for (int i = 0; i < other.contacts.Length; i++) {
					Vector3 cPoint = other.contacts [i].point;
					Vector3 cVelocity = other.relativeVelocity;
					Vector3 carToContact = transform.position - cPoint;
					// Relative speed times the alignment of the contact normal with the direction
					// to the car's centre. Speed 30 at a dot of 1 gives 30, which becomes mesh
					// force 0.6 after dividing by 50.
					float hitMagnitude = cVelocity.magnitude * Vector3.Dot (other.contacts [i].normal, carToContact.normalized);
					OnMeshForce (cPoint, Mathf.Clamp01 (hitMagnitude / maxCollisionPower));

					// A hit whose normal points away from the centre adds no damage.
					float TempDamagePersntage = Mathf.Max (0f, hitMagnitude) + PlayerPrefs.GetFloat (PPs.PPDamageValCar_2);
					PlayerPrefs.SetFloat (PPs.PPDamageValCar_2, TempDamagePersntage);
					PlayerPrefs.Save ();
					print ("99999999999999999999999999999");
					// Only a positive hit sets the flag that makes Start restore the saved mesh.
					if (hitMagnitude > 0)
					{
						PlayerPrefs.SetInt (PPs.PPDamageCar_2, 1);
						PlayerPrefs.Save ();
					}
					Total_MeshTouch = Count_MeshTouch++ + hitMagnitude + Total_MeshTouch / 10;
				}
			}
		}
	}

	/// <summary>
	/// Reads xyz as the impact point and w as the force.
	/// </summary>
	void OnMeshForce(Vector4 originPosAndForce)
	{
		Vector3 originPos = new Vector3(originPosAndForce.x, originPosAndForce.y, originPosAndForce.z);
		OnMeshForce(originPos, originPosAndForce.w);
	}

	void OnMeshForce(Vector3 originalPos, float force)
	{
		// Clamping caps any vertex shift at maxDamage.
		force = Mathf.Clamp01(force);
		for (int i = 0; i < DeformMeshes.Length; i++)
		{
			Vector3[] vertices = DeformMeshes[i].mesh.vertices; // vertices of the mesh we want to deform, a clone

			for (int j = 0; j < vertices.Length; j++)
			{
				Vector3 vertex = Vector3.Scale(vertices[j], transform.localScale); // need to scale it so it deforms nicely

				// get world spaced position of mesh vertice so we can compare with contact point
				Vector3 wPos = DeformMeshes[i].transform.position + DeformMeshes[i].transform.rotation * vertex;

				// the vector away from the impact
				Vector3 deformVec = wPos - originalPos; 

				// the vector away from the centere of the vehicle
				Vector3 centralVec = transform.position - wPos; 
				// Zeroing y keeps the inward push horizontal when the Slerp leans toward
				// centralVec.
				centralVec.y = 0f; // we don't want it going in the up direction

				// if the mesh is close enough
				if (deformVec.sqrMagnitude < sqrDestRange)
				{
					// NOTE: instead of normal, think of it as an "inverted" normal
					// if the mesh is close to the impact point it is scaled closer towards 1, if the mesh is far away from the impact point it is clamped closer to 0
					float normal = Mathf.Clamp01(deformVec.sqrMagnitude / sqrDestRange); 

					// this is the 'absorption' rate of the collision, making it distribute the energy
					float distributedForce = (force * (1 - normal)) * maxDamage; 

					// here we use all the force variables and fine tune the damage vector
					Vector3 damageMovement = Vector3.Slerp(deformVec, centralVec, directionManipulator).normalized * distributedForce;
					// The shift falls off with squared distance. A vertex at 0.5 from the impact
					// has normal 0.25 / 0.49 ≈ 0.51, so force 1 moves it about 0.49 × 0.6 ≈ 0.29.
					// The inverse rotation brings the move back into local space.
					vertices[j] += Quaternion.Inverse(transform.rotation) * damageMovement; // add the damage to the orignal vertex
				}
			}
			// The edited copy must be written back, and new bounds keep culling correct.
			DeformMeshes[i].mesh.vertices = vertices; // assign the vertices to the mesh
			DeformMeshes [i].mesh.RecalculateBounds ();

			// Only the first deform mesh is persisted, the same one Start reloads.
			PlayerPrefsX.SetVector3Array (PPs.PPMESH_Vrs_2, DeformMeshes [0].mesh.vertices);
			PlayerPrefsX.SetIntArray (PPs.PPMESH_Tri_2, DeformMeshes [0].mesh.triangles);
			PlayerPrefsX.SetVector2Array (PPs.PPMESH_Uv_2, DeformMeshes [0].mesh.uv);
			PlayerPrefs.Save ();
		}
	}

	public void Repair(bool repair)
	{
		print ("Call Repair:::::::::::::::" + sleep + " " + repair);
		if (!sleep && repair)
		{
			print ("Call Repair.........................");
			// Deleting the key makes GetFloat return 0, so Update restores stock handling.
			PlayerPrefs.DeleteKey (PPs.PPDamageValCar_2);
			PlayerPrefs.Save ();
			DeformMeshes [0].mesh.vertices = mesh_Defaultmain.vertices;
			DeformMeshes [0].mesh.triangles = mesh_Defaultmain.triangles;
			DeformMeshes [0].mesh.uv = mesh_Defaultmain.uv;
			DeformMeshes [0].mesh.RecalculateBounds ();
			// Normals are rebuilt so shading fits the restored body.
			DeformMeshes [0].mesh.RecalculateNormals ();
			// Flag 0 makes the next Start load the stock body.
			PlayerPrefs.SetInt (PPs.PPDamageCar_2, 0);
			PlayerPrefs.Save ();
		}
	}
}
