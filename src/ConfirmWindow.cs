using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks before a car is bought, and unlocks the car once MainMenu reports the purchase.
/// </summary>
public class ConfirmWindow : PopupBase
{
    public Text nameLabel;
    public Text priceLabel;

    void OnEnable()
    {
        MainMenu.succesBuyCar += UnlockCar;
    }

    void OnDisable()
    {
        MainMenu.succesBuyCar -= UnlockCar;
    }

    /// <summary>
    /// Type 2 is buying car _id.
    /// </summary>
    public void OpenConfirmWindow(int _id, int _type)
    {
        nameLabel.text = CarDataManager.Instance.carList[_id].nameCar;
        ConvertString.PriceLabel(priceLabel.gameObject, CarDataManager.Instance.carList[_id].priceCar);
        OpenPopup();
    }

    public void Confirm()
    {
        MainMenu.Instance.BuyCar();
        ClosePopup();
    }

    public void Cancel()
    {
        ClosePopup();
    }

    void UnlockCar(int _id)
    {
        CarDataManager.Instance.UnlockCar(_id);
        MainMenu.Instance.cars[_id].isLock = false;
        MainMenu.Instance.ActiveCar();
    }
}
