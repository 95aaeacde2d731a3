/*
 * One level button. Each time it is enabled it rereads its lock state from LevelDataManager, picks
 * locked or unlocked sprites, animates itself if it is the saved newActiveLevel, and shows the
 * race time and kill info. Clicks go to the level window's ChangeLevel; coming-soon buttons are
 * always passed as locked and also show the coming-soon text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour {

	public int _id;
	public bool isLock;
	public Sprite activeSprite;
	public Sprite noActiveSprite;
	public Sprite lockedSprite;

	public Image nameShineImage;
	public Sprite lockLevelShineSprite;
	public Sprite unlockLevelShineSprite;

	public GameObject changeSprite;

	public Text levelNameLabel;

	public Image bgImage;
	public Image darkImage;
	public Text timeInfoLabel;

	public bool comingSoon;

	public KillEnemiesInfo killEnemiesInfoPanel;

	public GameObject comingSoonGameobject;
	
	void Awake(){
		// Gives the kill info panel a reference back to this button's GameObject.
		killEnemiesInfoPanel.levelItem = gameObject;
	}

	void OnEnable () {

		levelNameLabel.font 	= FontSelector.GetFont();
		// Level names are looked up as "level" plus a one-based number, so _id 0 reads "level1".
		levelNameLabel.text 	= Words.GetWords("level" + (_id + 1).ToString());
		
		if (comingSoon){
			comingSoonGameobject.SetActive(true);
			// Coming-soon buttons are forced locked and never read LevelDataManager for their _id.
			isLock = true;
			darkImage.gameObject.SetActive(true);
			bgImage.sprite = lockedSprite;
			nameShineImage.sprite = lockLevelShineSprite;
			timeInfoLabel.text = string.Empty;
		} else {
			
			comingSoonGameobject.SetActive(false);
			
			if (LevelDataManager.Instance.levelList[_id].isLockLevel) {
				isLock = true;
			} else {
				isLock = false;
			}

			if (isLock){
				darkImage.gameObject.SetActive(true);
				bgImage.sprite = lockedSprite;
				nameShineImage.sprite = lockLevelShineSprite;
			} else {
				darkImage.gameObject.SetActive(false);
				bgImage.sprite = noActiveSprite;
				nameShineImage.sprite = unlockLevelShineSprite;
			}

			if (_id == Prefs.GetIntPrefs(Prefs.newActiveLevel)) {
				AnimateLevelBtn();
			} else {
				changeSprite.SetActive(false);
				// Buttons that are not selected use the locked shine sprite whatever their lock
				// state.
				nameShineImage.sprite = lockLevelShineSprite;
				transform.localScale = Vector2.one;
			}
			timeInfoLabel.text = LevelDataManager.Instance.levelList[_id].timeRaceSeconds.ToString();
		}
		
		killEnemiesInfoPanel.ShowInfo(_id);
	}
	
	void OnDisable(){

	}

	private void UnlockLevel(int _levelId){
		LevelDataManager.Instance.UnlockLevel(_levelId);
		LevelDataManager.Instance.PassedLevel(_levelId);
		isLock = false;
		darkImage.gameObject.SetActive(false);
		bgImage.sprite = noActiveSprite;
		nameShineImage.sprite = lockLevelShineSprite;
	}
	
	private void UnlockAll(){
		if (!comingSoon){
			LevelDataManager.Instance.UnlockLevel(_id);
			UnlockLevel(_id);
		}
	}

	public void ClickLevelItem(){
		if (!comingSoon){
			UIController.Instance.m_LevelWindow.ChangeLevel(_id, isLock);
		} else {
			UIController.Instance.m_LevelWindow.ChangeLevel(_id, true);
			UIController.Instance.m_LevelWindow.ComingSoon();
		}
	}
	
	public void AnimateLevelBtn(){
		// Two tweens: scale up to 1.15 over 0.15 s after a 0.1 s delay, then from 0.25 s, when the
		// first ends, settle to 1.1 over 0.1 s.
		LeanTween.scale(gameObject, new Vector2(1.15f,1.15f), 0.15f).setEase(LeanTweenType.easeInOutSine).setDelay(0.1f);
		LeanTween.scale(gameObject, new Vector2(1.1f,1.1f), 0.1f).setEase(LeanTweenType.easeInOutSine).setDelay(0.25f);
	}
}
