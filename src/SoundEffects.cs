/*
 * Lets any code play a one-shot clip through the static playSound, using the AudioSource on the
 * most recently awakened SoundEffects object.
 */
using UnityEngine;

public class SoundEffects : MonoBehaviour {

	public AudioClip headShotShout;
	public AudioClip deathSound;

	public AudioClip deathMenu;
	public AudioClip winMenu;
	
	
	public static SoundEffects instance;
	static AudioSource audioSource;

	// Use this for initialization
	void Awake () {
		if (instance != null) {
			Debug.LogError ("Multiple instances of SoundEffects!");
		}
		instance = this;
		audioSource = GetComponent<AudioSource> ();
	}

	public static void playSound(AudioClip audioClip){
		// Awake must have run first; until then audioSource is null.
		audioSource.PlayOneShot (audioClip);
	}

}
