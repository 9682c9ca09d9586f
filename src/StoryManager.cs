/*
 * Fills the start and end story labels from their strings in Start, each one only when its show
 * flag is set.
 */
using UnityEngine;

public class StoryManager : MonoBehaviour {
	public UILabel startStoryLbl;
	public UILabel endStoryLbl;
	public string startStory;
	public string endStory;
	public bool showStartStory;
	public bool showEndStory;
	// Use this for initialization
	void Start () {
		if (showStartStory){
			startStoryLbl.text = startStory;
		}
		if (showEndStory){
			endStoryLbl.text = endStory;
		}
	}
}
