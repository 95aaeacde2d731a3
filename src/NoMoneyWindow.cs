/*
 * The first instance to wake becomes Instance; OpenWindow fills the label with the text Words
 * gives for "noMoney" and then shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoMoneyWindow : PopupBase
{
    public static NoMoneyWindow Instance;

    public Text mainLabel;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void OpenWindow(int _id)
    {
        mainLabel.text = Words.GetWords("noMoney");
        OpenPopup();
    }

    public void CloseWindow()
    {
        ClosePopup();
    }
}
