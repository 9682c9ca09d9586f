using UnityEngine;

public class SetResolutionOnChange : MonoBehaviour {

public UIPopupList screenResPopUp;
	public void OnListChange () {
	if (screenResPopUp != null)
	{
		Debug.Log(screenResPopUp.value.Substring(0, screenResPopUp.value.LastIndexOf("x")));
		Debug.Log(screenResPopUp.value.Substring(screenResPopUp.value.LastIndexOf("x")));
		
		// The text before the last "x" is the width. It is stored in resolutionHeight but passed
		// as the first argument, which is width, so "1920x1080" still gives 1920 by 1080. Text
		// that is not a number throws.
		int resolutionHeight = int.Parse(screenResPopUp.value.Substring(0, screenResPopUp.value.LastIndexOf("x")));
		Debug.Log("Height: " + resolutionHeight);
			
		int resolutionWidth = int.Parse(screenResPopUp.value.Substring(screenResPopUp.value.LastIndexOf("x") + 1));
		Debug.Log("Width: " + resolutionWidth);
			
		// Keeps the current fullscreen mode.
		if (Screen.fullScreen)
		{
			Screen.SetResolution(resolutionHeight, resolutionWidth, true);
		}
		else
		{
			Screen.SetResolution(resolutionHeight, resolutionWidth, false);
		}
	}
	else
	{
		Debug.Log("Error - Screen Resolution Pop up Not Assigned");
	}
	}
}
