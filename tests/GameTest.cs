using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and a freshly loaded scene of the host's.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Init();
        Host.LoadData();
        PlayerPrefs.DeleteAll();
        ShotBTN.isPress = false;
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        EngineHost.Frame();
        EngineHost.Frame();
    }

    /// <summary>Starts the game as the host does and runs until the garage shows.</summary>
    protected static void StartGame()
    {
        Load("StartScene");
        for (int i = 0; i < 100 && Scene != "MainMenu"; i++) EngineHost.Frame();
        EngineHost.Frame();
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static GameObject Find(string name)
    {
        GameObject go = EngineHost.Find(name);
        Assert.True(go != null, "no object " + name);
        return go;
    }

    /// <summary>A player's input: the message to the object, then a frame.</summary>
    protected static void Send(string name, string method, object arg = null)
    {
        Assert.True(EngineHost.Send(Find(name), method, arg), name + " has no " + method);
        EngineHost.Frame();
    }

    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    protected static string[] Screen()
    {
        return UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.name + ": " + t.text).ToArray();
    }

    protected static void Wait(float seconds) { EngineHost.Run(seconds); }

    /// <summary>The garage, then a level played with the given car and weapon.</summary>
    protected static void StartLevel(int level = 0, int car = 0, int weapon = 0)
    {
        StartGame();
        PlayerPrefs.SetInt(Prefs.currentCar, car);
        PlayerPrefs.SetInt(Prefs.activeWeapon, weapon);
        PlayerPrefs.SetInt(Prefs.activeLevel, level);
        Load(LevelDataManager.Instance.levelList[level].sceneName);
    }

    /// <summary>Stops a bot driving and shooting, so it stays where a test puts it.</summary>
    protected static void Freeze(GameObject car)
    {
        car.GetComponent<RCC_CarControllerV3>().KillEngine();
        car.GetComponent<CarCharacteristics>().dontShoot = true;
    }

    /// <summary>Freezes every bot and returns them.</summary>
    protected static GameObject[] FreezeBots()
    {
        foreach (GameObject bot in Bots) Freeze(bot);
        return Bots;
    }

    protected static GameObject[] Bots { get { return Main3D.Instance.carsOnTrack.Skip(1).ToArray(); } }
    protected static GameObject Player { get { return Main3D.Instance.playerCar; } }
    protected static GameObject FirstBot { get { return Main3D.Instance.carsOnTrack[1]; } }
}
