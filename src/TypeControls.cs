using UnityEngine;
using UnityEngine.UI;

public enum typeControl { joisticLeft, joisticRight, buttonsAutoShot, buttonsSimple, buttonAutogas, joysticStatic }

/// <summary>
/// One control scheme with its own kill and timer labels.
/// </summary>
public class TypeControls : MonoBehaviour
{
    public typeControl currentTypeControl;
    public Text activeKillEnemiesLabel;
    public Text activeTimerLabel;
}
