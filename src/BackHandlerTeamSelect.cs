/*
 * Routes the Escape key: while isDialogWindowOpen is set it closes the confirm dialog and the
 * shutters, otherwise it runs the back loader's button action.
 */
using UnityEngine;

public class BackHandlerTeamSelect : MonoBehaviour {

	public LoadSpecifiedLevel backLoader;
	public UIConfirmDialog confirmDialog;
	public UIFXShutters shuttersUI;
	/// <summary>
	/// Set and cleared through the two public methods below, and Update also clears it after
	/// closing the dialog.
	/// </summary>
	public bool isDialogWindowOpen = false;

	public void EnableDialogWindowFlag()
	{
		isDialogWindowOpen = true;
	}

	public void DisableDialogWindowFlag()
	{
		isDialogWindowOpen = false;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(isDialogWindowOpen)
			{
				confirmDialog.CloseUI();
				shuttersUI.CloseShutters();
				isDialogWindowOpen = false;
			}else{
				backLoader.CallClickButton();
			}
		} 
	}
} // BackHandlerTeamSelect class
