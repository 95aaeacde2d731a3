/*
 * Scene-wide entry point for car changes and for showing or hiding the Interface object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour
{
    public static Game Instance;
    public GameObject Interface;

    // Use this for initialization
    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stores the chosen car as current, builds it, then reloads the active scene so it starts with
    /// that car.
    /// </summary>
    public void ChangeCar(int _id)
    {
        Prefs.SetIntPrefs(Prefs.currentCar, _id);
        Main3D.Instance.CreatePlayerCar(_id);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void OpenInterface()
    {
        Interface.SetActive(true);
    }

    public void CloseInterface()
    {
        Interface.SetActive(false);
    }
}
