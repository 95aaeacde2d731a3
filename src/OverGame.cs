using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Counts the level's time down; at zero the match is over, the rewards are given and the garage comes back.
/// </summary>
public class OverGame : MonoBehaviour
{
    public static bool isOverGame;

    public float delayToMenu = 3f;

    int levelId;
    float timeLeft;

    void Start()
    {
        isOverGame = false;
        levelId = Prefs.GetIntPrefs(Prefs.activeLevel);
        timeLeft = LevelDataManager.Instance.levelList[levelId].timeRaceSeconds;
    }

    void Update()
    {
        if (isOverGame)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            timeLeft = 0;
            EndGame();
        }
        Dashboard.Instance.activeTimerLabel.text = Mathf.CeilToInt(timeLeft).ToString();
    }

    void EndGame()
    {
        isOverGame = true;
        LevelInformation level = LevelDataManager.Instance.levelList[levelId];
        int kills = Dashboard.Instance.countEnemiesKillInCurrentLevel;
        // The bonus is paid once per level; LevelChange then shows "bonusAlrady".
        if (kills >= level.mustKillingEnemies && Prefs.GetIntPrefs(Prefs.bonusDisable + levelId.ToString()) != 1)
        {
            Characteristics.AddMoney(level.goldForMustKillingEnemies);
            Prefs.SetIntPrefs(Prefs.bonusDisable + levelId.ToString(), 1);
        }
        if (kills >= level.killEnemiesToOpenLevel)
        {
            LevelDataManager.Instance.UnlockLevel(levelId + 1);
            LevelDataManager.Instance.PassedLevel(levelId);
        }
        StartCoroutine(BackToMenu());
    }

    IEnumerator BackToMenu()
    {
        yield return new WaitForSeconds(delayToMenu);
        SceneManager.LoadScene("MainMenu");
    }
}
