/*
 * Static localization table. Generate loads the text resource WORDS/<loc> and parses each line
 * into a key and a value, and GetWords looks keys up, building the table on first use.
 * SetLocalization switches loc, rebuilds the table and raises onLanguageChanged. An absent key or
 * resource gives "ERROR!" rather than an exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Words : MonoBehaviour
{
    public delegate void VoidDelegate();

    /// <summary>
    /// Starts with an empty delegate, so raising it never needs a null check.
    /// </summary>
    public static event VoidDelegate onLanguageChanged = delegate { };

    private static string[] words;
    private static Dictionary<string, string> dWords;

    private static string loc = "EN";

    public static string example0;

    public static string example1
    {
        get
        {
            return GetWords("Hello");
        }
        set
        {

        }
    }

    public static SystemLanguage GetSystemLanguage()
    {
        switch (loc)
        {
            case "EN": return SystemLanguage.English;
            case "DE": return SystemLanguage.German;
            case "IT": return SystemLanguage.Italian;
            case "ES": return SystemLanguage.Spanish;
            case "PT": return SystemLanguage.Portuguese;
            case "PL": return SystemLanguage.Polish;
            case "FR": return SystemLanguage.French;
            case "ZH": return SystemLanguage.Chinese;
            case "JA": return SystemLanguage.Japanese;
            case "RU": return SystemLanguage.Russian;
            case "KO": return SystemLanguage.Korean;
            case "TR": return SystemLanguage.Turkish;
            case "DA": return SystemLanguage.Danish;
            case "NB": return SystemLanguage.Norwegian;
            default: return SystemLanguage.English;
        }
    }

    public static void ReParse()
    {
        Generate();
    }

    public static string GetLocalization()
    {
        return loc;
    }

    public static void SetLocalization(string nLocalization)
    {
        print(nLocalization);
        loc = nLocalization;
        Generate();
        onLanguageChanged();
    }

    public static string[] GetKeys()
    {
        if (dWords == null)
        {
            Generate();
        }

        string[] keys = new string[dWords.Count];
        int i = 0;
        foreach (var key in dWords.Keys)
        {
            keys[i] = key;
            i++;
        }
        return keys;
    }

    private static void Generate()
    {
        dWords = new Dictionary<string, string>();
        // "undefined" is what WordsSelectLanguage passes for a system language it has no code for,
        // so that case falls back to English.
        if (loc == "undefined")
            loc = "EN";
        print("deviceLocalization " + loc);
        string path = "WORDS/" + loc;
        TextAsset textFile = (TextAsset)Resources.Load(path, typeof(TextAsset));

        if (textFile != null)
        {
            // A line 'greet' = 'it's' splits on quotes into "", greet, " = ", it, s and "", so the
            // key is greet and parts 3 to 5 rejoin as it's: a quote goes back after each part
            // except the last two.
            string[] arrays = textFile.text.Split('\n');
            char[] cS = { '\'' };
            for (int i = 0; i < arrays.Length; i++)
            {
                try
                {
                    string tValue = string.Empty;
                    for (int j = 3; j < arrays[i].Split(cS).Length; j++)
                    {
                        tValue += arrays[i].Split(cS)[j];
                        if (j < arrays[i].Split(cS).Length - 2)
                        {
                            tValue += "'";
                        }
                    }
                    // A line with no quote throws on index 1 and a repeated key throws in Add; the
                    // empty catch skips both, so the first copy of a key wins.
                    dWords.Add(arrays[i].Split(cS)[1], tValue);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// A null key makes ContainsKey throw, which the catch also turns into "ERROR!".
    /// </summary>
    public static string GetWords(string key)
    {

        if (dWords == null)
        {
            Generate();

        }
        try
        {
            if (dWords.ContainsKey(key))
            {
                return dWords[key];
            }
            return "ERROR!";
        }
        catch (Exception)
        {
            return "ERROR!";
        }
    }
}
