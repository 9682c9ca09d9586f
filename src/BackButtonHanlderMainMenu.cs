/*
 * Handles the Escape key on the main menu by closing whichever panel is open, checking options
 * first, then credits, then the quit dialog, and opening the quit dialog with its shutters when
 * nothing is open. The options and credits flags are kept only by the public Enable/Disable
 * methods, so whatever opens those panels must call them for Escape to close them. OnEscapeKey
 * toggles only the quit dialog.
 */
using UnityEngine;

public class BackButtonHanlderMainMenu : MonoBehaviour
{
	public UIConfirmDialog quitConfirmUI;
	public UIFXShutters shuttersUI;
	public bool confirmShowing = false;
	public UILeaderboards OptionsMenuUI;
	public UICredits creditsUI;
	public bool optionsUIOpen = false;
	public bool creditsUIOpen = false;

	public void EnableOptionsUIFlag()
	{
		optionsUIOpen = true;
	}
	
	public void DisableOptionsUIFlag()
	{
		optionsUIOpen = false;
	}
	
	public void EnableCreditsUIFlag()
	{
		creditsUIOpen = true;
	}
	
	public void DisableCreditsUIFlag()
	{
		creditsUIOpen = false;
	}


	void Update()
	{
	//if quit button is pressed
	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// One Escape press closes one panel, so with both options and credits flagged, credits
			// needs a second press.
			if (optionsUIOpen)
			{
				OptionsMenuUI.CloseUI();
				shuttersUI.CloseShutters();
				optionsUIOpen = false;
			}
			else if (creditsUIOpen)
			{
				creditsUI.CloseUI();
				shuttersUI.CloseShutters();
				creditsUIOpen = false;
			}
			else if (confirmShowing)
			{
				quitConfirmUI.CloseUI();
				shuttersUI.CloseShutters();
				confirmShowing = false;
			}
			else
			{
				confirmShowing = true;
				shuttersUI.OpenShutters();
				quitConfirmUI.OpenUI();
			}
		}
	}

	/// <summary>
	/// Ignores the options and credits flags and opens or closes the quit dialog alone.
	/// </summary>
	public void OnEscapeKey()
	{
		if (confirmShowing)
		{
			quitConfirmUI.CloseUI();
			shuttersUI.CloseShutters();
			confirmShowing = false;
		}
		else
		{
			confirmShowing = true;
			shuttersUI.OpenShutters();
			quitConfirmUI.OpenUI();
		}
	}
} //end class
