/*
 * Each frame, Escape first closes an open team window by restoring base instructions and clearing
 * the flag; otherwise it clicks the back loader's button.
 */
using UnityEngine;

public class BackButtonHandlerSaveLoad : MonoBehaviour {
public LoadSpecifiedLevel backLoader;
public SaveDialog instructionsMgr;
public bool isTeamWindowOpen;

public void EnableTeamWindowFlag()
{
	isTeamWindowOpen = true;
}

public void DisableTeamWindowFlag()
{
	isTeamWindowOpen = false;
}

void Update() {

		if( Input.GetKeyDown(KeyCode.Escape) ) {
			if (isTeamWindowOpen)
			{
				instructionsMgr.ReturnToBaseInstructions();
				isTeamWindowOpen = false;
			}
			else
			{
				backLoader.CallClickButton();
			}
		}
    }
}
