/*
 * Switches the options window to the tab named in thisTab: that tab's toggle is set on and its
 * settings panel shown, while the other toggles are set off and their panels hidden. The
 * recognised names are "audio", "graphics", "gameplay", "skills" and "morale"; any other value
 * leaves everything as it was. The skill and morale tabs are optional.
 */
using UnityEngine;

public class OptionToggle : MonoBehaviour {

public UIToggle audioTab;
public UIToggle graphicsTab;
public UIToggle gameplayTab;
public UIToggle skillTab;
public UIToggle moraleTab;
public string thisTab;
public GameObject audioSettings;
public GameObject graphicsSettings;
public GameObject gameplaySettings;
public GameObject skillSettings;
public GameObject moraleSettings;

	public void selectTab () {
		
	if (thisTab == "audio")
	{
		graphicsTab.value = false;
		gameplayTab.value = false;
		audioTab.value = true;
		// Skill and morale are only touched when both toggles are assigned, and then both of their
		// panels must be assigned too; with either toggle missing, those panels keep whatever
		// state they had.
		if (skillTab != null && moraleTab != null)
		{
			skillTab.value = false;
			moraleTab.value = false;
			skillSettings.SetActive(false);
			moraleSettings.SetActive(false);
		}
		graphicsSettings.SetActive(false);
		gameplaySettings.SetActive(false);
		audioSettings.SetActive(true);
		
	}else if (thisTab == "graphics"){
		graphicsTab.value = true;
		gameplayTab.value = false;
		audioTab.value = false;
		if (skillTab != null && moraleTab != null)
		{
			skillTab.value = false;
			moraleTab.value = false;
			skillSettings.SetActive(false);
			moraleSettings.SetActive(false);
		}
		graphicsSettings.SetActive(true);
		gameplaySettings.SetActive(false);
		audioSettings.SetActive(false);
	}else if (thisTab == "gameplay"){
		graphicsTab.value = false;
		gameplayTab.value = true;
		audioTab.value = false;
		if (skillTab != null && moraleTab != null)
		{
			skillTab.value = false;
			moraleTab.value = false;
			skillSettings.SetActive(false);
			moraleSettings.SetActive(false);
		}
		graphicsSettings.SetActive(false);
		gameplaySettings.SetActive(true);
		audioSettings.SetActive(false);
	}else if (thisTab == "skills"){
		graphicsTab.value = false;
		gameplayTab.value = false;
		audioTab.value = false;
		if (skillTab != null && moraleTab != null)
		{
			skillTab.value = true;
			moraleTab.value = false;
			skillSettings.SetActive(true);
			moraleSettings.SetActive(false);
		}
		graphicsSettings.SetActive(false);
		gameplaySettings.SetActive(false);
		audioSettings.SetActive(false);
	}else if (thisTab == "morale"){
		graphicsTab.value = false;
		gameplayTab.value = false;
		audioTab.value = false;
		if (skillTab != null && moraleTab != null)
		{
			skillTab.value = false;
			moraleTab.value = true;
			skillSettings.SetActive(false);
			moraleSettings.SetActive(true);
		}
		graphicsSettings.SetActive(false);
		gameplaySettings.SetActive(false);
		audioSettings.SetActive(false);
	}
	}
}
