using System.Collections.Generic;

/// <summary>
/// The leaderboard's rows as the rivals' JSON holds them.
/// </summary>
[System.Serializable]
public class PlayerInformation
{
    public List<playerLists> playerList;

    [System.Serializable]
    public class playerLists
    {
        public int id;
        public string namePlayer;
        public int value;
        public bool player;
    }
}
