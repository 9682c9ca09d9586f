/*
 * Runs the battle HUD: it shows and hides its panel, slides the HUD tweens in on the player's turn
 * and out on other turns, and gates the end-turn action. Pressing end turn first scans the
 * player's faction for a living, unstunned unit that can still afford an attack. If one is found,
 * a confirmation dialog opens and that unit is remembered, so cancelling can move the camera to it
 * and select its tile. Guard can be applied to every eligible player unit at once. Turn and
 * battle-end events are subscribed while the component is enabled and released when it is
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class UINGUIHUD : MonoBehaviour {
    public GameObject playerControlObj; //Inserted to change player color in UI


    /// <summary>
    /// Set by OnNewEndTurnPress to the first unit found with enough AP to attack, or to null when
    /// the turn really ends; OnCancelEndTurn reads it.
    /// </summary>
    public UnitTB unUsedAPUnit;

    GameObject thisObj;

    public GameObject buttonPerk;
    public TweenPosition[] hudTweens;
    /// <summary>
    /// Becomes true on the first player turn handled in _OnNextTurn; on later player turns the
    /// tween delays are zeroed before playing forward.
    /// </summary>
    public bool firstTimePlayed=false;

    public UIConfirmDialog endTurnConfirmUI;

    public TweenPosition infoBoxTween;

    public SpeedUpTimeFrame speedMgr;

    void Awake () {
		thisObj=gameObject;	// cache for later usage;
		// reset this panel position
		transform.localPosition=Vector3.zero;
		// The panel starts hidden until Show activates it.
		Utility.SetActive(thisObj, false);
	}

    void Start () {
    }

    public void MakeP1UnitsOnGuard()
    {
        Debug.Log("Guard Called");
        foreach (UnitTB u in UnitControl.GetAllUnitsOfFaction(GameControlTB.GetPlayerFactionID()))
        {
            // Only living units that pass CheckUnitForGuard are guarded, and GetGuardIndex
            // supplies the index used for the ability, its cost, the animation and the effect.
            if (u.HP > 0 && CheckUnitForGuard(u) == true)
            {
                int guardIndex = GetGuardIndex(u);
                if (guardIndex != -1)
                {
                    u.ApplyAbility(u.unitAbilityList[guardIndex]);                     
                    // AP drops by the ability cost without going below zero, e.g. AP 3 and cost 2
                    // leaves 1.
                    u.AP = Mathf.Max(0, (u.AP - u.unitAbilityList[guardIndex].cost));
                    u.GetAnimationTB().PlayMechAbility(guardIndex);

                    Instantiate(u.unitAbilityList[guardIndex].effectUse, u.occupiedTile.pos, u.unitAbilityList[guardIndex].effectUse.transform.rotation);

                    new EffectOverlay(u.thisT.position + new Vector3(0f, 0.5f, 0f), "Guard", new Color(0.6f, 1f, 0f, 1f));
                }
            }
        }
        
    }

    /// <summary>
    /// Returns the index of the first ability named "Guard", or -1 when the unit has none.
    /// </summary>
    public int GetGuardIndex(UnitTB unit)
    {
        for (int i = 0; i < unit.unitAbilityList.Count; i++)
        {
            if (unit.unitAbilityList[i].name == "Guard")
            {
                return i;
            }
        }
        return (-1);
    }

    /// <summary>
    /// True when some Guard ability is affordable and the unit is neither stunned nor
    /// ability-disabled, but false whenever a Guard effect is already active, so a unit that is
    /// already guarding is skipped.
    /// </summary>
    public bool CheckUnitForGuard(UnitTB unit)
    {
        bool canGuard = false;
        for (int i = 0; i < unit.unitAbilityList.Count; i++)
        {
            if (unit.unitAbilityList[i].name == "Guard" && unit.AP >= unit.unitAbilityList[i].cost && !unit.IsStunned() && unit.abilityDisabled <= 0)
            {
                canGuard = true;
            }
        }
        for (int i = 0; i < unit.activeUnitAbilityEffectList.Count; i++)
        {
            if (unit.activeUnitAbilityEffectList[i].name == "Guard")
            {
                canGuard = false;
            }
        }
        return canGuard;
    }

    void OnEnable () {
		GameControlTB.onNextTurnE+=OnNextTurn;
		
		GameControlTB.onBattleEndE+=OnBattleEnd;
		
	}
	
	void OnDisable () {
		GameControlTB.onNextTurnE-=OnNextTurn;
		GameControlTB.onBattleEndE-=OnBattleEnd;
	}
	
	void OnNextTurn(){
		StartCoroutine( _OnNextTurn() );
	}
	
	IEnumerator _OnNextTurn(){
		
		// Waits one frame before reading the turn state.
		yield return null;
		
		if(GameControlTB.GetTurnMode()==_TurnMode.SingleUnitPerTurn){
			// In single-unit-per-turn mode the HUD only animates once a unit is selected.
			while(UnitControl.selectedUnit==null){	//wait for unit selection to activate HUD, problem happen sometimes when ai turn is skipped
				yield return null;	//for battle with single unit per turn mode
			}
		}

		
		if(GameControlTB.IsPlayerTurn())
        {
            if (!firstTimePlayed)
            {
                firstTimePlayed = true;
            }
            else
            {
                // After the first player turn, delays are cleared so the HUD slides back in at
                // once.
                for (int i = 0; i < hudTweens.Length; i++)//This bit of code moves the tweens back to init points for enable
                {
                    hudTweens[i].delay = 0;
                }
            }

            for (int i = 0; i < hudTweens.Length; i++)//This bit enables the tweens
            {
                hudTweens[i].PlayForward();
            }

            if (UINGUI.instance.fastForwardTween != null)
            {
                UINGUI.instance.fastForwardTween.PlayReverse();
            }
        }
        else {
            // On a non-player turn the HUD slides out, the fast-forward button is shown, and the
            // stored speed is restored before its tween plays.
            for (int i = 0; i < hudTweens.Length; i++)  //reset all HUD tweens when tween is there
            {
                hudTweens[i].delay = 0f;
            }

            for (int i = 0; i < hudTweens.Length; i++)
            {
                hudTweens[i].PlayReverse();
            }
            if (UINGUI.instance.fastForwardButton != null)
            {
                UINGUI.instance.fastForwardButton.SetActive(true);
            }

            if (UINGUI.instance.fastForwardTween != null)
            {
                if (speedMgr != null)
                {
                    speedMgr.SetSpeedFromMemory();
                }
                UINGUI.instance.fastForwardTween.PlayForward();
            }
            // Holds the coroutine for 3.5 seconds before its final frame wait.
            yield return new WaitForSeconds(3.5f);
        }
        yield return null;
        
    }

    public void HideHUDTween()
    {
        for (int i = 0; i < hudTweens.Length; i++)  //reset all HUD tweens when tween is there
        {
            hudTweens[i].delay = 0f;
        }

        for (int i = 0; i < hudTweens.Length; i++)
        {
            hudTweens[i].PlayReverse();
        }
    }
	
	public void OnPauseButton(){
		if(GameControlTB.TogglePause()){	// game is paused
			UINGUI.OnPause();
		}
		else{
			UINGUI.OnResume();
		}
	}

    public void OnCancelEndTurn()
    {
        endTurnConfirmUI.CloseUI();

        if (unUsedAPUnit != null)
        {

            CameraControl.instance.LerpToUnit(unUsedAPUnit);

            if (unUsedAPUnit.occupiedTile != null)
            {
                unUsedAPUnit.occupiedTile.ManualSelect();
            }
        }
    }

    public void OnNewEndTurnPress()
    {
        UINGUI.instance.HideUndoMoveButton();
        bool foundUnusedUnit = false;
        foreach (UnitTB u in UnitControl.GetAllUnitsOfFaction(GameControlTB.GetPlayerFactionID()))
        {
            // Any living, unstunned unit with AP at least its attack cost counts as unused, and
            // the first one found ends the scan.
            if (u.HP > 0 && u.IsStunned() == false && u.AP >= u.GetAPCostAttack())
            {
                foundUnusedUnit = true;
                unUsedAPUnit = u;
                break;
            }
        }       
        
        if(foundUnusedUnit == true)
        {
            endTurnConfirmUI.OpenUI();
        }
        else
        {
            unUsedAPUnit = null; //we're ending the turn if we get as far as here, thus we kill selection of units, otherwise we may have issues with camera being on units all the time
            UINGUI.instance.HideEnemyStatButton();
            infoBoxTween.PlayReverse();
            UINGUI.instance.CameraZoomOut();
            OnEndTurnButton();
        }
    }
	
	public void OnEndTurnButton(){
		// The end-turn press is ignored while an action is running.
		if( GameControlTB.IsActionInProgress() ){
			return;
		}

		if(GameControlTB.GetTurnMode()!=_TurnMode.SingleUnitPerTurn){// extra control for move all units per turn
			// In MoveOrder.All mode, a selected unit is marked moved and attacked and passed to
			// UnitControl.MoveUnit before the turn ends.
			if(GameControlTB.GetMoveOrder()==_MoveOrder.All && UnitControl.selectedUnit!=null){
				//reset unit movement when press endTurn button in MoveOrder.All mode
				UnitControl.selectedUnit.moved=true;
				UnitControl.selectedUnit.attacked=true;
				UnitControl.MoveUnit(UnitControl.selectedUnit);
			}
		}
		
		GameControlTB.OnEndTurn();
	}
	
	public void Show() {
		UIAnchor[] uiAnchors = thisObj.GetComponentsInChildren<UIAnchor>();
		foreach(UIAnchor an in uiAnchors) an.enabled=true;
		Utility.SetActive(thisObj, true);
		
		if(!UINGUI.EnablePerkButton()){	//disable perk button if perk is disabled for story mode
			Utility.SetActive(buttonPerk, false);
		}
		else{
			// The perk point count is only written when both the perk manager and its label exist.
			if(null!=PerkManagerTB.instance && null!=UINGUI.instance.perkPointNum){
				UINGUI.instance.perkPointNum.text=""+PerkManagerTB.GetPoint();
			}
		}
	}
	
	public void Hide () {
		Utility.SetActive(thisObj, false);
	}
	
	/// <summary>
	/// The HUD hides at battle end whichever faction won.
	/// </summary>
	public void OnBattleEnd(int vicFactionID){
		Hide();
	}
}
