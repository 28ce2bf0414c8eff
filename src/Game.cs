using UnityEngine;

/// <summary>
/// Menu state and the player's progress. Load reads the kept part from PlayerPrefs at start and
/// Save writes it back whenever it changes.
/// </summary>
public class Game {

	public static GameScreens currentScreen = GameScreens.Menu;
	public static bool isHomeScreenVisible = true;
	public static int currentTab = 1;
	public static int currentCar = 0;
	public static int currentMap = 0;

	public static bool car1 = false;
	public static bool car2 = false;
	public static int adsRemoved = 0;
	/// <summary>
	/// Follows the stored "musicMute" value: 1 while music plays, 0 when it is muted.
	/// </summary>
	public static int musicMuted = 1;
	public static bool tutorialOn = true;

	public static float bestScore = 0;
	public static float currentScore = 0;
	public static int gamesPlayed = 0;
	public static int starsBought = 0;
	public static int achGlobalRankOneAchieved = 0;

	/// <summary>
	/// Stars needed for cars 0 to 9; cars 10 and 11 are bought instead.
	/// </summary>
	public static int[] carStarsRequired = new int[10] {0, 2, 4, 7, 10, 14, 18, 23, 29, 36};
	public static int[] mapStarsRequired = new int[3] {0, 5, 12};

	public static int total_flag(){
		return Common.TOTAL_STARS();
	}

	public static void Load(){
		bestScore = PlayerPrefs.GetFloat("bestScore", 0);
		gamesPlayed = PlayerPrefs.GetInt("gamesPlayed", 0);
		for(int i = 0; i < Common.flagsTaken.Length; i++){
			Common.flagsTaken[i] = PlayerPrefs.GetInt("flagsTaken" + i, 0);
		}
		starsBought = PlayerPrefs.GetInt("starsBought", 0);
		car1 = PlayerPrefs.GetInt("car1", 0) == 1;
		car2 = PlayerPrefs.GetInt("car2", 0) == 1;
		adsRemoved = PlayerPrefs.GetInt("adsRemoved", 0);
		tutorialOn = PlayerPrefs.GetInt("tutorialOn", 1) == 1;
		musicMuted = PlayerPrefs.GetInt("musicMute", 1);
		VelrinorBoard.bestScore = bestScore;
	}

	public static void Save(){
		PlayerPrefs.SetFloat("bestScore", bestScore);
		PlayerPrefs.SetInt("gamesPlayed", gamesPlayed);
		for(int i = 0; i < Common.flagsTaken.Length; i++){
			PlayerPrefs.SetInt("flagsTaken" + i, Common.flagsTaken[i]);
		}
		PlayerPrefs.SetInt("starsBought", starsBought);
		PlayerPrefs.SetInt("car1", car1 ? 1 : 0);
		PlayerPrefs.SetInt("car2", car2 ? 1 : 0);
		PlayerPrefs.SetInt("adsRemoved", adsRemoved);
		PlayerPrefs.SetInt("tutorialOn", tutorialOn ? 1 : 0);
	}
}
