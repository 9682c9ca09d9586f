using UnityEngine;
using System;

/// <summary>
/// Serializable so Unity saves id, modifier and amount with assets and shows them in the inspector.
/// Unity stores enum fields by their integer value, so inserting or reordering Identifier members
/// changes saved stats and both sort orders below. A new instance is a flat HP bonus of 0, because
/// those are the first enum members and the int default.
/// </summary>
[System.Serializable]
public class InvStat {
    /// <summary>
    /// The stat that this class is currently refrencing
    /// </summary>
    public Identifier id;
    /// <summary>
    /// The modifier that this class is currently refrencing
    /// </summary>
    public Modifier modifier;
    /// <summary>
    /// The amount that this class is refrencing
    /// </summary>
    public int amount;

    /// <summary>
    /// Enums reperesenting which type of stat is being refrenced
    /// </summary>
    public enum Identifier {
        /// <summary>
        /// Stat for the unit's max HP
        /// </summary>
        HP,
        /// <summary>
        /// Stat for the unit's max AP
        /// </summary>
        AP,
        /// <summary>
        /// Stat for the unit's minimum HP regen
        /// </summary>
        HPRegenMin,
        /// <summary>
        /// Stat for the unit's maximum HP regen
        /// </summary>
        HPRegenMax,
        /// <summary>
        /// Stat for the unit's minimum AP regen
        /// </summary>
        APRegenMin,
        /// <summary>
        /// Stat for the unit's maximum AP regen
        /// </summary>
        APRegenMax,
        /// <summary>
        /// Stat for the unit's movement range
        /// </summary>
        MovementRange,
        /// <summary>
        /// Stat for unit sight range
        /// </summary>
        SightRange,
        /// <summary>
        /// Stat for how many attacks a unit gets per round
        /// </summary>
        AttackPerTurn,
        /// <summary>
        /// Stat for how many moves a unit can take per round
        /// </summary>
        MovePerTurn,
        /// <summary>
        /// Stat for how many counter attacks a unit can take per round
        /// </summary>
        CounterAttackPerTurn,
        /// <summary>
        /// Stat for the units attack range with ranged weapons
        /// </summary>
        AttackRangeMissile,
        /// <summary>
        /// Stat for the attack range with melee weapons
        /// </summary>
        AttackRangeMelee,
        /// <summary>
        /// Stat for a units melee damage
        /// </summary>
        DamageMinMelee,
        /// <summary>
        /// Stat for a units melee damage
        /// </summary>
        DamageMaxMelee,
        /// <summary>
        /// Stat for a units ranged damage
        /// </summary>
        DamageMinMissile,
        /// <summary>
        /// Stat for a units ranged damage
        /// </summary>
        DamageMaxMissile,
        /// <summary>
        /// Stat for a units counter attack mod
        /// </summary>
        CounterMod,
        /// <summary>
        /// Stat for ranged hit chance
        /// </summary>
        HitChanceMissile,
        /// <summary>
        /// Stat for melee hit chance
        /// </summary>
        HitChanceMelee,
        /// <summary>
        /// Stat for melee critical chance
        /// </summary>
        CritChanceMelee,
        /// <summary>
        /// Stat for ranged critical chance
        /// </summary>
        CritChanceMissile,
        /// <summary>
        /// Stat for units dodge chance
        /// </summary>
        DodgeChance,
        /// <summary>
        /// Stat for units critical immunity
        /// </summary>
        CritImmunity,
        /// <summary>
        /// Stat for units damage reduction
        /// </summary>
        DamageReduction,
        /// <summary>
        /// Stat for anything else
        /// </summary>
        Other
    }
    /// <summary>
    /// Modifier enum reperesenting if a stat is percentage or a flat increase
    /// </summary>
    public enum Modifier {
        /// <summary>
        /// Flat increace stat
        /// </summary>
        Added,
        /// <summary>
        /// Percent stat
        /// </summary>
        Percent
    }
    /// <summary>
    /// Constructor for a stat, inital values are unmodified
    /// </summary>
    public InvStat() {
    }
    /// <summary>
    /// Returns the exact name of the passed in identifier as a string
    /// </summary>
    /// <param name="i"> The identifier </param>
    /// <returns> A string of the identifier </returns>
    public static string GetName(Identifier i) {
        // For a value that is no named member, such as an int cast to Identifier, Enum.ToString
        // gives the number as text rather than a name.
        return i.ToString();
    }
    /// <summary>
    /// Returns a cleaned up name for a stat for the tool tip
    /// </summary>
    /// <returns> The ending name </returns>
    public string GetFullStatName()
    {
        string returned;
        // Matches on the member name, so renaming an Identifier member without changing its string
        // here sends it to the "Other" branch.
        if(this.id.ToString() == "HP")
        {
            returned = "Hit Points";
        }else if(this.id.ToString() == "AP")
        {
            returned = "Action Points";
        }else if(this.id.ToString() == "HPRegenMin")
        {
            returned = "Min Life Regeneraiton";
        }else if(this.id.ToString() == "HPRegenMax")
        {
            returned = "Max Life Regeneration";
        }else if(this.id.ToString() == "APRegenMin")
        {
            returned = "Min Action Regeneration";
        }else if(this.id.ToString() == "APRegenMax")
        {
            returned = "Max Action Regeneration";
        }else if(this.id.ToString() == "MovementRange")
        {
            returned = "Movement Range";
        }else if(this.id.ToString() == "SightRange")
        {
            returned = "Sight Range";
        }else if(this.id.ToString() == "AttackPerTurn")
        {
            returned = "Attack Per Turn";
        }else if(this.id.ToString() == "MovePerTurn")
        {
            returned = "Move Per Turn";
        }else if(this.id.ToString() == "CounterAttackPerTurn")
        {
            returned = "Counter Attacks Per Turn";
        }else if(this.id.ToString() == "AttackRangeMissile")
        {
            returned = "Missile Attack Range";
        }else if(this.id.ToString() == "AttackRangeMelee")
        {
            returned = "Melee Attack Range";
        }else if(this.id.ToString() == "DamageMinMelee")
        {
            returned = "Min Melee Damage";
        }else if(this.id.ToString() == "DamageMaxMelee")
        {
            returned = "Max Melee Damage";
        }else if(this.id.ToString() == "DamageMinMissile")
        {
            returned = "Min Missile Damage";
        }else if(this.id.ToString() == "DamageMaxMissile")
        {
            returned = "Max Missile Damage";
        }else if(this.id.ToString() == "CounterMod")
        {
            returned = "Counter Attack Damage";
        }else if(this.id.ToString() == "HitChanceMissile")
        {
            returned = "Missile Hit Chance";
        }else if(this.id.ToString() == "HitChanceMelee")
        {
            returned = "Melee Hit Chance";
        }else if(this.id.ToString() == "CritChanceMelee")
        {
            returned = "Melee Critical Chance";
        }else if(this.id.ToString() == "CritChanceMissile")
        {
            returned = "Missile Critical Chance";
        }else if(this.id.ToString() == "DodgeChance")
        {
            returned = "Dodge Chance";
        }else if(this.id.ToString() == "CritImmunity")
        {
            returned = "Critical Immunity";
        }else if(this.id.ToString() == "DamageReduction")
        {
            returned = "Damage Reduction";
        }else
        {
            returned = "Other";
        }
        return returned;
    }
    /// <summary>
    /// Gets the description about a stat, Deprecated
    /// </summary>
    /// <param name="i"> The Identifier </param>
    /// <returns> A string, describing a stat</returns>
    public static string GetDescription(Identifier i) {
        switch (i) {
            case Identifier.HP:
                return "HP increases melee damage";
            case Identifier.AP:
                return "AP increases melee damage";
            case Identifier.HPRegenMin:
                return "HPRegen increases melee damage";
            case Identifier.HPRegenMax:
                return "HPRegen increases melee damage";
            case Identifier.APRegenMin:
                return "APRegen increases melee damage";
            case Identifier.APRegenMax:
                return "APRegen increases melee damage";
            case Identifier.MovementRange:
                return "Movement increases melee damage";
            case Identifier.SightRange:
                return "Sight increases melee damage";
            case Identifier.AttackPerTurn:
                return "AttacksPerTurn increases melee damage";
            case Identifier.MovePerTurn:
                return "MovePerTurn increases melee damage";
            case Identifier.CounterAttackPerTurn:
                return "CounterAttackPerTurn increases melee damage";
            case Identifier.AttackRangeMissile:
                return "MovePerTurn increases melee damage";
            case Identifier.AttackRangeMelee:
                return "CounterAttackPerTurn increases melee damage";
            case Identifier.DamageMinMelee:
                return "Damage increases melee damage";
            case Identifier.DamageMaxMelee:
                return "Damage increases melee damage";
            case Identifier.DamageMinMissile:
                return "Damage increases melee damage";
            case Identifier.DamageMaxMissile:
                return "Damage increases melee damage";
            case Identifier.CounterMod:
                return "CounterMod increases melee damage";
            case Identifier.HitChanceMissile:
                return "HitChance increases melee damage";
            case Identifier.HitChanceMelee:
                return "HitChance increases melee damage";
            case Identifier.CritChanceMissile:
                return "CritChance increases melee damage";
            case Identifier.CritChanceMelee:
                return "CritChance increases melee damage";
            case Identifier.DodgeChance:
                return "DodgeChance increases melee damage";
            case Identifier.CritImmunity:
                return "CritImmunity increases melee damage";
            case Identifier.DamageReduction:
                return "DamageReduction increases melee damage";
            case Identifier.Other:
                return "Other increases melee damage";
        }
        // Reached only for a value outside the named members, such as an int cast to Identifier,
        // so callers must handle null.
        return null;
    }
    /// <summary>
    /// Sorting function for armor, sorts based on importance and modifiers
    /// </summary>
    /// <param name="a"> The first stat </param>
    /// <param name="b"> The second stat </param>
    /// <returns> 0 if equal and ordered, -1 if a goes first, 1 if b goes first </returns>
    public static int CompareArmor(InvStat a, InvStat b) {
        // Each stat gets a score, and the lower score sorts first. The base is the enum position,
        // from 0 for HP to 25 for Other. Each offset below outranks all smaller ones: the id bonus
        // beats a negative amount, which beats being a percent, which beats enum position. This
        // holds only while Identifier has fewer than 100 members. A null argument throws
        // NullReferenceException.
        int valA = (int)a.id;
        int valB = (int)b.id;
        // DamageReduction leads armour, then DamageMaxMelee. A flat +5 DamageReduction scores 24 -
        // 10000 = -9976. Even as a negative percent it scores -8876, still ahead of every stat
        // without the bonus.
        if (a.id == Identifier.DamageReduction) {
            valA -= 10000;
        } else if (a.id == Identifier.DamageMaxMelee) {
            valA -= 5000;
        }
        if (b.id == Identifier.DamageReduction) {
            valB -= 10000;
        } else if (b.id == Identifier.DamageMaxMelee) {
            valB -= 5000;
        }
        // Only the sign of amount matters, and zero counts as positive. A flat -2 HP scores 0 +
        // 1000 = 1000, so it follows a +10% SightRange at 7 + 100 = 107.
        if (a.amount < 0) {
            valA += 1000;
        }
        if (b.amount < 0) {
            valB += 1000;
        }
        // Percent bonuses trail flat ones of the same sign, whatever their enum position. A flat
        // Other scores 25, while a percent HP scores 100.
        if (a.modifier == Modifier.Percent) {
            valA += 100;
        }
        if (b.modifier == Modifier.Percent) {
            valB += 100;
        }
        // Scores tie only for the same id, sign and modifier. The size of amount never affects the
        // order.
        if (valA < valB) {
            return -1;
        } else if (valA > valB) {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// Sorting function for weapons, sorts based on importance and modifiers
    /// </summary>
    /// <param name="a"> The first stat </param>
    /// <param name="b"> The second stat </param>
    /// <returns> 0 if equal and ordered, -1 if a goes first, 1 if b goes first </returns>
    public static int CompareWeapon(InvStat a, InvStat b) {
        // Same scoring as CompareArmor with the two leading stats swapped. DamageMaxMelee scores
        // 14 - 10000 = -9986 and DamageReduction scores 24 - 5000 = -4976, so weapons list max
        // melee damage first.
        int valA = (int)a.id;
        int valB = (int)b.id;
        if (a.id == Identifier.DamageMaxMelee) {
            valA -= 10000;
        } else if (a.id == Identifier.DamageReduction) {
            valA -= 5000;
        }
        if (b.id == Identifier.DamageMaxMelee) {
            valB -= 10000;
        } else if (b.id == Identifier.DamageReduction) {
            valB -= 5000;
        }
        if (a.amount < 0) {
            valA += 1000;
        }
        if (b.amount < 0) {
            valB += 1000;
        }
        if (a.modifier == Modifier.Percent) {
            valA += 100;
        }
        if (b.modifier == Modifier.Percent) {
            valB += 100;
        }
        if (valA < valB) {
            return -1;
        } else if (valA > valB) {
            return 1;
        }
        return 0;
    }
}
