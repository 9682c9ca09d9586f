using UnityEngine;

public class DisableCamControls : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
		// Whatever the preference, the object ends up turned off by the line that follows.
		if (PlayerPrefs.GetString("ShowCamControls") == "false")
		{
			this.gameObject.SetActive(false);
		}

		//Per beta testing amongst popular gamepad users, turning off the control update by default.
		this.gameObject.SetActive(false);
	}
	
} //end class
