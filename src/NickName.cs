/*
 * Nickname popup. Start shows the saved name, or a localized placeholder, in the input and
 * highlights the saved icon. Closing saves the input text as the nickname, refreshes nickLabel and
 * then opens the no-ads offer.
 */
using UnityEngine;
using UnityEngine.UI;

public class NickName : PopupBase {

	public Text nickLabel;
	public InputField inputLabel;

	public Text doneLabel;
	public Text mainLabel;

	public override void Start () {
		
		base.Start();

		mainLabel.font 						= FontSelector.GetFont();
		doneLabel.font 						= FontSelector.GetFont();
	

		mainLabel.text 						= Words.GetWords("name");
		doneLabel.text 						= Words.GetWords("done");
		
		

		if (Prefs.GetStringPrefs(Prefs.nickName) == string.Empty){
			inputLabel.text = Words.GetWords("yourNickname");
		} else {
			inputLabel.text = Prefs.GetStringPrefs(Prefs.nickName);
		}

		ChangeIcon(Prefs.GetIntPrefs(Prefs.nickIcons));

		Initialize();
	}
	
	void Initialize(){
		
		nickLabel.font 						= FontSelector.GetFont();
		
		
		// An empty saved name is replaced by the localized placeholder, so later reads of the
		// nickname never get an empty string.
		if (Prefs.GetStringPrefs(Prefs.nickName) == string.Empty){
			Prefs.SetStringPrefs(Prefs.nickName, Words.GetWords("yourNickname"));
			
			nickLabel.text = Prefs.GetStringPrefs(Prefs.nickName);
		} else {
			nickLabel.text = Prefs.GetStringPrefs(Prefs.nickName);
		}
	}

	public void OpenNickNameWindow(){
		
		OpenPopup();
	}

	public void CloseNickNameWindow(){

		ClosePopup();
		Prefs.SetStringPrefs(Prefs.nickName, inputLabel.text);
		
		Initialize();
		
		UIController.Instance.m_NoAdsWindow.OpenNoAdsWindow();
	}
	
	public void ChangeIcon(int _id){
		
		Prefs.SetIntPrefs(Prefs.nickIcons, _id);
		
		// Every NickIcon found in the scene is checked; only the one whose _id equals the saved id
		// shows its highlight.
		NickIcon[] tmp = FindObjectsOfType<NickIcon>();
		
		foreach(NickIcon t in tmp){
			
			if (t._id == Prefs.GetIntPrefs(Prefs.nickIcons)){
				t.chooseIcon.SetActive(true);
			} else {
				t.chooseIcon.SetActive(false);
			}
		}
	}
}
