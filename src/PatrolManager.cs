/*
 * Brings reinforcement patrols into a battle at up to four entry tiles. CheckPatrol ignores its
 * first call, counts down an optional arrival delay and then starts RollForPatrol. That coroutine
 * rolls against chanceOfPatrol, shifts courage across all units, plays the door opening, spawns
 * random patrolMembers prototypes on free entry tiles and closes the door. maxPatrolsToAppear caps
 * how many patrols arrive. Faction 0 is treated as the player's side for messages, voice lines and
 * visibility.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PatrolManager : MonoBehaviour {
	public List<UnitTB> patrolMembers = new List<UnitTB>();
	public Animation doorAnimation;
	
	public Tile entryTile1;
	public Tile entryTile2;
	public Tile entryTile3;
	public Tile entryTile4;
	
	public bool delayArrival;
	public int arrivalTurn;
	/// <summary>
	/// Counted out of 10: a roll from 1 to 10 passes when it is at or below this value, so 3 gives
	/// a 30% chance per roll.
	/// </summary>
	public int chanceOfPatrol;
	public int maxPatrolsToAppear;
	public int patrolFactionID;

	
	public bool allowAlliedPatrols;
	public bool roundOne = true;
	public bool unitsArrivedThisTurn; //This flag is turned on immediately on new patrol arrival. The process around triggering and subsequent animations takes place over a number of frames
										//this flag allows the ai manager to wait for patrols to be ready for action
	// Use this for initialization
	void Start () {
		// Without allied patrols, the faction is forced to 1, which overrides any Inspector value.
		if (!allowAlliedPatrols){
			patrolFactionID = 1;
		}
	}
	
	public void CheckPatrol(){
		Faction pFaction = UnitControl.GetFaction(patrolFactionID);
		if (pFaction == null){//no patrol faction exists!
			maxPatrolsToAppear = 0;
		}
		int existing = 0;
		foreach(UnitTB uTB in UnitControl.GetAllUnit()){
			if (uTB.factionID == patrolFactionID){
				existing++;
			}
		}
		// Patrols can arrive only while the patrol faction exists and still has at least one unit.
		if (existing == 0){
				maxPatrolsToAppear = 0;
		}
		
		
		if (!roundOne){
			if (delayArrival){
				// Example: with the delay on and arrivalTurn 2, the next call leaves 1 and does
				// not roll; the call after that reaches 0, clears the delay and rolls in the same
				// call.
				arrivalTurn--;
				// The delay counts down once per call and stops at zero, or below it when a resumed
				// battle restored an arrival turn already reached.
				if (arrivalTurn <= 0){
					delayArrival = false;
				}
			}
			if (!delayArrival){
				StartCoroutine(RollForPatrol());
			}
		}
		// This flag is cleared after the checks, so the first call only arms the later ones.
		roundOne = false;
	}
	
	IEnumerator RollForPatrol(){
		yield return null;
		// The int overload excludes 11, so the roll runs from 1 to 10.
		int patrolRoll = Random.Range(1,11);
		if (patrolRoll <= chanceOfPatrol && GameControlTB.instance.allHostilesDestroyed == false){
			if (maxPatrolsToAppear > 0){
				unitsArrivedThisTurn = true;
				foreach(UnitTB uTB in UnitControl.GetAllUnit()){
					if (uTB != null){
						if (uTB.factionID == patrolFactionID){
							// Patrol-faction units gain up to 0.25 courage and every other unit
							// loses up to 0.25.
							uTB.BoostCourage(Random.Range(0f,0.25f));
						}
						else{
							uTB.ReduceCourage(Random.Range(0f,0.25f));
						}
					}
				}
				if (patrolFactionID != 0){
					UINGUI.instance.DisplayHUDMessage("Enemies Have Appeared!");
					
					int randPlayerUnit = Random.Range(0,UnitControl.GetAllUnitsOfFaction(0).Count);
					// Guards against an empty player faction: with no units the range returns 0,
					// which fails this test.
					if (randPlayerUnit < UnitControl.GetAllUnitsOfFaction(0).Count){
						UnitControl.GetAllUnitsOfFaction(0)[randPlayerUnit].audioTB.playEnemiesArrived();
					}
				}
				else{
					UINGUI.instance.DisplayHUDMessage("Allies Have Arrived!");
				}
				if (doorAnimation != null){
					doorAnimation.PlayQueued("in-open-slowly", QueueMode.PlayNow);
					// Spawning waits for the opening clip plus 0.2 seconds.
					yield return new WaitForSeconds(doorAnimation.GetClip("in-open-slowly").length + 0.2f);
				}
				// A tile spawns a unit only if it is assigned and empty. Tiles 2 to 4 also need
				// more prototypes than their index, so three members fill tiles 1 to 3 at most.
				// Prototypes are picked at random and can repeat.
				if (entryTile1 != null && entryTile1.unit == null){
					UnitControl.InsertUnit(patrolMembers[Random.Range(0,patrolMembers.Count)],entryTile1,patrolFactionID,0);
					// The unit is registered in the hostile tile list and in the all-units list,
					// so later unit loops include it.
					GridManager.hostileList.Add(entryTile1);
					entryTile1.unit.SetSpawnInGameFlag(true);
					UnitControl.GetAllUnit().Add(entryTile1.unit);
					entryTile1.unit.heroName = string.Empty;
					entryTile1.unit.AssignUnitIndicatorColour();
					UpdateVisibility(entryTile1);
					Instantiate(Resources.Load("InstantiatedEffects/SummonEffect"),entryTile1.pos, Quaternion.identity);
					entryTile1.unit.AdjustStatsForDifficulty();
					// HP and AP are set after the difficulty step, so the unit starts at the full
					// values that step leaves.
					entryTile1.unit.HP = entryTile1.unit.fullHP;
					entryTile1.unit.AP = entryTile1.unit.fullAP;
				}
				if (entryTile2 != null &&entryTile2.unit == null && patrolMembers.Count > 1){
					UnitControl.InsertUnit(patrolMembers[Random.Range(0,patrolMembers.Count)],entryTile2,patrolFactionID,0);
					GridManager.hostileList.Add(entryTile2);
					entryTile2.unit.SetSpawnInGameFlag(true);
					UnitControl.GetAllUnit().Add(entryTile2.unit);
					entryTile2.unit.heroName = string.Empty;
					entryTile2.unit.AssignUnitIndicatorColour();
					UpdateVisibility(entryTile2);
					Instantiate(Resources.Load("InstantiatedEffects/SummonEffect"),entryTile2.pos, Quaternion.identity);
					entryTile2.unit.AdjustStatsForDifficulty();
					entryTile2.unit.HP = entryTile2.unit.fullHP;
					entryTile2.unit.AP = entryTile2.unit.fullAP;
				}
				if (entryTile3 != null &&entryTile3.unit == null && patrolMembers.Count > 2){
					UnitControl.InsertUnit(patrolMembers[Random.Range(0,patrolMembers.Count)],entryTile3,patrolFactionID,0);
					GridManager.hostileList.Add(entryTile3);
					entryTile3.unit.SetSpawnInGameFlag(true);
					UnitControl.GetAllUnit().Add(entryTile3.unit);
					entryTile3.unit.heroName = string.Empty;
					entryTile3.unit.AssignUnitIndicatorColour();
					UpdateVisibility(entryTile3);
					Instantiate(Resources.Load("InstantiatedEffects/SummonEffect"),entryTile3.pos, Quaternion.identity);
					entryTile3.unit.AdjustStatsForDifficulty();
					entryTile3.unit.HP = entryTile3.unit.fullHP;
					entryTile3.unit.AP = entryTile3.unit.fullAP;
				}
				if (entryTile4 != null &&entryTile4.unit == null && patrolMembers.Count > 3){
					UnitControl.InsertUnit(patrolMembers[Random.Range(0,patrolMembers.Count)],entryTile4,patrolFactionID,0);
					GridManager.hostileList.Add(entryTile4);
					entryTile4.unit.SetSpawnInGameFlag(true);
					UnitControl.GetAllUnit().Add(entryTile4.unit);	
					entryTile4.unit.heroName = string.Empty;
					entryTile4.unit.AssignUnitIndicatorColour();		
					UpdateVisibility(entryTile4);
					Instantiate(Resources.Load("InstantiatedEffects/SummonEffect"),entryTile4.pos, Quaternion.identity);
					entryTile4.unit.AdjustStatsForDifficulty();
					entryTile4.unit.HP = entryTile4.unit.fullHP;
					entryTile4.unit.AP = entryTile4.unit.fullAP;
				}
				if (doorAnimation != null){
					doorAnimation.PlayQueued("in-close", QueueMode.PlayNow);
					doorAnimation.PlayQueued("idle", QueueMode.CompleteOthers);
				}

				
				
				// One patrol is used up per arrival, however many units it placed.
				maxPatrolsToAppear--;
			}
			// Runs whenever the roll passes with hostiles left, even when the cap is used up.
			if (UINGUI.instance.overlay.showUnitOverlay == false){
				foreach(UnitOverlay unitOv in UINGUI.instance.overlay.unitOverlays){
					unitOv.rootObj.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Makes the new unit visible if any faction-0 unit has line of sight to its tile; it never
	/// hides the unit.
	/// </summary>
	public void UpdateUnitVisibility(UnitTB newUnit){
		foreach(UnitTB unitTB in UnitControl.GetAllUnitsOfFaction(0)){
			
			if (GridManager.IsInLOS(unitTB.occupiedTile.pos,newUnit.occupiedTile.pos)){
				newUnit.SetToVisible();
			}
			
		}
	}
	/// <summary>
	/// Has each faction-0 unit rerun its visibility test after a spawn.
	/// </summary>
	public void UpdateVisibility(Tile entryTile){
		foreach(UnitTB unitTB in UnitControl.GetAllUnitsOfFaction(0)){
			
			unitTB.SoldavikTestForVisible();
			
		}
	}
}
