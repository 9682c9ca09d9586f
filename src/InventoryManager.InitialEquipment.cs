/*
 * Applies equipment stat bonuses to turn-based units by adding or subtracting each stat an item
 * reports. Equipping walks the item's CalculateStats() result and raises the matching unit field.
 * Unequipping looks the unit up by index in p1Units and lowers the same fields by the same
 * amounts, so the two methods mirror each other branch for branch and must change together when a
 * stat is added or rescaled. EquipInitialInventory runs the equip path once for the thirteen slots
 * of each of six units, gated by a flag on the UINGUI singleton, and skips items of Broken
 * quality. Percentage-style stats are stored on the unit as fractions, so their amounts are
 * divided by 100 before use.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Adds every stat of newItem onto currentUnit. CalculateStats is called once per invocation,
    /// and each returned entry is handled by the single branch matching its identifier. An
    /// identifier with no branch, and Other, leave the unit unchanged, while an identifier listed
    /// twice is added twice. Nothing records which item was applied, so calling this twice for one
    /// item doubles its bonus, and removal depends on the caller later passing the same item to
    /// UnequipPlayerEquipment.
    /// </summary>
    public void InitializePlayerEquipment (InvGameItem newItem, UnitTB currentUnit)
    {
        // The loop applies each returned stat in turn. An item with no stats leaves the unit
        // untouched.
        foreach (InvStat stat in newItem.CalculateStats())
        {
            if (stat.id == InvStat.Identifier.AP)
            {
                // AP raises both the cap and the current pool, so the bonus is usable straight
                // away. For example, fullAP 10 and AP 6 with a +2 AP item become 12 and 8.
                currentUnit.fullAP = currentUnit.fullAP + stat.amount;
                currentUnit.AP = currentUnit.AP + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.APRegenMin)
            {
                // Regeneration is kept as a min/max pair, and each stat moves only its own end of
                // the range.
                currentUnit.APGainMin = currentUnit.APGainMin + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.APRegenMax)
            {
                currentUnit.APGainMax = currentUnit.APGainMax + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.AttackPerTurn)
            {
                // The per-turn attack cap and the attacks left this turn both rise, so an extra
                // attack counts in the current turn as well as in later turns.
                currentUnit.attackPerTurn = currentUnit.attackPerTurn + stat.amount;
                currentUnit.attackRemain = currentUnit.attackRemain + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.AttackRangeMissile)
            {
                // The missile range stat is written into attackRangeMax, while melee range has its
                // own field below.
                currentUnit.attackRangeMax = currentUnit.attackRangeMax + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.AttackRangeMelee)
            {
                currentUnit.attackRangeMelee = currentUnit.attackRangeMelee + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.CounterAttackPerTurn)
            {
                // The counter cap and the counters left this turn rise together, as with attacks.
                currentUnit.counterPerTurn = currentUnit.counterPerTurn + stat.amount;
                currentUnit.counterAttackRemain = currentUnit.counterAttackRemain + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.CounterMod)
            {
                // CounterMod is a percentage. An amount of 25 adds 0.25 to counterDmgModifier. The
                // 100f literal forces floating-point division, so an integer amount of 5 yields
                // 0.05 rather than 0.
                currentUnit.counterDmgModifier = currentUnit.counterDmgModifier + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.CritChanceMelee)
            {
                // Melee crit chance uses the same fraction scale: an amount of 10 adds 0.1 to
                // criticalMelee.
                currentUnit.criticalMelee = currentUnit.criticalMelee + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.CritChanceMissile)
            {
                // Missile crit chance is stored in criticalRange, scaled the same way.
                currentUnit.criticalRange = currentUnit.criticalRange + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.CritImmunity)
            {
                // CritImmunity is stored in critDef as a fraction, so an amount of 20 adds 0.2.
                currentUnit.critDef = currentUnit.critDef + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.DamageMaxMelee)
            {
                // Damage bounds are flat values, added without scaling. Min and max are separate
                // identifiers, so an item may move only one end.
                currentUnit.meleeDamageMax = currentUnit.meleeDamageMax + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageMinMelee)
            {
                currentUnit.meleeDamageMin = currentUnit.meleeDamageMin + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageMaxMissile)
            {
                currentUnit.rangeDamageMax = currentUnit.rangeDamageMax + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageMinMissile)
            {
                currentUnit.rangeDamageMin = currentUnit.rangeDamageMin + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageReduction)
            {
                // DamageReduction is added as a flat amount with no division by 100, unlike the
                // chance stats around it.
                currentUnit.damageReduc = currentUnit.damageReduc + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DodgeChance)
            {
                // DodgeChance goes into defend as a fraction: an amount of 15 adds 0.15.
                currentUnit.defend = currentUnit.defend + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.HitChanceMelee)
            {
                // Melee and missile hit chances feed attMelee and attRange on the same fraction
                // scale.
                currentUnit.attMelee = currentUnit.attMelee + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.HitChanceMissile)
            {
                currentUnit.attRange = currentUnit.attRange + (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.HP)
            {
                // HP raises both the maximum and the current value, so equipping heals by the
                // bonus. For example, fullHP 50 and HP 30 with a +20 item become 70 and 50.
                currentUnit.fullHP = currentUnit.fullHP + stat.amount;
                currentUnit.HP = currentUnit.HP + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.HPRegenMax)
            {
                // HP regeneration bounds are adjusted one end at a time, like AP regeneration.
                currentUnit.HPGainMax = currentUnit.HPGainMax + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.HPRegenMin)
            {
                currentUnit.HPGainMin = currentUnit.HPGainMin + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.MovementRange)
            {
                // Movement range and moves per turn are two separate fields, each with its own
                // identifier.
                currentUnit.movementRange = currentUnit.movementRange + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.MovePerTurn)
            {
                currentUnit.movePerTurn = currentUnit.movePerTurn + stat.amount;
            }
            else if (stat.id == InvStat.Identifier.Other)
            {
                //noting for now
            }
            else if (stat.id == InvStat.Identifier.SightRange)
            {
                // SightRange is added to sight as a flat amount.
                currentUnit.sight = currentUnit.sight + stat.amount;
            }
        }
    }

    /// <summary>
    /// Removes oldItem's stats from the unit at position unitNum in p1Units by subtracting exactly
    /// what InitializePlayerEquipment adds, including the division by 100 for percentage stats. The
    /// result mirrors equipping only while CalculateStats returns the same entries it returned when
    /// the item was put on. If the entries differ, the unit keeps the difference. The unit is
    /// chosen by index here, whereas the equip method receives the unit object directly.
    /// </summary>
    public void UnequipPlayerEquipment(InvGameItem oldItem,int unitNum)
    {
        // This log line is written on every call, before the index check.
        Debug.Log("Remove Equipment Called");
        // An index past the end of the list is logged and ignored rather than throwing, so no
        // other unit loses the stats.
        if (unitNum >= p1Units.Count)
        {
            //errors will happen sometimes, this saves the day keeping the game from crushing 
            Debug.Log("ERROR - Unit Num got too big");
            return;
        }
        // The unit is read from p1Units only after the bound check, so the same index must name
        // the unit the item was equipped on.
        UnitTB currentUnit = p1Units[unitNum];
        foreach (InvStat stat in oldItem.CalculateStats())
        {
            if (stat.id == InvStat.Identifier.AP)
            {
                currentUnit.fullAP = currentUnit.fullAP - stat.amount;
                // Current AP loses the bonus along with the cap. For example, AP 8 of fullAP 12
                // with a +2 item becomes 6 of 10.
                currentUnit.AP = currentUnit.AP - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.APRegenMin)
            {
                currentUnit.APGainMin = currentUnit.APGainMin - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.APRegenMax)
            {
                currentUnit.APGainMax = currentUnit.APGainMax - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.AttackPerTurn)
            {
                currentUnit.attackPerTurn = currentUnit.attackPerTurn - stat.amount;
                // Attacks left this turn drop along with the per-turn cap, undoing the equip side.
                currentUnit.attackRemain = currentUnit.attackRemain - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.AttackRangeMissile)
            {
                currentUnit.attackRangeMax = currentUnit.attackRangeMax - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.AttackRangeMelee)
            {
                currentUnit.attackRangeMelee = currentUnit.attackRangeMelee - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.CounterAttackPerTurn)
            {
                // counterAttackRemain drops with the cap, mirroring the equip side.
                currentUnit.counterPerTurn = currentUnit.counterPerTurn - stat.amount;
                currentUnit.counterAttackRemain = currentUnit.counterAttackRemain - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.CounterMod)
            {
                // The same /100f scaling as equipping: an amount of 25 takes 0.25 off
                // counterDmgModifier.
                currentUnit.counterDmgModifier = currentUnit.counterDmgModifier - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.CritChanceMelee)
            {
                // Crit chances are removed on the fraction scale used when they were added.
                currentUnit.criticalMelee = currentUnit.criticalMelee - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.CritChanceMissile)
            {
                currentUnit.criticalRange = currentUnit.criticalRange - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.CritImmunity)
            {
                currentUnit.critDef = currentUnit.critDef - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.DamageMaxMelee)
            {
                // Damage bounds are subtracted as flat values, matching the unscaled additions.
                currentUnit.meleeDamageMax = currentUnit.meleeDamageMax - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageMinMelee)
            {
                currentUnit.meleeDamageMin = currentUnit.meleeDamageMin - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageMaxMissile)
            {
                currentUnit.rangeDamageMax = currentUnit.rangeDamageMax - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageMinMissile)
            {
                currentUnit.rangeDamageMin = currentUnit.rangeDamageMin - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DamageReduction)
            {
                // DamageReduction is subtracted without scaling, as it was added.
                currentUnit.damageReduc = currentUnit.damageReduc - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.DodgeChance)
            {
                // Dodge and hit chances are removed as fractions, so an amount of 15 takes 0.15
                // off defend.
                currentUnit.defend = currentUnit.defend - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.HitChanceMelee)
            {
                currentUnit.attMelee = currentUnit.attMelee - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.HitChanceMissile)
            {
                currentUnit.attRange = currentUnit.attRange - (stat.amount / 100f);
            }
            else if (stat.id == InvStat.Identifier.HP)
            {
                currentUnit.fullHP = currentUnit.fullHP - stat.amount;
                // Both HP values drop by the full bonus. For example, fullHP 70 and HP 50 with a
                // +20 item become 50 and 30.
                currentUnit.HP = currentUnit.HP - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.HPRegenMax)
            {
                currentUnit.HPGainMax = currentUnit.HPGainMax - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.HPRegenMin)
            {
                currentUnit.HPGainMin = currentUnit.HPGainMin - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.MovementRange)
            {
                // Movement range and moves per turn are undone separately, matching their separate
                // equip branches.
                currentUnit.movementRange = currentUnit.movementRange - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.MovePerTurn)
            {
                currentUnit.movePerTurn = currentUnit.movePerTurn - stat.amount;
            }
            else if (stat.id == InvStat.Identifier.Other)
            {
                //noting for now
            }
            else if (stat.id == InvStat.Identifier.SightRange)
            {
                // Sight loses the flat bonus that equipping added.
                currentUnit.sight = currentUnit.sight - stat.amount;
            }
        }
    }

    /// <summary>
    /// Applies every starting slot item to the six player units in one pass. The inventoryEquipped2
    /// flag on UINGUI.instance makes every later call do nothing. Units are addressed by the fixed
    /// indices 0 to 5 of p1Units, so that list must already hold at least six units. Each slot's
    /// gameItem is read without a null check, so every slot must hold an item when this runs.
    /// </summary>
    public void EquipInitialInventory ()
    {
        // The whole body is skipped once the flag is set, which keeps the starting bonuses from
        // being added more than once.
        if (!UINGUI.instance.inventoryEquipped2)
        {
            // The flag is set before any stats are applied. Because the equip path only adds,
            // running it again would double every bonus.
            UINGUI.instance.inventoryEquipped2 = true;
            /* //UNITNUM == 0 
             */
            if (u0AmuletSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Unit 0 gets its thirteen slots, prefixed u0, in sequence. Any item of Broken
                // quality is passed over and adds nothing.
                InitializePlayerEquipment(u0AmuletSlot.gameItem, p1Units[0]);
            }
            if (u0BootSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Slot order has no effect on the final totals, since each call only adds to the
                // unit's fields.
                InitializePlayerEquipment(u0BootSlot.gameItem, p1Units[0]);
            }
            if (u0BracerSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0BracerSlot.gameItem, p1Units[0]);
            }
            if (u0HelmetSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0HelmetSlot.gameItem, p1Units[0]);
            }
            if (u0RingSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0RingSlot.gameItem, p1Units[0]);
            }
            if (u0ShieldSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0ShieldSlot.gameItem, p1Units[0]);
            }
            if (u0ShoulderSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0ShoulderSlot.gameItem, p1Units[0]);
            }
            if (u0TorsoSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0TorsoSlot.gameItem, p1Units[0]);
            }
            if (u0WeaponSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // The weapon slot goes through the same generic stat path as armour, so damage and
                // range bonuses come only from whatever stats the item reports.
                InitializePlayerEquipment(u0WeaponSlot.gameItem, p1Units[0]);
            }
            if (u0LegSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0LegSlot.gameItem, p1Units[0]);
            }
            if (u0TrinkitSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0TrinkitSlot.gameItem, p1Units[0]);
            }
            if (u0BeltSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u0BeltSlot.gameItem, p1Units[0]);
            }
            if (u0CloakSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // This is the last slot for unit 0. After this call, every non-Broken u0 item has
                // been added once.
                InitializePlayerEquipment(u0CloakSlot.gameItem, p1Units[0]);
            }

            /* //UNITNUM == 1 
             */
            if (u1AmuletSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Unit 1 follows the same pattern with the u1 slots and p1Units[1]. A slot paired
                // with the wrong index would buff another unit, and a later unequip by index would
                // then subtract from a unit that never received the bonus.
                InitializePlayerEquipment(u1AmuletSlot.gameItem, p1Units[1]);
            }
            if (u1BootSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1BootSlot.gameItem, p1Units[1]);
            }
            if (u1BracerSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1BracerSlot.gameItem, p1Units[1]);
            }
            if (u1HelmetSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1HelmetSlot.gameItem, p1Units[1]);
            }
            if (u1RingSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1RingSlot.gameItem, p1Units[1]);
            }
            if (u1ShieldSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1ShieldSlot.gameItem, p1Units[1]);
            }
            if (u1ShoulderSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1ShoulderSlot.gameItem, p1Units[1]);
            }
            if (u1TorsoSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1TorsoSlot.gameItem, p1Units[1]);
            }
            if (u1WeaponSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1WeaponSlot.gameItem, p1Units[1]);
            }
            if (u1LegSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1LegSlot.gameItem, p1Units[1]);
            }
            if (u1TrinkitSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1TrinkitSlot.gameItem, p1Units[1]);
            }
            if (u1BeltSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u1BeltSlot.gameItem, p1Units[1]);
            }
            if (u1CloakSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // This ends unit 1's slots.
                InitializePlayerEquipment(u1CloakSlot.gameItem, p1Units[1]);
            }

            /* //UNITNUM == 2
            */
            if (u2AmuletSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Unit 2 uses the u2 slots and p1Units[2], with the same Broken-quality skip.
                InitializePlayerEquipment(u2AmuletSlot.gameItem, p1Units[2]);
            }
            if (u2BootSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2BootSlot.gameItem, p1Units[2]);
            }
            if (u2BracerSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2BracerSlot.gameItem, p1Units[2]);
            }
            if (u2HelmetSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2HelmetSlot.gameItem, p1Units[2]);
            }
            if (u2RingSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2RingSlot.gameItem, p1Units[2]);
            }
            if (u2ShieldSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2ShieldSlot.gameItem, p1Units[2]);
            }
            if (u2ShoulderSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2ShoulderSlot.gameItem, p1Units[2]);
            }
            if (u2TorsoSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2TorsoSlot.gameItem, p1Units[2]);
            }
            if (u2WeaponSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2WeaponSlot.gameItem, p1Units[2]);
            }
            if (u2LegSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2LegSlot.gameItem, p1Units[2]);
            }
            if (u2TrinkitSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2TrinkitSlot.gameItem, p1Units[2]);
            }
            if (u2BeltSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u2BeltSlot.gameItem, p1Units[2]);
            }
            if (u2CloakSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // This ends unit 2's slots.
                InitializePlayerEquipment(u2CloakSlot.gameItem, p1Units[2]);
            }

            /* //UNITNUM == 3
            */
            if (u3AmuletSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Unit 3 uses the u3 slots and p1Units[3].
                InitializePlayerEquipment(u3AmuletSlot.gameItem, p1Units[3]);
            }
            if (u3BootSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3BootSlot.gameItem, p1Units[3]);
            }
            if (u3BracerSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3BracerSlot.gameItem, p1Units[3]);
            }
            if (u3HelmetSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3HelmetSlot.gameItem, p1Units[3]);
            }
            if (u3RingSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3RingSlot.gameItem, p1Units[3]);
            }
            if (u3ShieldSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3ShieldSlot.gameItem, p1Units[3]);
            }
            if (u3ShoulderSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3ShoulderSlot.gameItem, p1Units[3]);
            }
            if (u3TorsoSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3TorsoSlot.gameItem, p1Units[3]);
            }
            if (u3WeaponSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3WeaponSlot.gameItem, p1Units[3]);
            }
            if (u3LegSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3LegSlot.gameItem, p1Units[3]);
            }
            if (u3TrinkitSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3TrinkitSlot.gameItem, p1Units[3]);
            }
            if (u3BeltSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u3BeltSlot.gameItem, p1Units[3]);
            }
            if (u3CloakSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // This ends unit 3's slots.
                InitializePlayerEquipment(u3CloakSlot.gameItem, p1Units[3]);
            }

            /* //UNITNUM == 4
            */
            if (u4AmuletSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Unit 4 uses the u4 slots and p1Units[4].
                InitializePlayerEquipment(u4AmuletSlot.gameItem, p1Units[4]);
            }
            if (u4BootSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4BootSlot.gameItem, p1Units[4]);
            }
            if (u4BracerSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4BracerSlot.gameItem, p1Units[4]);
            }
            if (u4HelmetSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4HelmetSlot.gameItem, p1Units[4]);
            }
            if (u4RingSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4RingSlot.gameItem, p1Units[4]);
            }
            if (u4ShieldSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4ShieldSlot.gameItem, p1Units[4]);
            }
            if (u4ShoulderSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4ShoulderSlot.gameItem, p1Units[4]);
            }
            if (u4TorsoSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4TorsoSlot.gameItem, p1Units[4]);
            }
            if (u4WeaponSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4WeaponSlot.gameItem, p1Units[4]);
            }
            if (u4LegSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4LegSlot.gameItem, p1Units[4]);
            }
            if (u4TrinkitSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4TrinkitSlot.gameItem, p1Units[4]);
            }
            if (u4BeltSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u4BeltSlot.gameItem, p1Units[4]);
            }
            if (u4CloakSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // This ends unit 4's slots.
                InitializePlayerEquipment(u4CloakSlot.gameItem, p1Units[4]);
            }

            /* //UNITNUM == 5
            */
            if (u5AmuletSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // Unit 5 uses the u5 slots and p1Units[5]. This is the highest index read, which
                // is why p1Units needs at least six entries.
                InitializePlayerEquipment(u5AmuletSlot.gameItem, p1Units[5]);
            }
            if (u5BootSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5BootSlot.gameItem, p1Units[5]);
            }
            if (u5BracerSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5BracerSlot.gameItem, p1Units[5]);
            }
            if (u5HelmetSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5HelmetSlot.gameItem, p1Units[5]);
            }
            if (u5RingSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5RingSlot.gameItem, p1Units[5]);
            }
            if (u5ShieldSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5ShieldSlot.gameItem, p1Units[5]);
            }
            if (u5ShoulderSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5ShoulderSlot.gameItem, p1Units[5]);
            }
            if (u5TorsoSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5TorsoSlot.gameItem, p1Units[5]);
            }
            if (u5WeaponSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5WeaponSlot.gameItem, p1Units[5]);
            }
            if (u5LegSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5LegSlot.gameItem, p1Units[5]);
            }
            if (u5TrinkitSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5TrinkitSlot.gameItem, p1Units[5]);
            }
            if (u5BeltSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                InitializePlayerEquipment(u5BeltSlot.gameItem, p1Units[5]);
            }
            if (u5CloakSlot.gameItem.quality != InvGameItem.Quality.Broken)
            {
                // After this final call, each of the six units has received the bonuses of all its
                // non-Broken starting items exactly once.
                InitializePlayerEquipment(u5CloakSlot.gameItem, p1Units[5]);
            }

            //I know this is an excessive amount of if checks that could be shortened by combining, I did this for troublshooting purposes
        }
    }

}
