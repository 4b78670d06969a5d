using UnityEngine;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Keeps body damage for the car used when UIWeaponSelection.selectWeapon is 0. The damage value
/// and the first deform mesh persist in PlayerPrefs under the _1 keys.
/// </summary>
public class VehicleDamageController : MonoBehaviour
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
		if (UIWeaponSelection.selectWeapon == 0)
		{
			print ("************************* 111111111111111 " + PlayerPrefsX.GetVector3Array (PPs.PPMESH_Vrs_1));
			scene_ = SceneManager.GetActiveScene ();
			scene_name = scene_.name;
			isPopUp = true;
			// Counters restart only while a repair process runs; otherwise they keep their values.
			if (RepairCarProcess.isprocess)
			{
				Count_MeshTouch = 0;
				Total_MeshTouch = 0;
			}
			btn_Repair.SetActive (false);
			Repair_Dialog.SetActive (false);
			RepairPop_Up.SetActive (false);
			ani_Repair.legacy = true;
		}
	}

	// Use this for initialization
	void Start()
	{
		if (UIWeaponSelection.selectWeapon == 0)
		{
			print ("_______________________START___________________________1 " + UIWeaponSelection.selectWeapon);

			Count_MeshTouch = 0;
			Total_MeshTouch = 0;

			// Must be set before the first collision. While it is 0, no vertex passes the range
			// test in OnMeshForce and nothing deforms.
			sqrDestRange = destroyRange * destroyRange;

			foreach (MeshFilter m in DeformMeshes)
			{
				permaVerts = m.mesh.vertices;
			}

			// A flag of 0, which is also what GetInt returns for a missing key, loads the stock
			// body. A flag of 1 restores the saved dented one.
			if (PlayerPrefs.GetInt (PPs.PPDamageCar_1) == 0)
			{
				DeformMeshes [0].mesh.vertices = mesh_Defaultmain.vertices;
				DeformMeshes [0].mesh.triangles = mesh_Defaultmain.triangles;
				DeformMeshes [0].mesh.uv = mesh_Defaultmain.uv;
				DeformMeshes [0].mesh.RecalculateBounds ();
			}
			else
			{
				// Vertices go in before triangles, because Unity rejects triangle indices beyond
				// the current vertex count.
				DeformMeshes [0].mesh.vertices = PlayerPrefsX.GetVector3Array (PPs.PPMESH_Vrs_1);
				DeformMeshes [0].mesh.triangles = PlayerPrefsX.GetIntArray (PPs.PPMESH_Tri_1);
				DeformMeshes [0].mesh.uv = PlayerPrefsX.GetVector2Array (PPs.PPMESH_Uv_1);
				DeformMeshes [0].mesh.RecalculateBounds ();
			}
		}
	}

	void InvestRepairCoin()
	{
		// Repair cost by damage: up to 10 costs 20 coins, up to 15 costs 30, up to 20 costs 40, up
		// to 25 costs 45, and anything higher costs 50. With damage 12 and 25 coins, the button
		// stays hidden.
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
		// Menu scenes get no repair button and no handling changes.
		if (scene_name == "MainMenu" || scene_name == "MainMenuScreen") {
		} else {
			if (UIWeaponSelection.selectWeapon == 0) {
				// Below 5 damage, or once GameOver.isTouchtoBarri is set, the car gets stock speed
				// 70 and stock centre of gravity, and the button hides.
				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_1) >= 5 && GameOver.isTouchtoBarri == false) {
					btn_Repair.SetActive (true);
					ani_Repair.legacy = true;
					btn_Repair.GetComponent<Animation> ().Play ("Repair_Ani");
				} else {
					gameObject.GetComponent<CarControlCSNew> ().maxSpeed = 70;
					gameObject.GetComponent<CarControlCSNew> ().centerOfGravity = new Vector3 (0, -0.3f, 0);

					btn_Repair.SetActive (false);
				}

				// These checks are not chained, so the highest threshold reached wins. Damage 21
				// ends at speed 40 and centre of gravity (0.53, -0.5, 0.53).
				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_1) >= 10) {
					gameObject.GetComponent<CarControlCSNew> ().centerOfGravity = new Vector3 (0.4f, -0.4f, 0.4f);
					gameObject.GetComponent<CarControlCSNew> ().maxSpeed = 60;
				}

				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_1) >= 15) {
					gameObject.GetComponent<CarControlCSNew> ().centerOfGravity = new Vector3 (0.5f, -0.4f, 0.5f);
					gameObject.GetComponent<CarControlCSNew> ().maxSpeed = 50;
				}

				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_1) >= 20) {
					gameObject.GetComponent<CarControlCSNew> ().centerOfGravity = new Vector3 (0.53f, -0.5f, 0.53f);
					gameObject.GetComponent<CarControlCSNew> ().maxSpeed = 40;
				}

				if (PlayerPrefs.GetFloat (PPs.PPDamageValCar_1) >= 22) {
					gameObject.GetComponent<CarControlCSNew> ().maxSpeed = 30;
					gameObject.GetComponent<CarControlCSNew> ().centerOfGravity = new Vector3 (0.6f, -0.6f, 0.6f);
				}
				// Mirrored every frame so InvestRepairCoin reads the current saved damage.
				RepairCarProcess.DamagePersntage = PlayerPrefs.GetFloat (PPs.PPDamageValCar_1);
			}

		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (UIWeaponSelection.selectWeapon == 0)
		{
			sleep = false; // wake up in any case
			if (other.contacts.Length > 0)
			{
				for (int i = 0; i < other.contacts.Length; i++) {
					Vector3 cPoint = other.contacts [i].point;
					Vector3 cVelocity = other.relativeVelocity;
					Vector3 carToContact = transform.position - cPoint;
					// Impact speed is weighted by how directly the contact normal points at the
					// car's centre. A relative speed of 20 with a dot of 0.5 gives 10, and a mesh
					// force of 10 / 50 = 0.2.
					float hitMagnitude = cVelocity.magnitude * Vector3.Dot (other.contacts [i].normal, carToContact.normalized);
					OnMeshForce (cPoint, Mathf.Clamp01 (hitMagnitude / maxCollisionPower));

					// A hit whose normal points away from the centre adds no damage.
					float TempDamagePersntage = Mathf.Max (0f, hitMagnitude) + PlayerPrefs.GetFloat (PPs.PPDamageValCar_1);
					PlayerPrefs.SetFloat (PPs.PPDamageValCar_1, TempDamagePersntage);
					PlayerPrefs.Save ();

					// Only a positive hit marks the body as damaged, which makes Start load the
					// saved mesh next session.
					if (hitMagnitude > 0) {
						PlayerPrefs.SetInt (PPs.PPDamageCar_1, 1);
						PlayerPrefs.Save ();
					}
					Total_MeshTouch = Count_MeshTouch++ + hitMagnitude + Total_MeshTouch / 10;
				}
			}
		}
		
	}
        /// <summary>
        /// Takes xyz as the impact point and w as the force.
        /// </summary>
        void OnMeshForce(Vector4 originPosAndForce)
	{
		Vector3 originPos = new Vector3(originPosAndForce.x, originPosAndForce.y, originPosAndForce.z);
		OnMeshForce(originPos, originPosAndForce.w);
	}

	void OnMeshForce(Vector3 originalPos, float force)
	{
		// Force stays in 0..1, so a vertex never moves more than maxDamage.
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
				// Flattened so the Slerp below, at directionManipulator near 1, pushes vertices
				// inward toward the car's centre horizontally.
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
					// Falloff uses squared distance. With range 0.7 (0.49 squared), a vertex 0.35
					// from the impact gets normal 0.25, so force 0.2 moves it 0.2 × 0.75 × 0.6 =
					// 0.09. The inverse rotation turns that world move back into local space.
					vertices[j] += Quaternion.Inverse(transform.rotation) * damageMovement; // add the damage to the orignal vertex
				}
			}
			// Mesh.vertices returns a copy, so the edited array must be assigned back. Bounds are
			// refreshed so culling sees the dent.
			DeformMeshes[i].mesh.vertices = vertices; // assign the vertices to the mesh
			DeformMeshes [i].mesh.RecalculateBounds ();

			// Only the first deform mesh is saved, matching what Start restores.
			PlayerPrefsX.SetVector3Array (PPs.PPMESH_Vrs_1, DeformMeshes [0].mesh.vertices);
			PlayerPrefsX.SetIntArray (PPs.PPMESH_Tri_1, DeformMeshes [0].mesh.triangles);
			PlayerPrefsX.SetVector2Array (PPs.PPMESH_Uv_1, DeformMeshes [0].mesh.uv);
			PlayerPrefs.Save ();
		}
	}

	public void Repair(bool repair)
	{
		print ("Call Repair:::::::::::::::" + sleep + " " + repair);
		if (!sleep && repair)
		{
			print ("Call Repair.........................");
			// With the key gone, GetFloat returns 0, so Update falls back to stock handling and
			// hides the button.
			PlayerPrefs.DeleteKey (PPs.PPDamageValCar_1);
			PlayerPrefs.Save ();
			DeformMeshes [0].mesh.vertices = mesh_Defaultmain.vertices;
			DeformMeshes [0].mesh.triangles = mesh_Defaultmain.triangles;
			DeformMeshes [0].mesh.uv = mesh_Defaultmain.uv;
			DeformMeshes [0].mesh.RecalculateBounds ();
			// Normals are recomputed so lighting matches the restored shape.
			DeformMeshes [0].mesh.RecalculateNormals ();
			// Flag 0 makes the next Start load the stock body.
			PlayerPrefs.SetInt (PPs.PPDamageCar_1, 0);
			PlayerPrefs.Save ();
		}
	}
}
