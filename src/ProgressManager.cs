/*
 * Writes campaign progress for the active save slot into PlayerPrefs. Each key is "Slot " plus the
 * ActiveSlot integer plus a suffix, so slot 2 uses "Slot 2 ActiveQuestNum". On a final quest
 * level, both methods map questID to what comes next. OverrideNextLevel picks the story scene and
 * the next quest. UpdateLevelProgress picks the first level of the next quest and then saves to
 * disk.
 */
using UnityEngine;

public class ProgressManager : MonoBehaviour {	
	public bool isFinalQuestLevel = false;
	public bool isBonusLevel = false;
	public int bonusNum = 0;
	/// <summary>
	/// Compared against exact quest codes; on a final level, a value that matches none of them
	/// makes OverrideNextLevel write nothing.
	/// </summary>
	public string questID;
	
	public bool isPD = false;
	public int questNumPD = 0;
	// Use this for initialization
	void Start () {
	}
	
	
	/// <summary>
	/// Writes without calling PlayerPrefs.Save, so the values reach disk when Save runs, as it does
	/// in UpdateLevelProgress.
	/// </summary>
	public void OverrideNextLevel(){
		if (isFinalQuestLevel){
			if (questID == "C1Q1"){
				// Example: questID C1Q1 in slot 0 sets "Slot 0 Override nextScene" to StoryQ2 and
				// sets both quest-number keys to C1Q2.
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", "StoryQ2");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Next ActiveQuestNum", "C1Q2");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q2");
			}
			else if (questID == "C1Q2"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", "StoryQ3");	
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Next ActiveQuestNum", "C1Q3");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q3");
			}
			else if (questID == "C1Q3"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", "StoryQ4");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Next ActiveQuestNum", "C1Q4");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q4");
			}
			else if (questID == "C1Q4"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", "StoryQ5");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Next ActiveQuestNum", "C1Q5");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q5");
			}
			else if (questID == "C1Q5"){
				// C1Q5 moves on to C2Q1 instead of to a further C1 quest.
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", "StoryQ6");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Next ActiveQuestNum", "C2Q1");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C2Q1");
			}
		}
		else{
			// On a level that is not final, the override is cleared to an empty string.
			PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Override nextScene", string.Empty);
		}

	}
	
	public void UpdateLevelProgress(){
		if (!isFinalQuestLevel){
			// Ordinary levels record the scene that GameControlTB names as next.
			PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", GameControlTB.instance.nextScene);
		}
		else{
			// Example: finishing C1Q2 stores C1Q3R1 as the level in progress and C1Q3 as the
			// active quest.
			if (questID == "C1Q1"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", "C1Q2R1");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q2");
			}
			else if (questID == "C1Q2"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", "C1Q3R1");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q3");
			}
			else if (questID == "C1Q3"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", "C1Q4R1");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q4");
			}
			else if (questID == "C1Q4"){
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", "C1Q5R1");
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q5");
			}
			else{
				// Any other questID, C1Q5 included, records TempEnding and keeps the active quest
				// at C1Q5.
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " LevelInProgress", "TempEnding");	
				PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum", "C1Q5");
			}
		}
		// Flushes these keys, along with any earlier unsaved PlayerPrefs writes, to disk.
		PlayerPrefs.Save();
	}
}
