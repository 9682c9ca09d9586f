// Stand-in for the turn-based toolkit the game modified, not the real toolkit; the game's own members in it have real behaviour. This file: the unit and its helpers.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitTB : MonoBehaviour {

	public delegate void UnitSelectedHandler(UnitTB unit);
	public delegate void UnitDeselectedHandler();
	public delegate void UnitDestroyedHandler(UnitTB unit);
	public static event UnitSelectedHandler onUnitSelectedE;
	public static event UnitDeselectedHandler onUnitDeselectedE;
	public static event UnitDestroyedHandler onUnitDestroyedE;

	public string unitName, heroName, iconName, desp;
	public float HP = 10, fullHP = 10, AP = 10, fullAP = 10;
	public float HPGainMin, HPGainMax, APGainMin, APGainMax;
	public float attMelee, attRange, defend, critDef, criticalMelee, criticalRange, counterDmgModifier = 1;
	public int attackPerTurn = 1, attackRemain = 1, counterPerTurn = 1, counterAttackRemain = 1;
	public int attackRangeMin = 1, attackRangeMax = 1, attackRangeMelee = 1;
	public int damageReduc, meleeDamageMin, meleeDamageMax, rangeDamageMin, rangeDamageMax;
	public int movementRange = 3, movePerTurn = 1, sight = 5;
	public float courage, baseCourage, intimidation, destroyEffectDuration = 2;
	public int factionID, pointReward, stun, abilityDisabled, armorType, damageType, damageTypeMelee, damageTypeRange;
	public int APCostAttack = 1, APCostMove = 1;
	// unitNum 100 means not yet bound to a roster slot (XPManager.LoadStatBoosts replaces it).
	public int unitNum = 100, partyMemberIndex, levelNum, currentXP, quickAbilityIndex;
	public bool isPartyMember, factionSwitched, isFearless, isFighter, isShooter, isWizard, isPureMelee;
	public bool isReprogramable, stunIfNotPlayerFaction, isEnemyToKill, isEscort, isKeyUnit, TwoHandedItemUser;
	public bool moved, attacked, visibleToPlayer = true;
	public _AttackMode attackMode;
	public Tile occupiedTile;
	public XPManager xpMgr;
	// HP and AP that unlocked perks added (PerkManagerTB.UnlockPerk), taken off when a battle is saved.
	public float perkHP, perkAP;
	public List<int> abilityIDList = new List<int>();
	public List<UnitAbility> unitAbilityList = new List<UnitAbility>();
	public List<Effect> activeUnitAbilityEffectList = new List<Effect>();
	public List<Effect> activeCollectibleAbilityEffectList = new List<Effect>();
	public AudioTB audioTB = new AudioTB();
	public AnimationTB animationTB = new AnimationTB();
	private bool spawnedInGame;

	public Transform thisT { get { return transform; } }

	void Start () {
		if (xpMgr == null) xpMgr = (XPManager)FindObjectOfType(typeof(XPManager));
	}

	public float GetMeleeAttack () { return attMelee; }
	public float GetRangeAttack () { return attRange; }
	public float GetMeleeCritical () { return criticalMelee; }
	public float GetRangeCritical () { return criticalRange; }
	public int GetMeleeDamageMin () { return meleeDamageMin; }
	public int GetMeleeDamageMax () { return meleeDamageMax; }
	public int GetRangeDamageMin () { return rangeDamageMin; }
	public int GetRangeDamageMax () { return rangeDamageMax; }
	public float GetDefend () { return defend; }
	public float GetCritDef () { return critDef; }
	public int GetDmgReduc () { return damageReduc; }
	public float GetCounterDmgModifier () { return counterDmgModifier; }
	public int GetCounterPerTurn () { return counterPerTurn; }
	public int GetAttackRangeMin () { return attackRangeMin; }
	public int GetAttackRangeMax () { return attackRangeMax; }
	public int GetAPCostAttack () { return APCostAttack; }
	public int GetAPCostMove () { return APCostMove; }
	public int GetFullHP () { return (int)fullHP; }
	public int GetFullAP () { return (int)fullAP; }
	public int GetUnitHP () { return (int)HP; }
	public int GetUnitAP () { return (int)AP; }
	public int GetUnitFullHP () { return (int)fullHP; }
	public int GetUnitFullAP () { return (int)fullAP; }
	public float GetPerkHP () { return perkHP; }
	public float GetPerkAP () { return perkAP; }
	public AnimationTB GetAnimationTB () { return animationTB; }
	public float GetRangeToHitModifier (Tile tile) { return 0f; }

	// Previews, worked out as AttackInstance.Process does.
	public float GetTotalHitChanceMelee (UnitTB target) { return HitChance(GetMeleeAttack(), target); }
	public float GetTotalHitChanceRange (UnitTB target) { return HitChance(GetRangeAttack() + GetRangeToHitModifier(target.occupiedTile), target); }
	public float GetTotalCritChanceMelee (UnitTB target) { return CritChance(GetMeleeCritical(), target); }
	public float GetTotalCritChanceRange (UnitTB target) { return CritChance(GetRangeCritical(), target); }

	float Cover (UnitTB target) {
		if (!GameControlTB.EnableCover() || target.occupiedTile == null || occupiedTile == null) return 0f;
		return target.occupiedTile.GetCoverDefendBonus(occupiedTile.pos);
	}
	float HitChance (float attack, UnitTB target) {
		return 1f - Mathf.Clamp(1f - attack + target.GetDefend() + Cover(target), 0.15f, 0.85f);
	}
	float CritChance (float critical, UnitTB target) {
		float chance = Mathf.Clamp(critical - target.GetCritDef(), 0f, 1f);
		if (GameControlTB.EnableCover() && Cover(target) <= 0) chance += GameControlTB.GetExposedCritBonus();
		return chance;
	}

	// Applies a processed AttackInstance to this unit (its target): at 0 HP the unit is removed from
	// UnitControl, onUnitDestroyedE is raised and its object destroyed.
	public void ApplyAttack (AttackInstance attack) {
		HP -= attack.damageDone;
		if (HP > 0) return;
		HP = 0;
		UnitControl.RemoveUnit(this);
		if (onUnitDestroyedE != null) onUnitDestroyedE(this);
		Destroy(gameObject);
	}

	public bool IsStunned () { return stun > 0; }
	public bool IsVisibleToPlayer () { return visibleToPlayer || factionID == GameControlTB.GetPlayerFactionID(); }
	public void SetToVisible () { visibleToPlayer = true; }

	// This unit reveals every hostile unit within its sight and line of sight.
	public void SoldavikTestForVisible () {
		if (occupiedTile == null) return;
		foreach (UnitTB unit in UnitControl.GetAllHostile(factionID)) {
			Tile tile = unit.occupiedTile;
			if (tile != null && GridManager.Distance(occupiedTile, tile) <= sight && GridManager.IsInLOS(occupiedTile.pos, tile.pos)) unit.SetToVisible();
		}
	}

	// Courage goes up to 1 at most (a higher value from level-ups is kept) and down to 0; fearless units lose none.
	public void BoostCourage (float val) { courage = Mathf.Max(courage, Mathf.Min(courage + val, 1f)); }
	public void ReduceCourage (float val) { if (!isFearless) courage = Mathf.Max(0f, courage - val); }

	public void SetSpawnInGameFlag (bool flag) { spawnedInGame = flag; }
	public bool GetSpawnInGameFlag () { return spawnedInGame; }

	// Enemy stats scale with the difficulty option ("DifficultyValue", 0 Casual .. 0.5 Normal .. 1 Extreme):
	// x0.75 on Casual, x1 on Normal, x1.25 on Extreme.
	public void AdjustStatsForDifficulty () {
		if (factionID == GameControlTB.GetPlayerFactionID()) return;
		float mod = 0.75f + PlayerPrefs.GetFloat("DifficultyValue", 0.5f) / 2f;
		fullHP = Mathf.Round(fullHP * mod);
		meleeDamageMin = Mathf.RoundToInt(meleeDamageMin * mod);
		meleeDamageMax = Mathf.RoundToInt(meleeDamageMax * mod);
		rangeDamageMin = Mathf.RoundToInt(rangeDamageMin * mod);
		rangeDamageMax = Mathf.RoundToInt(rangeDamageMax * mod);
	}

	public void AssignUnitIndicatorColour () { }

	public void RotateToUnit (UnitTB target) {
		Vector3 dir = target.transform.position - transform.position;
		dir.y = 0;
		if (dir != Vector3.zero) transform.rotation = Quaternion.LookRotation(dir);
	}

	// Selects this unit as a click on it would.
	public void SimulateClickOnCharacter () {
		if (UnitControl.selectedUnit != this) Deselect();
		UnitControl.selectedUnit = this;
		if (onUnitSelectedE != null) onUnitSelectedE(this);
	}

	public static void Deselect () {
		if (UnitControl.selectedUnit == null) return;
		UnitControl.selectedUnit = null;
		if (onUnitDeselectedE != null) onUnitDeselectedE();
	}

	// Rebuilds the abilities from abilityIDList through AbilityManagerTB (kept as they are if the list is empty).
	public void InitAbility () {
		if (abilityIDList.Count == 0) return;
		unitAbilityList = new List<UnitAbility>();
		foreach (int id in abilityIDList) {
			UnitAbility ability = AbilityManagerTB.GetUnitAbility(id);
			if (ability != null) unitAbilityList.Add(ability);
		}
	}

	// 0 usable, 1 abilities disabled or stunned, 2 cooling down, 3 use limit reached.
	public int IsAbilityAvailable (int index) {
		UnitAbility ability = unitAbilityList[index];
		if (abilityDisabled > 0 || IsStunned()) return 1;
		if (ability.cooldown > 0) return 2;
		if (ability.useLimit > 0 && ability.useCount >= ability.useLimit) return 3;
		return 0;
	}

	// Puts the ability's effect on this unit; the caller pays the AP.
	public void ApplyAbility (UnitAbility ability) {
		if (ability == null) return;
		Effect effect = new Effect();
		effect.ID = ability.ID;
		effect.name = ability.name;
		effect.desp = ability.desp;
		effect.iconName = ability.iconName;
		effect.effectAttrs = ability.effectAttrs.ConvertAll(a => a.Clone());
		activeUnitAbilityEffectList.Add(effect);
		ability.useCount++;
	}

	public List<Effect> GetAllActiveEffect () {
		List<Effect> list = new List<Effect>(activeUnitAbilityEffectList);
		list.AddRange(activeCollectibleAbilityEffectList);
		return list;
	}
}

// Records the animations asked for.
[Serializable]
public class AnimationTB {
	public List<int> mechAbilitiesPlayed = new List<int>();
	public void PlayMechAbility (int index) { mechAbilitiesPlayed.Add(index); }
}

// Voice lines: none is played.
[Serializable]
public class AudioTB {
	public void playEnemiesArrived () { }
}

public class ShootObjectTB : MonoBehaviour {
}

// Damage modifier by armour type and damage type: modifiers[armorType][damageType], 1 where none is set.
public static class DamageTable {
	public static float[][] modifiers = new float[0][];

	public static float GetModifier (int armorType, int damageType) {
		if (armorType < 0 || armorType >= modifiers.Length || damageType < 0 || damageType >= modifiers[armorType].Length) return 1f;
		return modifiers[armorType][damageType];
	}
}
