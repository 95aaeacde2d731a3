using UnityEngine;

/// <summary>
/// The fire button. Every gun reads isPress; the events tell them when it goes down and up.
/// </summary>
public class ShotBTN : MonoBehaviour
{
    public delegate void Press();
    public static event Press isPressShot;
    public static event Press isEndPressShot;

    public static bool isPress;

    void OnPress(bool _isPress)
    {
        isPress = _isPress;
        if (_isPress)
        {
            if (isPressShot != null) { isPressShot(); }
        }
        else
        {
            if (isEndPressShot != null) { isEndPressShot(); }
        }
    }
}
