/*
 * Keeps per-level lock and pass state in a scene singleton, seeded from the LevelInformationList
 * resource and saved as JSON under the "LevelData" player pref. Awake on the first instance loads
 * it. UnlockLevel and PassedLevel each change one entry and then save the whole list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelInformation
{
    public GameObject levelItem;
    public Characteristics.locationList changeLocation;
    public bool isLockLevel;
    public bool isPassLevel;
    public int mustKillingEnemies;
    public int timeRaceSeconds;
    public int killEnemiesToOpenLevel;
    public int goldForMustKillingEnemies;

    public string sceneName;
}

public class LevelInformationList : ScriptableObject
{
    public List<LevelInformation> levelList;
}

public class LevelDataManager : MonoBehaviour
{
    [System.NonSerialized]
    public static LevelDataManager Instance = null;
    [System.NonSerialized]
    LevelInformationList levelInformation;

    public List<LevelInformation> levelList;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // The asset is loaded before LoadSeries because both the first-run path and Load's restore
        // of level items read it.
        levelInformation = (LevelInformationList)Resources.Load("LevelInformationList");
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
        if (PlayerPrefs.HasKey("LevelData"))
        {
            Debug.Log("load LevelData from mem");
            Load(PlayerPrefs.GetString("LevelData", string.Empty));
        }
        else
        {
            Debug.Log("load LevelData from resources");
            // First run: the list comes straight from the asset and is written out at once, so the
            // key exists from then on.
            levelList = levelInformation.levelList;

            SaveLevelInfo();
        }
    }

    private void Load(string savedData)
    {
        // The level items were saved as this session's object ids, so they are taken from the asset
        // again.
        JsonUtility.FromJsonOverwrite(savedData, this);
        for (int i = 0; i < levelList.Count && i < levelInformation.levelList.Count; i++)
        {
            levelList[i].levelItem = levelInformation.levelList[i].levelItem;
        }
    }

    void SaveLevelInfo()
    {
        string s = SaveToString();
        PlayerPrefs.SetString("LevelData", s);
    }

    /// <summary>
    /// Indexes at or past the end are ignored but the save still happens; a negative index throws.
    /// </summary>
    public void UnlockLevel(int _id)
    {
        if (_id < levelList.Count)
        {
            levelList[_id].isLockLevel = false;
        }
        SaveLevelInfo();
    }

    /// <summary>
    /// Same bounds rule as UnlockLevel; passing a level leaves every lock flag unchanged.
    /// </summary>
    public void PassedLevel(int _id)
    {
        if (_id < levelList.Count)
        {
            levelList[_id].isPassLevel = true;
        }
        SaveLevelInfo();
    }
}
