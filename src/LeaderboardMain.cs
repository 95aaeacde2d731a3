/*
 * Builds a leaderboard popup from JSON-loaded entries plus the local player's row, gives each
 * non-player entry a random kill count, sorts the rows by kills and spawns a UI item for each.
 * Start localizes the labels and fills PlayerInfo.myInfo from the saved nickname and total kills.
 * OpenLeaderboard builds the list, shows the popup and then scrolls to the player's row after a
 * short wait. CloseLeaderboard destroys the spawned rows, so the next open rebuilds them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class LeaderboardMain : PopupBase {

	public Text rankLabel;
	public Text nameLabel;
	public Text killLabel;
	public Text mainLabel;
	public Text ratingLabel;
	public ScrollRect scrollRect;

	public GameObject leaderboardList;
	public GameObject leaderboardItemPrefab;
	private Transform playerItem;

	private List<PlayerInformation.playerLists> _tmpList = new List<PlayerInformation.playerLists>();

	private int tmpKill;

	public override void Start () {

		// Read once at Start; GetPlayerInfo copies this cached value, so kills saved after Start
		// are not shown until Start runs again.
		tmpKill = Prefs.GetIntPrefs(Prefs.allKillEnemiesCount);

		ratingLabel.font = FontSelector.GetFont();
		rankLabel.font = FontSelector.GetFont();
		nameLabel.font = FontSelector.GetFont();
		killLabel.font = FontSelector.GetFont();
		mainLabel.font = FontSelector.GetFont();


		ratingLabel.text = Words.GetWords("rating");
		rankLabel.text = Words.GetWords("rank");
		nameLabel.text = Words.GetWords("nameLeaderboard");
		killLabel.text = Words.GetWords("kill");
		mainLabel.text = Words.GetWords("leaderboard");


		GetPlayerInfo();

		base.Start();
	}

	public void GetPlayerInfo(){
		// The player's own entry is flagged with player = true, so it keeps its real score and
		// gets the highlighted row.
		PlayerInfo.myInfo.id = 0;
		PlayerInfo.myInfo.namePlayer = Prefs.GetStringPrefs(Prefs.nickName);
		PlayerInfo.myInfo.value = tmpKill;
		PlayerInfo.myInfo.player = true;
	}

	public void OpenLeaderboard(){
		CreateLeaderBoard();
		OpenPopup();
		StartCoroutine(ChangeScrollPosition());
	}
	
	IEnumerator ChangeScrollPosition(){
		yield return new WaitForSeconds(0.2f);
		
		// Ids are zero-based ranks, so id + 1 over the row count is the fraction of the list down
		// to the player; e.g. id 19 of 40 rows gives 0.5, and the position becomes 0.5.
		float normalizePosition = (float)(playerItem.GetComponent<LeaderboardItem>().id + 1)/_tmpList.Count;
		
		// Ranks 0 to 7 keep the list at its top, since 1 is the top of a vertical ScrollRect.
		if (playerItem.GetComponent<LeaderboardItem>().id < 8){
			scrollRect.verticalNormalizedPosition = 1f;
		} else {
			scrollRect.verticalNormalizedPosition = 1f - normalizePosition;
		}
	}

	public void CloseLeaderboard(){
		DestroyList();
		UIController.Instance.m_NoAdsWindow.OpenNoAdsWindow();
		ClosePopup();
	}

	private void CreateLeaderBoard(){
		
		DataManager.Instance.ReadJSON();
		GetPlayerInfo();
		_tmpList = DataManager.Instance.informationFromJson.playerList;
		_tmpList.Add(PlayerInfo.myInfo);
		
		for (int i=0; i < _tmpList.Count; i++){
			
			if (!_tmpList[i].player){
				// Each entry except the player's gets a new random score from 0 to 299 on every
				// open, so the other ranks change between opens.
				_tmpList[i].value = Random.Range(0,300);
			}
		}
		
		// Sorts by kills, highest first; the sort is stable, so the player's entry, added last,
		// sits below any entry with an equal score.
		var sortList = _tmpList.OrderByDescending(item => item.value );
		
		int id = 0;
		foreach (var item in sortList){
			
			GameObject itm = Instantiate(leaderboardItemPrefab, leaderboardList.transform.localPosition, Quaternion.identity, leaderboardList.transform);
			itm.transform.parent = leaderboardList.transform;
			
			// This id is the rank that ChangeScrollPosition later reads from playerItem.
			itm.GetComponent<LeaderboardItem>().id = id;
			
			itm.GetComponent<LeaderboardItem>().idlabel.text = id.ToString();
			itm.GetComponent<LeaderboardItem>().nameLabel.text = item.namePlayer;
			itm.GetComponent<LeaderboardItem>().killLabel.text = item.value.ToString();
			
			if (item.player){
				itm.GetComponent<LeaderboardItem>().player = true;
				itm.GetComponent<LeaderboardItem>().playerBack.SetActive(true);
				itm.GetComponent<LeaderboardItem>().idlabel.color = new Color(0f,0f,0f,1f) ;	
				itm.GetComponent<LeaderboardItem>().nameLabel.color = new Color(0f,0f,0f,1f) ;	
				itm.GetComponent<LeaderboardItem>().killLabel.color = new Color(0f,0f,0f,1f) ;	
				playerItem = itm.transform;
			}
			
			// Even ranks hide the background image, which gives alternating row stripes.
			if (id % 2 == 0) {
				itm.GetComponent<LeaderboardItem>().back.GetComponent<Image>().enabled = false;
			}
			
			id++;
		}
		StartCoroutine(Delay());
		
		// Records that the leaderboard has been opened at least once.
		Prefs.SetIntPrefs(Prefs.firstOpenLeaderboard, 1);
	}
	
	IEnumerator Delay(){
		yield return new WaitForSeconds(0.1f);
	}
	
	private void DestroyList(){
		// Destroy takes effect at the end of the frame, so childCount and the child indices stay
		// the same throughout this loop.
		for (int i=0;i<leaderboardList.transform.childCount;i++){
			Destroy(leaderboardList.transform.GetChild(i).gameObject);
		}
	}
}
