using UnityEngine;

public class SetResolutionOnChange : MonoBehaviour {

public UIPopupList screenResPopUp;
	public void OnListChange () {
	if (screenResPopUp != null)
	{
		Debug.Log(screenResPopUp.value.Substring(0, screenResPopUp.value.LastIndexOf("x")));
		Debug.Log(screenResPopUp.value.Substring(screenResPopUp.value.LastIndexOf("x")));
		
		// The text before the last "x" is the width, passed as the first argument, so "1920x1080"
		// gives 1920 by 1080; the logs below label the two the other way round. Text that is not a
		// number throws.
		int resolutionWidth = int.Parse(screenResPopUp.value.Substring(0, screenResPopUp.value.LastIndexOf("x")));
		Debug.Log("Height: " + resolutionWidth);
			
		int resolutionHeight = int.Parse(screenResPopUp.value.Substring(screenResPopUp.value.LastIndexOf("x") + 1));
		Debug.Log("Width: " + resolutionHeight);
			
		// Keeps the current fullscreen mode.
		if (Screen.fullScreen)
		{
			Screen.SetResolution(resolutionWidth, resolutionHeight, true);
		}
		else
		{
			Screen.SetResolution(resolutionWidth, resolutionHeight, false);
		}
	}
	else
	{
		Debug.Log("Error - Screen Resolution Pop up Not Assigned");
	}
	}
}
