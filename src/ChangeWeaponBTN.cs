/*
 * Button handler that sets the player car's main weapon to the weaponId set on this component.
 */
using UnityEngine;

public class ChangeWeaponBTN : MonoBehaviour
{
    public int weaponId;
	// Use this for initialization
	void Start () {
		
	}

    public void ChangeWeapon()
    {
        Main3D.Instance.playerCar.GetComponent<CarCharacteristics>().ChangeMainWeaponOnPlayer(weaponId);
    }
}
