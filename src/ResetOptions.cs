/*
 * Puts every control on the options screen back to its default: sliders to 0.5 with voice
 * frequency at 1, game mode to Faction Per Move, and the matching label texts. The graphics
 * checkboxes depend on system memory. Only the UI controls change; this method writes nothing to
 * PlayerPrefs.
 */
using UnityEngine;

public class ResetOptions : MonoBehaviour {

public UISlider graphicsSlider;
public UISlider musicSlider;
public UISlider sfxSlider;
public UISlider voiceFreqSlider;
public UISlider gameplaySlider;
public UISlider zoomSlider;
public UISlider panRotateSlider;
public UISlider saveSlider;
public UIToggle fogCheckbox;
public UIToggle camControlCheckbox;
public UIToggle dynamicCamCheckbox;
public UIToggle actionCamCheckbox;
public UIToggle extraDetailCheckbox;
public UIToggle highPolyCheckbox;
public UIToggle postEffectsCheckbox;
public UIToggle zoomRotateCheckbox;
public UIToggle lowRAMModeCheckbox;
public UIToggle globalFogCheckbox;
public UIToggle persistantCorpseChecbox;
public UILabel graphicsLbl;
public UILabel musicLbl;
public UILabel sfxLbl;
public UILabel gameplayLbl;
public UILabel zoomSliderLbl;
public UILabel panRotateSliderLbl;
public UILabel saveSliderLbl;
public UIPopupList gameModeList;

	public void ResetToDefault()
	{
		graphicsSlider.value = 0.5f; 
		gameplaySlider.value = 0.5f;
		zoomSlider.value = 0.5f;
		saveSlider.value = 0.5f;
		panRotateSlider.value = 0.5f;
		sfxSlider.value = 0.5f;
		voiceFreqSlider.value = 1f;
		musicSlider.value = 0.5f;
		gameModeList.value = "Faction Per Move";
		
		// systemMemorySize is in megabytes. Under 1100, for example 1024, fog, global fog and post
		// effects go off and low RAM mode goes on; at 1100 or more those three go on and low RAM
		// mode goes off.
		if (SystemInfo.systemMemorySize < 1100)
		{
			fogCheckbox.value = false; 
			actionCamCheckbox.value = false; 
			extraDetailCheckbox.value = false; 
			highPolyCheckbox.value = false; 
			postEffectsCheckbox.value = false; 
			globalFogCheckbox.value = false; 
			lowRAMModeCheckbox.value = true;
		}
		else
		{
			fogCheckbox.value = true; 
			actionCamCheckbox.value = false; 
			extraDetailCheckbox.value = false; 
			highPolyCheckbox.value = false; 
			postEffectsCheckbox.value = true; 
			globalFogCheckbox.value = true; 
			lowRAMModeCheckbox.value = false;
			
		}

		camControlCheckbox.value = false; 
		dynamicCamCheckbox.value = true;
		persistantCorpseChecbox.value = true;
		zoomRotateCheckbox.value = false;
		
		// These texts match the ones SaveLoadOptions.Start stores with 0.5 on a first run, for
		// example 0.5 with "Every 3rd Turn" for the save slider.
		gameplayLbl.text = "Normal";
		zoomSliderLbl.text = "Normal";
		saveSliderLbl.text = "Every 3rd Turn"; 
		panRotateSliderLbl.text = "Normal";
		graphicsLbl.text = "Balanced";
		musicLbl.text = "50%";
		sfxLbl.text = "50%";
	}
}
