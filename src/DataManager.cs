using UnityEngine;

/// <summary>
/// Reads the leaderboard rivals from Resources/Leaderboard.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager Instance;

    public PlayerInformation informationFromJson;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Every call reads the file again, so the list is a fresh one.
    /// </summary>
    public void ReadJSON()
    {
        TextAsset file = (TextAsset)Resources.Load("Leaderboard", typeof(TextAsset));
        informationFromJson = JsonUtility.FromJson<PlayerInformation>(file.text);
    }
}
