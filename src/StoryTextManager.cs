using UnityEngine;

/// <summary>
/// Story pages shown one at a time. storyTexts and typeWriters must be parallel arrays of equal
/// length.
/// </summary>
public class StoryTextManager : MonoBehaviour {

	public GameObject[] storyTexts;
	public TypewriterEffect[] typeWriters;
	public int storyIndex;
	public LoadSpecifiedLevel loadSpecLvl;

	// Use this for initialization
	void Start () {

	}

	public void OnNextStoryButton()
	{
		storyIndex++;
		// Both bounds are checked because the loop below indexes typeWriters with storyTexts'
		// indices.
		if (storyIndex < storyTexts.Length && storyIndex < typeWriters.Length) {
			//changing the storyText object is probably not necessary. The typewriter instances are managed to have the correct texts automatically and so don't need to be set manually here
			//it is enough to turn off all story texts first
			for(int i = 0; i < storyTexts.Length; ++i) {
				typeWriters[i].Finish(); //this is to make sure that the object really invisible, because otherwise the textbox would re-appear in the middle of writing down
				storyTexts[i].SetActive(false);
			}
			//afterwards turn on the relevant text
			storyTexts[storyIndex].SetActive(true);
			typeWriters[storyIndex].ResetToBeginning();
		} else {
			// Clamping to the last page means a later Prev click moves back one page from the end.
			loadSpecLvl.CallClickButton();
			storyIndex = storyTexts.Length - 1; //prevents the index from increasing indefinetely in scenes where the player might click an unbounded number of times in this method. Thus ensures TypeWritereffect doesn't become nil
		}
	}

	public void OnPrevStoryButton()
	{
		storyIndex--;
		// Going below zero leaves the current page showing and resets the index to 0.
		if (storyIndex >= 0) {
			//changing the storyText object is probably not necessary. The typewriter instances are managed to have the correct texts automatically and so don't need to be set manually here
			//it is enough to turn off all story texts first
			for(int i = 0; i < storyTexts.Length; ++i) {
				storyTexts[i].SetActive(false);
			}
			//afterwards turn on the relevant text
			storyTexts[storyIndex].SetActive(true);
			typeWriters[storyIndex].ResetToBeginning();
		} else {
			storyIndex = 0; //prevents the index from decreasing indefinetely in scenes where the player might click an unbounded number of times in this method
		}
	}
}
