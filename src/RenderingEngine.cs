/*
 * Wires the menu, tab, store and pause buttons to changes of Game's static state and to calls on
 * GameController, VelrinorBoard and Billing. During a run it turns mouse button 0 and the back key
 * into finger and pause calls. Awake must run first: it publishes the static instance, loads saved
 * progress and adds every listener. Runs start through newRun, which replaces the GameController
 * instance, and end through showGameOver, which counts, saves and submits the distance before
 * returning to the menu. Paid products pass through Billing and then grant, which saves.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI of every screen, hands the menu buttons, the touches and the back key to the game,
/// and selects the material each draw uses.
/// </summary>
public class RenderingEngine : MonoBehaviour {

	public static RenderingEngine rdrEngine;

	/// <summary>
	/// Reciprocals of the root canvas scale, set by the camera every frame.
	/// </summary>
	public static float parentScaleX = 1;
	public static float parentScaleY = 1;

	public GameObject menuScreen;
	public GameObject playScreen;
	public GameObject pauseScreen;

	// home screen
	public Button homeScreenStartButton;
	public Button rateButton;
	public Button facebookButton;
	public Button soundButton;
	public Button helpButton;
	public Button carTabButton;
	public Button mapTabButton;
	public Button storeTabButton;
	public Button rankTabButton;
	public Sprite[] tabSprites = new Sprite[8];

	public GameObject carTab;
	public Button homeScreenCarTabLeftArrowButton;
	public Button homeScreenCarTabRightArrowButton;
	public Button homeScreenCarTabBuyButton;

	public GameObject mapTab;
	public Button homeScreenMapTabLeftArrowButton;
	public Button homeScreenMapTabRightArrowButton;

	public GameObject storeTab;
	public Button homeScreenStoreBuyStar3Button;
	public Button homeScreenStoreBuyStar8Button;
	public Button homeScreenStoreBuyStar15Button;
	public Button homeScreenStoreRemoveAdsButton;
	public Button homeScreenStoreRestoreButton;

	public GameObject settingTab;
	public Button homeScreenSettingSoundButtonOn;
	public Button homeScreenSettingSoundButtonOff;
	public Button homeScreenSettingTutorialButtonOn;
	public Button homeScreenSettingTutorialButtonOFF;
	public Button homeScreenSettingRateNowButton;
	public Button homeScreenSettingMoreGamesButton;
	public Button homeScreenSettingFacebookLikeButton;

	public GameObject rankTab;

	// play screen
	public GameObject playScreenFrame;
	public GameObject helpPage;
	public Text distanceValue;
	public Text nextStarValue;
	public Text starValue;
	public GameObject headStartMeter;
	public Text headStartMeterValue;
	public GameObject superRunMeter;
	public GameObject coinsMeter;
	public GameObject missiliesMeter;
	public GameObject barIndicator;
	public GameObject barIndicatorValue;

	// pause screen
	public Button pauseScreenResumeButton;
	public Button pauseScreenResetButton;
	public Button pauseScreenHomeButton;

	public Text[] textCanvas = new Text[14];
	/// <summary>
	/// setMaterialPass indexes this array, so valid numbers are 0 to 44.
	/// </summary>
	public Material[] materials = new Material[45];

	/// <summary>
	/// The pointer position of the previous Play frame, in top-origin coordinates; it decides
	/// whether the finger moved and is where each move starts.
	/// </summary>
	float lastTouchX;
	float lastTouchY;

	void Awake(){
		rdrEngine = this;
		// Saved progress is loaded before any button can act on it.
		Game.Load();

		// Tabs are numbered 1 car, 2 map, 3 store, 4 rank and 5 help; only the rank tab also
		// fetches scores.
		carTabButton.onClick.AddListener(() => Game.currentTab = 1);
		mapTabButton.onClick.AddListener(() => Game.currentTab = 2);
		storeTabButton.onClick.AddListener(() => Game.currentTab = 3);
		rankTabButton.onClick.AddListener(() => {
			Game.currentTab = 4;
			VelrinorBoard.instance.fetchScore(ScreenHandler.instance.leaderboardScreen, 0);
		});
		helpButton.onClick.AddListener(() => Game.currentTab = 5);

		// The car stays within 0 to 11 and the map within 0 to 2, so pressing left on car 0 leaves
		// it at 0.
		homeScreenCarTabLeftArrowButton.onClick.AddListener(() => Game.currentCar = Mathf.Clamp(Game.currentCar - 1, 0, 11));
		homeScreenCarTabRightArrowButton.onClick.AddListener(() => Game.currentCar = Mathf.Clamp(Game.currentCar + 1, 0, 11));
		homeScreenMapTabLeftArrowButton.onClick.AddListener(() => Game.currentMap = Mathf.Clamp(Game.currentMap - 1, 0, 2));
		homeScreenMapTabRightArrowButton.onClick.AddListener(() => Game.currentMap = Mathf.Clamp(Game.currentMap + 1, 0, 2));
		homeScreenStartButton.onClick.AddListener(startGame);

		// Resume makes the same pause() call the back key makes in Update, then switches back to
		// Play.
		pauseScreenResumeButton.onClick.AddListener(() => {
			GameController.gameInstance.pause();
			Game.currentScreen = GameScreens.Play;
		});
		// Reset starts a new run without the lock test that startGame applies.
		pauseScreenResetButton.onClick.AddListener(newRun);
		pauseScreenHomeButton.onClick.AddListener(() => {
			GameController.gameInstance.destroy();
			goHome();
		});

		soundButton.onClick.AddListener(toggleSound);
		homeScreenSettingSoundButtonOn.onClick.AddListener(toggleSound);
		homeScreenSettingSoundButtonOff.onClick.AddListener(toggleSound);
		homeScreenSettingTutorialButtonOn.onClick.AddListener(toggleTutorial);
		homeScreenSettingTutorialButtonOFF.onClick.AddListener(toggleTutorial);
		rateButton.onClick.AddListener(() => Application.OpenURL(StoreVariables.gameURL));
		homeScreenSettingRateNowButton.onClick.AddListener(() => Application.OpenURL(StoreVariables.gameURL));

		homeScreenStoreBuyStar3Button.onClick.AddListener(() => buy("star3"));
		homeScreenStoreBuyStar8Button.onClick.AddListener(() => buy("star8"));
		homeScreenStoreBuyStar15Button.onClick.AddListener(() => buy("star15"));
		homeScreenStoreRemoveAdsButton.onClick.AddListener(() => buy("removeads"));
		// Car 10 asks for car10; every other car index asks for car11.
		homeScreenCarTabBuyButton.onClick.AddListener(() => buy(Game.currentCar == 10 ? "car10" : "car11"));
		homeScreenStoreRestoreButton.onClick.AddListener(() => {
			// Stars are used up when bought; only what lasts is restored.
			foreach(string productId in new string[] {"removeads", "car10", "car11"}){
				if(Billing.Restore(productId)){
					grant(productId);
				}
			}
		});
	}

	/// <summary>
	/// During a run, mouse button 0 is the finger, with y measured from the top of the screen, and
	/// the back key pauses.
	/// </summary>
	void Update(){
		if(Game.currentScreen != GameScreens.Play){
			return;
		}
		GameController game = GameController.gameInstance;
		// Pausing returns before touch handling, so that frame's touches are not passed on.
		if(Input.GetKeyDown(KeyCode.Escape)){
			game.pause();
			Game.currentScreen = GameScreens.Pause;
			return;
		}
		float x = Input.mousePosition.x;
		// Flipped to measure from the top: with a 960-pixel screen, a mouse y of 900 becomes 60.
		float y = Screen.height - Input.mousePosition.y;
		// A press takes precedence over a move in the same frame. For the host's swipe right, the
		// press gives OnFingerDown(320, 480), the next three frames give moves 320 to 354, 354 to
		// 388 and 388 to 422, and the release frame gives OnFingerUp(422, 480).
		if(Input.GetMouseButtonDown(0)){
			game.OnFingerDown(x, y);
		}else if(Input.GetMouseButton(0) && (x != lastTouchX || y != lastTouchY)){
			game.OnFingerMove(lastTouchX, lastTouchY, x, y);
		}
		// Release is checked on its own, so a press and release in one frame send both calls.
		if(Input.GetMouseButtonUp(0)){
			game.OnFingerUp(x, y);
		}
		lastTouchX = x;
		lastTouchY = y;
	}

	public void setMaterialPass(int n){
		materials[n].SetPass(0);
	}

	/// <summary>
	/// The same lock tests that RenderCar and RenderMap show.
	/// </summary>
	bool selectionLocked(){
		// Cars 0 to 9 need enough stars, so car 3 needs 7 and is locked at 6; cars 10 and 11 need
		// their purchase flags.
		bool carLocked = (Game.currentCar <= 9 && Game.total_flag() < Game.carStarsRequired[Game.currentCar])
			|| (Game.currentCar == 10 && Game.car1 == false)
			|| (Game.currentCar == 11 && Game.car2 == false);
		// A locked map blocks the start as well; map 2 needs 12 stars.
		return carLocked || Game.total_flag() < Game.mapStarsRequired[Game.currentMap];
	}

	void startGame(){
		if(!selectionLocked()){
			newRun();
		}
	}

	void newRun(){
		// The running controller is destroyed before a new one is created.
		GameController.gameInstance.destroy();
		GameController.CreateGameControllerInstance();
		Game.isHomeScreenVisible = false;
		Game.currentScreen = GameScreens.Play;
	}

	void goHome(){
		Game.isHomeScreenVisible = true;
		Game.currentScreen = GameScreens.Menu;
	}

	public void showGameOver(float distance){
		Game.gamesPlayed++;
		// Each call counts a game and submits the distance; bestScore changes only for a longer
		// one.
		if(distance > Game.bestScore){
			Game.bestScore = distance;
		}
		Game.Save();
		VelrinorBoard.instance.SubmitScore(ScreenHandler.instance.leaderboardScreen, distance, 0);
		goHome();
	}

	void toggleSound(){
		AudioButtonSettings.instance.ToggleSound();
		AudioButtonSettings.instance.ToggleMusic();
		// The state is read back from PlayerPrefs after both toggles rather than flipped here, and
		// the On button shows only while it reads 1.
		Game.musicMuted = PlayerPrefs.GetInt("musicMute", 1);
		homeScreenSettingSoundButtonOn.gameObject.SetActive(Game.musicMuted == 1);
		homeScreenSettingSoundButtonOff.gameObject.SetActive(Game.musicMuted != 1);
	}

	void toggleTutorial(){
		Game.tutorialOn = !Game.tutorialOn;
		homeScreenSettingTutorialButtonOn.gameObject.SetActive(Game.tutorialOn);
		homeScreenSettingTutorialButtonOFF.gameObject.SetActive(!Game.tutorialOn);
		Game.Save();
	}

	void buy(string productId){
		// Nothing is granted unless Billing reports the product paid.
		if(Billing.Purchase(productId)){
			grant(productId);
		}
	}

	/// <summary>
	/// Gives what a paid product buys and keeps it.
	/// </summary>
	void grant(string productId){
		// An unknown product changes nothing, but Save still runs.
		switch(productId){
		case "star3": Game.starsBought += 3; break;
		case "star8": Game.starsBought += 8; break;
		case "star15": Game.starsBought += 15; break;
		case "removeads":
			Game.adsRemoved = 1;
			homeScreenStoreRemoveAdsButton.gameObject.SetActive(false);
			break;
		case "car10": Game.car1 = true; break;
		case "car11": Game.car2 = true; break;
		}
		Game.Save();
	}
}
