/*
 * Sets the quality level to the position of the chosen item in the popup.
 */
using UnityEngine;

public class SetQualityOnPopUp : MonoBehaviour {
public UIPopupList qualityPopUp;
	public void OnQualityPopChange () {
	if (qualityPopUp != null)
	{
		QualitySettings.SetQualityLevel(qualityPopUp.items.IndexOf(qualityPopUp.value));
	}
	}
}
