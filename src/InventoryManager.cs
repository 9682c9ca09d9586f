/*
 * Runs the party inventory screen for faction 0's units. Start reads those units, fills name
 * labels and portraits for up to six of them, collects their equipment slots into one list, shows
 * the active save slot's gold and, when that save marks a battle in progress, calls
 * LoadInventoryOnEnter. An item changes a unit by adding or subtracting each stat it computes onto
 * that unit's fields, with percentage stats scaled by one hundredth. EquipAllInventory and
 * UnequipAllInventory walk the shared equipSlots list and send each slotted item to a unit picked
 * by the slot's owningUnitNum, which indexes p1Units. Stats build up instead of being recomputed,
 * so each equip pass must be matched by one unequip pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class InventoryManager : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once before the first frame update. The steps run in a set order:
	/// UpdateUnitStats and LoadInventoryOnEnter come last, after p1Units, the labels, equipSlots
	/// and the gold labels have all been filled.
	/// </summary>
	private void Start()
	{
		this.infoBox.SetActive(false);
		// The position of a unit in this list is its unit number. The owningUnitNum of a slot and
		// the unitNum argument of the equip methods both index this list.
		this.p1Units = UnitControl.GetAllUnitsOfFaction(0);
		// Index 0 is read before any count check, so Start needs at least one faction-0 unit. With
		// an empty list, the List indexer throws here.
		this.lbU0UnitType.text = this.p1Units[0].unitName;
		this.portraitU0.spriteName = this.p1Units[0].iconName;
		// Units 1 to 5 get labels only when they exist. For a party of three, labels and portraits
		// 0 to 2 are set, and 3 to 5 keep whatever the scene gave them.
		if (this.p1Units.Count >= 2)
		{
			this.lbU1UnitType.text = this.p1Units[1].unitName;
			this.portraitU1.spriteName = this.p1Units[1].iconName;
		}
		if (this.p1Units.Count >= 3)
		{
			this.lbU2UnitType.text = this.p1Units[2].unitName;
			this.portraitU2.spriteName = this.p1Units[2].iconName;
		}
		if (this.p1Units.Count >= 4)
		{
			this.lbU3UnitType.text = this.p1Units[3].unitName;
			this.portraitU3.spriteName = this.p1Units[3].iconName;
		}
		if (this.p1Units.Count >= 5)
		{
			this.lbU4UnitType.text = this.p1Units[4].unitName;
			this.portraitU4.spriteName = this.p1Units[4].iconName;
		}
		if (this.p1Units.Count >= 6)
		{
			this.lbU5UnitType.text = this.p1Units[5].unitName;
			this.portraitU5.spriteName = this.p1Units[5].iconName;
		}
		// Unit 0's slots are added unconditionally, except the shield slot, which a two-handed
		// unit does not get. A slot left out of equipSlots is never visited by the bulk equip and
		// unequip passes, so any item placed in it changes no stats.
		this.equipSlots.Add(this.u0AmuletSlot);
		this.equipSlots.Add(this.u0BootSlot);
		this.equipSlots.Add(this.u0BracerSlot);
		this.equipSlots.Add(this.u0HelmetSlot);
		this.equipSlots.Add(this.u0RingSlot);
		if (!this.p1Units[0].TwoHandedItemUser)
		{
			this.equipSlots.Add(this.u0ShieldSlot);
		}
		this.equipSlots.Add(this.u0ShoulderSlot);
		this.equipSlots.Add(this.u0TorsoSlot);
		this.equipSlots.Add(this.u0WeaponSlot);
		this.equipSlots.Add(this.u0LegSlot);
		this.equipSlots.Add(this.u0TrinkitSlot);
		this.equipSlots.Add(this.u0BeltSlot);
		this.equipSlots.Add(this.u0CloakSlot);
		// These first five slots of unit 1 are added before the count check below, so they are in
		// the list for any party size.
		this.equipSlots.Add(this.u1AmuletSlot);
		this.equipSlots.Add(this.u1BootSlot);
		this.equipSlots.Add(this.u1BracerSlot);
		this.equipSlots.Add(this.u1HelmetSlot);
		this.equipSlots.Add(this.u1RingSlot);
		// The slots of units 1 to 5 follow in every load mode, once the party has a second unit. A
		// unit missing from a smaller party gets no shield slot, as its labels above are skipped.
		if (this.p1Units.Count >= 2)
		{
			if (!this.p1Units[1].TwoHandedItemUser)
			{
				this.equipSlots.Add(this.u1ShieldSlot);
			}
			this.equipSlots.Add(this.u1ShoulderSlot);
			this.equipSlots.Add(this.u1TorsoSlot);
			this.equipSlots.Add(this.u1WeaponSlot);
			this.equipSlots.Add(this.u1LegSlot);
			this.equipSlots.Add(this.u1TrinkitSlot);
			this.equipSlots.Add(this.u1BeltSlot);
			this.equipSlots.Add(this.u1CloakSlot);
			this.equipSlots.Add(this.u2AmuletSlot);
			this.equipSlots.Add(this.u2BootSlot);
			this.equipSlots.Add(this.u2BracerSlot);
			this.equipSlots.Add(this.u2HelmetSlot);
			this.equipSlots.Add(this.u2RingSlot);
			// Example: a party of four in which units 1 and 3 are not two-handed but unit 2 is.
			// The shield slots of units 1 and 3 are added, and those of units 2, 4 and 5 are not.
			if (this.p1Units.Count >= 3 && !this.p1Units[2].TwoHandedItemUser)
			{
				this.equipSlots.Add(this.u2ShieldSlot);
			}
			this.equipSlots.Add(this.u2ShoulderSlot);
			this.equipSlots.Add(this.u2TorsoSlot);
			this.equipSlots.Add(this.u2WeaponSlot);
			this.equipSlots.Add(this.u2LegSlot);
			this.equipSlots.Add(this.u2TrinkitSlot);
			this.equipSlots.Add(this.u2BeltSlot);
			this.equipSlots.Add(this.u2CloakSlot);
			this.equipSlots.Add(this.u3AmuletSlot);
			this.equipSlots.Add(this.u3BootSlot);
			this.equipSlots.Add(this.u3BracerSlot);
			this.equipSlots.Add(this.u3HelmetSlot);
			this.equipSlots.Add(this.u3RingSlot);
			if (this.p1Units.Count >= 4 && !this.p1Units[3].TwoHandedItemUser)
			{
				this.equipSlots.Add(this.u3ShieldSlot);
			}
			this.equipSlots.Add(this.u3ShoulderSlot);
			this.equipSlots.Add(this.u3TorsoSlot);
			this.equipSlots.Add(this.u3WeaponSlot);
			this.equipSlots.Add(this.u3LegSlot);
			this.equipSlots.Add(this.u3TrinkitSlot);
			this.equipSlots.Add(this.u3BeltSlot);
			this.equipSlots.Add(this.u3CloakSlot);
			this.equipSlots.Add(this.u4AmuletSlot);
			this.equipSlots.Add(this.u4BootSlot);
			this.equipSlots.Add(this.u4BracerSlot);
			this.equipSlots.Add(this.u4HelmetSlot);
			this.equipSlots.Add(this.u4RingSlot);
			if (this.p1Units.Count >= 5 && !this.p1Units[4].TwoHandedItemUser)
			{
				this.equipSlots.Add(this.u4ShieldSlot);
			}
			this.equipSlots.Add(this.u4ShoulderSlot);
			this.equipSlots.Add(this.u4TorsoSlot);
			this.equipSlots.Add(this.u4WeaponSlot);
			this.equipSlots.Add(this.u4LegSlot);
			this.equipSlots.Add(this.u4TrinkitSlot);
			this.equipSlots.Add(this.u4BeltSlot);
			this.equipSlots.Add(this.u4CloakSlot);
			this.equipSlots.Add(this.u5AmuletSlot);
			this.equipSlots.Add(this.u5BootSlot);
			this.equipSlots.Add(this.u5BracerSlot);
			this.equipSlots.Add(this.u5HelmetSlot);
			this.equipSlots.Add(this.u5RingSlot);
			if (this.p1Units.Count >= 6 && !this.p1Units[5].TwoHandedItemUser)
			{
				this.equipSlots.Add(this.u5ShieldSlot);
			}
			this.equipSlots.Add(this.u5ShoulderSlot);
			this.equipSlots.Add(this.u5TorsoSlot);
			this.equipSlots.Add(this.u5WeaponSlot);
			this.equipSlots.Add(this.u5LegSlot);
			this.equipSlots.Add(this.u5TrinkitSlot);
			this.equipSlots.Add(this.u5BeltSlot);
			this.equipSlots.Add(this.u5CloakSlot);
		}
		if (this.p1Units.Count != 0)
		{
			// The shared unit label starts on unit 0's name.
			this.lbUnitType.text = this.p1Units[0].unitName;
		}
		// All six gold labels show the same total. The key is built from the active save slot, so
		// ActiveSlot 2 gives "Slot 2 Gold Total". PlayerPrefs.GetInt returns 0 for a key that has
		// never been set, so a fresh slot shows 0.
		this.playerGold0.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
		this.playerGold1.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
		this.playerGold2.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
		this.playerGold3.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
		this.playerGold4.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
		this.playerGold5.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
		this.UpdateUnitStats();
		// This uses the same active-slot key pattern. Only a stored value of exactly 1 triggers
		// the load, and a missing key reads as 0, so nothing is loaded.
		if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Is Battle in Progress") == 1)
		{
			this.LoadInventoryOnEnter();
		}
	}

	public void BeginInventoryLoad()
	{
		// Only raises the loadInventory flag. No loading starts inside this method.
		this.loadInventory = true;
	}

	public void EquipAllInventory()
	{
		// Stats are added on top of the current values. Running this twice without
		// UnequipAllInventory in between adds every item twice. The counter records each pass, so
		// it can be compared with inventoryUnEquipNum.
		this.inventoryEquippedNum++;
		using (List<UIEquipmentSlot>.Enumerator enumerator = this.equipSlots.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIItemSlot slot = enumerator.Current;
				// Empty slots are skipped. The unit is chosen by the owner number stored on the
				// slot, not by the slot's position in the list.
				if (slot.gameItem != null)
				{
					this.EquipPlayerEquipment(slot.gameItem, slot.owningUnitNum);
				}
			}
		}
	}

	public void UnequipAllInventory()
	{
		// Walks the same equipSlots list in the same order as EquipAllInventory. Each item is
		// therefore handed back with the owner number it was equipped under, as long as slot
		// contents do not change between the two passes.
		this.inventoryUnEquipNum++;
		foreach (UIEquipmentSlot slot in this.equipSlots)
		{
			if (slot.gameItem != null)
			{
				this.UnequipPlayerEquipment(slot.gameItem, slot.owningUnitNum);
			}
		}
	}

	public void ShowNextUnit()
	{
	}

	public void ShowPrevUnit()
	{
	}

	public void UpdateItemSlotEffect(InvBaseItem.Slot slot, InvGameItem item)
	{
		// Replaces itemStats with a new stat list computed from the item. Whatever the previous
		// call stored is dropped.
		this.itemStats = item.CalculateStats();
	}

	public void DisplayItemStats()
	{
	}

	public void ReplacePlayerEquipment(InvGameItem newItem, InvGameItem oldItem, int unitNum)
	{
		// An out-of-range unitNum is logged and ignored, as in EquipPlayerEquipment, so no other
		// unit's stats change.
		if (unitNum >= this.p1Units.Count)
		{
			Debug.Log("ERROR - Unit Num got too big");
			return;
		}
		// All of the new item's stats are added first, and the old item's stats are subtracted
		// afterwards. Each field therefore ends at its old value plus new minus old. Example: new
		// HP 20 and old HP 5 raise both fullHP and HP by 15. Swapping the two arguments reverses
		// the change.
		UnitTB unitTB = this.p1Units[unitNum];
		// Each stat id is matched to one unit field, checked in turn. An id that matches none of
		// these branches, including Other, changes nothing.
		foreach (InvStat invStat in newItem.CalculateStats())
		{
			if (invStat.id == InvStat.Identifier.AP)
			{
				// For AP and HP, the maximum and the current value both move by the same amount. A
				// unit at full AP therefore stays at full AP after the item is worn.
				unitTB.fullAP += invStat.amount;
				unitTB.AP += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.APRegenMin)
			{
				unitTB.APGainMin += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.APRegenMax)
			{
				unitTB.APGainMax += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.AttackPerTurn)
			{
				// The per-turn count and the remaining count move together, so the change applies
				// to the turn already under way as well as to later turns.
				unitTB.attackPerTurn += invStat.amount;
				unitTB.attackRemain += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.AttackRangeMissile)
			{
				unitTB.attackRangeMax += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.AttackRangeMelee)
			{
				unitTB.attackRangeMelee += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.CounterAttackPerTurn)
			{
				unitTB.counterPerTurn += invStat.amount;
				unitTB.counterAttackRemain += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.CounterMod)
			{
				// Percentage stats are stored as fractions, so an amount of 15 adds 0.15. The
				// float literal 100f makes this a float division, so an integer amount is not
				// truncated to zero.
				unitTB.counterDmgModifier += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.CritChanceMelee)
			{
				unitTB.criticalMelee += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.CritChanceMissile)
			{
				unitTB.criticalRange += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.CritImmunity)
			{
				unitTB.critDef += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.DamageMaxMelee)
			{
				unitTB.meleeDamageMax += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.DamageMinMelee)
			{
				unitTB.meleeDamageMin += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.DamageMaxMissile)
			{
				unitTB.rangeDamageMax += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.DamageMinMissile)
			{
				unitTB.rangeDamageMin += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.DamageReduction)
			{
				// Damage reduction is a flat amount and is not scaled, unlike dodge and hit chance
				// below.
				unitTB.damageReduc += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.DodgeChance)
			{
				unitTB.defend += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.HitChanceMelee)
			{
				unitTB.attMelee += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.HitChanceMissile)
			{
				unitTB.attRange += invStat.amount / 100f;
			}
			else if (invStat.id == InvStat.Identifier.HP)
			{
				unitTB.fullHP += invStat.amount;
				unitTB.HP += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.HPRegenMin)
			{
				unitTB.HPGainMin += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.HPRegenMax)
			{
				unitTB.HPGainMax += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.MovementRange)
			{
				unitTB.movementRange += invStat.amount;
			}
			else if (invStat.id == InvStat.Identifier.MovePerTurn)
			{
				unitTB.movePerTurn += invStat.amount;
			}
			else if (invStat.id != InvStat.Identifier.Other && invStat.id == InvStat.Identifier.SightRange)
			{
				unitTB.sight += invStat.amount;
			}
		}
		// This loop mirrors the adding loop field for field. Removing an item with the same stats
		// as one added earlier returns each field to where it was, provided CalculateStats yields
		// the same amounts both times.
		foreach (InvStat invStat2 in oldItem.CalculateStats())
		{
			if (invStat2.id == InvStat.Identifier.AP)
			{
				unitTB.fullAP -= invStat2.amount;
				// Current AP drops along with the maximum, and no bound is applied here. With AP
				// 3, a new item giving no AP and an old one giving 5 AP, AP ends at -2.
				unitTB.AP -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.APRegenMin)
			{
				unitTB.APGainMin -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.APRegenMax)
			{
				unitTB.APGainMax -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.AttackPerTurn)
			{
				unitTB.attackPerTurn -= invStat2.amount;
				unitTB.attackRemain -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.AttackRangeMissile)
			{
				unitTB.attackRangeMax -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.AttackRangeMelee)
			{
				unitTB.attackRangeMelee -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.CounterAttackPerTurn)
			{
				unitTB.counterPerTurn -= invStat2.amount;
				unitTB.counterAttackRemain -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.CounterMod)
			{
				// Divided by 100 as in the adding loop, so a percentage added and later removed
				// cancels up to float rounding.
				unitTB.counterDmgModifier -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.CritChanceMelee)
			{
				unitTB.criticalMelee -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.CritChanceMissile)
			{
				unitTB.criticalRange -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.CritImmunity)
			{
				unitTB.critDef -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.DamageMaxMelee)
			{
				unitTB.meleeDamageMax -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.DamageMinMelee)
			{
				unitTB.meleeDamageMin -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.DamageMaxMissile)
			{
				unitTB.rangeDamageMax -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.DamageMinMissile)
			{
				unitTB.rangeDamageMin -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.DamageReduction)
			{
				unitTB.damageReduc -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.DodgeChance)
			{
				unitTB.defend -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.HitChanceMelee)
			{
				unitTB.attMelee -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.HitChanceMissile)
			{
				unitTB.attRange -= invStat2.amount / 100f;
			}
			else if (invStat2.id == InvStat.Identifier.HP)
			{
				unitTB.fullHP -= invStat2.amount;
				// Current HP is lowered directly and no bound is applied. With HP 4, a new item
				// granting no HP and an old one granting 10, HP ends at -6 and fullHP also falls
				// by 10.
				unitTB.HP -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.HPRegenMax)
			{
				unitTB.HPGainMax -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.HPRegenMin)
			{
				unitTB.HPGainMin -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.MovementRange)
			{
				unitTB.movementRange -= invStat2.amount;
			}
			else if (invStat2.id == InvStat.Identifier.MovePerTurn)
			{
				unitTB.movePerTurn -= invStat2.amount;
			}
			else if (invStat2.id != InvStat.Identifier.Other && invStat2.id == InvStat.Identifier.SightRange)
			{
				unitTB.sight -= invStat2.amount;
			}
		}
	}

	/// <summary>
	/// Adds every stat of newItem to the unit at unitNum. As in ReplacePlayerEquipment, an index
	/// past the end is logged and ignored, and a null entry in p1Units is skipped.
	/// </summary>
	public void EquipPlayerEquipment(InvGameItem newItem, int unitNum)
	{
		if (unitNum >= this.p1Units.Count)
		{
			Debug.Log("ERROR - Unit Num got too big");
			return;
		}
		if (this.p1Units[unitNum] != null)
		{
			UnitTB unitTB = this.p1Units[unitNum];
			// Uses the same stat-to-field mapping as the adding loop of ReplacePlayerEquipment.
			// Example: equipping a +10 HP item and then replacing it with a +4 HP item leaves
			// fullHP 4 above where it started.
			foreach (InvStat invStat in newItem.CalculateStats())
			{
				if (invStat.id == InvStat.Identifier.AP)
				{
					unitTB.fullAP += invStat.amount;
					unitTB.AP += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.APRegenMin)
				{
					unitTB.APGainMin += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.APRegenMax)
				{
					unitTB.APGainMax += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.AttackPerTurn)
				{
					unitTB.attackPerTurn += invStat.amount;
					// Attacks remaining this turn rise along with attacks per turn, so the extra
					// attack is available in the current turn.
					unitTB.attackRemain += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.AttackRangeMissile)
				{
					unitTB.attackRangeMax += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.AttackRangeMelee)
				{
					unitTB.attackRangeMelee += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.CounterAttackPerTurn)
				{
					unitTB.counterPerTurn += invStat.amount;
					unitTB.counterAttackRemain += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.CounterMod)
				{
					unitTB.counterDmgModifier += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.CritChanceMelee)
				{
					unitTB.criticalMelee += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.CritChanceMissile)
				{
					unitTB.criticalRange += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.CritImmunity)
				{
					unitTB.critDef += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.DamageMaxMelee)
				{
					unitTB.meleeDamageMax += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.DamageMinMelee)
				{
					unitTB.meleeDamageMin += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.DamageMaxMissile)
				{
					unitTB.rangeDamageMax += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.DamageMinMissile)
				{
					unitTB.rangeDamageMin += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.DamageReduction)
				{
					unitTB.damageReduc += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.DodgeChance)
				{
					// Dodge chance goes into defend and crit immunity into critDef. As with the
					// other percentages, an amount of 25 adds 0.25.
					unitTB.defend += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.HitChanceMelee)
				{
					unitTB.attMelee += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.HitChanceMissile)
				{
					unitTB.attRange += invStat.amount / 100f;
				}
				else if (invStat.id == InvStat.Identifier.HP)
				{
					unitTB.fullHP += invStat.amount;
					// As in ReplacePlayerEquipment, current HP rises with the maximum, so the
					// unit's missing HP stays the same.
					unitTB.HP += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.HPRegenMin)
				{
					unitTB.HPGainMin += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.HPRegenMax)
				{
					unitTB.HPGainMax += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.MovementRange)
				{
					unitTB.movementRange += invStat.amount;
				}
				else if (invStat.id == InvStat.Identifier.MovePerTurn)
				{
					unitTB.movePerTurn += invStat.amount;
				}
				else if (invStat.id != InvStat.Identifier.Other && invStat.id == InvStat.Identifier.SightRange)
				{
					unitTB.sight += invStat.amount;
				}
			}
		}
	}

	/// <summary>
	/// Holds the stats of the last item passed to UpdateItemSlotEffect. It is public but hidden
	/// from the Inspector.
	/// </summary>
	[UnityEngine.HideInInspector]
	public List<InvStat> itemStats = new List<InvStat>();

	/// <summary>
	/// Filled in Start from faction 0. Every slot's owningUnitNum indexes into this list, so its
	/// order decides which unit an item affects.
	/// </summary>
	public List<UnitTB> p1Units = new List<UnitTB>();

	public UILabel lbUnitType;

	public int unitNumToDisplay;

	public bool inventoryInitialized;

	/// <summary>
	/// Raised by BeginInventoryLoad.
	/// </summary>
	public bool loadInventory;

	/// <summary>
	/// Counts EquipAllInventory passes. Together with inventoryUnEquipNum, it shows whether equip
	/// and unequip passes are balanced.
	/// </summary>
	public int inventoryEquippedNum;

	public int inventoryUnEquipNum;

	/// <summary>
	/// Name labels for units 0 to 5. Start sets them only for units that exist.
	/// </summary>
	public UILabel lbU0UnitType;

	public UILabel lbU1UnitType;

	public UILabel lbU2UnitType;

	public UILabel lbU3UnitType;

	public UILabel lbU4UnitType;

	public UILabel lbU5UnitType;

	/// <summary>
	/// Portrait sprites that pair with the name labels. Start copies each unit's iconName into
	/// spriteName.
	/// </summary>
	public UISprite portraitU0;

	public UISprite portraitU1;

	public UISprite portraitU2;

	public UISprite portraitU3;

	public UISprite portraitU4;

	public UISprite portraitU5;

	public UIItemStorage backPackU0;

	public UIItemStorage backPackU1;

	public UIItemStorage backPackU2;

	public UIItemStorage backPackU3;

	public UIItemStorage backPackU4;

	public UIItemStorage backPackU5;

	/// <summary>
	/// Built in Start from the per-unit slot fields, unit 0 first. The bulk equip and unequip
	/// passes read only this list.
	/// </summary>
	public List<UIEquipmentSlot> equipSlots = new List<UIEquipmentSlot>();

	/// <summary>
	/// Per-unit equipment slots assigned in the scene. Start copies them into equipSlots and leaves
	/// out the shield slots of two-handed units and of units beyond the party size.
	/// </summary>
	public UIEquipmentSlot u0RingSlot;

	public UIEquipmentSlot u0AmuletSlot;

	public UIEquipmentSlot u0ShieldSlot;

	public UIEquipmentSlot u0ShoulderSlot;

	public UIEquipmentSlot u0BracerSlot;

	public UIEquipmentSlot u0WeaponSlot;

	public UIEquipmentSlot u0HelmetSlot;

	public UIEquipmentSlot u0TorsoSlot;

	public UIEquipmentSlot u0BootSlot;

	public UIEquipmentSlot u0LegSlot;

	public UIEquipmentSlot u0TrinkitSlot;

	public UIEquipmentSlot u0BeltSlot;

	public UIEquipmentSlot u0CloakSlot;

	public UIEquipmentSlot u1RingSlot;

	public UIEquipmentSlot u1AmuletSlot;

	public UIEquipmentSlot u1ShieldSlot;

	public UIEquipmentSlot u1ShoulderSlot;

	public UIEquipmentSlot u1BracerSlot;

	public UIEquipmentSlot u1WeaponSlot;

	public UIEquipmentSlot u1HelmetSlot;

	public UIEquipmentSlot u1TorsoSlot;

	public UIEquipmentSlot u1BootSlot;

	public UIEquipmentSlot u1LegSlot;

	public UIEquipmentSlot u1TrinkitSlot;

	public UIEquipmentSlot u1BeltSlot;

	public UIEquipmentSlot u1CloakSlot;

	public UIEquipmentSlot u2RingSlot;

	public UIEquipmentSlot u2AmuletSlot;

	public UIEquipmentSlot u2ShieldSlot;

	public UIEquipmentSlot u2ShoulderSlot;

	public UIEquipmentSlot u2BracerSlot;

	public UIEquipmentSlot u2WeaponSlot;

	public UIEquipmentSlot u2HelmetSlot;

	public UIEquipmentSlot u2TorsoSlot;

	public UIEquipmentSlot u2BootSlot;

	public UIEquipmentSlot u2LegSlot;

	public UIEquipmentSlot u2TrinkitSlot;

	public UIEquipmentSlot u2BeltSlot;

	public UIEquipmentSlot u2CloakSlot;

	public UIEquipmentSlot u3RingSlot;

	public UIEquipmentSlot u3AmuletSlot;

	public UIEquipmentSlot u3ShieldSlot;

	public UIEquipmentSlot u3ShoulderSlot;

	public UIEquipmentSlot u3BracerSlot;

	public UIEquipmentSlot u3WeaponSlot;

	public UIEquipmentSlot u3HelmetSlot;

	public UIEquipmentSlot u3TorsoSlot;

	public UIEquipmentSlot u3BootSlot;

	public UIEquipmentSlot u3LegSlot;

	public UIEquipmentSlot u3TrinkitSlot;

	public UIEquipmentSlot u3BeltSlot;

	public UIEquipmentSlot u3CloakSlot;

	public UIEquipmentSlot u4RingSlot;

	public UIEquipmentSlot u4AmuletSlot;

	public UIEquipmentSlot u4ShieldSlot;

	public UIEquipmentSlot u4ShoulderSlot;

	public UIEquipmentSlot u4BracerSlot;

	public UIEquipmentSlot u4WeaponSlot;

	public UIEquipmentSlot u4HelmetSlot;

	public UIEquipmentSlot u4TorsoSlot;

	public UIEquipmentSlot u4BootSlot;

	public UIEquipmentSlot u4LegSlot;

	public UIEquipmentSlot u4TrinkitSlot;

	public UIEquipmentSlot u4BeltSlot;

	public UIEquipmentSlot u4CloakSlot;

	public UIEquipmentSlot u5RingSlot;

	public UIEquipmentSlot u5AmuletSlot;

	public UIEquipmentSlot u5ShieldSlot;

	public UIEquipmentSlot u5ShoulderSlot;

	public UIEquipmentSlot u5BracerSlot;

	public UIEquipmentSlot u5WeaponSlot;

	public UIEquipmentSlot u5HelmetSlot;

	public UIEquipmentSlot u5TorsoSlot;

	public UIEquipmentSlot u5BootSlot;

	public UIEquipmentSlot u5LegSlot;

	public UIEquipmentSlot u5TrinkitSlot;

	public UIEquipmentSlot u5BeltSlot;

	public UIEquipmentSlot u5CloakSlot;

	/// <summary>
	/// Six gold labels. Start gives all of them the same save-slot total.
	/// </summary>
	public UILabel playerGold0;

	public UILabel playerGold1;

	public UILabel playerGold2;

	public UILabel playerGold3;

	public UILabel playerGold4;

	public UILabel playerGold5;

	/// <summary>
	/// Stat readout labels for unit 0, one per stat. The same set repeats for suffixes 1 to 5.
	/// </summary>
	public UILabel numAttackVal0;

	public UILabel attackRangeMeleeVal0;

	public UILabel attackRangeMissileVal0;

	public UILabel critChanceMeleeVal0;

	public UILabel critChanceMissileVal0;

	public UILabel critResistVal0;

	public UILabel dmgAbsorbVal0;

	public UILabel dodgeChanceVal0;

	public UILabel hitChanceMeleeVal0;

	public UILabel hitChanceMissileVal0;

	public UILabel maxAPVal0;

	public UILabel maxDmgMeleeVal0;

	public UILabel maxDmgMissileVal0;

	public UILabel maxLifeVal0;

	public UILabel minDmgMeleeVal0;

	public UILabel minDmgMissileVal0;

	public UILabel moveVal0;

	public UILabel pinResistVal0;

	public UILabel regenAPMaxVal0;

	public UILabel regenLifeMaxVal0;

	public UILabel regenAPMinVal0;

	public UILabel regenLifeMinVal0;

	public UILabel numAttackVal1;

	public UILabel attackRangeMeleeVal1;

	public UILabel attackRangeMissileVal1;

	public UILabel critChanceMeleeVal1;

	public UILabel critChanceMissileVal1;

	public UILabel critResistVal1;

	public UILabel dmgAbsorbVal1;

	public UILabel dodgeChanceVal1;

	public UILabel hitChanceMeleeVal1;

	public UILabel hitChanceMissileVal1;

	public UILabel maxAPVal1;

	public UILabel maxDmgMeleeVal1;

	public UILabel maxDmgMissileVal1;

	public UILabel maxLifeVal1;

	public UILabel minDmgMeleeVal1;

	public UILabel minDmgMissileVal1;

	public UILabel moveVal1;

	public UILabel pinResistVal1;

	public UILabel regenAPMaxVal1;

	public UILabel regenLifeMaxVal1;

	public UILabel regenAPMinVal1;

	public UILabel regenLifeMinVal1;

	public UILabel numAttackVal2;

	public UILabel attackRangeMeleeVal2;

	public UILabel attackRangeMissileVal2;

	public UILabel critChanceMeleeVal2;

	public UILabel critChanceMissileVal2;

	public UILabel critResistVal2;

	public UILabel dmgAbsorbVal2;

	public UILabel dodgeChanceVal2;

	public UILabel hitChanceMeleeVal2;

	public UILabel hitChanceMissileVal2;

	public UILabel maxAPVal2;

	public UILabel maxDmgMeleeVal2;

	public UILabel maxDmgMissileVal2;

	public UILabel maxLifeVal2;

	public UILabel minDmgMeleeVal2;

	public UILabel minDmgMissileVal2;

	public UILabel moveVal2;

	public UILabel pinResistVal2;

	public UILabel regenAPMaxVal2;

	public UILabel regenLifeMaxVal2;

	public UILabel regenAPMinVal2;

	public UILabel regenLifeMinVal2;

	public UILabel numAttackVal3;

	public UILabel attackRangeMeleeVal3;

	public UILabel attackRangeMissileVal3;

	public UILabel critChanceMeleeVal3;

	public UILabel critChanceMissileVal3;

	public UILabel critResistVal3;

	public UILabel dmgAbsorbVal3;

	public UILabel dodgeChanceVal3;

	public UILabel hitChanceMeleeVal3;

	public UILabel hitChanceMissileVal3;

	public UILabel maxAPVal3;

	public UILabel maxDmgMeleeVal3;

	public UILabel maxDmgMissileVal3;

	public UILabel maxLifeVal3;

	public UILabel minDmgMeleeVal3;

	public UILabel minDmgMissileVal3;

	public UILabel moveVal3;

	public UILabel pinResistVal3;

	public UILabel regenAPMaxVal3;

	public UILabel regenLifeMaxVal3;

	public UILabel regenAPMinVal3;

	public UILabel regenLifeMinVal3;

	public UILabel numAttackVal4;

	public UILabel attackRangeMeleeVal4;

	public UILabel attackRangeMissileVal4;

	public UILabel critChanceMeleeVal4;

	public UILabel critChanceMissileVal4;

	public UILabel critResistVal4;

	public UILabel dmgAbsorbVal4;

	public UILabel dodgeChanceVal4;

	public UILabel hitChanceMeleeVal4;

	public UILabel hitChanceMissileVal4;

	public UILabel maxAPVal4;

	public UILabel maxDmgMeleeVal4;

	public UILabel maxDmgMissileVal4;

	public UILabel maxLifeVal4;

	public UILabel minDmgMeleeVal4;

	public UILabel minDmgMissileVal4;

	public UILabel moveVal4;

	public UILabel pinResistVal4;

	public UILabel regenAPMaxVal4;

	public UILabel regenLifeMaxVal4;

	public UILabel regenAPMinVal4;

	public UILabel regenLifeMinVal4;

	public UILabel numAttackVal5;

	public UILabel attackRangeMeleeVal5;

	public UILabel attackRangeMissileVal5;

	public UILabel critChanceMeleeVal5;

	public UILabel critChanceMissileVal5;

	public UILabel critResistVal5;

	public UILabel dmgAbsorbVal5;

	public UILabel dodgeChanceVal5;

	public UILabel hitChanceMeleeVal5;

	public UILabel hitChanceMissileVal5;

	public UILabel maxAPVal5;

	public UILabel maxDmgMeleeVal5;

	public UILabel maxDmgMissileVal5;

	public UILabel maxLifeVal5;

	public UILabel minDmgMeleeVal5;

	public UILabel minDmgMissileVal5;

	public UILabel moveVal5;

	public UILabel pinResistVal5;

	public UILabel regenAPMaxVal5;

	public UILabel regenLifeMaxVal5;

	public UILabel regenAPMinVal5;

	public UILabel regenLifeMinVal5;

	public UISprite infoBoxIcon;

	public UILabel infoBoxDesc;

	/// <summary>
	/// Start deactivates infoBox first, so it begins hidden.
	/// </summary>
	public GameObject infoBox;

	public int[] itemIDs;
}
