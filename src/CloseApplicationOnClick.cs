/*
 * A click opens the quit confirmation dialog behind shutters, and the click itself does not quit;
 * the application exits only through CloseApplication.
 */
using UnityEngine;

public class CloseApplicationOnClick : MonoBehaviour
{
	public UILabel buttonLbl;
	public bool linkToGamesOnIOS;
	public UIConfirmDialog confirmQuitUI;
	public UIFXShutters shuttersUI;

	// Use this for initialization
	void Start ()
	{
        
    }

	public void OnClick()
	{
		confirmQuitUI.OpenUI();
		shuttersUI.OpenShutters();
	}


	public void CloseApplication()
	{
		Application.Quit();
	}
    
} //end class
