/*
 * Resolves one attack by srcUnit against a target and keeps the outcome on the instance. Process
 * must be called after type and srcUnit are set. It reads cover, attack, defence and damage stats,
 * rolls for a hit and then for a critical, and computes damage. Each result is logged through
 * UINGUI and XP is awarded for the player faction. Callers read missed, critical, damageDone and
 * destroyed afterwards, and Clone copies those results into a new instance.
 */
using UnityEngine;

public class AttackInstance
{
   
    /// <summary>
    /// Selects which stats Process reads: ranged types add a tile-based to-hit modifier, and
    /// counter types scale damage by the counter modifier.
    /// </summary>
    public _AttackType type;
    public bool        isCounterAttack = false;

    public UnitAbility unitAbility;          //will simply be null if not an ability attack
    public ShootObjectTB   shootObj;            //will be null if not a shooting attack


    public UnitTB     srcUnit;
    public UnitTB     targetUnit;

    /// <summary>
    /// Set at the start of Process, so it is true even when the attack misses.
    /// </summary>
    public bool processed = false;
    public bool destroyed = false;

    public bool missed    = false;
    public bool critical  = false;

    public bool counterAttacking = false;              //true only when counter_attacking... false for original strike
    public int  damageDone       = 0;

    /// <summary>
    /// Replaced by the target's own value at the end of Process, which is reached only on a hit.
    /// </summary>
    public float destroyEffectDuration = 2.0f;


    public AttackInstance() { }  //used for cloning


