// Stand-in for the turn-based toolkit the game modified, not the real toolkit; the game's own members in it have real behaviour. This file: perks, abilities, effects.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PerkTB {
	public int ID, cost, pointReq;
	public string name, desp, iconName, iconUnlockedName, iconUnavailableName;
	public bool unlocked, evoked;
	public List<int> prereq = new List<int>();
	// Added to the HP (and full HP) and AP (and full AP) of every player unit when the perk is unlocked.
	public float HPBonus, APBonus;

	// 0 can be unlocked, 1 not enough points, 2 fewer than pointReq perks unlocked, 3 a prerequisite is locked.
	public int IsAvailable () {
		if (cost > PerkManagerTB.GetPoint()) return 1;
		if (PerkManagerTB.perkPoint < pointReq) return 2;
		foreach (int id in prereq) if (!PerkManagerTB.GetAllPerks()[id].unlocked) return 3;
		return 0;
	}
}

// Perk points come from the active slot's "Perk Point Total" (3 at a new game, the temple adds to it);
// unlocking a perk spends its cost for this battle: GetPoint is that total less the cost of the unlocked
// perks, so replaying the saved unlocks when a battle is resumed spends them again.
public class PerkManagerTB : MonoBehaviour {
	public static PerkManagerTB instance;
	// Number of perks unlocked.
	public static int perkPoint;
	public bool usePersistentData;
	public List<PerkTB> perkList = new List<PerkTB>();

	void Awake () {
		instance = this;
		perkPoint = 0;
		for (int i = 0; i < perkList.Count; i++) {
			perkList[i].ID = i;
			if (perkList[i].unlocked) perkPoint++;
		}
	}

	public static List<PerkTB> GetAllPerks () { return instance != null ? instance.perkList : new List<PerkTB>(); }

	public static bool UsePersistentData () { return instance != null && instance.usePersistentData; }

	public static int GetPoint () {
		int point = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Perk Point Total");
		foreach (PerkTB perk in GetAllPerks()) if (perk.unlocked) point -= perk.cost;
		return point;
	}

	// While a saved battle is being restored, a lack of points does not stop an unlock.
	public static bool UnlockPerk (int id) {
		List<PerkTB> perks = GetAllPerks();
		if (id < 0 || id >= perks.Count || perks[id].unlocked) return false;
		PerkTB perk = perks[id];
		int state = perk.IsAvailable();
		bool restoring = GameControlTB.instance != null && GameControlTB.instance.battleLoadedFromSave;
		if (state != 0 && !(state == 1 && restoring)) return false;
		perk.unlocked = true;
		perkPoint++;
		foreach (UnitTB unit in UnitControl.GetAllUnitsOfFaction(GameControlTB.GetPlayerFactionID())) {
			unit.HP += perk.HPBonus;
			unit.fullHP += perk.HPBonus;
			unit.perkHP += perk.HPBonus;
			unit.AP += perk.APBonus;
			unit.fullAP += perk.APBonus;
			unit.perkAP += perk.APBonus;
		}
		return true;
	}
}

public class AbilityManagerTB : MonoBehaviour {
	public static AbilityManagerTB instance;
	public List<UnitAbility> unitAbilityList = new List<UnitAbility>();

	void Awake () {
		instance = this;
	}

	// A copy of the ability with that ID, or null.
	public static UnitAbility GetUnitAbility (int id) {
		if (instance != null) foreach (UnitAbility ability in instance.unitAbilityList) if (ability.ID == id) return ability.Clone();
		return null;
	}
}

[Serializable]
public class UnitAbility {
	public int ID, cost, cooldown, useCount, useLimit;
	public string name, desp, iconName;
	public GameObject effectUse;
	public List<EffectAttr> effectAttrs = new List<EffectAttr>();

	public UnitAbility Clone () {
		UnitAbility ability = (UnitAbility)MemberwiseClone();
		ability.effectAttrs = effectAttrs.ConvertAll(a => a.Clone());
		return ability;
	}
}

[Serializable]
public class Effect {
	public int ID;
	public string name, desp, iconName;
	public List<EffectAttr> effectAttrs = new List<EffectAttr>();
}

[Serializable]
public class EffectAttr {
	public int duration;

	public EffectAttr Clone () { return (EffectAttr)MemberwiseClone(); }
}
