using UnityEngine;

/// <summary>
/// Every sound of the game. Coins and hits have pools so that several can play at once; the
/// background music switches between the gameplay track and the power track.
/// </summary>
public class AudioManager : MonoBehaviour {

	public static AudioManager instance;

	public AudioSource[] coin = new AudioSource[4];
	public AudioSource[] hit = new AudioSource[4];

	public AudioSource skid;
	public AudioSource crash;
	public AudioSource jump;
	public AudioSource missile;
	public AudioSource missile_explode;
	public AudioSource explode;
	public AudioSource engine;
	public AudioSource horn1;
	public AudioSource horn2;
	public AudioSource star;
	public AudioSource tick;
	public AudioSource game_over;

	public AudioSource gameplaySTK;
	public AudioSource powerSTK;

	void Awake(){
		instance = this;
		gameplaySTK.loop = true;
		powerSTK.loop = true;
	}

	void Start(){
		PlayGameplaySTK();
	}

	public int freeCoinSoundIndex(){
		return freeIndex(coin);
	}

	public int freeHitSoundIndex(){
		return freeIndex(hit);
	}

	/// <summary>
	/// The first source of the pool that is not playing, or -1 when all play.
	/// </summary>
	int freeIndex(AudioSource[] pool){
		for(int i = 0; i < pool.Length; i++){
			if(!pool[i].isPlaying){
				return i;
			}
		}
		return -1;
	}

	public void PlayPowerSTK(){
		gameplaySTK.Stop();
		if(!powerSTK.isPlaying){
			powerSTK.Play();
		}
	}

	public void PlayGameplaySTK(){
		powerSTK.Stop();
		if(!gameplaySTK.isPlaying){
			gameplaySTK.Play();
		}
	}

	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
}
