/*
 * Keeps a static instance, set in Awake and cleared on destroy only while it is still this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenHandler : MonoBehaviour {

	public static ScreenHandler instance;

	public LeaderboardScreen leaderboardScreen;
	public Text userMessageLabel;

	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
}
