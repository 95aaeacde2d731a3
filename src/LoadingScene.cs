/*
 * Start runs a coroutine that starts loading sceneName, which must be set before this scene
 * starts, and each frame copies the load's progress to the slider and the label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads the chosen level, sceneName, and shows the progress.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public static string sceneName;

    public Slider loader;
    public Text percentLabel;

    void Start()
    {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);

        while (!async.isDone)
        {
            loader.value = async.progress;
            // The format {0:0} rounds to a whole number, so a progress of 0.456 shows as "46%".
            percentLabel.text = string.Format("{0:0}", (async.progress * 100)) + "%";
            yield return true;
        }
    }
}
