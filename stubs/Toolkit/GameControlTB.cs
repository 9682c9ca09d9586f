// Stand-in for the turn-based toolkit the game modified, not the real toolkit: settings, turn and battle events; the game's own members have real behaviour.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameControlTB : MonoBehaviour {

	public delegate void BattleStartHandler();
	public delegate void NextTurnHandler();
	public delegate void BattleEndHandler(int vicFactionID);
	public static event BattleStartHandler onBattleStartE;
	public static event NextTurnHandler onNextTurnE;
	public static event BattleEndHandler onBattleEndE;

	public static GameControlTB instance;
	public static int roundCounter;
	public static bool playerFactionExisted;

	public int playerFactionID=0;
	public _TurnMode turnMode;
	public _MoveOrder moveOrder;
	public _LoadMode loadMode;
	public _AttackAPCostRule attackAPCostRule;
	public _MovementAPCostRule movementAPCostRule;
	public bool enableCover;
	public float exposedCritBonus;
	public bool enableCounterAttack=true;
	public bool allowRangedCounterAttacks;
	public bool enableFogOfWar;
	public bool fullAPOnStart=true;
	public bool enableUnitPlacement;
	public int winPointReward;
	public int pointGain;
	public string nextScene="";

	public PatrolManager patrolManager;
	public bool battleLoadedFromSave;
	public bool objectiveItemPickedUp;
	public bool allHostilesDestroyed;

	bool battleStarted, battleEnded, paused;
	int turnIndex;
	float timeScaleBeforePause=1f;

	void Awake () {
		instance=this;
		roundCounter=0;
	}

	void OnEnable () { UnitTB.onUnitDestroyedE+=OnUnitDestroyed; }
	void OnDisable () { UnitTB.onUnitDestroyedE-=OnUnitDestroyed; }

	// Without unit placement the battle starts on the first frame, once every Start has run;
	// with it, the placement screen's start button calls StartBattle.
	void Update () {
		if(!battleStarted && !enableUnitPlacement) StartBattle();
	}

	public static void StartBattle () {
		if(instance==null || instance.battleStarted) return;
		instance.battleStarted=true;
		playerFactionExisted=UnitControl.GetAllUnitsOfFaction(GetPlayerFactionID()).Count>0;
		if(onBattleStartE!=null) onBattleStartE();
		// A resumed battle keeps the round InGameSaveManager restored.
		if(roundCounter<1) roundCounter=1;
		instance.turnIndex=0;
		instance.BeginRound();
	}

	// The HUD's end-turn button. The player's turn end autosaves; the last faction's starts a new round.
	public static void OnEndTurn () {
		if(instance==null || !instance.battleStarted || instance.battleEnded) return;
		if(IsPlayerTurn()) instance.AutoSave();
		instance.turnIndex++;
		if(instance.turnIndex>=Factions().Count){
			instance.turnIndex=0;
			roundCounter++;
			instance.BeginRound();
		}
		else instance.BeginTurn();
	}

	// The per-round checks of the project, then the first faction's turn.
	void BeginRound () {
		if(patrolManager!=null) patrolManager.CheckPatrol();
		foreach(LeverManager lever in FindObjectsOfType<LeverManager>()) lever.CheckLeverStatus();
		ObjectiveManager objectives=UINGUI.instance!=null && UINGUI.instance.objectMgr!=null ? UINGUI.instance.objectMgr : FindObjectOfType<ObjectiveManager>();
		if(objectives!=null && objectives.hasSpecialObjective){
			if(objectives.CheckIfWinConditionMet()) EndBattle(playerFactionID);
			else if(objectives.CheckIfLossConditionMet()) EndBattle(OtherFactionID());
		}
		CheckFactionsLeft(null);
		if(!battleEnded) BeginTurn();
	}

	// Resets the units of the faction whose turn begins; no AI here, so a turn not the player's passes a frame later.
	void BeginTurn () {
		foreach(UnitTB unit in UnitControl.GetAllUnitsOfFaction(CurrentFactionID())){
			unit.moved=false;
			unit.attacked=false;
			unit.attackRemain=unit.attackPerTurn;
			unit.counterAttackRemain=unit.counterPerTurn;
			if(fullAPOnStart) unit.AP=unit.fullAP;
			else unit.AP=Mathf.Min(unit.fullAP, unit.AP+Mathf.RoundToInt(Random.Range(unit.APGainMin, unit.APGainMax)));
		}
		if(onNextTurnE!=null) onNextTurnE();
		if(!IsPlayerTurn()) StartCoroutine(PassTurn());
	}

	IEnumerator PassTurn () {
		int round=roundCounter, turn=turnIndex;
		yield return null;
		if(round==roundCounter && turn==turnIndex) OnEndTurn();
	}

	int CurrentFactionID () {
		List<Faction> factions=Factions();
		return turnIndex<factions.Count ? factions[turnIndex].factionID : playerFactionID;
	}

	static List<Faction> Factions () {
		return UnitControl.instance!=null ? UnitControl.instance.allFactionList : new List<Faction>();
	}

	int OtherFactionID () {
		foreach(Faction faction in Factions()){
			if(faction.factionID!=playerFactionID) return faction.factionID;
		}
		return playerFactionID+1;
	}

	void OnUnitDestroyed (UnitTB unit) {
		if(battleStarted) CheckFactionsLeft(unit);
	}

	// The toolkit's own rule: the battle ends when the player's side or all of its hostiles have no units left.
	void CheckFactionsLeft (UnitTB destroyed) {
		if(battleEnded) return;
		int players=0, hostiles=0;
		foreach(UnitTB unit in UnitControl.GetAllUnit()){
			if(unit==null || unit==destroyed || unit.HP<=0) continue;
			if(unit.factionID==playerFactionID) players++;
			else hostiles++;
		}
		allHostilesDestroyed=hostiles==0;
		if(players==0 && playerFactionExisted) EndBattle(OtherFactionID());
		else if(hostiles==0) EndBattle(playerFactionID);
	}

	void EndBattle (int vicFactionID) {
		battleEnded=true;
		if(vicFactionID==playerFactionID) pointGain+=winPointReward;
		GlobalStatsTB.playerPoint+=pointGain;
		if(onBattleEndE!=null) onBattleEndE(vicFactionID);
	}

	// SaveFreqMod (options slider, 0.5 "Every 3rd Turn" until saved): 0 never, .25 every 4th, .5 every 3rd, .75 every 2nd, 1 every turn.
	void AutoSave () {
		float freq=PlayerPrefs.GetString("SaveFreqModText")==string.Empty ? 0.5f : PlayerPrefs.GetFloat("SaveFreqMod");
		int step=Mathf.Min(4, Mathf.RoundToInt(freq*4));
		InGameSaveManager saveMgr=UINGUI.instance!=null ? UINGUI.instance.saveMgr : null;
		if(step<=0 || saveMgr==null || roundCounter%(5-step)!=0) return;
		saveMgr.SaveBattleInProgress();
		string slot="Slot "+PlayerPrefs.GetInt("ActiveSlot");
		PlayerPrefs.SetInt(slot+" Is Battle in Progress", 1);
		PlayerPrefs.SetString(slot+" Battle Level in Progress", SceneManager.GetActiveScene().name);
		PlayerPrefs.Save();
	}

	// After a campaign level: the completion recorded, then nextScene (or camp).
	public static void LoadNextScene () {
		RecordCompletion(FindObjectOfType<ProgressManager>());
		string next=instance!=null ? instance.nextScene : "";
		LeaveTo(string.IsNullOrEmpty(next) ? CampScene() : next);
	}

	// After a bonus level, or a campaign level left for the camp: the completion recorded, then the camp.
	public static void UpdateCompletionAndReturnToCamp () {
		RecordCompletion(FindObjectOfType<ProgressManager>());
		LeaveTo(CampScene());
	}

	// A campaign level's progress goes through ProgressManager, and its quest stays in progress (ResumeLastLevel)
	// until its last level. A numbered bonus level unlocks the levels up to the next one; any other completion one more.
	static void RecordCompletion (ProgressManager progress) {
		string slot="Slot "+PlayerPrefs.GetInt("ActiveSlot");
		if(progress!=null && !progress.isBonusLevel){
			progress.UpdateLevelProgress();
			progress.OverrideNextLevel();
			PlayerPrefs.SetString(slot+" Quest In Progress", progress.isFinalQuestLevel ? "false" : "true");
		}
		int available=Mathf.Max(1, PlayerPrefs.GetInt(slot+" CampaignLevelsAvailable"));
		if(progress!=null && progress.isBonusLevel && progress.bonusNum>0){
			PlayerPrefs.SetString(slot+" Extra Mission "+progress.bonusNum+" Completed", "true");
			available=Mathf.Max(available, progress.bonusNum+1);
		}
		else available++;
		PlayerPrefs.SetInt(slot+" CampaignLevelsAvailable", available);
	}

	static string CampScene () {
		return SceneManager.GetActiveScene().name.Contains("PD-") ? "PD-CampSite" : "CampSite";
	}

	static void LeaveTo (string level) {
		PlayerPrefs.SetString("LevelToLoad", level);
		PlayerPrefs.Save();
		Resources.UnloadUnusedAssets();
		SceneManager.LoadSceneAsync("Loading Scene");
	}

	public void ShowGlobalMessage (string msg) { UINGUI.DisplayMessage(msg); }

	// True when the game is now paused.
	public static bool TogglePause () {
		if(instance==null) return false;
		instance.paused=!instance.paused;
		if(instance.paused){
			instance.timeScaleBeforePause=Time.timeScale;
			Time.timeScale=0;
		}
		else Time.timeScale=instance.timeScaleBeforePause;
		return instance.paused;
	}

	public static int GetPlayerFactionID () { return instance!=null ? instance.playerFactionID : 0; }
	public static bool IsPlayerFaction (int id) { return id==GetPlayerFactionID(); }
	public static bool IsPlayerTurn () { return instance==null || !instance.battleStarted || instance.CurrentFactionID()==GetPlayerFactionID(); }
	public static bool IsHotSeatMode () { return false; }
	public static bool IsActionInProgress () { return false; }
	public static _GameMode LoadMode () { return _GameMode.Normal; }
	public static _TurnMode GetTurnMode () { return instance.turnMode; }
	public static _MoveOrder GetMoveOrder () { return instance.moveOrder; }
	public static _AttackAPCostRule AttackAPCostRule () { return instance.attackAPCostRule; }
	public static _MovementAPCostRule MovementAPCostRule () { return instance.movementAPCostRule; }
	public static bool EnableCover () { return instance!=null && instance.enableCover; }
	public static float GetExposedCritBonus () { return instance!=null ? instance.exposedCritBonus : 0; }
	public static bool IsCounterAttackEnabled () { return instance!=null && instance.enableCounterAttack; }
}
