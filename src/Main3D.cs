using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level scene: creates the player's car at the first start position and a bot at each other one.
/// </summary>
public class Main3D : MonoBehaviour
{
    public static Main3D Instance;

    public GameObject[] startPos;
    public GameObject playerCar;
    // Every car made here, the player's first. A destroyed bot reads as null.
    public List<GameObject> carsOnTrack;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        CreatePlayerCar(Prefs.GetIntPrefs(Prefs.currentCar));
        for (int i = 1; i < startPos.Length; i++)
        {
            CreateBotCar(startPos[i]);
        }
    }

    /// <summary>
    /// MainMenu.currentCar is set first, because CarCharacteristics reads the player's stats from it.
    /// </summary>
    public void CreatePlayerCar(int _id)
    {
        MainMenu.currentCar = _id;
        playerCar = Instantiate(CarDataManager.Instance.carList[_id].gamePrefab, startPos[0].transform.position, startPos[0].transform.rotation);
        TagCar(playerCar, "Player");
        playerCar.GetComponent<CarCharacteristics>().InitiateCar();
        carsOnTrack.Add(playerCar);
    }

    public void CreateBotCar()
    {
        CreateBotCar(startPos[Random.Range(1, startPos.Length)]);
    }

    void CreateBotCar(GameObject _startPos)
    {
        int id = Random.Range(0, CarDataManager.Instance.carList.Count);
        GameObject bot = Instantiate(CarDataManager.Instance.carList[id].gamePrefab, _startPos.transform.position, _startPos.transform.rotation);
        bot.GetComponent<CarCharacteristics>().isBot = true;
        TagCar(bot, "enemie");
        bot.GetComponent<AI_myController>().enabled = true;
        bot.GetComponent<CarCharacteristics>().InitiateCar();
        carsOnTrack.Add(bot);
    }

    void TagCar(GameObject _car, string _tag)
    {
        _car.tag = _tag;
        foreach (FindParent f in _car.transform.GetComponentsInChildren<FindParent>(true))
        {
            f.tag = _tag;
        }
    }
}
