/*
 * Brings a chapter's tab panel to the front when its tab is clicked, but only if the active slot
 * marks that chapter "Unlocked". The clicked panel gets depth 2 and the other four get depth 1.
 */
using UnityEngine;

public class ChapterTab : MonoBehaviour {

	public UIPanel chapter1Tab = null;
	public UIPanel chapter2Tab = null;
	public UIPanel chapter3Tab = null;
	public UIPanel chapter4Tab = null;
	public UIPanel chapter5Tab = null;
	
	public int chapterNum=0;
	
	// Use this for initialization
	void Start() {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnChapterTabClick()
	{
		Debug.Log(PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " C"+chapterNum.ToString()+" Status"));
		// Keys look like "Slot 1 C3 Status" for chapter 3 in slot 1; any other value, including an
		// unset key, leaves the depths unchanged.
		if (PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " C"+chapterNum.ToString()+" Status") == "Unlocked")
		{
			// A chapterNum outside 1 to 5 matches no branch, so nothing changes.
			if (chapterNum == 1)
			{
				chapter1Tab.depth=2;
				chapter2Tab.depth=1;
				chapter3Tab.depth=1;
				chapter4Tab.depth=1;
				chapter5Tab.depth=1;
			}
			else if (chapterNum == 2)
			{
				chapter1Tab.depth=1;
				chapter2Tab.depth=2;
				chapter3Tab.depth=1;
				chapter4Tab.depth=1;
				chapter5Tab.depth=1;
			}
			else if (chapterNum == 3)
			{
				chapter1Tab.depth=1;
				chapter2Tab.depth=1;
				chapter3Tab.depth=2;
				chapter4Tab.depth=1;
				chapter5Tab.depth=1;
			}
			else if (chapterNum == 4)
			{
				chapter1Tab.depth=1;
				chapter2Tab.depth=1;
				chapter3Tab.depth=1;
				chapter4Tab.depth=2;
				chapter5Tab.depth=1;
			}
			else if (chapterNum == 5)
			{
				chapter1Tab.depth=1;
				chapter2Tab.depth=1;
				chapter3Tab.depth=1;
				chapter4Tab.depth=1;
				chapter5Tab.depth=2;
			}	
		}
	}
}
