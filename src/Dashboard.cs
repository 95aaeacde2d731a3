/*
 * Scene-wide singleton holding HUD references, kill and death counters and two cameras, finding
 * the 3D one by hierarchy path on wake; RestartCar passes a restart to the RCC controller of
 * Main3D's player car.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dashboard : MonoBehaviour
{
    public static Dashboard Instance;
    public Canvas mainCanvas;
    public Transform healthRoot;
    public Text activeTimerLabel;
    
    public GameObject mainCam3D;
    public GameObject mainCam2D;
    public int countEnemiesKill;
    public int countEnemiesKillInCurrentLevel;
    public int deathPlayerCount;
    public Text activekillEnemiesLabel;
    public GameObject playerHealthSlider;
    void Awake()
    {
        if (Instance == null)
        { Instance = this; }
        deathPlayerCount = 0;        
        countEnemiesKill = 0;
        mainCam3D = GameObject.Find("RCCCamera/Pivot/Camera").gameObject;
    }
    public void RestartCar()
    {
        Main3D.Instance.playerCar.GetComponent<RCC_CarControllerV3>().RestartCar();
    }

}
