/*
 * Shows one bonus mission button as locked, unlocked or completed from the active slot's progress.
 * On click it points the shared loader at that mission, closes the window and shutters, then
 * triggers the load.
 */
using UnityEngine;

public class ExtraMissionButton : MonoBehaviour {
	
	public int levelNum;
	public bool alwaysUnlock= false;
	public UILabel levelNumLbl=null;
	public UISprite lockSprite = null;
	
	public LoadSpecifiedLevel extraMissionLoader;
	
	public bool isLocked;
	public UIUpgrades extraMissionWindow = null;
	public UIFXShutters shutters = null;

	
	// Use this for initialization
	void Start() {
	
		int missionsAvailable = PlayerPrefs.GetInt("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " CampaignLevelsAvailable");
		// Any one condition unlocks the button: levelNum 5 with 7 levels available unlocks, and
		// more than 20 available unlocks every button.
		if (levelNum <= missionsAvailable || alwaysUnlock == true || missionsAvailable > 20)
		// Unlock this level
		{
			lockSprite.enabled = false;
			levelNumLbl.text = levelNum.ToString();
			isLocked = false;

			if (PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Extra Mission " + levelNum.ToString() + " Completed") == "true")
			// Show a check mark was cleared already
			{
				// The lock sprite is reused as the completion icon and moved aside.
				lockSprite.enabled = true;
				lockSprite.spriteName = "UI-SPR_Icon_Cheevos";
				lockSprite.gameObject.transform.localPosition = new Vector3(48.4f, -36.7f, 0.0f);
			}			
		}
		else
		{
			lockSprite.enabled = true;
			levelNumLbl.enabled = false;
			isLocked = true;
		}
	}
	
	public void OnClick()
	{
		if (isLocked == true)
		{
			// do nothing
		}
		else // setup an extra mission to be loaded
		{
			// levelName must be set before CallClickButton runs; levelNum 3 gives "PD-Bonus3".
			extraMissionLoader.levelName = "PD-Bonus" + levelNum.ToString();
			
			extraMissionWindow.CloseUI();
			shutters.CloseShutters();
			
			extraMissionLoader.CallClickButton();
		}
	}
}
