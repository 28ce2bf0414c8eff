/*
 * Holds game-wide static settings and text: mission dialogue, loading hints, world names,
 * game-over messages, car ordering, pickup prices and achievement definitions. AchievementInfo
 * pairs an achievement's name and description with separate Android and iOS identifiers and a
 * money reward. Other classes read and change these values directly, and nothing here computes or
 * validates them.
 */
using UnityEngine;

public class AchievementInfo {
	public string description = "";
	public string name = "";

	public string id_Android = "";
	public string id_iOS = "";
	
	public int moneyToClaim = 10000;		//Change it to your need.
	
	/// <summary>
	/// Omitted arguments give empty identifiers and a reward of 10000, matching the field
	/// initializers.
	/// </summary>
	public AchievementInfo(string mType, string mDesc, string mGoogleID = "", string mGameCenterID = "", int mMoney = 10000){
		name = mType;
		description = mDesc;
		
		id_Android = mGoogleID;
		id_iOS = mGameCenterID;
		
		moneyToClaim = mMoney;
	}
}

public class GameVariables {

	public static bool isReadyForAppStore = false;
	/// <summary>
	/// All three entries hold the same objective text.
	/// </summary>
	public static string[] levelStartDialogue = {
		"Collect all INTEL and don't die,\nDRIFT and JUMP for extra cash.",
		"Collect all INTEL and don't die,\nDRIFT and JUMP for extra cash.",
		"Collect all INTEL and don't die,\nDRIFT and JUMP for extra cash."};
	
	
	/// <summary>
	/// Both this array and levelTwoEndDialogue hold 15 lines.
	/// </summary>
	public static string[] levelTwoStartDialogue = {
		"I have to reach plaza if I want information to get Valihini.",
		"More deals to crack before I reach Valihini.",
		"I am coming for you John!!",
		"Valihini is taking off..this is my only chance to get him",
		"Valihini's men are furious over his arrest. I better run from here.",
		"I have to get out of this area before these crooked cops get me.",
		"They have blocked my only exit. I really have to drive my best here.",
		"They are all over the place. I would need greater speed here.",
		"I have to reach Lana she is back in the city.",
		"I got the guy who was tipping about you in the whole mafia!",
		"He ratted me out last time Lana, I need to change my place fast.",
		"I have to get this guy He is one of the mafia's",
		"He is another major politician , he cannot get away from me now.",
		"He is the last guy left now..",
		"Take down as many enemy cars as possible. Good Luck."
	};

	public static string[] levelTwoEndDialogue = {
		"This city is under a curfew I guess. Better get it done fast",
		"Done nice and smooth.",
		"Phew! I managed to escape.",
		"I got you Valihini and now I will take down all your men one by one.",
		"Phew I made it.",
		"Its not over yet!",
		"I am still not out yet.",
		"I hope I am safe now.",
		"Lets go Lana, this city is going crazy after Valhinis arrest.",
		"Now sleep with the crabs!",
		"Great John you made it out of there.",
		"Great now only two left",
		"Job done Lana now the last guy of the lot.",
		"Finally its all over. The city is safe from these criminals.",
		"Chase Mission."
	};
	
	/// <summary>
	/// These static fields are shared mutable state and keep their values across scene loads for
	/// the life of the app.
	/// </summary>
	public static Color gvCarColor = Color.white;
	public static float gvWheelOffset = 0f;
	
	public static int intelMoneyValue = 50000;		//Money value the player gets when he picks up an Intel object.
	public static int maxHealthPickup = 10;					//To be used to reduce the health by said amount when the user picks up the variables.
	public static int maxTimePickup = 10;						//To be used to reduce the time by said amount in chase mode.
	
