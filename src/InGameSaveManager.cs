/*
 * Saves and restores a battle in progress as flat keys in the PreviewLabs PlayerPrefs store, each
 * prefixed with "Slot N" for the active slot. SaveBattleInProgress walks the grid in GetAllTiles
 * order and writes, per tile index, its occupancy, unit state and collectible name, then a lock
 * status per perk, and flushes. LoadBattleInProgress reads the keys back in the same tile and perk
 * order. It destroys every unit, re-creates units from Resources by saved name, restores
 * collectibles, replays perk unlocks and sets HP in a final tile pass. ClearBattleInProgressData
 * resets only the perk lock keys.
 */
using UnityEngine;
using UnityEngine.UI;
using PreviewLabs;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class InGameSaveManager : MonoBehaviour {

	public void SaveBattleInProgress(){
		// The alias makes PlayerPrefs here the PreviewLabs store, while the active slot lives in
		// Unity's own PlayerPrefs. Copying it across first lets every key prefix below read the
		// slot number from one store; for example, slot 2 gives keys such as "Slot 2 Tile 5
		// Occupied Status".
		PlayerPrefs.SetInt("ActiveSlot", UnityEngine.PlayerPrefs.GetInt("ActiveSlot"));	// the slot SaveManager made active
		// One more than the current counter is saved and load assigns the value as read, so a
		// battle saved during round 3 resumes with roundCounter at 4.
		PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString () + " Round Counter", GameControlTB.roundCounter + 1);
        // Patrol keys are written only when a patrol manager exists, and load reads them under the
        // same check.
        if (GameControlTB.instance.patrolManager != null)
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Patrol Max To Appear", GameControlTB.instance.patrolManager.maxPatrolsToAppear);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Patrol Arrival Turn", GameControlTB.instance.patrolManager.arrivalTurn);
        }

		// tileCounter is the tile's position in GetAllTiles order and is the only link between
		// saved keys and a grid tile, so load must enumerate the tiles in the same order and
		// count.
		int tileCounter = 0;
		foreach(Tile eachTile in GridManager.GetAllTiles()){
			if(eachTile.unit != null){
				// Status 1 tells load to rebuild a unit on this tile; 0 tells it to clear any unit
				// the tile still holds.
				PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString () + " Tile " + tileCounter.ToString() + " Occupied Status", 1);

				// Load uses this name as the prefab path under Resources/Units, so it has to match
				// a prefab's name.
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Name", eachTile.unit.unitName);
				// Stored as the lowercase literals "true" or "false", which load compares against
				// exactly.
				if (eachTile.unit.GetSpawnInGameFlag ()) {
					PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Spawn In Game", "true");
				} else {
					PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Spawn In Game", "false");
				}
				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Faction ID", eachTile.unit.factionID);
				if (eachTile.unit.factionSwitched) {
					PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Faction Switched", "true");
				} else {
					PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Faction Switched", "false");
				}

                // unitNum is recomputed at save time for faction-0 units only. A unit still in
                // xpManager.p1Units and not switched gets its list index, so the third entry gets
                // 2; any other faction-0 unit gets 100, which load treats as having no roster
                // entry. Units of other factions keep their current unitNum.
                if (eachTile.unit.factionID == 0)
                {
                    if (UINGUI.instance.xpManager.p1Units.Contains(eachTile.unit) && !eachTile.unit.factionSwitched)
                    {
                        eachTile.unit.unitNum = UINGUI.instance.xpManager.p1Units.IndexOf(eachTile.unit);
                       
                    }
                    else
                    {
                        eachTile.unit.unitNum = 100;
                    }
                }
				// Only the yaw is stored; load rotates a fresh identity-rotation instance by this
				// angle.
				PlayerPrefs.SetFloat ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Y Rotation", eachTile.unit.transform.eulerAngles.y);

				// Abilities are keyed by their position in unitAbilityList rather than by ID, so
				// load writes them back onto the new instance's list in the same order.
				int unitAbilityCounter = 0;
				foreach(UnitAbility eachAbility in eachTile.unit.unitAbilityList){
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability " + unitAbilityCounter.ToString () + " Use Count", eachAbility.useCount);
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability " + unitAbilityCounter.ToString () + " Use Limit", eachAbility.useLimit);
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability " + unitAbilityCounter.ToString () + " Cool Down", eachAbility.cooldown);


					unitAbilityCounter++;
				}
				// Perk bonuses are subtracted before saving, so only the base value is stored; load
				// adds the bonus of the perks it unlocks again.
				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit HP", (int)eachTile.unit.HP - (int)eachTile.unit.GetPerkHP ());
				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit AP", (int)eachTile.unit.AP - (int)eachTile.unit.GetPerkAP ());

				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Num", eachTile.unit.unitNum);

				// The count is written first so load knows how many indexed entries to read; each
				// entry keeps the ability ID and, for each effect attribute, only its remaining
				// duration.
				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability Effect Count", eachTile.unit.activeUnitAbilityEffectList.Count);
				for (int i = 0; i < eachTile.unit.activeUnitAbilityEffectList.Count; i++) {
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability " + i.ToString () + "ID", eachTile.unit.activeUnitAbilityEffectList [i].ID);
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability " + i.ToString () + " Effect Count", eachTile.unit.activeUnitAbilityEffectList [i].effectAttrs.Count);
					for (int j = 0; j < eachTile.unit.activeUnitAbilityEffectList [i].effectAttrs.Count; j++) {
						PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability " + i.ToString () + " Effect " + j.ToString (), eachTile.unit.activeUnitAbilityEffectList [i].effectAttrs [j].duration);		
					}
				}

				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability Disabled", eachTile.unit.abilityDisabled);


				// Collectible effects use the same count, ID and per-attribute duration layout as
				// the ability effects above.
				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Collectible Effect Count", eachTile.unit.activeCollectibleAbilityEffectList.Count);
				for (int i = 0; i < eachTile.unit.activeCollectibleAbilityEffectList.Count; i++) {
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Collectible Effect" + i.ToString () + "ID", eachTile.unit.activeCollectibleAbilityEffectList [i].ID);
					PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Collectible " + i.ToString () + " Effect Count", eachTile.unit.activeCollectibleAbilityEffectList [i].effectAttrs.Count);
					for (int j = 0; j < eachTile.unit.activeCollectibleAbilityEffectList [i].effectAttrs.Count; j++) {
						PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Collectible " + i.ToString () + " Effect " + j.ToString (), eachTile.unit.activeCollectibleAbilityEffectList [i].effectAttrs [j].duration);		
					}
				}

				PlayerPrefs.SetFloat ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Courage", eachTile.unit.courage);

				// Obj:Kill, Elim Obj and Unit Status
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit EnemyToKill Status", eachTile.unit.isEnemyToKill.ToString ());
				// This flag and the two beside it are stored with bool.ToString(), which yields
				// "True" or "False", so load compares them against capitalised "True", unlike the
				// lowercase flags above.
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Escort Status", eachTile.unit.isEscort.ToString ());
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit KeyUnit Status", eachTile.unit.isKeyUnit.ToString ());

			}else{
				// For an empty tile only the status and collectible name are written; unit keys
				// left from an earlier save stay in the store, but load ignores them because the
				// status is 0.
				PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString () + " Tile " + tileCounter.ToString() + " Occupied Status", 0);
			}

			// An empty string marks a tile with no collectible; load uses it to remove any
			// collectible the tile holds.
			if (eachTile.collectible != null) {
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Collectable Name", eachTile.collectible.collectibleName);
			} else {
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Collectable Name", string.Empty);
			}
				
				tileCounter++;
		}
        // Perks are stored by position in GetAllPerks order, 1 for unlocked and 0 otherwise; with
        // no perk manager no perk keys are written.
        if (PerkManagerTB.instance != null)
        {
            int perkCounter = 0;
            foreach (PerkTB eachPerk in PerkManagerTB.GetAllPerks())
            {
                if (eachPerk.unlocked)
                {
                    Debug.Log("Perk Unlock Saved");
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Perk Num " + perkCounter.ToString() + " Lock Status", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Perk Num " + perkCounter.ToString() + " Lock Status", 0);
                }

                perkCounter++;
            }
        }

		// Flush persists the whole batch of keys set above to storage.
		PlayerPrefs.Flush ();
	}

	public void LoadBattleInProgress(){
		// Same slot copy as in the save, so the keys read here carry the prefix they were written
		// with.
		PlayerPrefs.SetInt("ActiveSlot", UnityEngine.PlayerPrefs.GetInt("ActiveSlot"));	// the slot SaveManager made active
		// The flag is true only while this method runs and is cleared again at its end.
		GameControlTB.instance.battleLoadedFromSave = true;
		Debug.Log ("Load Battle In Progress Entered");
		GameControlTB.roundCounter = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString () + " Round Counter");
        if (GameControlTB.instance.patrolManager != null)
        {
            GameControlTB.instance.patrolManager.maxPatrolsToAppear = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Patrol Max To Appear");
            GameControlTB.instance.patrolManager.arrivalTurn = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Patrol Arrival Turn");
        }

		// Every UnitTB in the scene is destroyed and all unit lists are cleared, so units come
		// back only from saved data. Destroy takes effect at the end of the frame, so the old
		// objects still exist while the tile loop below runs.
		UnitTB[] allUnits = GameObject.FindObjectsOfType(typeof(UnitTB)) as UnitTB[];
		foreach(UnitTB eachUnit in allUnits){
			Destroy (eachUnit.gameObject);
		}
		for(int i = 0; i < UnitControl.instance.allFactionList.Count;i++){
			UnitControl.instance.allFactionList [i].allUnitList.Clear ();
		}
		UnitControl.instance.allUnits.Clear ();
		// Overlays of the old units are removed here and recreated once the new units are in
		// place.
		UINGUI.instance.overlay.SoldavikRemoveUnitOverlay ();
		int tileCounter = 0;
		foreach(Tile eachTile in GridManager.GetAllTiles()){
			// Tiles are read in the same GetAllTiles order used when saving, so tileCounter
			// selects this tile's keys.
			if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString () + " Tile " + tileCounter.ToString() + " Occupied Status") == 1){
			
				Debug.Log (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Name"));
				// The unit is created from the Resources/Units prefab with the saved name, then
				// moved to the tile transform's position and turned to the saved yaw.
				GameObject refGO = (GameObject)Instantiate(Resources.Load ("Units/" + PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Name")),
					eachTile.pos,
					Quaternion.identity);
				if(refGO != null){
					UnitTB refUnit = refGO.GetComponent<UnitTB>(); 

					if (refUnit) {
						// Faction ID is set before the faction lookup below, which matches on it.
						refUnit.factionID = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Faction ID");

						refUnit.transform.position = eachTile.thisT.position;
						refUnit.transform.Rotate (new Vector3 (0, PlayerPrefs.GetFloat ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Y Rotation")));
						refUnit.occupiedTile = eachTile;
						eachTile.unit = refUnit;
						//Add Character to FactionList
					
						foreach (Faction faction in UnitControl.instance.allFactionList) {
							if (faction.factionID == refUnit.factionID) {
								faction.allUnitList.Add (refUnit);
								break;
							}
						}
						if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Spawn In Game") == "true") {
							eachTile.unit.SetSpawnInGameFlag (true);
						} else {
							eachTile.unit.SetSpawnInGameFlag (false);
						}

						UnitControl.instance.allUnits.Add (refUnit);
						refUnit.AssignUnitIndicatorColour ();
						eachTile.unit.AssignUnitIndicatorColour ();
						if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Faction Switched") == "true") {
							eachTile.unit.factionSwitched = true;
						} else {
							eachTile.unit.factionSwitched = false;
						}
						// For faction-0 units the saved unitNum picks the path. A value other than
						// 100 on a unit that is neither switched nor spawned in game gets its
						// saved XP stats and replaces the invManager.p1Units entry at that index.
						// With unitNum 2 and four entries, entry 2 is swapped out. A value of 100
						// only refills attackRemain from attackPerTurn.
						if (eachTile.unit.factionID == 0) {
							
							eachTile.unit.unitNum = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Num");
							if(eachTile.unit.unitNum != 100){
								if (eachTile.unit.factionSwitched == false && eachTile.unit.GetSpawnInGameFlag() == false) {
									Debug.Log("Unit " + eachTile.unit.unitNum.ToString () + "XP Bonuses applied");
									UINGUI.instance.xpManager.LoadSavedStatsOnUnit (eachTile.unit);

									// The index check keeps RemoveAt and Insert within the list
									// when the roster is shorter than the saved index.
									if (eachTile.unit.unitNum < UINGUI.instance.invManager.p1Units.Count) {
										UINGUI.instance.invManager.p1Units.RemoveAt (eachTile.unit.unitNum);
										UINGUI.instance.invManager.p1Units.Insert (eachTile.unit.unitNum, eachTile.unit);
									}
								}
							}else{
								eachTile.unit.attackRemain = eachTile.unit.attackPerTurn;
							}
						}


						// Each saved ability ID is applied again through ApplyAbility, then the
						// saved durations overwrite the effect attributes at the same indices. The
						// bounds check skips saved entries that have no counterpart in the rebuilt
						// list.
						if (PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability Effect Count") > 0) {
							int activeAbilityCounter = 0;
							while (activeAbilityCounter < PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability Effect Count")) {

								if (eachTile.unit != null) {
									eachTile.unit.ApplyAbility (AbilityManagerTB.GetUnitAbility (PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability " + activeAbilityCounter.ToString () + "ID")));	
								}
								int effectCounter = 0;

								while (effectCounter < PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability " + activeAbilityCounter.ToString () + " Effect Count")) {
									if (eachTile.unit != null) {
										if (activeAbilityCounter < eachTile.unit.activeUnitAbilityEffectList.Count && effectCounter < eachTile.unit.activeUnitAbilityEffectList [activeAbilityCounter].effectAttrs.Count) {
											eachTile.unit.activeUnitAbilityEffectList [activeAbilityCounter].effectAttrs [effectCounter].duration = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Active Ability " + activeAbilityCounter.ToString () + " Effect " + effectCounter.ToString ());	
										}
									}
									effectCounter++;
								}
								activeAbilityCounter++;
							}
						}
						// Use count, limit and cooldown go back by list position, matching the
						// order they were saved in.
						int unitAbilityCounter = 0;
						if (eachTile.unit != null) {
							foreach (UnitAbility eachAbility in eachTile.unit.unitAbilityList) {
								eachAbility.useCount = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability " + unitAbilityCounter.ToString () + " Use Count");
								eachAbility.useLimit = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability " + unitAbilityCounter.ToString () + " Use Limit");
								eachAbility.cooldown = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Ability " + unitAbilityCounter.ToString () + " Cool Down");
								unitAbilityCounter++;
							}
							eachTile.unit.courage = PlayerPrefs.GetFloat ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Courage");

							// Each flagged unit also becomes the objective manager's target when
							// one exists; if several units carry the same flag, the one on the
							// last tile in grid order wins.
							if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit EnemyToKill Status") == "True") {
								eachTile.unit.isEnemyToKill = true;
								if (UINGUI.instance.objectMgr != null) {
									UINGUI.instance.objectMgr.enemyToKill = eachTile.unit;
								}
							}
							if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit Escort Status") == "True") {
								eachTile.unit.isEscort = true;
								if (UINGUI.instance.objectMgr != null) {
									UINGUI.instance.objectMgr.escort = eachTile.unit;
								}
							}
							if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Unit KeyUnit Status") == "True") {
								eachTile.unit.isKeyUnit = true;
								if (UINGUI.instance.objectMgr != null) {
									UINGUI.instance.objectMgr.keyUnit = eachTile.unit;
								}
							}
						}
					} else {
						Debug.Log ("aUnit was null");
					}
				}
			}else{
				// For a tile saved as empty, any unit it still references is removed from
				// UnitControl and cleared from the tile.
				if(eachTile.unit != null){
					UnitControl.RemoveUnit (eachTile.unit);
					eachTile.ClearUnit ();	
				}
			}

			// A non-empty saved name is matched against collectableList by collectibleName and
			// inserted only when the tile has no collectible yet; an empty name removes whatever
			// collectible the tile holds.
			if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString () + " Tile " + tileCounter.ToString() + " Collectable Name") != string.Empty) {
				for (int i = 0; i < UINGUI.instance.collectableList.Count; i++) {
					if (UINGUI.instance.collectableList [i].collectibleName == PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Tile " + tileCounter.ToString () + " Collectable Name")) {
						if (eachTile.collectible == null) {
							GridManager.InsertCollectible (UINGUI.instance.collectableList [i], eachTile);	
						}
					}
				}
			}else{
				if (eachTile.collectible != null) {
					eachTile.collectible.RemoveCollectableAtTile ();
					eachTile.collectible = null;
				}
			}
			tileCounter++;
		}

		// Drops any unit that ended up without a tile after the rebuild; a copy is walked, as the
		// live list shrinks.
		foreach(UnitTB u in UnitControl.instance.allUnits.ToArray()){
			if(u.occupiedTile == null){
				UnitControl.RemoveUnit (u);
				UnitControl.instance.allUnits.Remove (u);
				Debug.Log ("Unit Removed");
			}
		}


        // Overlays are recreated only after units are rebuilt and tileless units are dropped.
        UINGUI.instance.overlay.SoldavikInitiateUnitOverlays();

        // Unlocks saved as 1 are replayed by driving the perk menu: the perk is selected, its
        // unlock handler is called, it is marked evoked and the menu is refreshed. Perks saved as
        // 0 are left untouched.
        if (PerkManagerTB.instance != null)
        {
            int perkCounter = 0;
            foreach (PerkTB eachPerk in PerkManagerTB.GetAllPerks())
            {
                if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Perk Num " + perkCounter.ToString() + " Lock Status") == 1)
                {
                    Debug.Log("Perk " + eachPerk.name + " Unlocked From Save Data");
                    UINGUI.instance.uiPerkMenu.selectedPerk = eachPerk;
                    UINGUI.instance.uiPerkMenu.selectedPerkID = eachPerk.ID;
                    UINGUI.instance.uiPerkMenu.OnUnlockPerkButton();
                    UINGUI.instance.uiPerkMenu.selectedPerk.evoked = true;
                    UINGUI.instance.uiPerkMenu.UpdatePerkInfo();
                    UINGUI.instance.uiPerkMenu.UpdateAllPerkButtons();
                }

                perkCounter++;
            }
        }
        // HP is set in a second pass after perks are unlocked, so perk changes cannot overwrite
        // the saved HP, which is stored without the perk bonus: the bonus is added back here. AP is
        // always reset to full instead of using the saved AP.
        tileCounter = 0;
        foreach (Tile eachTile in GridManager.GetAllTiles()){
            if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Tile " + tileCounter.ToString() + " Occupied Status") == 1)
            {
                if(eachTile.unit != null){
                // Example: a unit with HP 12 and a perk HP bonus of 3 was stored as 9. Adding
                // GetPerkHP here gives 12 again, provided the same perks were unlocked above.
                eachTile.unit.HP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Tile " + tileCounter.ToString() + " Unit HP") + eachTile.unit.GetPerkHP();
                eachTile.unit.AP = eachTile.unit.fullAP;

                }
            }
            tileCounter++;
        }


        GameControlTB.instance.battleLoadedFromSave = false;

	}

	/// <summary>
	/// Only the perk lock statuses of the active slot are set to 0; the tile, round and patrol keys
	/// stay in the store.
	/// </summary>
	public void ClearBattleInProgressData(){
		PlayerPrefs.SetInt("ActiveSlot", UnityEngine.PlayerPrefs.GetInt("ActiveSlot"));	// the slot SaveManager made active
        if (PerkManagerTB.instance != null)
        {
            int perkCounter = 0;
            foreach (PerkTB eachPerk in PerkManagerTB.GetAllPerks())
            {
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Perk Num " + perkCounter.ToString() + " Lock Status", 0);
                perkCounter++;
            }
        }
	}
}
