/*
 * Logs the press and shows the pause menu when clicked.
 */
using UnityEngine;


public class SettingsButton : MonoBehaviour {
	
	public GameObject pauseMenu = null;
	
	public void OnPlayerClick()
	{
		Debug.Log("Button Pressed");
		pauseMenu.SetActive(true);
	}
}
