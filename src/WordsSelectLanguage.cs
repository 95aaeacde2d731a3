/*
 * Picks the game language from the device. The first instance to wake persists across scenes, maps
 * Application.systemLanguage to a two-letter code and passes it to Words. SetWords later narrows
 * that choice to a given list of supported codes, falling back to "EN" when the device code is
 * missing from a non-empty list. Other instances destroy themselves, so the static single points
 * at the surviving one.
 */
using System.Linq;
using UnityEngine;

public class WordsSelectLanguage : MonoBehaviour
{
    public enum Language
    {
        System = 0,
        English = 1,
        German = 2,
        Italian = 3,
        Spanish = 4,
        Portuguese = 5,
        Polish = 6,
        French = 7,
        Chinese = 8,
        Japanese = 9,
        Russian = 10,
        Korean = 11,
        Turkish = 12,
        Indian = 13,
        Danish = 14,
        Norwegian = 15,
        Macedonian = 16,
        Faroese = 17
    }

    public Language SelectLanguage;

    /// <summary>
    /// Stays "undefined" for system languages without a code; Words then loads English.
    /// </summary>
    private string deviceLocalization = "undefined";
    private SystemLanguage deviceLanguage;

    private const string MULTI = "MULTI";

    /// <summary>
    /// Static so SetWords can reach the instance; it is set in Awake and never cleared.
    /// </summary>
    private static WordsSelectLanguage single;

    /// <summary>
    /// Runs in Awake so Words has a language before any Start reads texts. single points at the
    /// first instance to wake; one woken by a later load of the start scene is destroyed.
    /// </summary>
    void Awake()
    {
        if (single != null && single != this)
        {
            Destroy(gameObject);
            return;
        }
        // Keeps this object alive across scene loads, so single stays valid for later SetWords
        // calls.
        DontDestroyOnLoad(this.gameObject);
        single = this;
        // Read once at wake; a change of device language while running is not picked up.
        deviceLanguage = Application.systemLanguage;
        // For example, SystemLanguage.ChineseSimplified maps to "ZH", the same code as plain
        // Chinese.
        deviceLocalization = ConvertToLocalizationFromLanguage(deviceLanguage);
        print(deviceLocalization);
        Words.SetLocalization(deviceLocalization);
    }

    /// <summary>
    /// Static entry point; before any instance has woken it logs an error and changes nothing.
    /// </summary>
    public static void SetWords(string[] supportedLanguage)
    {
        if (single == null)
        {
            Debug.LogError("Add a script \"WordsSelectLanguage.cs\" in start scene!");
            return;
        }
        single._SetWords(supportedLanguage);
    }

    /// <summary>
    /// With device code "DE", the list {"EN","DE"} keeps German and {"EN","FR"} switches to "EN";
    /// an empty list changes nothing, leaving the choice made in Awake.
    /// </summary>
    private void _SetWords(string[] supportedLanguage)
    {
        if (BuildSupportLocalization(deviceLocalization, supportedLanguage))
        {
            Words.SetLocalization(deviceLocalization);
        }
        else
        {
            if (supportedLanguage.Length > 0)
            {
                Words.SetLocalization("EN");
            }
        }
    }

    private bool BuildSupportLocalization(string nLocalization, string[] nSupportedLocalization)
    {
        // Exact, case-sensitive comparison; "undefined" matches only if the list contains it.
        return nSupportedLocalization.Any(tBuildLocalization => nLocalization == tBuildLocalization);
    }

    /// <summary>
    /// Languages without a case here, such as Finnish, return "undefined", which Generate in Words
    /// turns into "EN".
    /// </summary>
    private string ConvertToLocalizationFromLanguage(SystemLanguage sLanguage)
    {
        switch (sLanguage)
        {
            case SystemLanguage.English:
                return "EN";
            case SystemLanguage.German:
                return "DE";
            case SystemLanguage.Italian:
                return "IT";
            case SystemLanguage.Spanish:
                return "ES";
            case SystemLanguage.Portuguese:
                return "PT";
            case SystemLanguage.Polish:
                return "PL";
            case SystemLanguage.French:
                return "FR";
            case SystemLanguage.Chinese:
                return "ZH";
            case SystemLanguage.Japanese:
                return "JA";
            case SystemLanguage.Russian:
                return "RU";
            case SystemLanguage.Korean:
                return "KO";
            case SystemLanguage.Turkish:
                return "TR";
            case SystemLanguage.Danish:
                return "DA";
            case SystemLanguage.Norwegian:
                return "NB";
            case SystemLanguage.ChineseSimplified:
                return "ZH";
            case SystemLanguage.ChineseTraditional:
                return "ZH";
            default:
                return "undefined";
        }
    }

    private string ConverToSelectedLocalization(string language)
    {
        switch (language)
        {
            case "English":
                return "EN";
            case "German":
                return "DE";
            case "Italian":
                return "IT";
            case "Spanish":
                return "ES";
            case "Portuguese":
                return "PT";
            case "Polish":
                return "PL";
            case "French":
                return "FR";
            case "Chinese":
                return "ZH";
            case "Japanese":
                return "JA";
            case "Russian":
                return "RU";
            case "Korean":
                return "KO";
            case "Turkish":
                return "TR";
            case "Danish":
                return "DA";
            case "Norwegian":
                return "NB";
            default:
                return "undefined";
        }
    }
}
