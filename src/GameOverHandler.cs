/*
 * Handles the game-over menu and restart buttons. Each button resets the time scale, marks the
 * active save slot's battle as finished in PlayerPrefs and sets LevelToLoad. It then loads a
 * loading scene, either directly or, when fadeOutScreen is assigned, through a coroutine that
 * shows the fade and waits two seconds first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameOverHandler : MonoBehaviour {

	public GameObject fadeOutScreen;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	/// <summary>
	/// Shows the fade screen, waits for it, then unloads unused assets before loading the caller's
	/// loading scene.
	/// </summary>
	IEnumerator WaitForFadeOutAndChangeLevel(float waitTime, string loadingScene) {

		if ( fadeOutScreen != null)
		{
			fadeOutScreen.SetActive(true);
		}
		
		yield return new WaitForSeconds(waitTime);
		Resources.UnloadUnusedAssets();

		SceneManager.LoadSceneAsync(loadingScene);
		


	}

	public void OnMenuButton()
	{
		// Normal speed is restored here because a time scale of zero would stop WaitForSeconds
		// from ever finishing.
		Time.timeScale = 1.0f;
		// Keys are built per slot; for example, active slot 2 gives "Slot 2 Is Battle in
		// Progress".
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0);
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");
		PlayerPrefs.SetString("LevelToLoad", "CampSite");
		// Scenes whose names contain "PD-" return to the PD- camp site instead, overriding both
		// values set above.
		if ( SceneManager.GetActiveScene().name.Contains("PD-") == true)
		{
			PlayerPrefs.SetString("LevelToLoad", "PD-CampSite");
			PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "PD-CampSite");
		}
		Debug.Log("Got to load level bit without crash");
		
		if ( fadeOutScreen == null)
		{
			Resources.UnloadUnusedAssets();
			SceneManager.LoadSceneAsync("PD-Loading Scene Start Music");
		}
		else
		{
			StartCoroutine( WaitForFadeOutAndChangeLevel(2.0f, "PD-Loading Scene Start Music"));
		}
	}
	
	public void OnRestartButton()
	{
		Time.timeScale = 1.0f;
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0);
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");
		
		// The inventory is saved only on the restart path, not when returning to the menu.
		if ( UINGUI.instance.invManager != null)
		{
			UINGUI.instance.invManager.SaveInventoryOnExit();
		}
		else
		{
			Debug.Log("Inventory manager on UINGUI is Null!");
		}
		
		// Records the current scene's name as LevelToLoad, so a restart targets the same level.
		PlayerPrefs.SetString("LevelToLoad", SceneManager.GetActiveScene().name);
		
		if ( fadeOutScreen == null)
		{
			Resources.UnloadUnusedAssets();
			SceneManager.LoadSceneAsync("Loading Scene");
		}
		else
		{
			StartCoroutine( WaitForFadeOutAndChangeLevel( 2.0f, "Loading Scene"));
		}
	}
	
}
