/*
 * Keeps the sound and music mute settings and applies them to every active AudioSource tagged
 * "sound" or "music", updating the on/off labels. Awake loads both flags from PlayerPrefs and
 * applies them. ToggleSound and ToggleMusic flip a flag, re-apply it and save it. A static
 * instance lets other code reach the live component.
 */
using UnityEngine;

public class AudioButtonSettings : MonoBehaviour
{
	bool isSoundOff = false;
	bool isMusicOff = false;
	
	public GameObject soundButton;
	public GameObject musicButton;
	
	public GUIText soundLabel;
	public GUIText musicLabel;
	
	public static  AudioButtonSettings instance;

	void Awake(){
		instance = this;
		// A stored 1 means audible and 0 means muted, so the default of 1 leaves audio on at first
		// launch.
		isSoundOff  = (PlayerPrefs.GetInt ("soundMute", 1) == 0) ? true:false;
		isMusicOff  = (PlayerPrefs.GetInt ("musicMute", 1) == 0) ? true:false;
		CheckSound();
		CheckMusic();
	}
	
	void CheckSound() {
		 // Only sources found at call time are changed; objects tagged or activated later keep
		 // their own mute state until the next check or toggle.
		 GameObject[] object1s = GameObject.FindGameObjectsWithTag("sound");

		    foreach (GameObject ob in object1s)
		    {
		        AudioSource aud = ob.GetComponent<AudioSource>();
		        aud.mute = isSoundOff;
		    }
		
		// Don't forget to check to make sure the label is assigned
		if(soundLabel) {
			soundLabel.text = isSoundOff ? "Off" : "On";
		}
		
		if(soundButton) {
			Debug.Log ("Toggle Sound");
		}
	}
	
	void CheckMusic() {
		 GameObject[] object1s = GameObject.FindGameObjectsWithTag("music");

		    foreach (GameObject ob in object1s)
		    {
		        AudioSource aud = ob.GetComponent<AudioSource>();
		        aud.mute = isMusicOff;
		    }
		
		// Don't forget to check to make sure the label is assigned
		if(musicLabel) {
			musicLabel.text = isMusicOff ? "Off" : "On";
		}
		
		if(musicButton) {
			Debug.Log ("Toggle Music");
		}
	}
	
	internal void ToggleSound(){
		isSoundOff = !isSoundOff;
		CheckSound();
		PlayerPrefs.SetInt("soundMute", isSoundOff ? 0:1);
	}
	
	internal void ToggleMusic(){
		isMusicOff = !isMusicOff;
		CheckMusic();
		PlayerPrefs.SetInt("musicMute", isMusicOff ? 0:1);
	}
	void  OnDestroy (){
		if(instance == this){
			instance = null;
		}
	}
}
