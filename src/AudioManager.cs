/*
 * A singleton, found among active objects or else created, that loops background music on one
 * AudioSource and plays one-shot effects on a second, both added in Awake. Clips are picked by
 * casting a Sound or SoundEffect value to an index into the clip arrays, and each call reads the
 * two on/off settings from PlayerPrefs again.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	private static AudioManager mInstance = null;
	
	public static AudioManager instance {
		get {
			if(mInstance == null) {
				// With no active AudioManager found, a new object is made, and adding the
				// component runs its Awake.
				mInstance = FindObjectOfType(typeof (AudioManager)) as AudioManager;
				if (mInstance == null) {
					GameObject obj = new GameObject("AudioManager");
					mInstance = obj.AddComponent(typeof (AudioManager)) as AudioManager;
				}
			}
			return mInstance;
		}
	}
	// One clip for each Sound and each SoundEffect, in the order of the enums.
	public AudioClip[] musicClips;
	public AudioClip[] effectClips;
	AudioSource music;
	AudioSource effects;
	
	// Both settings are kept in PlayerPrefs, on by default.
	public bool canPlaySound {
		get {return PlayerPrefs.GetInt("canPlaySound",1) == 1;}
		set {
			PlayerPrefs.SetInt("canPlaySound",value ? 1 : 0);
			// Turning sound back on restarts whatever clip PlayBackgroundMusic last set.
			if(value){
				music.Play();
			}else{
				music.Stop();
			}
		}
	}
	public bool canPlayFX {
		get {return PlayerPrefs.GetInt("canPlayFX",1) == 1;}
		set {PlayerPrefs.SetInt("canPlayFX",value ? 1 : 0);}
	}
	
	void Awake()
	{
		music = gameObject.AddComponent(typeof (AudioSource)) as AudioSource;
		music.loop = true;
		effects = gameObject.AddComponent(typeof (AudioSource)) as AudioSource;
	}
	
	public void PlayBackgroundMusic(Sound sound)
	{
		music.clip = musicClips[(int)sound];
		if(canPlaySound){
			music.Play();
		}
	}
	
	public void PlayEffect(SoundEffect effect)
	{
		if(canPlayFX){
			effects.PlayOneShot(effectClips[(int)effect]);
		}
	}
}
