using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot of the weapon grid; _id is its weapon id.
/// </summary>
public class WeaponItem : MonoBehaviour
{
    public int _id;
    public Image weaponImage;

    public void InitState()
    {
        weaponImage.sprite = WeaponPanel.Instance.weaponImagesList[_id];
    }

    public void ChangeWeapon()
    {
        WeaponPanel.Instance.ChangeWeapon(_id);
    }
}
