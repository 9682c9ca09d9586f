/*
 * Runs the in-battle pause panel: it hides itself on Awake, shows and hides with an optional alpha
 * tween, passes the two volume sliders to AudioManager, and leaves the battle through one of three
 * exits. Each exit writes PlayerPrefs keys built from the active save slot ("Slot <n> ...") plus a
 * LevelToLoad entry, sets Time.timeScale back to 1, then starts an async load of a loading scene,
 * either at once or after the fade screen's two-second wait. Hide only starts the reverse tween;
 * TogglePauseMenu deactivates the panel once the tween's value has reached 0.
 */
#pragma warning disable 219
#pragma warning disable 618

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

 
using System;
using System.Linq;

using UnityEngine.SceneManagement;
 

public class UINGUIPauseMenu : MonoBehaviour {

	[HideInInspector]
	public bool isOn=false;
	
	private GameObject thisObj; 

	public UISlider sliderVolumeSFX;
	public UISlider sliderVolumeMusic;
	
	public GameObject fadeOutScreen;

	/// <summary>
	/// Anchors are enabled before the panel is deactivated so they apply when it is shown later.
	/// The sliders start from the saved MusicValue and SFXValue prefs, which read as 0 if never
	/// saved; Show later replaces them with AudioManager's current levels.
	/// </summary>
	void Awake(){
		thisObj=this.gameObject;

		//NGUI node
		transform.localPosition=Vector3.zero;
		UIAnchor[] anchors=thisObj.GetComponentsInChildren<UIAnchor>();
		for(int i=0; i<anchors.Length; i++){
			anchors[i].enabled=true;
		}
		
		Utility.SetActive(thisObj, false);
		
		sliderVolumeMusic.value = PlayerPrefs.GetFloat("MusicValue");
		sliderVolumeSFX.value = PlayerPrefs.GetFloat("SFXValue");
		
	}
	
	public TweenAlpha alTween;
 
	public UIOptions optionsSlider;

	
	public void OnSFXVolume()
	{
		AudioManager.SetSFXVolume(sliderVolumeSFX.value);

	}

	public void OnMusicVolume()
	{
		AudioManager.SetMusicVolume(sliderVolumeMusic.value);

	}
	

	/// <summary>
	/// Waits for the fade screen to play before unloading unused assets and starting the async load
	/// of the loading scene the caller's path without a fade screen loads.
	/// </summary>
	IEnumerator WaitForFadeOutAndChangeLevel(float waitTime, string loadingScene) {
		//If a fade out screen exists, activate it
		if(fadeOutScreen != null) {
			fadeOutScreen.SetActive (true);
		}
		// WaitForSeconds counts scaled time, which is why each exit sets Time.timeScale to 1
		// before starting this coroutine.
		yield return new WaitForSeconds(waitTime);
		Resources.UnloadUnusedAssets ();
		SceneManager.LoadSceneAsync(loadingScene);
	}

	public void OnLoadAutoSave(){
		// Only a slot whose in-progress flag equals 1 is reloaded; e.g. with ActiveSlot 2 the key
		// read is "Slot 2 Is Battle in Progress". Any other value shows a message and resumes the
		// game instead.
		if (PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Is Battle in Progress") == 1) {
			Time.timeScale=1;
			PlayerPrefs.SetString ("LevelToLoad", Application.loadedLevelName);
			if (fadeOutScreen == null) {
				Resources.UnloadUnusedAssets ();
				SceneManager.LoadSceneAsync("Loading Scene");
				
			} else {
				StartCoroutine (WaitForFadeOutAndChangeLevel (2f, "Loading Scene"));
			}
		} else {
			UINGUI.DisplayMessage("No Auto Save to Load");
			OnResumeButton();
		}
	}
	
	
	public void OnMenuButton(){
		Time.timeScale=1;
        // Clearing the slot's in-progress flag makes OnLoadAutoSave refuse this slot afterwards;
        // the slot and LevelToLoad both point at the camp, and an active scene name containing
        // "PD-" switches both to PD-CampSite.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0);
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");
		PlayerPrefs.SetString("LevelToLoad", "CampSite");
		
		if (SceneManager.GetActiveScene().name.Contains("PD-")){
			PlayerPrefs.SetString("LevelToLoad", "PD-CampSite");
			PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "PD-CampSite");
		}
			
		Debug.Log("Got to load level bit without crash");
		
		if (fadeOutScreen == null) {
			Resources.UnloadUnusedAssets ();
			SceneManager.LoadSceneAsync("PD-Loading Scene Start Music");
		} else {
			StartCoroutine (WaitForFadeOutAndChangeLevel (2f, "PD-Loading Scene Start Music"));
		}
	}
	
	public void OnRestartButton(){
		Time.timeScale=1;
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0);
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");
		
		if (SceneManager.GetActiveScene().name.Contains("PD-")){
			PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "PD-CampSite");
		}
		
		if(UINGUI.instance.invManager != null){
			UINGUI.instance.invManager.SaveInventoryOnExit();
		}else{
			Debug.Log("Inventory manager on UINGUI is Null!");
		}
		
		// Unlike the menu exit, LevelToLoad is the current level, so the same battle loads again
		// after the inventory has been saved.
		PlayerPrefs.SetString("LevelToLoad", Application.loadedLevelName);
		
		
		
		if (fadeOutScreen == null) {
			Resources.UnloadUnusedAssets ();
			SceneManager.LoadSceneAsync("Loading Scene");
			
		} else {
			StartCoroutine (WaitForFadeOutAndChangeLevel (2f, "Loading Scene"));
		}
	}
	
	public void OnResumeButton(){
 		if(!GameControlTB.TogglePause()){
			UINGUI.OnResume();
		}
	}
	
	
	public void Show(){
		isOn=true;
		CameraControl.Disable();	
		
		
		sliderVolumeSFX.value = AudioManager.GetSFXVolume();
 		sliderVolumeMusic.value = AudioManager.GetMusicVolume();
		
		Utility.SetActive(thisObj, true);
		
		if(alTween!=null){
			alTween.enabled=true;
			alTween.PlayForward();
		}
		if(optionsSlider!=null){
			optionsSlider.OpenUI();
		}
	}
	
	
	public void SwithONPauseMenu(){
		Utility.SetActive(thisObj, true);
	}
	public void SwithOFFPauseMenu(){
		Utility.SetActive(thisObj, false);
 
	}
	
	public void TogglePauseMenu(){
		if(alTween.value==0) Utility.SetActive(thisObj, false);
	}
	
	
	public void Hide(){
		isOn=false;
		CameraControl.Enable();	
		
		if(alTween!=null){
			alTween.enabled=true;
			alTween.PlayReverse();
		}
		else Utility.SetActive(thisObj, false);
		
		
		if(optionsSlider!=null){
			optionsSlider.CloseUI();
		}
	}
	
	
}
