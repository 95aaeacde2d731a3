/*
 * Ad-removal offer popup. It opens only when the ad service exists, banners are allowed and an
 * interstitial is loaded, and while it is shown the alpha of image keeps pulsing. Closing normally
 * shows that interstitial; CloseNoAdsWindowNoBanner only closes the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NoAdsWindow : PopupBase {

	public Text mainLabel;
	public Text noadsLabel;
	public Text disc1Label;
	public Text disc2Label;
	public Text disc3Label;
	public Text cancelLabel;

	public GameObject image;

	private float timeAnumation = 1f;

	void Start() {

		mainLabel.font 			= FontSelector.GetFont();
		noadsLabel.font 		= FontSelector.GetFont();
		disc1Label.font 		= FontSelector.GetFont();
		disc2Label.font 		= FontSelector.GetFont();
		disc3Label.font 		= FontSelector.GetFont();
	
		mainLabel.text 			= Words.GetWords("offer");
		noadsLabel.text 		= Words.GetWords("noads");
		disc1Label.text 		= Words.GetWords("newcars");
		disc2Label.text 		= Words.GetWords("newtracks");
		disc3Label.text 		= Words.GetWords("allWeapon");
	}

	public void ClickBuy(){
		print("click buy");
		
		// Asks InappController to buy product index 4.
		InappController.Instance.Buy(4);
	}

	public void FailInapp(){
		InappController.Instance.FailInapp();
	}

	public bool CanShowAds(){
		
		if (GoogleMobileAdsDemoScript.Instance == null ){
			return false;
		}
		
		if (GoogleMobileAdsDemoScript.Instance.canShowBanner == true && GoogleMobileAdsDemoScript.Instance.interstitial.IsLoaded()){
			return true;
		} else {
			return false;
		}
	}
	
	public void OpenNoAdsWindow() {
		if (CanShowAds()){
			OpenPopup();
			StartCoroutine(AnimationColor());
		}
	}

	public void CloseNoAdsWindow() {
		ClosePopup();
		GoogleMobileAdsDemoScript.Instance.ShowInterstitial();
	}

	public void CloseNoAdsWindowNoBanner(){
		ClosePopup();
	}

	IEnumerator AnimationColor() {
		// Fades in from 0 to 1 over one second; the second tween, delayed one second, fades back
		// to 0.
		LeanTween.value(image,ChangeColor, 0,1, timeAnumation).setEase(LeanTweenType.easeInOutSine);
		LeanTween.value(image,ChangeColor, 1,0, timeAnumation).setEase(LeanTweenType.easeInOutSine).setDelay(timeAnumation);
		yield return new WaitForSeconds(timeAnumation * 2);
		// Restarts itself after both tweens end, so the pulse repeats every 2 s while the
		// coroutine runs.
		StartCoroutine(AnimationColor());
	}

	void ChangeColor(float _val) {
		image.GetComponent<Image>().color = new Color(1,1,1,_val);
	}
}
