using UnityEngine.UI;

public class GameoverScreen {

	/// <summary>
	/// The last global rank reads "rank/total"; the label gets the share of players that rank beats.
	/// </summary>
	public static void updatePercentage(Text label){
		string[] parts = VelrinorBoard.globalLeaderBoard1Rank.Split('/');
		int rank, total;
		if(parts.Length == 2 && int.TryParse(parts[0], out rank) && int.TryParse(parts[1], out total) && total > 0){
			label.text = "You beat " + (100 * (total - rank) / total) + "% of players";
		}
	}
}
