/*
 * Stands in for the engine's scene loading. It makes root objects for the camera, canvas, audio,
 * screen handler, board and prefabs, and fills their empty public fields by reflection with
 * placeholder objects named after those fields. It then moves the canvas's UI objects under the
 * parents in the static table and switches some off. Every Awake runs before any Start, and then
 * one frame is run. Frame and Find both walk the shared objects list, which holds every object
 * made, in creation order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the engine did for the game: builds the scene objects, fills the fields the scene
/// would have filled with blank placeholders, calls Awake then Start, and runs frames.
/// </summary>
public class Scene
{
	/// <summary>Where each UI object of RenderingEngine sits; the rest are children of the canvas.</summary>
	static readonly Dictionary<string, string> parents = new Dictionary<string, string>();
	/// <summary>
	/// Switching these off also hides every child placed under them, since Frame and Show only look
	/// at objects active in the hierarchy.
	/// </summary>
	static readonly string[] startInactive = {
		"menuScreen", "playScreen", "pauseScreen", "carTab", "mapTab", "storeTab", "settingTab", "rankTab",
		"helpPage", "headStartMeter", "superRunMeter", "coinsMeter", "missiliesMeter", "homeScreenCarTabBuyButton" };

	static Scene()
	{
		// Placeholders are named after their fields, so these names match what Fill makes; for
		// example the tabs sit under menuScreen and are hidden with it.
		Place("menuScreen", "homeScreenStartButton", "rateButton", "facebookButton", "soundButton", "helpButton",
			"carTabButton", "mapTabButton", "storeTabButton", "rankTabButton", "homeScreenSettingSoundButtonOn",
			"homeScreenSettingSoundButtonOff", "carTab", "mapTab", "storeTab", "settingTab", "rankTab");
		Place("carTab", "homeScreenCarTabLeftArrowButton", "homeScreenCarTabRightArrowButton", "homeScreenCarTabBuyButton");
		Place("mapTab", "homeScreenMapTabLeftArrowButton", "homeScreenMapTabRightArrowButton");
		Place("storeTab", "homeScreenStoreBuyStar3Button", "homeScreenStoreBuyStar8Button", "homeScreenStoreBuyStar15Button",
			"homeScreenStoreRemoveAdsButton", "homeScreenStoreRestoreButton");
		Place("settingTab", "homeScreenSettingTutorialButtonOn", "homeScreenSettingTutorialButtonOFF",
			"homeScreenSettingRateNowButton", "homeScreenSettingMoreGamesButton", "homeScreenSettingFacebookLikeButton");
		Place("playScreen", "playScreenFrame", "helpPage", "distanceValue", "nextStarValue", "starValue", "headStartMeter",
			"superRunMeter", "coinsMeter", "missiliesMeter", "barIndicator", "barIndicatorValue");
		Place("headStartMeter", "headStartMeterValue");
		Place("pauseScreen", "pauseScreenResumeButton", "pauseScreenResetButton", "pauseScreenHomeButton");
	}

	static void Place(string parent, params string[] children)
	{
		foreach (string child in children) parents[child] = parent;
	}

	/// <summary>
	/// Destroyed objects stay in this list, so lookups test each entry before use.
	/// </summary>
	public readonly List<GameObject> objects = new List<GameObject>();
	readonly List<GameObject> roots = new List<GameObject>();
	public RenderingEngine renderingEngine;
	public AudioManager audioManager;
	public ScreenHandler screenHandler;
	public VelrinorBoard board;
	GameObject camera;

	/// <summary>Builds the scene, wakes and starts it, and runs its first frame.</summary>
	public Scene()
	{
		camera = Root("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Fill(camera.AddComponent<CustomGLRender>(), camera.transform);

		GameObject canvas = Root("Canvas");
		renderingEngine = canvas.AddComponent<RenderingEngine>();
		Fill(renderingEngine, canvas.transform);
		foreach (GameObject o in objects)
		{
			string parent;
			// Each parent is itself a RenderingEngine field and already exists here; objects not
			// in the table keep the parent they were made under.
			if (parents.TryGetValue(o.name, out parent)) o.transform.SetParent(Find(parent).transform);
			if (Array.IndexOf(startInactive, o.name) >= 0) o.SetActive(false);
		}

		GameObject audio = Root("AudioManager");
		audioManager = audio.AddComponent<AudioManager>();
		Fill(audioManager, audio.transform);
		GameObject settings = Root("AudioButtonSettings");
		Fill(settings.AddComponent<AudioButtonSettings>(), settings.transform);

		GameObject handler = Root("ScreenHandler");
		screenHandler = handler.AddComponent<ScreenHandler>();
		Fill(screenHandler, handler.transform);
		// Under rankTab the leaderboard is active only while that tab is.
		screenHandler.leaderboardScreen.transform.SetParent(renderingEngine.rankTab.transform);

		GameObject board = Root("VelrinorBoard");
		this.board = board.AddComponent<VelrinorBoard>();
		// The board gets no Fill; only the leaderboard the handler's Fill made above is handed to
		// it, so this order is needed.
		this.board.leaderboardScreen = screenHandler.leaderboardScreen;
		GameObject prefabs = Root("GamePrefabs");
		Fill(prefabs.AddComponent<GamePrefabs>(), prefabs.transform);

		// The ToArray copies let Awake and Start add objects without disturbing the loop; objects
		// added there are not visited in this pass.
		foreach (GameObject o in objects.ToArray()) o.SendMessage("Awake");
		foreach (GameObject o in objects.ToArray()) o.SendMessage("Start");
		Frame();
	}

	GameObject Root(string name)
	{
		GameObject o = New(name, null);
		roots.Add(o);
		return o;
	}

	GameObject New(string name, Transform parent)
	{
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent);
		objects.Add(o);
		return o;
	}

	public GameObject Find(string name)
	{
		return objects.Find(o => o.name == name && o);
	}

	/// <summary>
	/// Gives every empty public field of a scene class a new blank object of its type, as children
	/// of the given parent; arrays keep their length.
	/// </summary>
	void Fill(object owner, Transform parent, string prefix = "")
	{
		// Only public instance fields are filled; a field that already holds a value keeps it.
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType.IsArray)
			{
				// A null array is skipped, and only null slots get a placeholder; materials, made
				// with 45 slots, gets objects named materials[0] to materials[44].
				Array items = (Array)f.GetValue(owner);
				if (items == null) continue;
				for (int i = 0; i < items.Length; i++)
					if (items.GetValue(i) == null)
						items.SetValue(Placeholder(f.FieldType.GetElementType(), prefix + f.Name + "[" + i + "]", parent), i);
			}
			else if (f.GetValue(owner) == null)
			{
				object value = Placeholder(f.FieldType, prefix + f.Name, parent);
				// Placeholder gives null for strings and types it cannot make, and the field then
				// stays null.
				if (value != null) f.SetValue(owner, value);
			}
		}
	}

	object Placeholder(Type type, string name, Transform parent)
	{
		if (type == typeof(GameObject)) return New(name, parent);
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject o = New(name, parent);
			Component c = o.AddComponent(type);
			// A button also gets an Image on the same object.
			if (c is Button) o.AddComponent<Image>();
			if (c is AudioSource)
			{
				((AudioSource)c).clip = new AudioClip { length = 0.5f };
				// The two sources whose field names end in STK, gameplaySTK and powerSTK, are
				// tagged music; every other source is tagged sound.
				o.tag = name.EndsWith("STK") ? "music" : "sound";
			}
			// Behaviours are filled in turn under their own object, such as the leaderboard's text
			// fields and buttons.
			if (c is MonoBehaviour) Fill(c, o.transform);
			return c;
		}
		if (type == typeof(Material)) return new Material(Shader.Find("blank"));
		if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return Activator.CreateInstance(type);
		if (type.IsClass && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			// Plain classes such as LeaderboardScreen.Entry get a holder object, and their fields
			// take a dotted prefix: globalEntries[0] holds globalEntries[0].playerRank and so on.
			object item = Activator.CreateInstance(type);
			GameObject o = New(name, parent);
			Fill(item, o.transform, name + ".");
			return item;
		}
		return null;
	}

	/// <summary>One frame: Update on the behaviours, a step of each coroutine, then the camera's OnPostRender.</summary>
	public void Frame()
	{
		foreach (GameObject o in objects.ToArray())
			if (o && o.activeInHierarchy) o.SendMessage("Update");
		Coroutine.StepAll();
		// The camera is sent OnPostRender after all Update calls and the coroutine step of this
		// frame.
		camera.SendMessage("OnPostRender");
	}

	/// <summary>Removes the scene's objects, so that another scene can be built.</summary>
	public void Destroy()
	{
		// Only the roots are destroyed here; the objects list keeps its entries.
		foreach (GameObject o in roots) UnityEngine.Object.Destroy(o);
	}
}
