// Stand-in for the ads plug-in's script (there is no ad network): a blank interstitial that loads at
// once when requested, and shows by printing.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript Instance;
    public bool canShowBanner = true;
    public InterstitialAd interstitial = new InterstitialAd();

    public class InterstitialAd
    {
        internal bool loaded;
        public bool IsLoaded() { return loaded; }
    }

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void StartRequest() { interstitial = new InterstitialAd { loaded = true }; }

    public void ShowInterstitial()
    {
        print("ads: interstitial shown");
        interstitial = new InterstitialAd();
        MyEventManager.SendCloseInterstitial();
    }
}
