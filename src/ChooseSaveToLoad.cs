/*
 * Sends the player either to the battle level stored for the active save slot or to campSiteLevel;
 * going to camp also sets that slot's battle-in-progress flag to 0. Both paths write
 * "LevelToLoad", then show the fade screen, wait two seconds, save PlayerPrefs, unload unused
 * assets and load "Loading Scene".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ChooseSaveToLoad : MonoBehaviour {
public GameObject fadeOutScreen;
public string campSiteLevel;

	public void LoadAutoSave()
	{
		// With ActiveSlot 2 the key read is "Slot 2 Battle Level in Progress"; a missing
		// ActiveSlot reads as 0, giving slot 0.
		string levelToLoad = PlayerPrefs.GetString("Slot " +  PlayerPrefs.GetInt("ActiveSlot") + " Battle Level in Progress");
		PlayerPrefs.SetString("LevelToLoad", levelToLoad);
		StartCoroutine(WaitForFadeOutAndChangeLevel(2f));
	}
	
	public void LoadToCamp()
	{	
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Is Battle in Progress", 0);
		PlayerPrefs.SetString("LevelToLoad", campSiteLevel);
		StartCoroutine(WaitForFadeOutAndChangeLevel(2f));
	}
	
	private IEnumerator WaitForFadeOutAndChangeLevel(float waitTime)
	{
		if (fadeOutScreen != null)
        {
            fadeOutScreen.SetActive(true);
        }
        yield return new WaitForSeconds(waitTime);
        PlayerPrefs.Save();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadSceneAsync("Loading Scene");
	}
}
