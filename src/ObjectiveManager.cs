/*
 * Sets up and checks a battle's special win and loss objectives. Start writes the objective text
 * into the UINGUI labels and flags the escort, target or key unit. The two check methods compare
 * scene state (tile occupants, HP, round counter, pickup flag) with the chosen objective and
 * return true once it is met. A met win ticks both objective toggles, and a met loss prefixes the
 * loss label that Start wrote, so Start must run first.
 */
using UnityEngine;

public class ObjectiveManager : MonoBehaviour {
	public bool isTutorial = false;
	
	public bool hasSpecialObjective;
	
	/// <summary>
	/// Chosen through lossObj; with none, Start hides the loss row and the loss check returns
	/// false.
	/// </summary>
	public enum _lossCondition
	{
		none,
		escortKilled,
		keyUnitKilled,
		winWithinTimeLimit
	}
	/// <summary>
	/// With none, the label asks for all enemies to be killed, and the win check never reports a
	/// win.
	/// </summary>
	public enum _winObjective
	{
		none,
		killSpecificEnemy,
		escortToTile,
		getToTile,
		survival,
		pickUpItem
		
	}
	
	/// <summary>
	/// When set, Start gives the key unit a stun of 1 as it flags it.
	/// </summary>
	public bool stunKeyUnit;
	
	public _winObjective winObj;
	
	public UnitTB enemyToKill;
	
	public UnitTB escort;
	public Tile exitTile;
	
	public int roundsToSurvive;
	
	public CollectibleTB itemToPickup;
	public _lossCondition lossObj;
	public UnitTB keyUnit;
	public int timeLimit;

	// Use this for initialization
	void Start () {
		// Without a special objective, only the default kill-all text is shown and the loss row is
		// hidden.
		if (hasSpecialObjective){
			if (winObj == _winObjective.escortToTile){
				if (escort != null && exitTile != null && UINGUI.instance.objWinLbl){
					// Uses the hero name, or the unit name when the hero name is empty; the target
					// and the key unit follow the same rule.
					if (escort.heroName != string.Empty){
						UINGUI.instance.objWinLbl.text = escort.heroName + " must reach exit.";
					}
					else{
						UINGUI.instance.objWinLbl.text = escort.unitName + " must reach exit.";
					}
					escort.isEscort = true;
				}
			}	
			else if (winObj == _winObjective.getToTile){
				if (exitTile != null && UINGUI.instance.objWinLbl){
					UINGUI.instance.objWinLbl.text = "Reach the exit safely.";
				}
			}
			else if (winObj == _winObjective.killSpecificEnemy){
				if (enemyToKill != null && UINGUI.instance.objWinLbl){
					if (enemyToKill.heroName != string.Empty){
						UINGUI.instance.objWinLbl.text = enemyToKill.heroName + " must be destroyed.";
					}
					else{
						UINGUI.instance.objWinLbl.text = enemyToKill.unitName + " must be destroyed.";
					}
					enemyToKill.isEnemyToKill = true;
				}
			}
			else if (winObj == _winObjective.pickUpItem){
				if (UINGUI.instance.objWinLbl && itemToPickup != null){
					UINGUI.instance.objWinLbl.text = itemToPickup.name + " must be collected.";
				}
			}
			else if (winObj == _winObjective.survival){
				if (UINGUI.instance.objWinLbl){
					UINGUI.instance.objWinLbl.text = "Survive for " + roundsToSurvive.ToString() + " turns.";
				}
			}
			else {
				if (UINGUI.instance.objWinLbl){
					UINGUI.instance.objWinLbl.text = "Kill all enemies.";
				}
			}
			
			if (lossObj == _lossCondition.escortKilled){
				
			}
			else if (lossObj == _lossCondition.keyUnitKilled){
				if (keyUnit != null && UINGUI.instance.objLossLbl){
					if (keyUnit.heroName != string.Empty){
						UINGUI.instance.objLossLbl.text = keyUnit.heroName + " must survive.";
					}
					else{
						UINGUI.instance.objLossLbl.text = keyUnit.unitName + " must survive.";
					}
					
					if (stunKeyUnit){
						keyUnit.stun = 1;
					}
					keyUnit.isKeyUnit = true;
				}	
				
			}
			else if (lossObj == _lossCondition.winWithinTimeLimit){
				if (UINGUI.instance.objLossLbl){
					UINGUI.instance.objLossLbl.text = "Finish within " + timeLimit.ToString() + " turns.";
				}
			}
			else{
				// With no loss condition, the loss toggle's object is hidden and only the win
				// objective stays visible.
				if (UINGUI.instance.objLossLbl && UINGUI.instance.objLossToggle){
					UINGUI.instance.objLossToggle.gameObject.SetActive(false);
				}
			}
		}
		else{
			UINGUI.instance.objWinLbl.text = "Eliminate all hostiles.";
			UINGUI.instance.objLossToggle.gameObject.SetActive(false);
		}
	}
	
