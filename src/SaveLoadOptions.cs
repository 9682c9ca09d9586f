/*
 * Fills the options screen's controls from PlayerPrefs and writes them back. Start reads each key
 * and shows a default where the key is missing; for slider settings it also stores that default.
 * It then fills the resolution and quality popups. SaveSettings writes each checkbox as a "true"
 * or "false" string and each slider as a float beside its label text, and sets the quality level.
 * OnLowRAMModeToggle and OnGraphicsOptionsToggle clear one side when the other is switched on, so
 * low RAM mode and the five heavier graphics options are not left on together.
 */
using UnityEngine;

public class SaveLoadOptions : MonoBehaviour {
public UIPopupList screenResPopUp;
public UIPopupList qualityPopUp;
public UISlider graphicsSlider;
public UISlider zoomSlider;
public UISlider panRotateSlider;
public UISlider musicSlider;
public UISlider sfxSlider;
public UISlider gameplaySlider;
public UILabel saveLbl;
public UISlider saveSlider;
public UISlider playerSoundFrequnecy;
public UIToggle fogCheckbox;
public UIToggle camControlCheckbox;
public UIToggle dynamicCamCheckbox;
public UIToggle actionCamCheckbox;
public UIToggle extraDetailCheckbox;
public UIToggle postEffectsCheckbox;
public UIToggle zoomRotateCheckbox;
public UIToggle lowRAMModeCheckbox;
public UIToggle  globalFogCheckbox;
public UIToggle persistantCorpses;
public UIToggle highPolyModelsCheckbox;
public UILabel graphicsLbl;
public UILabel zoomLbl;
public UILabel panRotateLbl;
public UILabel musicLbl;
public UILabel sfxLbl;
public UILabel gameplayLbl;
public UIPopupList gameModeList;
// Use this for initialization
	void Start () {
	
	// This runs before LowRAMMode is read below. On a machine under 1100 MB the checkbox therefore
	// always shows low RAM mode on, whatever was saved before.
	if (SystemInfo.systemMemorySize < 1100)
	{
		PlayerPrefs.SetString("LowRAMMode", "true");
		QualitySettings.SetQualityLevel(0);
	}	
	
	// PlayerPrefs.GetString returns an empty string for a missing key, so empty means the key was
	// never saved. On a first run "Faction" is stored. Any stored value other than "Faction" shows
	// Unit Per Move.
	if (PlayerPrefs.GetString("ActivationMode") != string.Empty)
		{
			if (PlayerPrefs.GetString("ActivationMode") == "Faction")
			{
				gameModeList.value = "Faction Per Move";
			}
			else
			{
				gameModeList.value = "Unit Per Move";
			}
		}
		else
		{
			PlayerPrefs.SetString("ActivationMode", "Faction");
			gameModeList.value = "Faction Per Move";
		}
		
	// For settings with a slider and a label, the text key marks whether a value was ever saved.
	// If it is missing, the default float and text are written first and then read back, so the
	// prefs and the UI agree; a first run gives GraphicsValue 0.5 with "Balanced".
	if (PlayerPrefs.GetString("GraphicsText") != string.Empty)
	{
		graphicsSlider.value = PlayerPrefs.GetFloat("GraphicsValue");
		graphicsLbl.text = PlayerPrefs.GetString("GraphicsText");
	}
	else
	{
		PlayerPrefs.SetFloat("GraphicsValue", 0.5f);
		PlayerPrefs.SetString("GraphicsText", "Balanced");
		graphicsSlider.value = PlayerPrefs.GetFloat("GraphicsValue");
		graphicsLbl.text = PlayerPrefs.GetString("GraphicsText");
	}
	
	// When no value is saved, global fog starts off on any machine, since both memory branches set
	// false.
	if (PlayerPrefs.GetString("EnableGlobalFog") != string.Empty)
	{
		if (PlayerPrefs.GetString("EnableGlobalFog") == "true")
		{
			globalFogCheckbox.value = true;
		}
		else
		{
			globalFogCheckbox.value = false;
		}
	}
	else
	{
		if (SystemInfo.systemMemorySize < 1100)
		{
			globalFogCheckbox.value = false;
		}
		else
		{
			globalFogCheckbox.value = false;
		}
	}

		// Checkbox settings are stored as "true" or "false" text. A saved value wins; otherwise
		// the default shown depends on memory, here on under 1100 MB.
		if (PlayerPrefs.GetString("LowRAMMode") != string.Empty)
	{
		if (PlayerPrefs.GetString("LowRAMMode") == "true")
		{
			lowRAMModeCheckbox.value = true;
		}
		else
		{
			lowRAMModeCheckbox.value = false;
		}
	}
	else
	{
		if (SystemInfo.systemMemorySize < 1100)
		{
			lowRAMModeCheckbox.value = true;
		}
		else
		{
			lowRAMModeCheckbox.value = false;
		}
	}

	// With no saved value, fog starts on at 1100 MB or more and off below that.
	if (PlayerPrefs.GetString("EnableFog") != string.Empty)
	{
		if (PlayerPrefs.GetString("EnableFog") == "true")
		{
			fogCheckbox.value = true;
		}
		else
		{
			fogCheckbox.value = false;
		}
	}
	else
	{
		if (SystemInfo.systemMemorySize < 1100)
		{
			fogCheckbox.value = false;
		}
		else
		{
			fogCheckbox.value = true;
		}
	}

	if (PlayerPrefs.GetString("ShowCamControls") != string.Empty)
	{
		if (PlayerPrefs.GetString("ShowCamControls") == "true")
		{
			camControlCheckbox.value = true;
		}
		else
		{
			camControlCheckbox.value = false;
		}
	}else
	{
		camControlCheckbox.value = false;
	}

	if (PlayerPrefs.GetString("DynamicCam") != string.Empty)
	{
		if (PlayerPrefs.GetString("DynamicCam") == "true")
		{
			dynamicCamCheckbox.value = true;
		}
		else
		{
			dynamicCamCheckbox.value = false;
		}
	}else
	{
		dynamicCamCheckbox.value = true;
	}

	if (PlayerPrefs.GetString("PersistantCorpses") != string.Empty)
	{
		if (PlayerPrefs.GetString("PersistantCorpses") == "true")
		{
			persistantCorpses.value = true;
		}
		else
		{
			persistantCorpses.value = false;
		}
	}else
	{
		persistantCorpses.value = true;
	}
	
	// Unlike the keys around it, only the exact text "false" turns high poly off; any other stored
	// text, and a missing key, show it on.
	if (PlayerPrefs.GetString("EnableHighPoly") != string.Empty)
	{
		if (PlayerPrefs.GetString("EnableHighPoly") == "false")
		{
			highPolyModelsCheckbox.value = false;
		}
		
		else
		{
			highPolyModelsCheckbox.value = true;
		}
	}
	else
	{
		highPolyModelsCheckbox.value = true;
	}

	if (PlayerPrefs.GetString("EnableActionCam") != string.Empty)
	{
		if (PlayerPrefs.GetString("EnableActionCam") == "true")
		{
			actionCamCheckbox.value = true;
		}
		else
		{
			actionCamCheckbox.value = false;
		}
	}else
	{
		actionCamCheckbox.value = false;
	}

	if (PlayerPrefs.GetString("EnablePostEffects") != string.Empty)
	{
		if (PlayerPrefs.GetString("EnablePostEffects") == "true")
		{
			postEffectsCheckbox.value = true;
		}
		else
		{
			postEffectsCheckbox.value = false;
		}
	}else
	{
		postEffectsCheckbox.value = true;
	}
	
	if (PlayerPrefs.GetString("EnableExtraDetail") != string.Empty)
	{
		if (PlayerPrefs.GetString("EnableExtraDetail") == "true")
		{
			extraDetailCheckbox.value = true;
		}
		else
		{
			extraDetailCheckbox.value = false;
		}
	}else
	{
		extraDetailCheckbox.value = false;
	}
	
	
	if (PlayerPrefs.GetString("DisableTouchZoomRotate") != string.Empty)
	{
		if (PlayerPrefs.GetString("DisableTouchZoomRotate") == "true")
		{
			zoomRotateCheckbox.value = true;
		}
		else
		{
			zoomRotateCheckbox.value = false;
		}
	}else
	{
		zoomRotateCheckbox.value = false;
	}

	// The save frequency defaults to 0.5 with "Every 3rd Turn", the same pair that ResetOptions
	// restores.
	if (PlayerPrefs.GetString("SaveFreqModText") != string.Empty)
	{
		saveSlider.value = PlayerPrefs.GetFloat("SaveFreqMod");
		saveLbl.text = PlayerPrefs.GetString("SaveFreqModText");
	}
	else
	{
		PlayerPrefs.SetFloat("SaveFreqMod", 0.5f);
		PlayerPrefs.SetString("SaveFreqModText", "Every 3rd Turn");
		saveSlider.value = PlayerPrefs.GetFloat("SaveFreqMod");
		saveLbl.text = PlayerPrefs.GetString("SaveFreqModText");
	}
	
	if (PlayerPrefs.GetString("ZoomSpeedModText") != string.Empty)
	{
		zoomSlider.value = PlayerPrefs.GetFloat("ZoomSpeedMod");
		zoomLbl.text = PlayerPrefs.GetString("ZoomSpeedModText");
	}
	else
	{
		PlayerPrefs.SetFloat("ZoomSpeedMod", 0.5f);
		PlayerPrefs.SetString("ZoomSpeedModText", "Normal");
		zoomSlider.value = PlayerPrefs.GetFloat("ZoomSpeedMod");
		zoomLbl.text = PlayerPrefs.GetString("ZoomSpeedModText");
	}
	
	if (PlayerPrefs.GetString("PanSpeedModText") != string.Empty)
	{
		panRotateSlider.value = PlayerPrefs.GetFloat("PanSpeedMod");
		panRotateLbl.text = PlayerPrefs.GetString("PanSpeedModText");
	}
	else
	{
		PlayerPrefs.SetFloat("PanSpeedMod", 0.5f);
		PlayerPrefs.SetString("PanSpeedModText", "Normal");
		panRotateSlider.value = PlayerPrefs.GetFloat("PanSpeedMod");
		panRotateLbl.text = PlayerPrefs.GetString("PanSpeedModText");
	}
	
	if (PlayerPrefs.GetString("DifficultyText") != string.Empty)
	{
		gameplaySlider.value = PlayerPrefs.GetFloat("DifficultyValue");
		gameplayLbl.text = PlayerPrefs.GetString("DifficultyText");
	}
	else
	{
		PlayerPrefs.SetFloat("DifficultyValue", 0.5f);
		PlayerPrefs.SetString("DifficultyText", "Normal");
		gameplaySlider.value = PlayerPrefs.GetFloat("DifficultyValue");
		gameplayLbl.text = PlayerPrefs.GetString("DifficultyText");
	}
	
	if (PlayerPrefs.GetString("MusicText") != string.Empty)
	{
		musicSlider.value = PlayerPrefs.GetFloat("MusicValue");
		musicLbl.text = PlayerPrefs.GetString("MusicText");
	}
	else
	{
		PlayerPrefs.SetFloat("MusicValue", 0.5f);
		PlayerPrefs.SetString("MusicText", "50%");
		musicSlider.value = PlayerPrefs.GetFloat("MusicValue");
		musicLbl.text = PlayerPrefs.GetString("MusicText");
	}
	
	if (PlayerPrefs.GetString("SFXText") != string.Empty)
	{
		sfxSlider.value = PlayerPrefs.GetFloat("SFXValue");
		sfxLbl.text = PlayerPrefs.GetString("SFXText");
	}
	else
	{
		PlayerPrefs.SetFloat("SFXValue", 0.5f);
		PlayerPrefs.SetString("SFXText", "50%");
		sfxSlider.value = PlayerPrefs.GetFloat("SFXValue");
		sfxLbl.text = PlayerPrefs.GetString("SFXText");
	}
	
	// The text key only marks that a value exists and is set to "Set" on a first run. SaveSettings
	// updates the float but never this text, so after the first run the stored float is always
	// read.
	if (PlayerPrefs.GetString("Player Speak Frequency Text") != string.Empty)
	{
		playerSoundFrequnecy.value = PlayerPrefs.GetFloat("Player Speak Frequency");
	}else
	{
		PlayerPrefs.SetFloat("Player Speak Frequency", 1f);
		PlayerPrefs.SetString("Player Speak Frequency Text", "Set");
		playerSoundFrequnecy.value = PlayerPrefs.GetFloat("Player Speak Frequency");
	}
		
		// The value is set to the current resolution before the list is rebuilt, so it shows even
		// if that size is missing from Screen.resolutions. Items use the "WIDTHxHEIGHT" form, for
		// example "1920x1080", which SetResolutionOnChange splits at the last "x".
		if (screenResPopUp != null)
		{
			Resolution[] resolutions = Screen.resolutions;
			screenResPopUp.items.Clear();
				
			screenResPopUp.value = Screen.currentResolution.width.ToString() + "x" + Screen.currentResolution.height.ToString();
					
			for (int i = 0; i < resolutions.Length; i++)
			{
				screenResPopUp.items.Add(resolutions[i].width.ToString() + "x" + resolutions[i].height.ToString());
			}
		}
		
		// The popup's items are indexed by quality level, so they must list one entry per level,
		// in order; a level past the end of the list throws.
		if (qualityPopUp != null)
		{
			qualityPopUp.value = qualityPopUp.items[QualitySettings.GetQualityLevel()];
		}
	}
	
