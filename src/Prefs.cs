/*
 * Holds the string keys used for player prefs and thin static wrappers around PlayerPrefs reads
 * and writes, so other code shares one spelling of each key. Keys for per-car values serve as
 * prefixes with the car index appended, as in UpdateOldChar.
 */
using UnityEngine;

public class Prefs : MonoBehaviour
{
    /// <summary>
    /// Each key is a public static field, not a const, so any code can reassign it at run time and
    /// change where later reads and writes go.
    /// </summary>
    public static string money = "money";
    public static string noads = "noads";
    public static string currentCar = "currentCar";
    public static string firstInitiate = "firstInitiate";
    public static string firstStartRace = "firstStartRace";
    public static string lockWeapon = "lockWeapon";
    public static string activeWeapon = "activeWeapon";
    public static string soundVolume = "soundVolume";
    public static string musicVolume = "musicVolume";
    public static string typeMainWeapon = "typeMainWeapon";
    public static string typeSecondWeapon = "typeSecondWeapon";
    public static string iapDescription = "no ads";
    public static string iapID_Google = "no ads";
    public static string iapID_ios = "no ads";
    public static string nickIcons = "nickIcons";
    public static string nickName = "nickName";
    public static string lastDay = "lastDay";
    public static string passDay = "passDay";
    public static string disableAds = "disableAds";
    //max count level which we can play
    public static string activeLevel = "activeLevel";
    //current number level for level manager
    public static string newActiveLevel = "newActiveLevel";
    public static string activeControl = "activeControl";
    public static string fullPack = "fullPack";
    public static string allWeapon = "allWeapon";
    public static string allCars = "allCars";
    public static string allKillEnemiesCount = "allKillEnemiesCount";
    public static string nonConsInapp1 = "nonConsInapp1";
    public static string nonConsInapp2 = "nonConsInapp2";
    public static string nonConsInapp3 = "nonConsInapp3";
    public static string firstOpenLeaderboard = "firstOpenLeaderboard";
    public static string leaderBoardItemValue = "leaderBoardItemValue";
    public static string bonusDisable = "bonusDisable";
    public static string killEnemiesCountInCurrentLevel = "killEnemiesCountInCurrentLevel";
    public static string firstDaily = "firstDaily";
    public static string lockLevel = "lockLevel";

    /// <summary>
    /// Per-car stat prefixes; the car index is appended, so car 0's speed lives under "carSpeed0".
    /// </summary>
    public static string carSpeed = "carSpeed";
    public static string carHanding = "carHanding";
    public static string carArmor = "carArmor";
    public static string carDamage = "carDamage";

    public static string lockCar = "lockCar";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns 0 when the key is absent, since PlayerPrefs.GetFloat without a default falls back to
    /// 0.
    /// </summary>
    public static float GetFloatPrefs(string _prefs)
    {
        return PlayerPrefs.GetFloat(_prefs);
    }

    /// <summary>
    /// Writes change PlayerPrefs only; no Save call is made here, and Unity writes prefs to disk on
    /// a normal quit.
    /// </summary>
    public static void SetFloatPrefs(string _prefs, float _value)
    {
        PlayerPrefs.SetFloat(_prefs, _value);
    }

    /// <summary>
    /// A missing key reads as 0, so an unset value and a stored 0 look the same.
    /// </summary>
    public static int GetIntPrefs(string _prefs)
    {
        return PlayerPrefs.GetInt(_prefs);
    }
    public static void SetIntPrefs(string _prefs, int _value)
    {
        PlayerPrefs.SetInt(_prefs, _value);
    }

    /// <summary>
    /// A missing key reads as an empty string.
    /// </summary>
    public static string GetStringPrefs(string _prefs)
    {
        return PlayerPrefs.GetString(_prefs);
    }
    public static void SetStringPrefs(string _prefs, string _value)
    {
        PlayerPrefs.SetString(_prefs, _value);
    }
}
