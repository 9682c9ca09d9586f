/*
 * Starts loading the scene whose name is stored in PlayerPrefs under LevelToLoad, or under
 * BonusLevelToLoad when isBonusLoader is set, and mirrors the load progress on a slider every
 * frame until it is full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelLoaderAsynch : MonoBehaviour 
{
	public UISlider progressBar;
	AsyncOperation asynch;
    public bool isBonusLoader;


	IEnumerator Start () 
	{
        if (!isBonusLoader)
        {
            asynch = SceneManager.LoadSceneAsync(PlayerPrefs.GetString("LevelToLoad"));

        }
        else
        {
            asynch = SceneManager.LoadSceneAsync(PlayerPrefs.GetString("BonusLevelToLoad"));
        }
		yield return asynch;
	}

	void Update()
	{
		if(!asynch.isDone )
		{
			progressBar.value = asynch.progress;
		}
		else
		{
			progressBar.value = 1;
		}
	}
}
