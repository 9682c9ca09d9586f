/*
 * Shows the camera control anchor only when the ShowCamControls preference is exactly "true"; a
 * missing key or any other value hides it.
 */
using UnityEngine;

public class ToggleCamControls : MonoBehaviour {
	public GameObject controlAnchor;
	// Use this for initialization
	void Start () {
		if (controlAnchor != null){
			if (PlayerPrefs.GetString("ShowCamControls") != string.Empty){
				if (PlayerPrefs.GetString("ShowCamControls") == "true"){
					controlAnchor.SetActive(true);
				}
				else{
					controlAnchor.SetActive(false);
				}
			}
			else{
				controlAnchor.SetActive(false);
			}
		}
	}

}
