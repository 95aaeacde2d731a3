using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a level's kill goal on its card.
/// </summary>
public class KillEnemiesInfo : MonoBehaviour
{
    public GameObject levelItem;
    public Text killLabel;

    public void ShowInfo(int _id)
    {
        killLabel.text = LevelDataManager.Instance.levelList[_id].mustKillingEnemies.ToString();
    }
}
