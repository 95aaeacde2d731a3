/*
 * Switches which on-screen control scheme is shown and publishes its input mode through the three
 * static flags. Each scheme is a GameObject in controlsList whose TypeControls component names
 * that mode. ChangeControlOnPauseId picks a scheme by index, enlarges the matching button, sets
 * the flags, saves the index in Prefs and points Dashboard's kill and timer labels at the scheme's
 * own labels; Start runs it with the saved index. ChangeControl steps to the next scheme, wrapping
 * to the first, and both share currentControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class Controls : MonoBehaviour
{
    public List<GameObject> controlsList;
    /// <summary>
    /// Index in controlsList of the scheme now shown; ChangeControl steps on from it.
    /// </summary>
    int currentControl;
    public static bool isJoistick;//Переключатель контроля между стрелками и клавишами
    public static bool autoshot; //Переключатель контроля между автоматическим выстрелом и стандартными клавишами
    public static bool autogas; // Переключатель контроля между переключением газа и ручным газом и тормозом
    public List<GameObject> changeBtns;

    void Start()
    {
        currentControl = 0;
        // The saved value must be a valid index into controlsList, or the lookup in the switch
        // throws.
        ChangeControlOnPauseId(Prefs.GetIntPrefs(Prefs.activeControl));
    }

    public void ChangeControlOnPauseId(int _typeControlObject)
    {

        for (int i = 0; i < controlsList.Count; i++)
        {
            controlsList[i].SetActive(false);
        }

        // Every button goes back to scale 1 first, so only buttons whose _id matches end up at
        // 1.1, and two buttons with the same id would both be enlarged. Each button must carry a
        // ControlTypeBTN.
        for (int i = 0; i < changeBtns.Count; i++)
        {
            changeBtns[i].transform.localScale = Vector2.one;
        }

        for (int i = 0; i < changeBtns.Count; i++)
        {
            if (changeBtns[i].GetComponent<ControlTypeBTN>()._id == _typeControlObject)
                changeBtns[i].transform.localScale = new Vector2(1.1f, 1.1f);
        }


        // The flags come from the scheme's typeControl, as in ChangeControl.
        switch (controlsList[_typeControlObject].GetComponent<TypeControls>().currentTypeControl)
        {
            // A type not listed here leaves all three flags as they were.
            case typeControl.joisticLeft:
            case typeControl.joisticRight:
            case typeControl.joysticStatic:
                isJoistick = true;
                autoshot = false;
                autogas = false;
                break;
            case typeControl.buttonsSimple:
                isJoistick = false;
                autoshot = false;
                autogas = false;
                break;
            case typeControl.buttonsAutoShot:
                isJoistick = false;
                autoshot = true;
                autogas = false;
                break;
            case typeControl.buttonAutogas:
                isJoistick = false;
                autoshot = false;
                autogas = true;
                break;
        }

        // The choice is saved before the scheme is shown, and cycling goes on from it.
        currentControl = _typeControlObject;
        Prefs.SetIntPrefs(Prefs.activeControl, _typeControlObject);
        controlsList[_typeControlObject].SetActive(true);
        // Needs Dashboard.Instance, which Dashboard sets in Awake; Dashboard then holds this
        // scheme's labels.
        Dashboard.Instance.activekillEnemiesLabel = controlsList[_typeControlObject].GetComponent<TypeControls>().activeKillEnemiesLabel;
        Dashboard.Instance.activeTimerLabel = controlsList[_typeControlObject].GetComponent<TypeControls>().activeTimerLabel;
    }



    public void ChangeControl()
    {


        for (int i = 0; i < controlsList.Count; i++)
        {
            controlsList[i].SetActive(false);
        }

        // currentControl is the scheme last shown, here or by ChangeControlOnPauseId.
        currentControl++;
        // Wraps to the first scheme: with three schemes, index 2 becomes 3 and is set back to 0.
        if (currentControl > controlsList.Count - 1)
        {
            currentControl = 0;
        }

        print(controlsList[currentControl].GetComponent<TypeControls>().currentTypeControl);
        controlsList[currentControl].SetActive(true);
        Dashboard.Instance.activekillEnemiesLabel = controlsList[currentControl].GetComponent<TypeControls>().activeKillEnemiesLabel;
        Dashboard.Instance.activeTimerLabel = controlsList[currentControl].GetComponent<TypeControls>().activeTimerLabel;
        // Same type-to-flags mapping as ChangeControlOnPauseId, but this path neither saves the
        // index in Prefs nor rescales the buttons.
        switch (controlsList[currentControl].GetComponent<TypeControls>().currentTypeControl)
        {
            case typeControl.joisticLeft:
                Controls.isJoistick = true;
                Controls.autoshot = false;
                Controls.autogas = false;
                break;
            case typeControl.joisticRight:
                Controls.isJoistick = true;
                Controls.autoshot = false;
                Controls.autogas = false;
                break;
            case typeControl.buttonsAutoShot:
                Controls.isJoistick = false;
                Controls.autoshot = true;
                Controls.autogas = false;
                break;
            case typeControl.buttonsSimple:
                Controls.isJoistick = false;
                Controls.autoshot = false;
                Controls.autogas = false;
                break;
            case typeControl.buttonAutogas:
                Controls.isJoistick = false;
                Controls.autoshot = false;
                Controls.autogas = true;
                break;

            case typeControl.joysticStatic:
                Controls.isJoistick = true;
                Controls.autoshot = false;
                Controls.autogas = false;
                break;
        }
    }
}
