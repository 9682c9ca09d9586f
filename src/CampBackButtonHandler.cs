/*
 * Routes the Escape key to whichever menu the boolean flags say is open, closing it along with the
 * shutters, or else toggles the quit confirmation. The public Enable and Disable methods set those
 * flags, so Escape closes the right menu only when those calls have kept the flags current.
 * OnEscapeKey offers the confirmation toggle alone.
 */
using UnityEngine;

public class CampBackButtonHandler : MonoBehaviour {

	public UIConfirmDialog quitConfirmUI = null;
	
	public UIFXShutters shuttersUI = null;

	public bool confirmShowing;
	
	public UIMissions teamReselectUI = null;
	
	public UIUpgrades gameRulesUI = null;
	
	public UILeaderboards QuestMenuUI = null;
	
	public UIUpgrades extraMissionsUI = null;
	public bool missionUIOpen;
	public bool extraMissionUiOpen;
	
	public bool teamUIOpen;
	public bool trainingUIOpen;



	public void EnableMissionUIFlag()
	{
		missionUIOpen = true;
		
	}
	
	public void EnableExtraMissionUIFlag()
	{
		extraMissionUiOpen = true;
		
	}
	
	public void EnableTeamUIOpenFlag()
	{
		teamUIOpen = true;
	}
	
	public void EnableTrainingUIOpenFlag()
	{
		trainingUIOpen = true;
	}
	
	public void DisableMissionUIFlag()
	{
		missionUIOpen = false;
	}
	
	public void DisableExtraMissionUIFlag()
	{
		extraMissionUiOpen = false;
	}
	
	public void DisableTeamUIOpenFlag()
	{
		teamUIOpen = false;
	}
	
	public void DisableTrainingUIOpenFlag()
	{
		trainingUIOpen = false;
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Branch order decides precedence. With missionUIOpen and trainingUIOpen true and
			// extraMissionUiOpen false, the first two tests fail and teamUIOpen is checked next.
			// Only if teamUIOpen is false does the fourth branch close gameRulesUI.
			if (missionUIOpen == true && trainingUIOpen == false && extraMissionUiOpen == false)
			{
				QuestMenuUI.CloseUI();
				shuttersUI.CloseShutters();
				missionUIOpen = false;
			}
			else if (missionUIOpen == true && extraMissionUiOpen == true)
			{
				extraMissionsUI.CloseUI();
				shuttersUI.CloseShutters();
				missionUIOpen = false;
				extraMissionUiOpen = false;
			}
			else if (teamUIOpen == true)
			{
				teamReselectUI.CloseUI();
				shuttersUI.CloseShutters();
				teamUIOpen = false;
			}
			else if (missionUIOpen == true && trainingUIOpen == true)
			{
				gameRulesUI.CloseUI();
				shuttersUI.CloseShutters();
				trainingUIOpen = false;
				missionUIOpen = false;
			}
			else if (confirmShowing == true)
			{
				quitConfirmUI.CloseUI();
				shuttersUI.CloseShutters();
				confirmShowing = false;
			}
			else
			{
				// With no menu flagged open, Escape opens the quit confirmation; the next Escape
				// reaches the confirmShowing branch above and closes it.
				confirmShowing = true;
				shuttersUI.OpenShutters();
				quitConfirmUI.OpenUI();
			}		
			
		}
	}
	
	// Use for OSX, since OSX likes to capture the "esc" key to exit fullscreen automatically *yawn*
	public void OnEscapeKey()
	{
			if (confirmShowing == true)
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
