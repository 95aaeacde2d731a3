using UnityEngine;

/// <summary>
/// Game-wide values and the player's money. Car stats come from CarDataManager, money from Prefs.
/// </summary>
public class Characteristics : MonoBehaviour
{
    public enum weaponType { Minigun, bigMinigun, saw, jackhammer, rocket1, rpk, tnt, mashingun, firegun, selfGuidedRocket, special }

    public enum locationList { desert, city, winter }

    // Bots draw their stats up to this value.
    public static float maxCharacteristics = 10f;
    // handing / steeringSensivity gives the steering helper's strength, 0 to 1.
    public static float steeringSensivity = 10f;
    public static bool isAutoDrive;
    public static int startMoney = 1000;

    public static int GetSpeed(int carId)
    {
        return CarDataManager.Instance.carList[carId].carSpeed;
    }
    public static int GetHanding(int carId)
    {
        return CarDataManager.Instance.carList[carId].carHanding;
    }
    public static int GetArmor(int carId)
    {
        return CarDataManager.Instance.carList[carId].carArmor;
    }
    public static int GetDamage(int carId)
    {
        return CarDataManager.Instance.carList[carId].carDamage;
    }

    public static int GetMoney()
    {
        return Prefs.GetIntPrefs(Prefs.money);
    }
    public static void AddMoney(int _value)
    {
        Prefs.SetIntPrefs(Prefs.money, GetMoney() + _value);
    }
    public static void DebetMoney(int _value)
    {
        Prefs.SetIntPrefs(Prefs.money, GetMoney() - _value);
    }

    /// <summary>
    /// First run only: gives the starting money and marks firstInitiate, so later calls change nothing.
    /// </summary>
    public static void InitCharacteristic()
    {
        if (Prefs.GetIntPrefs(Prefs.firstInitiate) == 1)
        {
            return;
        }
        Prefs.SetIntPrefs(Prefs.firstInitiate, 1);
        AddMoney(startMoney);
    }
}
