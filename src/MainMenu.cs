/*
 * Garage screen. It spawns one menu car per CarDataManager entry, restores the saved car index and
 * shows only that car with its name, lock state and price. NextCar and PrevCar step the index
 * within bounds, refresh the upgrade stats, show the new car and carry the current weapon over.
 * BuyCar checks the price against the player's money, raises succesBuyCar for listeners and debits
 * the money. In-app purchase events refresh the money label or unlock all cars while the component
 * is enabled.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine;

public class MainMenu : MonoBehaviour {

#region Variables

	/// <summary>
	/// Set by the first instance to wake; later instances leave it unchanged.
	/// </summary>
	public static MainMenu Instance;

	/// <summary>
	/// Static, so other scripts can read the shown car and weapon index; ActiveCar also saves
	/// currentCar to prefs.
	/// </summary>
	public static int currentCar;
	public static int currentWeapon;

	public List<CarInMenu> cars;
	
	public int maxNumberCar;
	
	public Text moneyLabel;
	
	public GameObject lockIcon;
	
	public GameObject weaponScrollItemPrfab;
	public GameObject _weaponScrollGrid;
	
	public Text nameCarLabel;
	
	public GameObject playBTN;
		
	public GameObject buyCarBTN;
	public Text buyCarLabel;

	public GameObject lightings;
	
	public Transform carGarageRoot;
	
	public delegate void Confirm(int _id);

	/// <summary>
	/// Raised with the car index on a successful purchase; BuyCar itself only charges the money and
	/// leaves the unlock to listeners.
	/// </summary>
	public static event Confirm succesBuyCar;
#endregion
	
	void Awake () {
		if (Instance == null) {
			Instance = this;
		}
		
		CreateWeaponScroll();
		Characteristics.InitCharacteristic();
	}

	void Start () {

		CreateCars();
		// Counted after CreateCars, so it includes every spawned car plus any already assigned to
		// the list in the inspector.
		maxNumberCar = cars.Count;

		currentCar = Prefs.GetIntPrefs(Prefs.currentCar);
		// The shown weapon index restarts at 0 on each Start, while WeaponPanel receives the saved
		// active weapon.
		currentWeapon = 0;
		
		ChangeWeaponOnCar(currentWeapon);
		WeaponPanel.Instance.ChangeWeapon(Prefs.GetIntPrefs(Prefs.activeWeapon));

		ActiveCar();
		UpdateMoneyLabel();

		if (StartScene.fromStartScene){
			StartScene.fromStartScene = false;
			if (AudioController.Instance != null){
				AudioController.Instance.StartSound();
			}
		}

		if (GoogleMobileAdsDemoScript.Instance != null){
			GoogleMobileAdsDemoScript.Instance.StartRequest();
		}
	}
	
	void OnEnable(){
		// Subscribed in OnEnable and removed in OnDisable, so the static events hold no reference
		// to a disabled menu.
		InappController.firstInappEvent += UpdateMoneyLabel;
		InappController.secondInappEvent += UpdateMoneyLabel;
		InappController.allInappEvent += UnlockAll;
	}
	
	void OnDisable(){
		InappController.firstInappEvent -= UpdateMoneyLabel;
		InappController.secondInappEvent -= UpdateMoneyLabel;
		InappController.allInappEvent -= UnlockAll;
	}
	
	void CreateCars(){
		
		for (int i=0; i < CarDataManager.Instance.carList.Count; i++){

			GameObject tmp = Instantiate(CarDataManager.Instance.carList[i].menuPrefab);
			tmp.transform.parent = carGarageRoot;
			tmp.transform.localScale = Vector3.one;
			
			tmp.GetComponent<CarInMenu>().speed 	= CarDataManager.Instance.carList[i].carSpeed;
			tmp.GetComponent<CarInMenu>().armor  	= CarDataManager.Instance.carList[i].carArmor;
			tmp.GetComponent<CarInMenu>().handing 	= CarDataManager.Instance.carList[i].carHanding;
			tmp.GetComponent<CarInMenu>().damage 	= CarDataManager.Instance.carList[i].carDamage;
			tmp.GetComponent<CarInMenu>().isLock	= CarDataManager.Instance.carList[i].isLock;

			// Each car's height in the garage comes from the YpositionOnMenu of its data entry.
			tmp.transform.localPosition = new Vector3(0, CarDataManager.Instance.carList[i].YpositionOnMenu,0);
			
			cars.Add(tmp.GetComponent<CarInMenu>());
		}
		
	}
	
	public void UpdateMoneyLabel(){
		
		ConvertString.PriceLabel(moneyLabel.gameObject, Characteristics.GetMoney());
	}
	
	void CreateWeaponScroll(){
		
	}

	public void NextCar(){
		
		// Stops at the last index with no wrap-around; with 5 cars, currentCar goes no higher than
		// 4.
		if (currentCar < maxNumberCar - 1){
			currentCar ++;
			UpgradeController.Instance.UpdateCharacterristics();
			
			ActiveCar();
			ChangeWeaponOnCar(currentWeapon);
		}
	}
	
	public void PrevCar(){
		
		if (currentCar > 0){
			currentCar --;
			UpgradeController.Instance.UpdateCharacterristics();
			
			ActiveCar();
			ChangeWeaponOnCar(currentWeapon);
			
		}
	}

	public void ActiveCar(){
		
		Prefs.SetIntPrefs(Prefs.currentCar, currentCar);
		
		// Hides every car, then shows only the current one.
		for (int i = 0 ; i < maxNumberCar; i++) cars[i].gameObject.SetActive(false);
		
		cars[currentCar].gameObject.SetActive(true);

		// A locked car hides Play and shows the buy button with its price.
		if (cars[currentCar].GetComponent<CarInMenu>().isLock){
			lockIcon.SetActive(true);
			playBTN.SetActive(false);
			buyCarBTN.SetActive(true);
			buyCarLabel.text = CarDataManager.Instance.carList[currentCar].priceCar.ToString();
			lightings.SetActive(false);
		} else {
			playBTN.SetActive(true);
			lockIcon.SetActive(false);
			buyCarBTN.SetActive(false);
			lightings.SetActive(true);
		}
		
		nameCarLabel.text = CarDataManager.Instance.carList[currentCar].nameCar;
	}

	public void OpenConfirmWindow(){
		UIController.Instance.m_ConfirmWindow.OpenConfirmWindow(currentCar,2);
	}
	
	public void ChangeWeaponOnCar(int _idWeapon){
		foreach (GameObject w in cars[currentCar].GetComponent<CarInMenu>().weapons) {
			w.SetActive(false);
		}
		
		currentWeapon = _idWeapon;
		// _idWeapon must be a valid index into the current car's weapons; the same index is reused
		// when the car changes.
		cars[currentCar].GetComponent<CarInMenu>().weapons[_idWeapon].SetActive(true);
	}

	public void BuyCar(){
		if (CarDataManager.Instance.carList[currentCar].priceCar <= Characteristics.GetMoney()){
			// Money equal to the price is enough, and the event fires before the money is debited.
			if (succesBuyCar != null){succesBuyCar(currentCar);}
			if (AudioController.Instance != null){
				AudioController.Instance.ShopSuccess();
			}
			
			Characteristics.DebetMoney(CarDataManager.Instance.carList[currentCar].priceCar);
			UpdateMoneyLabel();
		} else {
			NoMoneyWindow.Instance.OpenWindow(0);
		}
	}

	void UnlockAll(){
        CarDataManager.Instance.UnlockAllCars();
		// Also clears the lock on the spawned menu cars, so ActiveCar shows them as owned without
		// rebuilding them.
		foreach (CarInMenu c in cars){
			c.isLock = false;
		}
	}
}
