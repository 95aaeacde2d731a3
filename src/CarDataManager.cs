/*
 * Keeps the list of cars, their lock state and upgrade levels in one scene object, reached through
 * a static Instance. On Awake the first instance loads the default list from the
 * CarInformationList resource. It then either restores the list from the "CarData" player pref or,
 * on first run, copies the defaults and writes them out. Every unlock or upgrade changes the list
 * in place and at once saves the whole object back as JSON under the same key.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CarInformation
{
    public int id;
    public string nameCar;
    public bool isLock;
    public GameObject menuPrefab;
    public GameObject gamePrefab;
    public int carSpeed;
    public int carHanding;
    public int carArmor;
    public int carDamage;
    public float YpositionOnMenu;
    public int priceCar;
}

public class CarInformationList : ScriptableObject
{
    public List<CarInformation> carList;
}

public class CarDataManager : MonoBehaviour
{
    [System.NonSerialized]
    public static CarDataManager Instance = null;
    [System.NonSerialized]
    CarInformationList carInformation;

    public List<CarInformation> carList;

    void Awake()
    {
        // A second copy, for example one in a reloaded scene, destroys its own object and returns
        // before loading, so only the first copy reads or writes the saved data.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        carInformation = (CarInformationList)Resources.Load("CarInformationList");
        LoadSeries();
    }
    public static bool IsInitialized()
    {
        return Instance != null;
    }

    private string SaveToString()
    {
        return JsonUtility.ToJson(this);
    }

    public void LoadSeries()
    {
        if (PlayerPrefs.HasKey("CarData"))
        {
            Debug.Log("load series from mem");
            Load(PlayerPrefs.GetString("CarData", string.Empty));
        }
        else
        {
            Debug.Log("load series from resources");
            // On first run carList is the asset's own list object, not a copy, so later changes
            // through this manager also change that loaded asset's list in memory.
            carList = carInformation.carList;

            SaveCarInfo();
        }
    }

    private void Load(string savedData)
    {
        // The saved list replaces carList whole. Cars added to the asset later are not picked up
        // while CarData exists. The prefabs were saved as this session's object ids, so they are
        // taken from the asset again.
        JsonUtility.FromJsonOverwrite(savedData, this);
        for (int i = 0; i < carList.Count && i < carInformation.carList.Count; i++)
        {
            carList[i].menuPrefab = carInformation.carList[i].menuPrefab;
            carList[i].gamePrefab = carInformation.carList[i].gamePrefab;
        }
    }

    void SaveCarInfo()
    {
        string s = SaveToString();
        PlayerPrefs.SetString("CarData", s);
    }


    /// <summary>
    /// _id is an index into carList, not the id field; an index outside the list throws before
    /// anything is saved.
    /// </summary>
    public void UnlockCar(int _id)
    {
        carList[_id].isLock = false;
        SaveCarInfo();
    }
    public void UnlockAllCars()
    {
        print("unlock car");
        for (int i = 0; i < Instance.carList.Count; i++)
        {
            carList[i].isLock = false;
        }
        SaveCarInfo();
    }

    public void UpgradeSpeed(int _id)
    {
        carList[_id].carSpeed++;
        SaveCarInfo();
    }
    public void UpgradeArmor(int _id)
    {
        carList[_id].carArmor++;
        SaveCarInfo();
    }
    public void UpgradeHanding(int _id)
    {
        carList[_id].carHanding++;
        SaveCarInfo();
    }
    public void UpgradeDamage(int _id)
    {
        carList[_id].carDamage++;
        SaveCarInfo();
    }



    /// <summary>
    /// Copies each car's four stats from the per-car int prefs, keyed by stat name plus index, so
    /// the third car's armor comes from "carArmor2"; a missing key reads as 0. The list is then
    /// saved once.
    /// </summary>
    public void UpdateOldChar()
    {
        for (int _id = 0; _id < carList.Count; _id++)
        {
            carList[_id].carArmor= Prefs.GetIntPrefs(Prefs.carArmor+_id);
            carList[_id].carDamage = Prefs.GetIntPrefs(Prefs.carDamage + _id);
            carList[_id].carHanding = Prefs.GetIntPrefs(Prefs.carHanding + _id);
            carList[_id].carSpeed = Prefs.GetIntPrefs(Prefs.carSpeed + _id);

        }
        SaveCarInfo();
    }
}
