/*
 * Level-select popup. Start spawns one level button per LevelDataManager entry under
 * levelItemsRoot and preselects the saved active level. Clicking a button calls ChangeLevel, which
 * enlarges that button, resets the rest and writes a description that depends on whether the level
 * is locked or its bonus was already taken. StartGame saves the chosen level and loads the loading
 * scene with that level's scene name. Open and close switch each button's GraphicRaycaster on or
 * off, so the buttons take clicks only while the popup is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelChange : PopupBase {

	public Text playLabel;
	public Text playLabelInLevelChange;
	public Text backLabel;
	public Text discriptionLabel;

	public GameObject levelItemsRoot;

	private int activeLevel;
	private string activeLevelName;
	private bool canPlay;

	private bool isOpenLevelChange;

	public GameObject playBTNImage;

	private bool currentLevelLock;

	public override void Start () {

		backLabel.font 		= FontSelector.GetFont();
		discriptionLabel.font 		= FontSelector.GetFont();

		
		backLabel.text 		= Words.GetWords("back");
		
		base.Start();
		
		print(LevelDataManager.Instance.levelList.Count);
		for (int i = 0; i < LevelDataManager.Instance.levelList.Count; i++){
			// Buttons are spawned in list order; ChangeLevel finds them by LevelItem._id, not by
			// child index.
			GameObject tmp = Instantiate(LevelDataManager.Instance.levelList[i].levelItem);
			tmp.transform.parent = levelItemsRoot.transform;
			tmp.transform.localScale = Vector2.one;
		}
		
		// The saved active level serves both as the list index and as the source of its lock flag.
		ChangeLevel(Prefs.GetIntPrefs(Prefs.activeLevel), LevelDataManager.Instance.levelList[Prefs.GetIntPrefs(Prefs.activeLevel)].isLockLevel);
	}
	
	void OnEnable(){
		
	}

	void OnDisable(){
		
	}

	private void StartActiveLevel(){
		
	}

	public void OpenChangeLevel(){
		isOpenLevelChange = true;
		StartActiveLevel();
		OpenPopup();
		for (int i = 0;i < levelItemsRoot.transform.childCount; i++){
			levelItemsRoot.transform.GetChild(i).transform.GetComponent<GraphicRaycaster>().enabled = true;
		}
	}
	
	public void CloseChangeLevel(){
		isOpenLevelChange = false;
		ClosePopup();
		for (int i = 0;i < levelItemsRoot.transform.childCount; i++){
			levelItemsRoot.transform.GetChild(i).transform.GetComponent<GraphicRaycaster>().enabled = false;
		}
	}

	public void ComingSoon(){
		discriptionLabel.text = Words.GetWords("comingSoon");
	}
	
	public void ChangeLevel(int _id, bool isLock){
		
		activeLevel = _id;
		
		for (int i = 0;i < levelItemsRoot.transform.childCount; i++){
		// The selected button is drawn above the others (sortingOrder 2 against 1); the others
		// return to scale 1 and the non-active sprite.
		if (levelItemsRoot.transform.GetChild(i).transform.GetComponent<LevelItem>()._id != _id){
				//level
				levelItemsRoot.transform.GetChild(i).transform.GetComponent<Canvas>().sortingOrder = 1;
				levelItemsRoot.transform.GetChild(i).transform.GetComponent<LevelItem>().bgImage.sprite = levelItemsRoot.transform.GetChild(i).transform.GetComponent<LevelItem>().noActiveSprite;
				
				//change
				levelItemsRoot.transform.GetChild(i).transform.GetComponent<LevelItem>().changeSprite.SetActive(false);
				
				levelItemsRoot.transform.GetChild(i).transform.localScale = Vector2.one;
			} else {
				//level
				levelItemsRoot.transform.GetChild(i).transform.GetComponent<Canvas>().sortingOrder = 2;
				levelItemsRoot.transform.GetChild(i).transform.GetComponent<LevelItem>().AnimateLevelBtn();
				
				//change
				levelItemsRoot.transform.GetChild(i).transform.GetComponent<LevelItem>().changeSprite.SetActive(true);
			}
		}
		
		if (isLock){
			currentLevelLock = true;
			
			// The unlock text reads killEnemiesToOpenLevel from the preceding level's entry (_id -
			// 1), so the requirement shown for level 3 comes from level 2's data.
			discriptionLabel.text = Words.GetWords("forOpenLevel") + " "+ LevelDataManager.Instance.levelList[_id - 1].killEnemiesToOpenLevel.ToString() + " " + Words.GetWords("forOpenLevel2");
			// canPlay and the grey tint only change the look; StartGame checks currentLevelLock
			// instead.
			canPlay = false;
			
			playBTNImage.GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f,1f);
		} else {
			currentLevelLock = false;
			// The bonus flag is stored per level under bonusDisable followed by the level id, e.g.
			// bonusDisable + "2"; a value of 1 shows the bonus-already-taken text.
			if (Prefs.GetIntPrefs(Prefs.bonusDisable + _id.ToString()) == 1){
				discriptionLabel.text = Words.GetWords("bonusAlrady");
			} else {
				discriptionLabel.text = Words.GetWords("destroy") + " "+ LevelDataManager.Instance.levelList[_id].mustKillingEnemies.ToString() + " "+ Words.GetWords("destroyDiscription");
			}
			
			// Only unlocked picks are saved as newActiveLevel, which LevelItem.OnEnable uses to
			// animate the selected button.
			Prefs.SetIntPrefs(Prefs.newActiveLevel, _id);
			
			canPlay = true;
			playBTNImage.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
		}
	}
	
	public void StartGame(){
		if (!currentLevelLock){
			LoadingScene.sceneName = LevelDataManager.Instance.levelList[activeLevel].sceneName;
			// Saving activeLevel here makes the next Start preselect this level.
			Prefs.SetIntPrefs(Prefs.activeLevel, activeLevel);
			SceneManager.LoadScene("LoadingScene");
			print ("start game "+ activeLevel.ToString());
		}
		
	}
	
	void StartAfterInterstitial(){
		if (isOpenLevelChange){
			LoadingScene.sceneName = activeLevelName;
			Prefs.SetIntPrefs(Prefs.activeLevel, activeLevel);
			SceneManager.LoadScene("LoadingScene");
			print ("start game "+ activeLevel.ToString());
		}
	}
}
