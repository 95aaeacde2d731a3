// The host: plays Unity's part. It loads StartScene, runs frames until the garage shows, then passes
// typed commands on as input until the input ends or `quit`.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    public static void Main()
    {
        // Init must run first, because the StartScene builder reads the fonts, mixers and clip it
        // creates.
        Init();
        SceneManager.LoadScene("StartScene");
        // Steps at most 600 frames while waiting for MainMenu to become active. If it never does,
        // the loop still ends and the host carries on.
        for (int i = 0; i < 600 && SceneManager.GetActiveScene().name != "MainMenu"; i++) EngineHost.Frame();
        EngineHost.Run(0.5f);
        Console.WriteLine("> garage ready; commands: <object> <method> [argument], wait <seconds>, axis <name> <value>, set <object> [value], screen, quit");
        string line;
        // End of input (a null line) or "quit" ends the loop, and PlayerPrefs are saved either
        // way.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Command(line.Trim());
        PlayerPrefs.Save();
    }

    static void Command(string line)
    {
        // RemoveEmptyEntries stops repeated spaces from producing empty words.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped without being echoed.
        if (word.Length == 0 || word[0].StartsWith("#")) return;
        Console.WriteLine("> " + line);
        if (word[0] == "screen")
        {
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine("  " + text.name + ": " + text.text);
        }
        else if (word[0] == "wait" && word.Length == 2 && Number(word[1], out float seconds))
        {
            // A wait with a missing or unparsable number skips this branch and is reported as an
            // unknown command.
            EngineHost.Run(seconds);
        }
        else if (word[0] == "axis" && word.Length >= 3 && Number(word[word.Length - 1], out float value))
        {
            // The last word is the value and the words in between form the axis name; for example,
            // "axis Mouse X 0.5" sets "Mouse X" to 0.5.
            EngineHost.SetAxis(string.Join(" ", word, 1, word.Length - 2), value);
        }
        else if (word[0] == "set" && word.Length >= 2)
        {
            GameObject target = EngineHost.Find(word[1]);
            // Everything after the object name, joined back with single spaces; it is empty when
            // only the object is given.
            string rest = string.Join(" ", word, 2, word.Length - 2);
            if (target == null) Console.WriteLine("  no object " + word[1]);
            else if (target.GetComponent<Slider>() != null && Number(rest, out float number)) target.GetComponent<Slider>().value = number;
            else if (target.GetComponent<InputField>() != null) target.GetComponent<InputField>().text = rest;
            else Console.WriteLine("  " + word[1] + " takes no value " + rest);
            // One frame runs even when the object is missing or takes no value.
            EngineHost.Frame();
        }
        else if (word.Length < 2 || word.Length > 3 || word[0] == "wait" || word[0] == "axis" || word[0] == "set")
        {
            Console.WriteLine("  unknown command");
        }
        else
        {
            GameObject target = EngineHost.Find(word[0]);
            if (target == null) Console.WriteLine("  no object " + word[0]);
            else if (!EngineHost.Send(target, word[1], word.Length == 3 ? word[2] : null)) Console.WriteLine("  " + word[0] + " has no method " + word[1]);
            else EngineHost.Frame();
        }
    }

    static bool Number(string text, out float value)
    {
        // The invariant culture makes "0.5" parse the same under any system locale.
        return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
    }
}
