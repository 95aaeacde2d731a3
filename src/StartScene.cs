/*
 * Loading screen that initializes characteristics, resets the time scale and loads MainMenu
 * asynchronously, showing progress in a slider and a percent label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartScene : MonoBehaviour
{
    public static bool fromStartScene = true;

    public Slider loader;
    public Text percentLabel;

    // Use this for initialization
    void Start()
    {
        Characteristics.InitCharacteristic();
        fromStartScene = true;
        // Set to 1 here because the WaitForSeconds below runs on scaled time and would never
        // finish at a time scale of 0.
        Time.timeScale = 1f;
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        yield return new WaitForSeconds(0.1f);

        AsyncOperation async = SceneManager.LoadSceneAsync("MainMenu");

        while (!async.isDone)
        {
            float progress = async.progress;
            loader.value = progress;
            // A progress of 0.456 shows as "46%".
            percentLabel.text = string.Format("{0:0}", (progress*100)) + "%";

            if (progress >= 0.9f)
            {
                progress = 0.999f;
            }
            yield return true;
        }
    }
}
