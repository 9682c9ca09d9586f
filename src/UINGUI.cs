using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Battle HUD hub: holds the managers and menus of the battle scene (wired in the scene), shows
/// messages and the battle log, and opens the menus for the buttons and the battle events.
/// </summary>
public class UINGUI : MonoBehaviour {
	
	public static UINGUI instance;
	
	//managers reached through the hub
	public InventoryManager invManager;
	public XPManager xpManager;
	public MercManager mercMgr;
	public ObjectiveManager objectMgr;
	public InGameSaveManager saveMgr;
	public FactionSwitcher factionSwitcher;
	public AudioMixerManager aMixMgr;
	public List<CollectibleTB> collectableList=new List<CollectibleTB>();
	
	//menus
	public UINGUIHUD uiHUD;
	public UINGUIOverlay overlay;
	public UINGUIPauseMenu uiPauseMenu;
	public UINGUIPerkMenu uiPerkMenu;
	public UINGUIUnitInfo uiUnitInfo;
	public UINGUIInvMenu uiInvMenu;
	public UINGUIGameOverMenu uiGameOverMenu;
	public UINGUIUnitPlacement uiUnitPlacement;
	public LootScreen lootScreen;
	public UIFXShutters shutters;
	
	public bool enablePerkMenu=true;
	public UILabel perkPointNum;
	
	//messages and battle log
	public UILabel lbMessage;
	public UILabel lbHUDMessage;
	public float messageDuration=3f;
	private float messageTimer;
	private float hudMessageTimer;
	
	public UILabel lbLog;
	public int logLength=6;
	private List<string> logLines=new List<string>();
	
	//summary of the selected player unit
	public UnitTB selectedPlayerUnit;
	public UISprite spUnitIcon;
	public UILabel lbUnitName;
	public UILabel lbUnitHP;
	public UILabel lbUnitAP;
	
	public GameObject undoMoveButton;
	public GameObject enemyStatButton;
	public float zoomOutDistance=20f;
	
	public GameObject fastForwardButton;
	public UITweener fastForwardTween;
	
	//objectives
	public GameObject objectiveScreen;
	public UILabel objWinLbl;
	public UILabel objLossLbl;
	public UIToggle objWinToggle;
	public UIToggle objLossToggle;
	public TweenPosition objectivePosTween;
	public TweenAlpha objectiveAlphaTween;
	
	//abilities affordable after the hovered move
	public GameObject abilMoveScreenObj;
	public TweenAlpha abilMoveEffectTweenAL;
	public TweenPosition abilMoveEffectTweenPos;
	public UISprite abilIcon0;
	public UISprite abilIcon1;
	public UISprite abilIcon2;
	public UISprite abilIcon3;
	public UISprite abilIcon4;
	public UISprite abilIcon5;
	public UISprite abilIcon6;
	public UISprite abilIcon7;
	public UISprite abilIcon8;
	
	//per-unit highlights lit while an item that unit can wear is held
	public GameObject[] usableHighlights=new GameObject[6];
	
	[HideInInspector]
	public bool inventoryEquipped2=false;
	
	void Awake () {
		instance=this;
	}
	
	void OnEnable () {
		GameControlTB.onBattleStartE+=OnBattleStart;
		GameControlTB.onBattleEndE+=OnBattleEnd;
		UnitTB.onUnitSelectedE+=OnUnitSelected;
	}
	
	void OnDisable () {
		GameControlTB.onBattleStartE-=OnBattleStart;
		GameControlTB.onBattleEndE-=OnBattleEnd;
		UnitTB.onUnitSelectedE-=OnUnitSelected;
	}
	
	void Update () {
		// Unscaled time, so a message shown while paused still clears.
		if(messageTimer>0){
			messageTimer-=Time.unscaledDeltaTime;
			if(messageTimer<=0 && lbMessage!=null) lbMessage.text="";
		}
		if(hudMessageTimer>0){
			hudMessageTimer-=Time.unscaledDeltaTime;
			if(hudMessageTimer<=0 && lbHUDMessage!=null) lbHUDMessage.text="";
		}
	}
	
	void OnBattleStart () {
		SoldavikShowHUD();
	}
	
	void OnBattleEnd (int vicFactionID) {
		if(uiGameOverMenu!=null) uiGameOverMenu.Show(vicFactionID);
		// The XP screen adds the win reward, so XP is only given for a player's victory.
		if(xpManager!=null && GameControlTB.IsPlayerFaction(vicFactionID)) xpManager.RewardXP();
	}
	
