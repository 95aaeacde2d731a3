using UnityEngine;

public class ChangeCarBTN : MonoBehaviour
{
    public int carId;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Uses the carId set in the inspector. Game.Instance must exist in the scene.
    /// </summary>
    public void ChangeCar()
    {
        Game.Instance.ChangeCar(carId);
    }
}
