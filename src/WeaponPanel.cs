/*
 * Weapon selection panel. ChangeWeapon stores the chosen weapon index and passes it to
 * MainMenu.ChangeWeaponOnCar. It restyles each child of the weapon grid so only the chosen one is
 * enlarged with the active sprite, and toggles the extra mine and rocket objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponPanel : MonoBehaviour
{
    public static WeaponPanel Instance;

    public GameObject mineObject;
    public GameObject rocketObject;

    /// <summary>
    ///    0 Canon
    ///    1 Machine gun
    ///    2 Gatling
    ///    3 Canon triple
    ///    4 Fire
    ///    5 Rocket
    ///    6 Mine
    ///    7 Pulemet
    ///    8 laser
    ///    9 Super Rocket
    /// </summary>
    public List<Sprite> weaponImagesList;
    /// <summary>
    /// activeSprite marks the selected grid button, defaultSprite all the others.
    /// </summary>
    public Sprite activeSprite;
    public Sprite defaultSprite;
    public Sprite lockSprite;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    // Use this for initialization
    void Start ()
    {
        if (AudioController.Instance != null)
        {
            AudioController.Instance.ChangeWeapon();
        }
    }

    public void ChangeWeapon(int _id)
    {
        Prefs.SetIntPrefs(Prefs.activeWeapon, _id);
        MainMenu.Instance.ChangeWeaponOnCar(_id);

        // Child i of the grid is treated as weapon i, so grid order must match weapon ids.
        for (int i = 0; i <MainMenu.Instance._weaponScrollGrid.transform.childCount; i++)
        {
            // Every child is first reset to normal scale and sprite, so the previous choice loses
            // its highlight.
            MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<Image>().rectTransform.localScale = Vector2.one;
            MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<Image>().sprite = defaultSprite;
            MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<Button>().image.sprite = defaultSprite;

            if (_id == i)
            {
                MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<Image>().sprite = activeSprite;
                MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<Button>().image.sprite = activeSprite;
                MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<Image>().rectTransform.localScale = new Vector2(1.08f,1.08f);
            }
            // InitState runs last for each child, after this method's sprite and scale changes.
            MainMenu.Instance._weaponScrollGrid.transform.GetChild(i).GetComponent<WeaponItem>().InitState();
        }

        // Index 6 is the mine in the list above and 9 the super rocket; each object is shown only
        // while its weapon is chosen.
        if (_id == 6)
        {
            mineObject.SetActive(true);
        }
        else
        {
            mineObject.SetActive(false);
        }
        if (_id == 9)
        {
            rocketObject.SetActive(true);
        }
        else
        {
            rocketObject.SetActive(false);
        }
    }

}
