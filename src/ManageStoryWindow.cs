/*
 * Shows the chapter 1 story window only when the slot's "C1 Story Told" key is exactly "false", so
 * an unset key hides it. Clicking stores "true" and hides the window.
 */
using UnityEngine;

public class ManageStoryWindow : MonoBehaviour {

	public GameObject storyWindow = null;
	
	// Use this for initialization
	void Start() {
		if (PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " C1 Story Told") == "false")
		{
			storyWindow.SetActive(true);
		}
		else
		{
			storyWindow.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnPlayerClick()
	{
		PlayerPrefs.SetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " C1 Story Told", "true");
		storyWindow.SetActive(false);
	}
}
