/*
 * Settings popup that loads the two volume sliders from prefs on wake and sets localized fonts and
 * texts on start. Every frame, when an AudioController exists, it pushes the slider values into
 * the audio mixers. Closing saves both slider values to prefs and then opens the no-ads window.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : PopupBase
{
    public static Settings Instance;

    public Text restoreLabel;
    public Text musicLabel;
    public Text soundLabel;

    public Slider musicSlider;
    public Slider soundSlider;

    public Text settingsMain;
    public Text settingsLabel;
    public GameObject restorePurchaseBtn;

    void Awake()
    {
        // Filled in Awake so the first Update already sends the saved volumes; a missing key gives
        // 0.
        musicSlider.value = Prefs.GetFloatPrefs(Prefs.musicVolume);
        soundSlider.value = Prefs.GetFloatPrefs(Prefs.soundVolume);
        restorePurchaseBtn.SetActive(false);
    }

    void Start()
    {
        if (!Instance)
        {
            Instance = this;
        }

        settingsLabel.font = FontSelector.GetFont();
        settingsMain.font = FontSelector.GetFont();
        restoreLabel.font = FontSelector.GetFont();
        musicLabel.font = FontSelector.GetFont();
        soundLabel.font = FontSelector.GetFont();


        settingsLabel.text = Words.GetWords("settings");
        settingsMain.text = Words.GetWords("settings");
        restoreLabel.text = Words.GetWords("restore");
        musicLabel.text = Words.GetWords("music");
        soundLabel.text = Words.GetWords("sound");

    }


    void Update()
    {
        if (AudioController.Instance != null)
        {
            // Volumes are sent every frame, so dragging a slider is heard at once; each value
            // passes through AudioController.Volume before reaching the mixer.
            AudioController.Instance._soundMixer.audioMixer.SetFloat("soundVolume", AudioController.Instance.Volume(soundSlider.value));
            AudioController.Instance._musicMixer.audioMixer.SetFloat("musicVolume", AudioController.Instance.Volume(musicSlider.value));
        }
    }


    public void OpenSettings()
    {
        OpenPopup();
    }

    public void CloseSettings()
    {
        ClosePopup();
        // Volumes are stored only here, so slider changes made without closing the popup are not
        // saved.
        Prefs.SetFloatPrefs(Prefs.soundVolume, soundSlider.value);
        Prefs.SetFloatPrefs(Prefs.musicVolume, musicSlider.value);

        UIController.Instance.m_NoAdsWindow.OpenNoAdsWindow();
    }

    /// <summary>
    /// Flips the static auto-drive flag shared through Characteristics.
    /// </summary>
    public void AutomaticDrive()
    {
        if (Characteristics.isAutoDrive)
        {
            Characteristics.isAutoDrive = false;
        }
        else
        {
            Characteristics.isAutoDrive = true;
        }
        print("auto drive");
    }
    public void RateTheGAme()
    {
        print("rate game");
    }

    public void Restore()
    {
        print("restore ");
    }
}