	/// <summary>
	/// Every key Start reads is written here except "Player Speak Frequency Text", so the next
	/// Start takes the saved branch for each setting.
	/// </summary>
	public void SaveSettings()
	{	
		if (fogCheckbox.value)
		{
			PlayerPrefs.SetString("EnableFog", "true");
		}
		else
		{
			PlayerPrefs.SetString("EnableFog", "false");
		}
		
		if (globalFogCheckbox.value)
		{
			PlayerPrefs.SetString("EnableGlobalFog", "true");
		}
		else
		{
			PlayerPrefs.SetString("EnableGlobalFog", "false");
		}
		
		// The quality level set here is set again by the high poly block below on each of its
		// paths, so the level left after this method comes from that block.
		if (lowRAMModeCheckbox.value)
		{
			PlayerPrefs.SetString("LowRAMMode", "true");
			QualitySettings.SetQualityLevel(0);
		}
		else
		{
			PlayerPrefs.SetString("LowRAMMode", "false");
			QualitySettings.SetQualityLevel(3);
		}
		
		if (persistantCorpses.value)
		{
			PlayerPrefs.SetString("PersistantCorpses", "true");
		}
		else
		{
			PlayerPrefs.SetString("PersistantCorpses", "false");
		}
		
		if (camControlCheckbox.value)
		{
			PlayerPrefs.SetString("ShowCamControls", "true");
		}
		else
		{
			PlayerPrefs.SetString("ShowCamControls", "false");
		}
		
		if (dynamicCamCheckbox.value)
		{
			PlayerPrefs.SetString("DynamicCam", "true");
		}
		else
		{
			PlayerPrefs.SetString("DynamicCam", "false");
		}
		
		if (actionCamCheckbox.value)
		{
			PlayerPrefs.SetString("EnableActionCam", "true");
		}
		else
		{
			PlayerPrefs.SetString("EnableActionCam", "false");
		}
		
		if (postEffectsCheckbox.value)
		{
			PlayerPrefs.SetString("EnablePostEffects", "true");
		}
		else
		{
			PlayerPrefs.SetString("EnablePostEffects", "false");
		}
		
		if (extraDetailCheckbox.value)
		{
			PlayerPrefs.SetString("EnableExtraDetail", "true");
		}
		else
		{
			PlayerPrefs.SetString("EnableExtraDetail", "false");
		}

		// With high poly off, 2048 MB and low RAM off, the level ends at 1; with low RAM on it
		// ends at 0. With high poly on and 2048 MB it ends at 4.
		if (highPolyModelsCheckbox.value)
		{
			PlayerPrefs.SetString("EnableHighPoly", "true");
			// High poly sets level 4, but a machine under 1100 MB keeps level 0 as below.
			QualitySettings.SetQualityLevel(SystemInfo.systemMemorySize < 1100 ? 0 : 4);
		}
		else
		{
			PlayerPrefs.SetString("EnableHighPoly", "false");
			
			if (SystemInfo.systemMemorySize < 1100)
			{
				QualitySettings.SetQualityLevel(0);
			}
			else
			{
				if (!lowRAMModeCheckbox.value)
				{
					QualitySettings.SetQualityLevel(1);
				}
				else
				{
					QualitySettings.SetQualityLevel(0);
				}
			}
		}
		
		if (zoomRotateCheckbox.value)
		{
			PlayerPrefs.SetString("DisableTouchZoomRotate", "true");
		}
		else
		{
			PlayerPrefs.SetString("DisableTouchZoomRotate", "false");
		}
		
		// Label texts are saved beside the slider values because Start checks the text keys to
		// decide whether a saved value exists.
		PlayerPrefs.SetFloat("GraphicsValue", graphicsSlider.value);
		PlayerPrefs.SetString("GraphicsText", graphicsLbl.text);
		
		PlayerPrefs.SetFloat("Player Speak Frequency", playerSoundFrequnecy.value);
		
		PlayerPrefs.SetFloat("DifficultyValue", gameplaySlider.value);
		PlayerPrefs.SetString("DifficultyText", gameplayLbl.text);
		
		PlayerPrefs.SetFloat("ZoomSpeedMod", zoomSlider.value);
		PlayerPrefs.SetString("ZoomSpeedModText", zoomLbl.text);	
		
		PlayerPrefs.SetFloat("SaveFreqMod", saveSlider.value);
		PlayerPrefs.SetString("SaveFreqModText", saveLbl.text);
		
		PlayerPrefs.SetFloat("PanSpeedMod", panRotateSlider.value);
		PlayerPrefs.SetString("PanSpeedModText", panRotateLbl.text);
		
		PlayerPrefs.SetFloat("MusicValue", musicSlider.value);
		PlayerPrefs.SetString("MusicText", musicLbl.text);
		
		PlayerPrefs.SetFloat("SFXValue", sfxSlider.value);
		PlayerPrefs.SetString("SFXText", sfxLbl.text); 
		
		// Any game mode text other than "Faction Per Move" is saved as "Unit", and Start maps that
		// back to Unit Per Move.
		PlayerPrefs.SetString("ActivationMode", gameModeList.value == "Faction Per Move" ? "Faction" : "Unit");
	}
	
	/// <summary>
	/// Switching low RAM mode on clears the five heavier options; switching it off leaves them as
	/// they are.
	/// </summary>
	public void OnLowRAMModeToggle()
	{
		if (lowRAMModeCheckbox.value)
		{
			extraDetailCheckbox.value = false;
			postEffectsCheckbox.value = false;
			globalFogCheckbox.value = false;
			fogCheckbox.value = false;
			highPolyModelsCheckbox.value = false;
		}
	}
	
	/// <summary>
	/// This is the mirror of OnLowRAMModeToggle: if any of the five options is on, low RAM mode is
	/// cleared, and when all five are off it is left unchanged.
	/// </summary>
	public void OnGraphicsOptionsToggle()
	{
		if (extraDetailCheckbox.value || postEffectsCheckbox.value ||  globalFogCheckbox.value || fogCheckbox.value || highPolyModelsCheckbox.value)
		{
			lowRAMModeCheckbox.value = false;
		}
	}
}
