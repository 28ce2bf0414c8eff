using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, with its settings in a file of its own and the score server
/// address on a closed loopback port unless a test starts the score server stand-in.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected Scene scene;
	protected Player player;
	protected ScoreServer server;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "cargame-test-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("DEVICE_ID", "device-under-test");
		VelrinorBoard.baseUrl = "http://127.0.0.1:" + FreePort() + "/velrinor";
		Start();
	}

	/// <summary>Starts the game afresh, keeping the stored settings, as after a restart.</summary>
	protected void Restart()
	{
		scene.Destroy();
		Start();
	}

	void Start()
	{
		// Static state lives as long as the process does; a new start begins from the initial values.
		Game.currentScreen = GameScreens.Menu;
		Game.isHomeScreenVisible = true;
		Game.currentTab = 1;
		Game.currentCar = 0;
		Game.currentMap = 0;
		VelrinorBoard.instance = null;
		VelrinorBoard.initializedLeaderboard = VelrinorBoard.sentHighScoreToServer = false;
		VelrinorBoard.PlayerName = VelrinorBoard.EmailId = VelrinorBoard.prevRankChase = VelrinorBoard.globalLeaderBoard1Rank = "";
		System.Type home = typeof(CustomGLRender).Assembly.GetType("HomeNativeScreen");
		foreach (string cache in new[] { "lastTotalStars", "lastBestScore", "lastCurrentScore" }) home.GetField(cache).SetValue(null, -1);
		Billing.SetPaidForTest(false);
		Input.keysDown.Clear();
		scene = new Scene();
		player = new Player(scene) { paced = false };
	}

	/// <summary>Starts the score server stand-in on a loopback port; the game talks to it from its next start.</summary>
	protected void StartScoreServer()
	{
		int port = FreePort();
		server = new ScoreServer(port);
		server.Start();
		VelrinorBoard.baseUrl = "http://127.0.0.1:" + port + "/velrinor";
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	protected void Run(params string[] commands)
	{
		foreach (string c in commands) Assert.Equal((string)null, player.Run(c));
	}

	/// <summary>Runs frames until the condition holds, giving replies from the network time to come.</summary>
	protected void FramesUntil(Func<bool> done, int most = 2000)
	{
		for (int i = 0; i < most && !done(); i++)
		{
			scene.Frame();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	/// <summary>Starts a run on the selected car and map, and dismisses the help page with a tap.</summary>
	protected GameController StartRun()
	{
		Run("click homeScreenStartButton", "swipe up");
		Assert.Equal(GameScreens.Play, Game.currentScreen);
		Assert.False(GameController.helpPageOn);
		return GameController.gameInstance;
	}

	/// <summary>Every random draw of the game gives 0 until the test ends.</summary>
	protected static void DrawZero()
	{
		Common.rand2 = new ZeroRandom();
	}

	class ZeroRandom : Random
	{
		public override int Next(int maxValue) { return 0; }
	}

	public void Dispose()
	{
		Common.rand2 = new Random();
		scene.Destroy();
		if (server != null) server.Stop();
		File.Delete(prefs);
	}
}
