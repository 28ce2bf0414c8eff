/*
 * Exposes a shared explosion particle system through a static instance that is cleared when
 * destroyed.
 */
using UnityEngine;

public class GamePrefabs : MonoBehaviour {

	public static GamePrefabs instance;

	public ParticleSystem explosionParticle;

	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
}