	public bool CheckIfWinConditionMet(){
		if (winObj == _winObjective.escortToTile){
			if (escort != null && exitTile != null){
				// Only this exact escort unit on the exit tile counts; any other unit standing
				// there does not.
				if (exitTile.unit == escort){
					UINGUI.instance.objWinToggle.value = true;
					// The loss toggle is ticked as well, which marks the loss objective as avoided
					// on a win.
					UINGUI.instance.objLossToggle.value = true;
					return true;
				}	
			}
			else{
				Debug.Log("Error - No escort unit or exit tile assigned");
			}
		}
		
		else if (winObj == _winObjective.getToTile){
			if (exitTile != null){
				// Any unit of the player's faction on the exit tile wins.
				if (exitTile.unit != null && exitTile.unit.factionID == GameControlTB.GetPlayerFactionID()){
					UINGUI.instance.objWinToggle.value = true;
					UINGUI.instance.objLossToggle.value = true;
					return true;
				}		
			}
			else{
				Debug.Log("Error - No Exit Tile Defined");
			}
		}
		else if (winObj == _winObjective.killSpecificEnemy){
			if (enemyToKill != null){
				// HP at or below zero counts as destroyed.
				if (enemyToKill.HP <= 0){
					UINGUI.instance.objWinToggle.value = true;
					UINGUI.instance.objLossToggle.value = true;
					return true;
				}		
			}
			else{
				Debug.Log("Error - target enemy to kill not assigned");
			}
		}
		else if (winObj == _winObjective.pickUpItem){
			if (GameControlTB.instance.objectiveItemPickedUp){
					UINGUI.instance.objWinToggle.value = true;
					UINGUI.instance.objLossToggle.value = true;
				return true;
			}
		}
		else if (winObj == _winObjective.survival){
			// Example: with roundsToSurvive 5, the check first succeeds when roundCounter reaches
			// 5.
			if (GameControlTB.roundCounter >= roundsToSurvive){
				UINGUI.instance.objWinToggle.value = true;
				UINGUI.instance.objLossToggle.value = true;
				return true;
			}
		}
		return false;
	}
	
	public bool CheckIfLossConditionMet(){
		// A missing escort or key unit counts as a loss at once, while the win check only logs a
		// missing reference.
		if (lossObj == _lossCondition.escortKilled){
			if (escort != null){
				if (escort.HP <= 0){
					// Prepends to the label text set in Start instead of replacing it.
					UINGUI.instance.objLossLbl.text = "FAILED - " + UINGUI.instance.objLossLbl.text;
					return true;
				}	
			}
			else{
				return true;
			}
			
		}
		else if (lossObj == _lossCondition.keyUnitKilled){
			if (keyUnit != null){
				if (keyUnit.HP <= 0){
					UINGUI.instance.objLossLbl.text = "FAILED - " + UINGUI.instance.objLossLbl.text;
					return true;	
				}
			}
			else{
				return true;
			}
		}
		else if (lossObj == _lossCondition.winWithinTimeLimit){
			if (GameControlTB.roundCounter >= timeLimit){
				// Example: with timeLimit 10, the loss comes when roundCounter reaches 10, and the
				// label reads "FAILED - Finish within 10 turns."
				UINGUI.instance.objLossLbl.text = "FAILED - " + UINGUI.instance.objLossLbl.text;
				return true;	
			}
		}
		return false;
	}
	
	/// <summary>
	/// Restarts both tweens from the beginning, so every call replays the slide and the fade.
	/// </summary>
	public void DisplayWinLossObjectives(){
		UINGUI.instance.objectiveScreen.SetActive(true);
		UINGUI.instance.objectivePosTween.ResetToBeginning();
		UINGUI.instance.objectivePosTween.PlayForward();
		UINGUI.instance.objectiveAlphaTween.ResetToBeginning();
		UINGUI.instance.objectiveAlphaTween.PlayForward();
	}
	
	public void UpdateWinLossObjectives(){
		
	}
}
