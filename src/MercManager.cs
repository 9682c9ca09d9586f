/*
 * Deploys a hired mercenary into the battle when Unity's PlayerPrefs show one in employ for the
 * active slot. DeployMerc takes the merc from mercsList by the saved ID, places it on a free tile
 * near a party member and registers it as a faction-0 unit flagged as spawned in game. It then
 * counts down the contract. UpdateVisibility reruns the visibility test of every faction-0 unit.
 */
using UnityEngine;
using System.Collections.Generic;

public class MercManager : MonoBehaviour {

    public List<UnitTB> mercsList = new List<UnitTB>();

	void Start () {
	
	}
	
	public void DeployMerc(){
		
		if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Has Merc in Employ") == "true") {
			int mercID = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Merc ID in Employ");

			Tile deployTile = new Tile ();
			bool tileFound = false;

			// The search stops at the first party member that has a free, walkable, obstacle-free
			// tile within GetAOETile radius 4; a member without one passes the search on to the
			// next.
			foreach (Tile eachTile in GridManager.GetAllTiles ()) {
				if (eachTile.unit != null) {

	 				if (eachTile.unit.factionID == 0 && eachTile.unit.isPartyMember == true) {

						foreach (Tile eachNearbyTile in GridManager.GetAOETile (eachTile, 4)) {
							if (eachNearbyTile.unit == null && eachNearbyTile.obstacle == null && eachNearbyTile.walkable == true) {
								deployTile = eachNearbyTile;
								tileFound = true;
								break;
							}
						}
	 				}
				}
				if (tileFound)
					break;
			}

			if (tileFound) {
				UnitControl.InsertUnit (mercsList [mercID], deployTile, 0, 0);
				GridManager.hostileList.Add(deployTile);
				// The spawned-in-game flag is saved with the unit and makes load skip restoring
				// roster XP stats for it.
				deployTile.unit.SetSpawnInGameFlag (true);
				UnitControl.GetAllUnit ().Add (deployTile.unit);
				deployTile.unit.AssignUnitIndicatorColour ();


				UpdateVisibility (deployTile);

				Instantiate (Resources.Load ("InstantiatedEffects/SummonEffect"),
					deployTile.pos,
					Quaternion.identity);

				deployTile.unit.HP = deployTile.unit.fullHP;
				deployTile.unit.AP = deployTile.unit.fullAP;

				// Each deployment uses one unit of contract: at 1 the duration drops to 0 and the
				// employ flag becomes "false", so the next call deploys nothing.
				PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Merc Contract Duration", PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Merc Contract Duration") - 1);

				if(PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Merc Contract Duration") <= 0){
					PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Has Merc in Employ", "false");
				}
				UnitControl.GetAllUnitsOfFaction(0)[0].SimulateClickOnCharacter();
			} else {
				Debug.Log ("Deploy tile was null for mercenary");
			}

		}
	}
	public void UpdateVisibility(Tile entryTile){
		foreach(UnitTB eachUnit in UnitControl.GetAllUnitsOfFaction(0)){
			eachUnit.SoldavikTestForVisible();
		}
	}

}
