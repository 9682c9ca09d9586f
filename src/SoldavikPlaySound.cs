using UnityEngine;

/// <summary>
/// Plays or sets volume on an AudioSource using the stored "SFXValue", which reads 0 if the key is
/// unset.
/// </summary>
public class SoldavikPlaySound : MonoBehaviour {
	
	public AudioSource aSource = null;
	
	public AudioClip aClip = null;

	
	public bool playOnStart=false;

	public bool justSetVolume=false;

	
	// Use this for initialization
	void Start () {
		
		// When justSetVolume is true, playOnStart is ignored.
		if (justSetVolume == true) // Just set the volume and exit the function
		{
			if (aSource != null)
			{
				aSource.volume = PlayerPrefs.GetFloat("SFXValue");
			}
			return;
		}

		if (playOnStart == true)
		{
			if (aSource != null)
			{
				
				aSource.spatialBlend = 0.0f;
				aSource.priority = 128;
				
				if (UINGUI.instance != null && 
					UINGUI.instance.aMixMgr != null &&
					UINGUI.instance.aMixMgr.sfxGrp != null)
				{
					// The mixer group is assigned before PlayOneShot, so the sound goes through it.
					aSource.outputAudioMixerGroup = UINGUI.instance.aMixMgr.sfxGrp;
				}
				aSource.PlayOneShot(aClip, PlayerPrefs.GetFloat("SFXValue"));
			}
			else
			{
				Debug.Log("Error - aSource is null");
			}
		}
	}
	
	/// <summary>
	/// Plays the given clip at the volume stored in SFXValue.
	/// </summary>
	/// <param name="aClip">The clip to play.</param>
	public void PlaySound(AudioClip aClip)
	{
		if (aSource != null && aClip != null)
		{
			aSource.clip = aClip;
			aSource.PlayOneShot(aClip, PlayerPrefs.GetFloat("SFXValue"));
		}
		else
		{
			Debug.Log("Error - aSource or aClip is Null");
		}
	}
}