	/// <summary>
	/// Car prefab names in unlock order, with the car type noted beside each; carSequenceIndex
	/// holds the matching numbers at the same positions.
	/// </summary>
	public static string[] carSequence = {
		"Car04",			//Starting Sedan
		"Car07",			//Coupe
		"Car02",			//Basic Truck
		"Car06",			//Sports Car
		"Car01",			//Starting Racer
		"Car03",			//Semi Truck
		"Car05",			//Rally
		"Car15",			//Chopper
		"Car08",			//Convertible
		"Car09",			//Station Wagon
		"Car13",			//Huge Pickup
		"Car10",			//SUV
		"Car11",			//Huge Pickup
		"Helicopter",		//HELICOPTER
		"Car12",			//Industrial Truck
		"Car14",			//Fire Truck
		"Car16",			//Hummer
		};
	
	/// <summary>
	/// Each value is the number in the name at the same index of carSequence, for example "Car04"
	/// gives 4, and "Helicopter" is given 17. Both arrays have 17 entries, so they must be edited
	/// together.
	/// </summary>
	public static int[] carSequenceIndex = {4,7,2,6,1,3,5,15,8,9,13,10,11,17,12,14,16};

	public static string[] loadingHints = { "Tip: Collect fuel to continue driving and earning stars.",
		"Tip: Avoid cops and crashes to save your rides’ health.",
		"Tip: Drift, Jump and do awesome stunts to earn extra cash and upgrade your rides with colors and alloy wheels.",
		"Tip: Keep upgrading your rides with speed and health to survive longer and have best scores for leaderboards."
	};
	
	public static string[] worldName = {
		"Shelter Island City",
		"Motor Desert Town",
		"Motorcar Haven City "
	};

	public static string[] gameOverTexts = {
		"YOU RAN OUT OF TIME.",
		"YOU GOT WASTED.",
		"TARGET CAR REACHED ITS DESTINATION."
	};
	
	/// <summary>
	/// Starts at -1, outside gameOverTexts' valid indices 0 to 2.
	/// </summary>
	public static int gameOverTextIndex = -1;
	
	/// <summary>
	/// Seven achievements in a fixed-size array. The arguments are name, description, Android
	/// identifier, iOS identifier and money reward; for example, the first sets moneyToClaim to 50.
	/// </summary>
	public static AchievementInfo[] achievements = new AchievementInfo[7] {
		new AchievementInfo("Rookie Driver", "Unlocked a car.", "CgkI5qK8vLgbEAIQAQ", "com.velrinor.sanelane.achievement.wellplayed", 	50),
		new AchievementInfo("Amateur Driver", "Unlocked 2 cars.", "CgkI5qK8vLgbEAIQAg", "com.velrinor.sanelane.achievement.highscorer", 	50000),
		new AchievementInfo("Semi-Pro Driver", "Unlocked 3 cars.","CgkI5qK8vLgbEAIQAw","com.velrinor.sanelane.achievement.avoider",			1500),
		new AchievementInfo("Pro Driver", "Unlocked 4 cars.","CgkI5qK8vLgbEAIQBA","com.velrinor.sanelane.achievement.superavoider",			2500),
		new AchievementInfo("Veteran Driver", "Unlocked 7 cars.","CgkI5qK8vLgbEAIQBQ","com.velrinor.sanelane.achievement.awesomeavoider",		10000),
		new AchievementInfo("Hero Driver", "Unlocked 8 cars.","CgkI5qK8vLgbEAIQBg","com.velrinor.sanelane.achievement.coincollecter",		1000),
		new AchievementInfo("Legend Driver", "Unlocked 9 cars.","CgkI5qK8vLgbEAIQBw","com.velrinor.sanelane.achievement.coinstruck",				1000)
	};
	
	/// <summary>
	/// Both arrays have ten entries and start at 0; for example, pickupHealhPrice[3] is 5000 and
	/// pickupTimePrice[3] is 6000.
	/// </summary>
	public static int[] pickupHealhPrice = {0, 1500, 2500, 5000, 6000, 6500, 8000, 8800, 9000, 10000  }, //index+1 is the upgrade state of this level
		pickupTimePrice =  { 0, 1000, 3000, 6000, 8000, 9000,10000, 15000, 16000  ,20000};
	
	
	public static int checkpointHackValue = 3;
}
