using UnityEngine;

/// <summary>
/// The player's own leaderboard entry.
/// </summary>
public class PlayerInfo : MonoBehaviour
{
    public static PlayerInformation.playerLists myInfo = new PlayerInformation.playerLists();
}
