// Stand-in for the Unity engine (not the engine itself): screen, input, settings storage, logging and
// the device. The start sets the screen size and the input state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 320;
		public static int height { get; set; } = 480;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>Mouse button 0 and the keys as the start sets them for the current frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool mouseButtonDown;
		public static bool mouseButtonHeld;
		public static bool mouseButtonUp;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButtonHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>There is no browser: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class SystemInfo
	{
		/// <summary>The device id: the setting DEVICE_ID where given, else one made from this machine's name.</summary>
		public static string deviceUniqueIdentifier
		{
			get { return Environment.GetEnvironmentVariable("DEVICE_ID") ?? ("device-" + Environment.MachineName); }
		}
	}

	/// <summary>Settings kept in a file (the setting PLAYERPREFS_FILE, else one in the user's data folder), so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string path
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cargame", "playerprefs.txt");
			}
		}

		static Dictionary<string, string> Values()
		{
			if (values == null || loadedFrom != path)
			{
				loadedFrom = path;
				values = new Dictionary<string, string>();
				if (File.Exists(loadedFrom))
					foreach (string line in File.ReadAllLines(loadedFrom))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(loadedFrom, lines);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			return Values().TryGetValue(key, out v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			string v;
			return Values().TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
	}
}
