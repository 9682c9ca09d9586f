/*
 * Resumes the active slot's saved level when its "Quest In Progress" flag is "true"; otherwise it
 * shows a message in the instruction label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResumeLastLevel : MonoBehaviour {

	public UILabel instructionLabel;
	public string origInstructions { get; set; }
	
	// Use this for initialization
	void Start() {
		// Captured once so that a later successful click can restore the authored text after a
		// failure message has replaced it.
		origInstructions = instructionLabel.text;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnPlayerClick()
	{
		if (PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " Quest In Progress") == "true")
		{
			instructionLabel.text = origInstructions;
			Resources.UnloadUnusedAssets();
			SceneManager.LoadSceneAsync(PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress"));
		}
		else
		{
			instructionLabel.text = "No saved level to resume. Select a new quest or replay an old one from the quest menu instead.";
		}
	}
}
