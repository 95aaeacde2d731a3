using UnityEngine;

/// <summary>
/// Base of every popup; the popup is this component's own GameObject.
/// </summary>
public class PopupBase : MonoBehaviour
{
    public virtual void Start()
    {
        ClosePopup();
    }

    public void OpenPopup()
    {
        gameObject.SetActive(true);
    }

    public void ClosePopup()
    {
        gameObject.SetActive(false);
    }
}
