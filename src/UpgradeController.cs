/*
 * The first instance to wake becomes Instance; Start, and any later call of
 * UpdateCharacterristics, write the four stats of the car whose id is in MainMenu.currentCar into
 * the labels.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stats of the car viewed in the garage.
/// </summary>
public class UpgradeController : MonoBehaviour
{
    public static UpgradeController Instance;

    public Text speedLabel;
    public Text handingLabel;
    public Text armorLabel;
    public Text damageLabel;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        UpdateCharacterristics();
    }

    /// <summary>
    /// The labels don't follow MainMenu.currentCar by themselves, so call this again after it
    /// changes.
    /// </summary>
    public void UpdateCharacterristics()
    {
        speedLabel.text = Characteristics.GetSpeed(MainMenu.currentCar).ToString();
        handingLabel.text = Characteristics.GetHanding(MainMenu.currentCar).ToString();
        armorLabel.text = Characteristics.GetArmor(MainMenu.currentCar).ToString();
        damageLabel.text = Characteristics.GetDamage(MainMenu.currentCar).ToString();
    }
}
