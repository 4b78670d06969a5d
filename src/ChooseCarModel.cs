/*
 * Shows one of four car objects chosen by the static UIWeaponSelection.selectWeapon index, then
 * copies this object's position and rotation into static fields every frame.
 */
using UnityEngine;

public class ChooseCarModel : MonoBehaviour
{
	public GameObject car_1;
	public GameObject car_2;
	public GameObject car_3;
	public GameObject car_4;

	public static Vector3 FlashVehcl_Pos;
	public static Quaternion FlashVehcl_Rot;

	// Start is called before the first frame update
	void Start()
	{
		// Every car is hidden first so that only the selected one ends up active; an index outside
		// 0 to 3 leaves all four hidden.
		car_1.SetActive (false);
		car_2.SetActive (false);
		car_3.SetActive (false);
		car_4.SetActive (false);

		ShowSelectedModel ();

	}

	// Update is called once per frame
	void Update()
	{
		FlashVehcl_Pos = this.gameObject.transform.position;
		FlashVehcl_Rot = this.gameObject.transform.rotation;


	}

	void ShowSelectedModel()
	{
		if (UIWeaponSelection.selectWeapon == 0) {
			car_1.SetActive (true);
		} else if (UIWeaponSelection.selectWeapon == 1) {
			car_2.SetActive (true);
		} else if (UIWeaponSelection.selectWeapon == 2) {
			car_3.SetActive (true);
		} else if (UIWeaponSelection.selectWeapon == 3) {
			car_4.SetActive (true);
		}
		 
	}

}
