using UnityEngine;
using UnityEngine.SceneManagement;
public class TESTBTN : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reloads the active scene by name, so the scene must be in the build settings.
    /// </summary>
    public void RESTART()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
