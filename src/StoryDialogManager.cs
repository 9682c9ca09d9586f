/*
 * Steps through dialogWindows in order: each click closes the current window and opens the next.
 * Once past the last window, or with an empty list, it triggers the level loader instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryDialogManager : MonoBehaviour {

	public List<UIUpgrades> dialogWindows;
	public int dialogSeqNum;
	public LoadSpecifiedLevel levelLoad;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClickNext () {
		if(dialogSeqNum < dialogWindows.Count)
		{
			dialogWindows[dialogSeqNum].CloseUI();
			dialogSeqNum++;
			
			if(dialogSeqNum < dialogWindows.Count)
			{
				dialogWindows[dialogSeqNum].OpenUI();
			} else {
				levelLoad.CallClickButton();
			}
		} else {
			levelLoad.CallClickButton();
		}
	}
}
