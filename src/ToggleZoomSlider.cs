/*
 * Hides this object unless DisableTouchZoomRotate is exactly "true".
 */
using UnityEngine;

public class ToggleZoomSlider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString("DisableTouchZoomRotate") != "true"){
			gameObject.SetActive(false);
		}
	
	}
}
