// Stand-in for the turn-based toolkit the game modified, not the real toolkit; the game's own members in it have real behaviour. This file: the unit lists and factions.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Faction {
	public int factionID;
	public Color color = Color.white;
	public Texture icon;
	public List<UnitTB> allUnitList = new List<UnitTB>();
}

public class UnitControl : MonoBehaviour {

	public delegate void NewUnitInRuntimeHandler(UnitTB unit);
	public delegate void UnitFactionChangedHandler(UnitTB unit);
	public static event NewUnitInRuntimeHandler onNewUnitInRuntimeE;
	public static event UnitFactionChangedHandler onUnitFactionChangedE;

	public static UnitControl instance;
	public static UnitTB selectedUnit;
	// Left empty, it is filled with the scene's units; a faction is made for each unit's factionID
	// missing from allFactionList, and the factions are sorted by ID.
	public List<UnitTB> allUnits = new List<UnitTB>();
	public List<Faction> allFactionList = new List<Faction>();

	void Awake () {
		instance = this;
		selectedUnit = null;
		if (allUnits.Count == 0) allUnits.AddRange(FindObjectsOfType(typeof(UnitTB)) as UnitTB[]);
		foreach (UnitTB unit in allUnits) {
			Faction faction = GetFaction(unit.factionID);
			if (faction == null) {
				faction = new Faction();
				faction.factionID = unit.factionID;
				allFactionList.Add(faction);
			}
		}
		allFactionList.Sort((a, b) => a.factionID.CompareTo(b.factionID));
	}

	static List<UnitTB> Units { get { return instance != null ? instance.allUnits : new List<UnitTB>(); } }

	// The live list: callers add to it.
	public static List<UnitTB> GetAllUnit () { return Units; }

	// Fresh lists from here on.
	public static List<UnitTB> GetAllUnitsOfFaction (int factionID) { return Units.FindAll(u => u != null && u.factionID == factionID); }
	public static List<UnitTB> GetAllHostile (int factionID) { return Units.FindAll(u => u != null && u.factionID != factionID); }
	public static List<UnitTB> GetAllNonFactionSwitchedNonSpawnedPlayerUnitsOfFaction (int factionID) {
		return Units.FindAll(u => u != null && u.factionID == factionID && !u.factionSwitched && !u.GetSpawnInGameFlag());
	}

	public static Faction GetFaction (int factionID) { return instance != null ? instance.allFactionList.Find(f => f.factionID == factionID) : null; }
	public static Color GetFactionColor (int factionID) { Faction f = GetFaction(factionID); return f != null ? f.color : Color.white; }
	public static Texture GetFactionIcon (int factionID) { Faction f = GetFaction(factionID); return f != null ? f.icon : null; }

	// Places a copy of the prefab on the tile for the faction; the caller adds it to GetAllUnit() and
	// GridManager.hostileList. Under fog of war it starts unseen.
	public static void InsertUnit (UnitTB prefab, Tile tile, int factionID, int delay) {
		GameObject obj = Instantiate(prefab.gameObject, tile.pos, Quaternion.identity);
		UnitTB unit = obj.GetComponent<UnitTB>();
		unit.factionID = factionID;
		unit.occupiedTile = tile;
		tile.unit = unit;
		if (GameControlTB.instance != null && GameControlTB.instance.enableFogOfWar) unit.visibleToPlayer = false;
		if (onNewUnitInRuntimeE != null) onNewUnitInRuntimeE(unit);
	}

	public static void ChangeUnitFaction (UnitTB unit, int factionID) {
		unit.factionID = factionID;
		if (onUnitFactionChangedE != null) onUnitFactionChangedE(unit);
	}

	// Takes the unit out of the lists, off its tile and out of the selection.
	public static void RemoveUnit (UnitTB unit) {
		if (instance != null) {
			instance.allUnits.Remove(unit);
		}
		if (unit.occupiedTile != null && unit.occupiedTile.unit == unit) unit.occupiedTile.unit = null;
		if (selectedUnit == unit) UnitTB.Deselect();
	}

	// The unit is done for the turn: it is deselected.
	public static void MoveUnit (UnitTB unit) {
		if (selectedUnit == unit) UnitTB.Deselect();
	}
}
