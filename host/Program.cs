using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, then reads one command a line and runs the frames it needs, paced
/// at Application.targetFrameRate. The score server's address comes from the first argument or
/// SCORE_SERVER_URL.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Screen.width = 640;
		Screen.height = 960;
		VelrinorBoard.baseUrl = args.Length > 0 ? args[0]
			: Environment.GetEnvironmentVariable("SCORE_SERVER_URL") ?? "http://127.0.0.1:8085/velrinor";
		Player player = new Player(new Scene());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string error = player.Run(line.Trim());
			if (error != null) Console.WriteLine(error);
		}
	}
}

/// <summary>Carries out the typed commands on a scene.</summary>
public class Player
{
	readonly Scene scene;
	readonly Stopwatch clock = Stopwatch.StartNew();
	public bool paced = true;

	public Player(Scene scene)
	{
		this.scene = scene;
	}

	void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			scene.Frame();
			if (paced && Application.targetFrameRate > 0)
			{
				long next = clock.ElapsedMilliseconds + 1000 / Application.targetFrameRate;
				while (clock.ElapsedMilliseconds < next) Thread.Sleep(1);
			}
		}
		Input.mouseButtonDown = Input.mouseButtonUp = Input.mouseButtonHeld = false;
		Input.keysDown.Clear();
	}

	/// <summary>Runs one command; the answer is an error text, or null.</summary>
	public string Run(string command)
	{
		string[] words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		switch (words[0])
		{
			case "click":
				if (words.Length < 2) return "click NAME";
				GameObject target = scene.objects.Find(o => o && o.name == words[1] && o.GetComponent<Button>() != null);
				if (target == null) return "no button " + words[1];
				if (!target.activeInHierarchy) return words[1] + " is not on screen";
				target.GetComponent<Button>().onClick.Invoke();
				Frames(1);
				return null;
			case "type":
				GameObject field = words.Length < 2 ? null : scene.objects.Find(o => o && o.name == words[1] && o.GetComponent<InputField>() != null);
				if (field == null) return "no input field";
				field.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
				return null;
			case "swipe":
				return words.Length < 2 ? "swipe left|right|up|down" : Swipe(words[1]);
			case "back":
				Input.keysDown.Add(KeyCode.Escape);
				Frames(1);
				return null;
			case "frames":
				int n;
				if (words.Length < 2 || !int.TryParse(words[1], out n)) return "frames N";
				Frames(n);
				return null;
			case "show":
				Console.Write(Show());
				return null;
		}
		return "unknown command: " + command;
	}

	/// <summary>Press at the middle of the screen, drag about 100 px over three frames, release.</summary>
	string Swipe(string direction)
	{
		float dx = direction == "left" ? -1 : direction == "right" ? 1 : 0;
		float dy = direction == "up" ? 1 : direction == "down" ? -1 : 0;
		if (dx == 0 && dy == 0) return "swipe left|right|up|down";
		float x = Screen.width / 2f, y = Screen.height / 2f;
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonDown = Input.mouseButtonHeld = true;
		Frames(1);
		for (int i = 1; i <= 3; i++)
		{
			Input.mouseButtonHeld = true;
			Input.mousePosition = new Vector3(x + dx * 34 * i, y + dy * 34 * i, 0);
			Frames(1);
		}
		Input.mouseButtonUp = true;
		Frames(1);
		return null;
	}

	/// <summary>The screen and tab, the panels and buttons on screen, and every visible text by name.</summary>
	public string Show()
	{
		string panels = "", buttons = "", texts = "";
		foreach (FieldInfo f in typeof(RenderingEngine).GetFields())
		{
			object value = f.GetValue(scene.renderingEngine);
			if (value is GameObject && ((GameObject)value).activeInHierarchy) panels += " " + f.Name;
			if (value is Button && ((Button)value).gameObject.activeInHierarchy) buttons += " " + f.Name;
		}
		foreach (GameObject o in scene.objects)
		{
			Text text = o ? o.GetComponent<Text>() : null;
			Vector3 s = o ? o.transform.localScale : Vector3.zero;
			if (text != null && o.activeInHierarchy && text.text != "" && s.x != 0 && s.y != 0)
				texts += o.name + ": " + text.text + "\n";
		}
		return "screen " + Game.currentScreen + ", tab " + Game.currentTab + "\npanels:" + panels + "\nbuttons:" + buttons + "\n" + texts;
	}
}
