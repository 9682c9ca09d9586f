/*
 * Starts the next quest scene by storing a scene name in LevelToLoad and then loading "Loading
 * Scene". The name comes from the slot's pending override when one is flagged or named, otherwise
 * from LevelInProgress. When a fade screen is assigned, the load waits two seconds behind it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using UnityEngine.SceneManagement;

public class LoadQuestButton : MonoBehaviour {

	public GameObject fadeOutScreen=null;
	
	public void OnQuestClicked()
	{
		// If our override is empty, lets proceed as normal...
		if (PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene") == string.Empty
			&& PlayerPrefs.GetInt("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Perform Override")==0)
		{
			PlayerPrefs.SetString("LevelToLoad", PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress"));
			
			if (fadeOutScreen != null)
			{
				StartCoroutine(WaitForFadeOutAndChangeLevel(2.0f));	
			}	
			else
			{
				Resources.UnloadUnusedAssets();
				SceneManager.LoadSceneAsync("Loading Scene");
			}
		}	
		else
		{
			// The override is consumed here. It becomes both LevelToLoad and the slot's
			// LevelInProgress, then it is cleared and its flag reset to 0, so the next click takes
			// the normal path.
			PlayerPrefs.SetString("LevelToLoad", PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene"));
			
			PlayerPrefs.SetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene"));
			PlayerPrefs.SetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", string.Empty);
			PlayerPrefs.SetInt("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Perform Override",0);				
			
			if (fadeOutScreen != null)
			{
				StartCoroutine(WaitForFadeOutAndChangeLevel(2.0f));	
			}	
			else
			{
				Resources.UnloadUnusedAssets();
				SceneManager.LoadSceneAsync("Loading Scene");
			}
		}	
	}
	
	
	/// <summary>
	/// Activates the fade screen before waiting, so it is visible for the whole delay before assets
	/// are freed and loading begins.
	/// </summary>
	IEnumerator WaitForFadeOutAndChangeLevel (float waitTime) {
		
		if (fadeOutScreen != null)
		{
			fadeOutScreen.SetActive(true);		
		}
		
		yield return new WaitForSeconds (waitTime);
		Resources.UnloadUnusedAssets();
		SceneManager.LoadSceneAsync("Loading Scene");
	}	
}
