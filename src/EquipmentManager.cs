/*
 * Loads the saved inventory and equips it on the player units, taking one of two paths according
 * to the active slot's "Is Battle in Progress" flag in PlayerPrefs: a fresh start or a saved
 * battle being resumed. EquipInventoryItems loads the inventory and starts the
 * EquipItemsToPlayerUnits coroutine, which waits a frame and then equips items and updates stats.
 * On a fresh start the coroutine turns party members toward a hostile and deploys a mercenary. On
 * a resume it restores each unit's HP and AP by tile. Both paths then refresh the HUD, pick a
 * selected unit and may show objectives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EquipmentManager : MonoBehaviour
{
    public InventoryManager iManager;
    public bool invenLoaded;
    public UINGUIInvMenu invMenu;
    public bool isRealEquipMgr = false;
    void Start()
	{
        // Instances not flagged with isRealEquipMgr deactivate their own GameObject as soon as
        // they start.
        if( isRealEquipMgr == false ) { gameObject.SetActive(false); }
	}

    public void EquipInventoryItems()
    {
        // invenLoaded is set on both branches below, so after the first call this method does
        // nothing until something clears it.
        if (invenLoaded == false)
        {
            // The key is built from the active slot number; for example, ActiveSlot 2 reads "Slot
            // 2 Is Battle in Progress". A value of 1 means a saved battle is being resumed.
            if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") == 1)
            {
                Debug.Log("Attempt to load from saved data");
                UINGUI.instance.saveMgr.LoadBattleInProgress();
            }
         
            // The flag is read again rather than reused, so this branch uses its value as it
            // stands after LoadBattleInProgress has run.
            if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") != 1)
            { 
                invenLoaded = true;
                iManager.LoadInventoryOnEnter();
            }
            else
            {
                iManager.LoadInventoryOnEnter();
                iManager.LoadInventoryOnEnter();
                invenLoaded = true;
            }
            StartCoroutine(EquipItemsToPlayerUnits());
        }
    }

	IEnumerator EquipItemsToPlayerUnits()
	{
        // Yields once, so everything below runs on a later frame rather than inside the call to
        // EquipInventoryItems.
        yield return null;

        UINGUI.instance.xpManager.LoadStatBoosts();
          if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") != 1)
        {
            iManager.EquipAllInventory();

            iManager.UpdateUnitStats();

            foreach (UnitTB unit in UnitControl.GetAllUnitsOfFaction(GameControlTB.GetPlayerFactionID()))
            {
                if (unit.isPartyMember)
                {
                    // A facing target is only picked when at least one hostile exists. The integer
                    // Random.Range excludes its upper bound, so with 3 hostiles the index is 0, 1
                    // or 2.
                    if (UnitControl.GetAllHostile(GameControlTB.GetPlayerFactionID()).Count > 0)
                    {
                        unit.RotateToUnit(UnitControl.GetAllHostile(GameControlTB.GetPlayerFactionID())[UnityEngine.Random.Range(0,UnitControl.GetAllHostile(GameControlTB.GetPlayerFactionID()).Count)]);

                    }
                }
            }
        }
          else
        {
            iManager.EquipAllInventory();
            iManager.UpdateUnitStats();
            // Indexes the per-tile save keys.
            int tileCounter = 0;
            // tileCounter counts every tile in GetAllTiles order, so saved HP and AP only line up with the
            // right tile if that order matches the order used when saving.
            foreach (Tile t in GridManager.GetAllTiles())
            {
                if (PreviewLabs.PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Tile " + tileCounter.ToString() + " Occupied Status") == 1)
                {
                    // A tile saved as occupied may hold no unit now; such tiles are skipped, but
                    // tileCounter still advances. The values were saved without the perk bonuses, which
                    // are added back.
                    if (t.unit != null)
                    {
                        t.unit.HP = PreviewLabs.PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Tile " + tileCounter.ToString() + " Unit HP") + t.unit.GetPerkHP();
                        t.unit.AP = PreviewLabs.PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Tile " + tileCounter.ToString() + " Unit AP") + t.unit.GetPerkAP();
                     }
                }
                tileCounter += 1;
            }
        }
        UINGUI.instance.RefreshPlayerUnitHUDSummaryAuto();

        if (UINGUI.instance.factionSwitcher != null)
        {
            UINGUI.instance.factionSwitcher.SwitchFactionToUnit(0);
            GridManager.Select(UINGUI.instance.selectedPlayerUnit.occupiedTile);
        }
        else { Debug.Log("No Faction Switcher Present"); }
        if (UnitControl.selectedUnit != null)
        {
            UnitControl.selectedUnit.SimulateClickOnCharacter();
        }
        else { Debug.Log("Selected Unit is Null!"); }
        Debug.Log("Battle in Progress is:" + PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress").ToString());
        if (GameControlTB.instance.enableUnitPlacement == true)
        {
            UINGUI.instance.uiUnitPlacement.OnStartButton();
        }
         // This runs after the placement start above, so on a resume the placement UI is hidden
         // and the main HUD is shown instead.
         if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") == 1)
        {
            Debug.Log("Attempt to load from saved data");
            UINGUI.instance.SoldavikShowHUD();
            UINGUI.instance.uiUnitPlacement.Hide();
        }
          // A mercenary is deployed only on a fresh start, never when a saved battle is restored.
          if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") != 1)
        {
            if (UINGUI.instance.mercMgr != null)
            {
            
                    UINGUI.instance.mercMgr.DeployMerc();
             
            }
        }
         if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") == 1)
        {
            UINGUI.instance.inventoryEquipped2 = true;
        }
          if (UINGUI.instance.objectMgr != null)
        {
            if (UINGUI.instance.objectMgr.hasSpecialObjective)
            {
                // When there is a special objective, this half-second wait also delays the final
                // stat update below.
                yield return new WaitForSeconds(0.5f);
                UINGUI.instance.objectMgr.DisplayWinLossObjectives();
            }
        }
        UINGUI.instance.invManager.UpdateUnitStats();
    }

}
