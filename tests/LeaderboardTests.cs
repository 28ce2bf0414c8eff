using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class LeaderboardTests : GameTest
{
	LeaderboardScreen Board { get { return ScreenHandler.instance.leaderboardScreen; } }

	string[] Column(System.Func<LeaderboardScreen.Entry, UnityEngine.UI.Text> column)
	{
		// Reads one text field from every global row in row order, so a whole column can be
		// compared at once.
		return Board.globalEntries.Select(e => column(e).text).ToArray();
	}

	/// <summary>Another device checks in and sends a score, as the game posts them.</summary>
	static void OtherDevice(string deviceId, int score)
	{
		// A device registers through the device check before its score is posted. Each request is
		// sent in a form field named request.
		Post("/api/parse", "{\"data\":{\"device_info\":{\"deviceId\":\"" + deviceId + "\"},\"request\":{\"type\":\"check device Id\"}}}");
		Post("/sendscoreapi/parse", "{\"data\":{\"deviceId\":\"" + deviceId + "\",\"request\":{\"data\":{\"score\":\"" + score + "\"}}}}");
	}

	static void Post(string path, string request)
	{
		using (HttpClient client = new HttpClient())
			client.PostAsync(VelrinorBoard.baseUrl + path, new FormUrlEncodedContent(new Dictionary<string, string> { { "request", request } })).Result.EnsureSuccessStatusCode();
	}

	/// <summary>Starts the game against the server and waits for its device check and first score to be answered.</summary>
	void StartWithServer()
	{
		// StartScoreServer only changes the base address. The game uses that address after a new
		// start, so the game is restarted here.
		Restart();
		FramesUntil(() => VelrinorBoard.initializedLeaderboard && Coroutine.Count == 0);
	}

	[Fact]
	public void ASentScoreFillsTheRowsTheRankTextAndThePlayersRow()
	{
		StartScoreServer();
		OtherDevice("rival", 500);
		StartWithServer();
		// With one rival at 500, the player is second of two before sending a better score.
		Assert.Equal("2/2", Board.rankText.text);

		// A score of 700 moves the player to first of two. The rank text shows 1/2 only once the
		// reply has been handled.
		scene.renderingEngine.showGameOver(700);
		FramesUntil(() => Board.rankText.text == "1/2" && Coroutine.Count == 0);

		Assert.Equal(new[] { "1", "2" }, Column(e => e.playerRank).Take(2));
		Assert.Equal(new[] { "Me", "Player1" }, Column(e => e.playerName).Take(2));
		Assert.Equal(new[] { "700", "500" }, Column(e => e.playerScore).Take(2));
		// Moving from rank 2 to rank 1 shows as +1.
		Assert.Equal("+1", Board.globalEntries[0].rankChange.text);
		// Only two players exist, so the tenth row stays empty.
		Assert.Equal("", Board.globalEntries[9].playerName.text);
		Assert.Equal("You beat 50% of players", ScreenHandler.instance.userMessageLabel.text);
	}

	[Fact]
	public void ThePageButtonsMoveForwardAndBackThroughTheRanks()
	{
		StartScoreServer();
		// Twelve rivals score 100 to 1200. The player ends up 13th of 13, as the rank text in the
		// tenth row shows.
		for (int i = 1; i <= 12; i++) OtherDevice("rival" + i, 100 * i);
		StartWithServer();
		Run("click rankTabButton");
		FramesUntil(() => Coroutine.Count == 0);
		Assert.Equal("1", Board.globalEntries[0].playerRank.text);
		// The tenth row of the first page holds the player's own rank, written as rank/total.
		Assert.Equal("13/13", Board.globalEntries[9].playerRank.text);

		Run("click nextPageButton");
		// The next page starts at rank 10. With 13 players it holds ranks 10 to 13, and the player
		// is fourth.
		FramesUntil(() => Board.globalEntries[0].playerRank.text == "10");
		Assert.Equal(new[] { "10", "11", "12", "13" }, Column(e => e.playerRank).Take(4));
		Assert.Equal("Me", Board.globalEntries[3].playerName.text);

		Run("click previousPageButton");
		FramesUntil(() => Board.globalEntries[0].playerRank.text == "1");
		Assert.Equal("1200", Board.globalEntries[0].playerScore.text);
		Assert.Equal("Me", Board.globalEntries[9].playerName.text);
	}

	[Fact]
	public void TheSaveButtonUpdatesTheNameAndEmailOnTheServer()
	{
		StartScoreServer();
		StartWithServer();
		Run("click rankTabButton", "type nameField Zed", "type emailField zed@example.org", "click saveButton");
		FramesUntil(() => Coroutine.Count == 0);

		// Start clears the name and email, so seeing them again after a restart means they were
		// read back rather than kept in memory.
		Restart();
		FramesUntil(() => VelrinorBoard.PlayerName == "Zed" && VelrinorBoard.EmailId == "zed@example.org");
	}

	[Fact]
	public void TheFirstPageWithThePlayerOnItHasOneMe()
	{
		StartScoreServer();
		OtherDevice("rival", 500);
		StartWithServer();
		Run("click rankTabButton");
		FramesUntil(() => Coroutine.Count == 0);

		Assert.Equal(new[] { "Player1", "Me" }, Column(e => e.playerName).Take(2));
		// The player's row already sits on the page at rank 2. Assert.Single checks that no second
		// Me row is added for it.
		Assert.Single(Column(e => e.playerName), "Me");
	}
}
