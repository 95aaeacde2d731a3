/*
 * The first UIController to wake becomes Instance and keeps it; it holds four window references
 * and does nothing else.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    public static UIController Instance;

    public NoAdsWindow m_NoAdsWindow;
    public ConfirmWindow m_ConfirmWindow;
    public LevelChange m_LevelWindow;
    public NickName m_NameWindow;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
