// Stand-in for the game's leaderboard server, which cannot be had here: it answers the five requests
// the game posts (form field "request", JSON) on 127.0.0.1 at the port given as its argument. It keeps
// a profile and the scores of each device and works out the ranks from the scores it was sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class ScoreServer
{
	class Player
	{
		public string userName;
		public string[] email = new string[0];
		public int best = -1;
		public List<KeyValuePair<DateTime, int>> sent = new List<KeyValuePair<DateTime, int>>();

		public int BestToday()
		{
			DateTime since = DateTime.UtcNow.AddHours(-24);
			return sent.Where(s => s.Key >= since).Select(s => s.Value).DefaultIfEmpty(-1).Max();
		}
	}

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, Player> players = new Dictionary<string, Player>();

	public ScoreServer(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public static void Main(string[] args)
	{
		ScoreServer server = new ScoreServer(int.Parse(args[0]));
		Console.WriteLine("score server on 127.0.0.1:" + args[0]);
		server.Run();
	}

	/// <summary>Starts listening and answers requests on a background thread.</summary>
	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Run()
	{
		listener.Start();
		Serve();
	}

	public void Stop()
	{
		listener.Close();
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			string reply;
			try
			{
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				string form = body.Split('&').Select(f => f.Split('=', 2)).Where(f => f[0] == "request").Select(f => WebUtility.UrlDecode(f[1])).FirstOrDefault();
				reply = Answer(context.Request.Url.AbsolutePath, JsonNode.Parse(form)["data"]).ToJsonString();
				context.Response.StatusCode = 200;
			}
			catch (Exception e)
			{
				reply = "{\"data\":{\"code\":\"9999\",\"result\":\"" + e.GetType().Name + "\"}}";
				context.Response.StatusCode = 400;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			// A reply that can no longer be written (the server stopped, or the caller left) is dropped.
			try
			{
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception) { }
		}
	}

	JsonObject Answer(string path, JsonNode data)
	{
		lock (players)
		{
			string requestId = (string)data["request_id"];
			JsonObject reply = new JsonObject { ["data"] = new JsonObject { ["code"] = "0000", ["result"] = "success", ["requestid"] = requestId } };
			string deviceId = (string)(data["deviceId"] ?? data["device_info"]?["deviceId"]);
			Player me = Find(deviceId);
			JsonNode request = data["request"]["data"];
			if (path.EndsWith("/api/parse"))
			{
				reply["userprofile"] = Profile(me);
			}
			else if (path.EndsWith("/sendscoreapi/parse"))
			{
				int score = int.Parse((string)request["score"]);
				me.sent.Add(new KeyValuePair<DateTime, int>(DateTime.UtcNow, score));
				me.best = Math.Max(me.best, score);
				reply["scores"] = Ranks(me, "5top24hrsPlayers");
			}
			else if (path.EndsWith("/fetchScoreAndRankApi/parse"))
			{
				reply["rankedPlayers"] = Ranks(me, "topRankedPlayers");
			}
			else if (path.EndsWith("/fetchscoreapi/parse"))
			{
				reply["rankedPlayers"] = Page(int.Parse((string)request["startingrank"]), int.Parse((string)request["endingrank"]));
			}
			else if (path.EndsWith("/updateuserapi/parse"))
			{
				me.userName = (string)request["userName"] ?? me.userName;
				if (request["email"] != null) me.email = request["email"].AsArray().Select(e => (string)e).ToArray();
				reply["userprofile"] = Profile(me);
			}
			else
			{
				throw new FileNotFoundException(path);
			}
			return reply;
		}
	}

	Player Find(string deviceId)
	{
		if (string.IsNullOrEmpty(deviceId)) throw new ArgumentException("deviceId");
		Player p;
		if (!players.TryGetValue(deviceId, out p))
		{
			p = new Player { userName = "Player" + (players.Count + 1) };
			players[deviceId] = p;
		}
		return p;
	}

	static JsonObject Profile(Player p)
	{
		return new JsonObject { ["userName"] = p.userName, ["email"] = new JsonArray(p.email.Select(e => (JsonNode)e).ToArray()) };
	}

	/// <summary>The player's global and daily rank, and the daily top ten under the name each reply gives it.</summary>
	JsonObject Ranks(Player me, string topTenName)
	{
		return new JsonObject { ["globalrank"] = Rank(me, p => p.best), ["24hrsrank"] = Rank(me, p => p.BestToday()), [topTenName] = Page(1, 10) };
	}

	/// <summary>"rank/total" among the players that have a score of that kind; one without comes after them.</summary>
	string Rank(Player me, Func<Player, int> score)
	{
		List<Player> ranked = Ranked(score);
		int rank = score(me) < 0 ? ranked.Count + 1 : ranked.IndexOf(me) + 1;
		return rank + "/" + ranked.Count;
	}

	List<Player> Ranked(Func<Player, int> score)
	{
		return players.Values.Where(p => score(p) >= 0).OrderByDescending(score).ThenBy(p => p.userName).ToList();
	}

	/// <summary>The players from one daily rank to another, best first.</summary>
	JsonArray Page(int from, int to)
	{
		JsonArray page = new JsonArray();
		List<Player> ranked = Ranked(p => p.BestToday());
		for (int rank = Math.Max(from, 1); rank <= Math.Min(to, ranked.Count); rank++)
			page.Add(new JsonObject { ["rank"] = rank, ["userName"] = ranked[rank - 1].userName, ["score"] = ranked[rank - 1].BestToday().ToString() });
		return page;
	}
}