	void OnUnitSelected (UnitTB unit) {
		if(unit.factionID==GameControlTB.GetPlayerFactionID()) RefreshPlayerUnitHUDSummary(unit);
	}
	
	public static void DisplayMessage (string msg) {
		Debug.Log(msg);
		if(instance==null || instance.lbMessage==null) return;
		instance.lbMessage.text=msg;
		instance.messageTimer=instance.messageDuration;
	}
	
	public void DisplayHUDMessage (string msg) {
		Debug.Log(msg);
		if(lbHUDMessage==null) return;
		lbHUDMessage.text=msg;
		hudMessageTimer=messageDuration;
	}
	
	/// <summary>
	/// Adds a line to the battle log; only the last logLength lines are kept.
	/// </summary>
	public void AddLogMessage (string msg) {
		logLines.Add(msg);
		if(logLines.Count>logLength) logLines.RemoveAt(0);
		if(lbLog!=null) lbLog.text=string.Join("\n", logLines.ToArray());
	}
	
	public static void OnPause () {
		if(instance!=null && instance.uiPauseMenu!=null) instance.uiPauseMenu.Show();
	}
	
	public static void OnResume () {
		if(instance!=null && instance.uiPauseMenu!=null) instance.uiPauseMenu.Hide();
	}
	
	public static bool EnablePerkButton () {
		return instance!=null && instance.enablePerkMenu && PerkManagerTB.instance!=null;
	}
	
	public void OnInvenMenuButton () {
		if(uiInvMenu.isOn) uiInvMenu.Hide();
		else uiInvMenu.Show();
	}
	
	public void ShowLootScreen () {
		lootScreen.Show();
	}
	
	public void ShowSelectedPlayerUnitInfo () {
		if(selectedPlayerUnit!=null) uiUnitInfo.Show(selectedPlayerUnit);
	}
	
	public void SoldavikShowHUD () {
		if(uiHUD!=null) uiHUD.Show();
	}
	
	/// <summary>
	/// Picks the player unit to summarise: the selected unit if it is the player's, else the first
	/// living unit of the player's faction.
	/// </summary>
	public void RefreshPlayerUnitHUDSummaryAuto () {
		int playerID=GameControlTB.GetPlayerFactionID();
		UnitTB unit=UnitControl.selectedUnit;
		if(unit==null || unit.factionID!=playerID){
			unit=null;
			foreach(UnitTB u in UnitControl.GetAllUnitsOfFaction(playerID)){
				if(u.HP>0){ unit=u; break; }
			}
		}
		if(unit!=null) RefreshPlayerUnitHUDSummary(unit);
	}
	
	void RefreshPlayerUnitHUDSummary (UnitTB unit) {
		selectedPlayerUnit=unit;
		if(spUnitIcon!=null) spUnitIcon.spriteName=unit.iconName;
		if(lbUnitName!=null) lbUnitName.text=unit.heroName!=null && unit.heroName!="" ? unit.heroName : unit.unitName;
		if(lbUnitHP!=null) lbUnitHP.text=unit.HP+"/"+unit.fullHP;
		if(lbUnitAP!=null) lbUnitAP.text=unit.AP+"/"+unit.fullAP;
	}
	
	public void HideUndoMoveButton () {
		if(undoMoveButton!=null) undoMoveButton.SetActive(false);
	}
	
	public void HideEnemyStatButton () {
		if(enemyStatButton!=null) enemyStatButton.SetActive(false);
	}
	
	/// <summary>
	/// Pulls the battle camera back along its view line to zoomOutDistance from the point the
	/// camera rig centres on.
	/// </summary>
	public void CameraZoomOut () {
		Camera cam=CameraControl.GetActiveCamera();
		if(cam==null || CameraControl.instance==null) return;
		cam.transform.position=CameraControl.instance.transform.position-cam.transform.forward*zoomOutDistance;
	}
	
	public void ToggleUsableHighlight0 (bool on) { ToggleUsableHighlight(0, on); }
	public void ToggleUsableHighlight1 (bool on) { ToggleUsableHighlight(1, on); }
	public void ToggleUsableHighlight2 (bool on) { ToggleUsableHighlight(2, on); }
	public void ToggleUsableHighlight3 (bool on) { ToggleUsableHighlight(3, on); }
	public void ToggleUsableHighlight4 (bool on) { ToggleUsableHighlight(4, on); }
	public void ToggleUsableHighlight5 (bool on) { ToggleUsableHighlight(5, on); }
	
	void ToggleUsableHighlight (int id, bool on) {
		if(id<usableHighlights.Length && usableHighlights[id]!=null) usableHighlights[id].SetActive(on);
	}
}