    /// <summary>
    /// The given unit becomes targetUnit. On a miss the method returns early, leaving damageDone at
    /// 0 and destroyed false.
    /// </summary>
    public void Process(UnitTB unit)
    {
        processed  = true;
        targetUnit = unit;


        //get cover bonus
        Tile  cTile      = targetUnit.occupiedTile;
        float coverBonus = 0.0f;
        float extraCrit  = 0.0f;
        if (GameControlTB.EnableCover())
        {
            // Cover is measured from the target's tile toward the attacker's position. A bonus of
            // zero or less counts as exposed and raises the crit chance.
            coverBonus = cTile.GetCoverDefendBonus(srcUnit.occupiedTile.pos);
            if (coverBonus <= 0)
                extraCrit += GameControlTB.GetExposedCritBonus();
        }

        //get attacker's stats
        float attack         = 0;
        int   damageTypeUsed = 0;
        if (type == _AttackType.Range_Normal || type == _AttackType.Range_Counter)
        {
            attack          = srcUnit.GetRangeAttack();
            damageTypeUsed  = srcUnit.damageTypeRange;
            // Only ranged attacks get this modifier for the target tile; melee uses the raw attack
            // value.
            attack         += srcUnit.GetRangeToHitModifier(cTile);
        }
        else if (type == _AttackType.Melee_Normal || type == _AttackType.Melee_Counter)
        {
            attack          = srcUnit.GetMeleeAttack();
            damageTypeUsed  = srcUnit.damageTypeMelee;
        }

        switch (type)
        {
            case _AttackType.Range_Counter:
            case _AttackType.Melee_Counter:
                isCounterAttack = true;
                break;
        }

        //Determine if attack connects
        float needToConnect = Mathf.Clamp(1.0f - attack + targetUnit.GetDefend() + coverBonus, 0.15f, 0.85f);
        if (Random.Range(0.0f, 1.0f) < Mathf.Max(0, needToConnect))
        {          
            //Attack missed
            if (isCounterAttack == false)
                UINGUI.instance.AddLogMessage(srcUnit.unitName + " attacked " + targetUnit.unitName + " and missed.");
            else
                UINGUI.instance.AddLogMessage(srcUnit.unitName + " counter-attack " + targetUnit.unitName + " and missed");

            missed = true;
            // XP is granted only when the attacker belongs to the player faction.
            if (srcUnit.factionID == GameControlTB.GetPlayerFactionID())
                srcUnit.xpMgr.AwardXPForMiss(srcUnit);

            return;
        }

        //Check if attack is critical hit
        float dmgTypeModifier = DamageTable.GetModifier(targetUnit.armorType, damageTypeUsed);

        float dmgLow   = 0;
        float dmgHigh  = 0;
        float critical = 0;


        int damage = 0;

        if (type == _AttackType.Range_Normal)
        {
            dmgLow   = srcUnit.GetRangeDamageMin();
            dmgHigh  = srcUnit.GetRangeDamageMax();
            critical = srcUnit.GetRangeCritical();
        }
        else if (type == _AttackType.Melee_Normal)
        {
            dmgLow   = srcUnit.GetMeleeDamageMin();
            dmgHigh  = srcUnit.GetMeleeDamageMax();
            critical = srcUnit.GetMeleeCritical();
        }
        else if (type == _AttackType.Range_Counter)
        {
            // Counter damage is truncated to whole numbers. For example, a minimum of 7 with a 0.5
            // modifier gives 3.
            dmgLow   = (int)(srcUnit.GetRangeDamageMin() * srcUnit.GetCounterDmgModifier());
            dmgHigh  = (int)(srcUnit.GetRangeDamageMax() * srcUnit.GetCounterDmgModifier());
            critical = srcUnit.GetRangeCritical();
        }
        else if (type == _AttackType.Melee_Counter)
        {
            dmgLow   = (int)(srcUnit.GetMeleeDamageMin() * srcUnit.GetCounterDmgModifier());
            dmgHigh  = (int)(srcUnit.GetMeleeDamageMax() * srcUnit.GetCounterDmgModifier());
            critical = srcUnit.GetMeleeCritical();
        }

        // The exposed bonus is added after this clamp, so the total chance can exceed 1. For
        // example, crit 0.3 minus critDef 0.1 gives 0.2, plus an exposed bonus.
        critical = Mathf.Clamp(critical - targetUnit.GetCritDef(), 0.0f, 1.0f);

        if (Random.Range(0.0f, 1.0f) <= critical + extraCrit)
        {
            //critical hit!
            damage = (int)(dmgHigh * Random.Range(1.15f, 1.50f));
            damage = (int)(damage * dmgTypeModifier);
            this.critical = true;
            if (isCounterAttack == false)
                UINGUI.instance.AddLogMessage(srcUnit.unitName + " attacked " + targetUnit.unitName + " for " + (damage) + " (critical).");
            else
                UINGUI.instance.AddLogMessage(srcUnit.unitName + " counter-attack " + targetUnit.unitName + " for " + (damage) + " (critical).");
        }
        else
        {
            // The float overload of Random.Range is used, so the roll spans dmgLow to dmgHigh + 1
            // before scaling and truncation. For example, 5 to 8 becomes 5.0 to 9.0.
            damage = (int)(Random.Range(dmgLow, dmgHigh + 1) * dmgTypeModifier);
            // Reduction never takes damage below dmgLow times the modifier, the low end the target
            // box shows. For example, 10 - 3 gives 7, but 10 - 8 gives 6.
            damage = (int)Mathf.Clamp(damage - targetUnit.GetDmgReduc(), (int)(dmgLow * dmgTypeModifier), damage);

            if (isCounterAttack == false)
                UINGUI.instance.AddLogMessage(srcUnit.unitName + " attacked " + targetUnit.unitName + " for " + (damage) + ".");
            else
                UINGUI.instance.AddLogMessage(srcUnit.unitName + " counter-attack " + targetUnit.unitName + " for " + (damage) + ".");
        }

        if (srcUnit.factionID == GameControlTB.GetPlayerFactionID())
            srcUnit.xpMgr.AwardXPForHit(srcUnit, targetUnit);

        damageDone = damage;

        // Only decides whether the hit is lethal; targetUnit.HP is not changed here.
        if (damage >= targetUnit.HP)
        {
            destroyed = true;
        }
        else
        {
            destroyed = false;
        }

        if (destroyed)
        {
            if (srcUnit.factionID == GameControlTB.GetPlayerFactionID())
                srcUnit.xpMgr.XPGainForKill(srcUnit, targetUnit);

            UINGUI.instance.AddLogMessage(srcUnit.unitName + " killed " + targetUnit.unitName + ".");
        }


        destroyEffectDuration = targetUnit.destroyEffectDuration;            //a value used to determine the duration of destruction animation (if triggered). 
    }


    //Clone self
    public AttackInstance Clone()
    {
        // Unit, ability and shoot-object references are shared with the copy, not duplicated.
        AttackInstance ainst = new AttackInstance();

        ainst.type                  = type;                    
        ainst.unitAbility           = unitAbility;             
        ainst.shootObj              = shootObj;                 
        ainst.srcUnit               = srcUnit;
        ainst.targetUnit            = targetUnit;
        ainst.processed             = processed;
        ainst.destroyed             = destroyed;
        ainst.missed                = missed;
        ainst.critical              = critical;
        ainst.counterAttacking      = counterAttacking;
        ainst.damageDone            = damageDone;
        ainst.destroyEffectDuration = destroyEffectDuration;

        return ainst;
    }

}
