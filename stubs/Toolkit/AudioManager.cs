// Stand-in for the turn-based toolkit the game modified, not the real toolkit: volumes kept under the options screen's keys, and sound effects.
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;
	public AudioSource audioSource;

	void Awake () { instance=this; }

	// The text key marks a stored value for the options screen and MusicPlayer, which otherwise reset it to 0.5.
	public static void SetSFXVolume (float v) {
		PlayerPrefs.SetFloat("SFXValue", v);
		PlayerPrefs.SetString("SFXText", Mathf.RoundToInt(v*100)+"%");
	}

	public static void SetMusicVolume (float v) {
		PlayerPrefs.SetFloat("MusicValue", v);
		PlayerPrefs.SetString("MusicText", Mathf.RoundToInt(v*100)+"%");
	}

	public static float GetSFXVolume () { return PlayerPrefs.GetFloat("SFXValue", 0.5f); }
	public static float GetMusicVolume () { return PlayerPrefs.GetFloat("MusicValue", 0.5f); }

	public static void PlaySound (AudioClip clip) {
		if(instance!=null && instance.audioSource!=null && clip!=null) instance.audioSource.PlayOneShot(clip, GetSFXVolume());
	}
}
