/*
 * In Awake, treats an unset EnableFog preference as "true" and saves that, then activates this
 * object only when the preference reads "true".
 */
using UnityEngine;

public class ToggleParticleEffect : MonoBehaviour {

	// Use this for initialization
	void Awake()
	{
		if (PlayerPrefs.GetString("EnableFog")==string.Empty)
		{
			PlayerPrefs.SetString("EnableFog", "true");
		}
		
		if (PlayerPrefs.GetString("EnableFog")=="true") 
		{         
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
