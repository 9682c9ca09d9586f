using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves a splash or story scene on any key, touch, or once autoLoadTime seconds have passed.
/// </summary>
public class LevelSkipper : MonoBehaviour {

	public string levelToLoad;
	public float autoLoadTime;
	float counter = 0;
	public string levelDestination;
	public GameObject fadeOutScreen;
	public bool levelSkipStarted = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		counter += 1 * Time.deltaTime;

		// The flag stops further input from starting a second load while the fade is running.
		if (!levelSkipStarted)
		{
			if (Input.anyKeyDown || Input.touches.Length > 0 || counter > autoLoadTime)
			{
				levelSkipStarted = true;
				PlayerPrefs.SetString("LevelToLoad", levelDestination);

				//if fade screen is set, wait for fade to finish then load level, otherwise load immediately
				if (fadeOutScreen == null)
				{
					SceneManager.LoadSceneAsync(levelToLoad);
				}
				else
				{
					StartCoroutine(WaitForFadeOutAndChangeLevel(2f));
				}
			}
		}
	}


	IEnumerator WaitForFadeOutAndChangeLevel(float waitTime)
	{
		if (fadeOutScreen != null)
		{
			fadeOutScreen.SetActive(true);
		}

		yield return new WaitForSeconds(waitTime);
		SceneManager.LoadSceneAsync(levelToLoad);
	}
} //end class
