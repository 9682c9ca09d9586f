using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// End-of-battle panel: shows the outcome and the score breakdown, and restores normal time before
/// any button leaves or reloads the scene.
/// </summary>
public class UINGUIGameOverMenu : MonoBehaviour {

	GameObject thisObj;
	public UINGUI guiManager;
	
	//new UI
	public UIMissions	newGameOverUI;
	public TweenAlpha	gameOverTween;
	public GameObject	gameLoseItems;
	public GameObject	gameWinItems;
	public GameObject	gameWinButton;
	public UILabel		lbOutcome;
	public GameObject	scoreObj;
	public UILabel		lbScore;
	public UILabel		lbStats;
	
	void Awake () {
		thisObj=gameObject;	// cache for later usage;
		// reset this panel position
		transform.localPosition=Vector3.zero;
		// Anchors are switched on before the panel is hidden, so they are live when Show
		// reactivates it.
		UIAnchor[] uiAnchors = thisObj.GetComponentsInChildren<UIAnchor>();
		foreach(UIAnchor an in uiAnchors) an.enabled=true;
		Utility.SetActive(thisObj, false); // activate script and children second time make NGUI awake correctly !!!
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void OnNextButton(){
		// timeScale may have been left at 0 by a pause, so it is set back to 1 before the scene
		// changes.
		Time.timeScale=1.0f;
		
		// Both per-slot keys are reset, so reloading the slot puts the player back at camp instead
		// of resuming this battle.
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0);//We always reset this so no weird errors occur with repeating battle from cutscene
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");
		
		// The cast result is only logged when null. SaveInventoryOnExit is still called, so a
		// missing manager still throws here.
		InventoryManager myInventory = (InventoryManager)GameObject.FindGameObjectWithTag("InventoryManager").GetComponent("InventoryManager");
		if(null == myInventory)
		{
			Debug.Log("Error - Iventory Manager is null!");
		}
		myInventory.SaveInventoryOnExit();
		GameControlTB.LoadNextScene();
	}
	
	public void OnLevelCompleteReturnToCamp(){
		Time.timeScale=1.0f;
		
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0);//We always reset this so no weird errors occur with repeating battle from cutscene
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");
		
		InventoryManager myInventory = (InventoryManager)GameObject.FindGameObjectWithTag("InventoryManager").GetComponent("InventoryManager");
		if(null == myInventory)
		{
			Debug.Log("Error - Iventory Manager is null!");
		}
		myInventory.SaveInventoryOnExit();
		GameControlTB.UpdateCompletionAndReturnToCamp();
	}
	
	public void OnMenuButton(){
		Time.timeScale=1.0f;
		UINGUI.instance.uiPauseMenu.enabled=true;
		UINGUI.instance.uiPauseMenu.gameObject.SetActive(true);
		UINGUI.instance.uiPauseMenu.OnMenuButton();
	}
	
	public void OnRestartButton(){
		Time.timeScale=1.0f;
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress", 0); //We always reset this so no weird errors occur with repeating battle from cutscene
		PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Battle Level in Progress", "CampSite");

        // Unused assets are released before the same scene is loaded again, so a restart starts
        // from a fresh copy.
        Resources.UnloadUnusedAssets();
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
	}

	public void OnLootButton(){
		Time.timeScale=1.0f;
		guiManager.OnInvenMenuButton();		// open loot panel
	  	guiManager.ShowLootScreen();
	}

	public void Show(int vicFactionID){
		if( GameControlTB.playerFactionExisted ){
			if(GameControlTB.IsHotSeatMode()){			//hot seat
				if( GameControlTB.IsPlayerFaction(vicFactionID) ){
					lbOutcome.text="Victory!";
				}
				else{
					lbOutcome.text="Defeated";
				}
			}
			else if( GameControlTB.IsPlayerFaction(vicFactionID)){	// player's victory
				lbOutcome.text="Victory";
				// Only the lose items are hidden on a win. The win items keep whatever active
				// state they had.
				gameLoseItems.SetActive(false);
			}
			else{
				lbOutcome.text="Defeat";	// player's loss
				gameLoseItems.SetActive(true);
				gameWinItems.SetActive(false);
			} 
			
		}
		else{
			lbOutcome.text= "Faction " + vicFactionID + " is Victorious!!"; 
		}
		
		Utility.SetActive(thisObj, true);
		if(null!=gameOverTween){
			gameOverTween.PlayForward();
		}
		
		if(null!=newGameOverUI){	//for new UI
			// Shutters open first, then the panel slides in behind them.
			UINGUI.instance.shutters.OpenShutters();	//open shutter first then slide the game over panel
			newGameOverUI.OpenUI();
		}
		
		if(!GameControlTB.IsHotSeatMode() && GameControlTB.playerFactionExisted && GameControlTB.LoadMode()==_GameMode.Normal){
			
			int	spGain=GameControlTB.instance.pointGain;
			int	spWin=GameControlTB.instance.winPointReward;
			// A loss earns no win reward, so every gained point counts as battle points.
			if(!GameControlTB.IsPlayerFaction(vicFactionID)){spWin=0;}
			// Example: gain 150, reward 100 gives 50 from battle plus 100 from winning. With total
			// 1000, the start value is 850.
			int	spAll=spGain-spWin;
	
			int total = GlobalStatsTB.GetPlayerPoint();
			int start = total-spGain;
			
			lbStats.text=spAll+"\n"+spWin+"\n"+start;
			lbScore.text=""+total;
			
		}else{
			// Hot seat, AI-only or non-normal modes have no player score, so the score block is
			// hidden.
			Utility.SetActive(scoreObj, false);
		}
		
		CameraControl.Disable();
	}
	
	public void Hide(){
		if(null!=newGameOverUI){	//for new UI
			UINGUI.instance.shutters.CloseShutters();	//close shutter will hide the game over UI after the closing animation finished
			newGameOverUI.CloseUI();
		}
		
		Utility.SetActive(thisObj, false);
	}
}
