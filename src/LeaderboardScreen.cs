using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rank tab: one page of ten ranks, the player's global rank, paging, and the player's name and
/// e-mail.
/// </summary>
public class LeaderboardScreen : MonoBehaviour {

	[System.Serializable]
	public class Entry {
		public Text playerRank;
		public Text playerName;
		public Text playerScore;
		public Text rankChange;

		/// <summary>
		/// Shows how many places the daily rank moved: "+3" up, "-2" down, nothing when unchanged.
		/// </summary>
		public void UpdateRanks(int change){
			rankChange.text = change > 0 ? "+" + change : (change < 0 ? change.ToString() : "");
		}
	}

	public Text rankText;
	public Entry[] globalEntries = new Entry[10];

	public Button nextPageButton;
	public Button previousPageButton;
	public InputField nameField;
	public InputField emailField;
	public Button saveButton;

	void Awake(){
		nextPageButton.onClick.AddListener(() => VelrinorBoard.instance.fetchNextScore(this, 0, true));
		previousPageButton.onClick.AddListener(() => VelrinorBoard.instance.fetchNextScore(this, 0, false));
		saveButton.onClick.AddListener(() => VelrinorBoard.instance.updateNameEmailId(nameField.text, emailField.text));
	}

	public void ResetUpdateRanksGlobal(){
		for(int i = 0; i < globalEntries.Length; i++){
			globalEntries[i].rankChange.text = "";
		}
	}
}
