/*
 * Tracks experience for up to six player party slots through a battle, then turns it into levels
 * and saved stat gains. LoadStatBoosts runs first: it marks party members, binds units to slots by
 * unitNum, adds the stats saved in PlayerPrefs for the active save slot, and loads each slot's XP,
 * level and next-level threshold. During the battle, XPGainForKill and the AwardXP methods add raw
 * points to the matching slot's action XP. RewardXP then starts IncrementXPBars, which scales
 * those points by level, adds the win reward, saves, animates the bars and flags every slot whose
 * bar filled. LevelUp then has LevelUpUnit roll and save gains for the flagged slots. Saved stat
 * keys hold running totals of gains that are added onto each unit's base values at load, so they
 * are always incremented, never overwritten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-unit state comes in six copies numbered 0 to 5. Number n means the slot bound to the unit
/// whose unitNum is n, and each method repeats the same step once per slot instead of looping.
/// </summary>
public class XPManager : MonoBehaviour

{
    /// <summary>
    /// When true, RewardXP neither sets the bars nor starts IncrementXPBars, so no XP is added or
    /// saved through that path.
    /// </summary>
    public bool isVendorScene;
    public InventoryManager iManager;
    public GameObject unitPortraitsObj;
    /// <summary>
    /// LoadStatBoosts fills these from units whose unitNum is 0 to 5. A slot that no unit claims
    /// stays null, which IncrementXPBars and LevelUp test for before touching it.
    /// </summary>
    public UnitTB unit0;
    public UnitTB unit1;
    public UnitTB unit2;
    public UnitTB unit3;
    public UnitTB unit4;
    public UnitTB unit5;
    /// <summary>
    /// XP toward the next level, loaded from PlayerPrefs by LoadStatBoosts and raised in
    /// IncrementXPBars. When a slot levels up it is set to that slot's threshold.
    /// </summary>
    public int unit0CurrentXP;
    public int unit1CurrentXP;
    public int unit2CurrentXP;
    public int unit3CurrentXP;
    public int unit4CurrentXP;
    public int unit5CurrentXP;
    /// <summary>
    /// Level read from PlayerPrefs. Every XP gain in IncrementXPBars is multiplied by it, so a slot
    /// with no saved level reads 0 from GetInt and gains nothing.
    /// </summary>
    public int unit0CurrentLvl;
    public int unit1CurrentLvl;
    public int unit2CurrentLvl;
    public int unit3CurrentLvl;
    public int unit4CurrentLvl;
    public int unit5CurrentLvl;
    /// <summary>
    /// Each bar shows current XP as a fraction of the slot's threshold. IncrementXPBars steps the
    /// bars up by 0.01 and treats a value of 1 or more as a level-up.
    /// </summary>
    public UISlider sliderXP0;
    public UISlider sliderXP1;
    public UISlider sliderXP2;
    public UISlider sliderXP3;
    public UISlider sliderXP4;
    public UISlider sliderXP5;
    /// <summary>
    /// Read only by the level-up test in IncrementXPBars. Text of exactly "100%" counts as full
    /// even when the bar value is still below 1.
    /// </summary>
    public UILabel labelXP0;
    public UILabel labelXP1;
    public UILabel labelXP2;
    public UILabel labelXP3;
    public UILabel labelXP4;
    public UILabel labelXP5;
    /// <summary>
    /// Sprite names come from each slot's saved class string in LoadStatBoosts. The Big portraits
    /// below are given the same names.
    /// </summary>
    public UISprite unitPortrait0;
    public UISprite unitPortrait1;
    public UISprite unitPortrait2;
    public UISprite unitPortrait3;
    public UISprite unitPortrait4;
    public UISprite unitPortrait5;
    /// <summary>
    /// The three buttons stand for three screen states: level up after a bar fills, next to move
    /// on, and continue on the stat boost screen. Each path below activates one, hides the others,
    /// then shows the tray and plays both tweens forward.
    /// </summary>
    public GameObject levelUpButton;
    public GameObject nextButton;
    public GameObject statBoostContinueButton;
    public TweenPosition buttonTweenPos;
    public TweenAlpha buttonTweenAl;
    public GameObject buttonTray;
    public UISprite unitPortrait0Big;
    public UISprite unitPortrait1Big;
    public UISprite unitPortrait2Big;
    public UISprite unitPortrait3Big;
    public UISprite unitPortrait4Big;
    public UISprite unitPortrait5Big;
    /// <summary>
    /// Set in IncrementXPBars when a slot's bar fills. LevelUp passes the flag by value to
    /// LevelUpUnit, which rolls gains only when it is true.
    /// </summary>
    bool unit0Levelled;
    bool unit1Levelled;
    bool unit2Levelled;
    bool unit3Levelled;
    bool unit4Levelled;
    bool unit5Levelled;
    /// <summary>
    /// For each slot, LevelUpUnit fills these gain labels when the slot levelled. LevelUp or
    /// LevelUpUnit blank them for every other slot.
    /// </summary>
    public UILabel unit0HPGainLbl;
    public UILabel unit1HPGainLbl;
    public UILabel unit2HPGainLbl;
    public UILabel unit3HPGainLbl;
    public UILabel unit4HPGainLbl;
    public UILabel unit5HPGainLbl;
    public UILabel unit0APGainLbl;
    public UILabel unit1APGainLbl;
    public UILabel unit2APGainLbl;
    public UILabel unit3APGainLbl;
    public UILabel unit4APGainLbl;
    public UILabel unit5APGainLbl;
    public UILabel unit0APGainPerTurnLbl;
    public UILabel unit1APGainPerTurnLbl;
    public UILabel unit2APGainPerTurnLbl;
    public UILabel unit3APGainPerTurnLbl;
    public UILabel unit4APGainPerTurnLbl;
    public UILabel unit5APGainPerTurnLbl;
    /// <summary>
    /// The three boost labels of a slot receive the three rolled boost strings in roll order.
    /// </summary>
    public UILabel unit0StatBoost1;
    public UILabel unit1StatBoost1;
    public UILabel unit2StatBoost1;
    public UILabel unit3StatBoost1;
    public UILabel unit4StatBoost1;
    public UILabel unit5StatBoost1;
    public UILabel unit0StatBoost2;
    public UILabel unit1StatBoost2;
    public UILabel unit2StatBoost2;
    public UILabel unit3StatBoost2;
    public UILabel unit4StatBoost2;
    public UILabel unit5StatBoost2;
    public UILabel unit0StatBoost3;
    public UILabel unit1StatBoost3;
    public UILabel unit2StatBoost3;
    public UILabel unit3StatBoost3;
    public UILabel unit4StatBoost3;
    public UILabel unit5StatBoost3;
    /// <summary>
    /// These show the saved level after LoadStatBoosts and the raised level after LevelUpUnit.
    /// </summary>
    public UILabel unit0LevelNumLbl;
    public UILabel unit1LevelNumLbl;
    public UILabel unit2LevelNumLbl;
    public UILabel unit3LevelNumLbl;
    public UILabel unit4LevelNumLbl;
    public UILabel unit5LevelNumLbl;
    /// <summary>
    /// Played forward at the start of LevelUp to bring in the stat boost screen.
    /// </summary>
    public TweenAlpha boostScreenAlpha;

    /// <summary>
    /// Working list that LoadStatBoosts replaces twice. First it holds every faction 0 unit, for
    /// party numbering; then only the non-spawned, non-switched ones, for slot binding.
    /// </summary>
    public List<UnitTB> p1Units = new List<UnitTB>();
    /// <summary>
    /// Lookup table for the XP award methods. Entry n holds the unit whose unitNum is n, matched by
    /// reference, and stays null until LoadStatBoosts binds it.
    /// </summary>
    public UnitTB[] playerUnits = new UnitTB[6];
    /// <summary>
    /// Threshold per slot, set from XpForNextLevel of the loaded level. It divides every bar
    /// fraction, so LoadStatBoosts must set it before RewardXP runs.
    /// </summary>
    public int xpNeededForNextLvlUnit0;
    public int xpNeededForNextLvlUnit1;
    public int xpNeededForNextLvlUnit2;
    public int xpNeededForNextLvlUnit3;
    public int xpNeededForNextLvlUnit4;
    public int xpNeededForNextLvlUnit5;
    /// <summary>
    /// Raw points earned this battle. IncrementXPBars multiplies them by the slot's level before
    /// adding them to current XP.
    /// </summary>
    public int unit0ActionXP { get; set; }
    public int unit1ActionXP { get; set; }
    public int unit2ActionXP { get; set; }
    public int unit3ActionXP { get; set; }
    public int unit4ActionXP { get; set; }
    public int unit5ActionXP { get; set; }
    // Use this for initialization
    void Start()
    {
        // Bars start empty until RewardXP sets each one to its starting fraction.
        sliderXP0.value = 0;
        sliderXP1.value = 0;
        sliderXP2.value = 0;
        sliderXP3.value = 0;
        sliderXP4.value = 0;
        sliderXP5.value = 0;
    }

    /// <summary>
    /// Grants half the killed unit's point reward, truncated by integer division, so a reward of 75
    /// gives 37 action XP.
    /// </summary>
    public void XPGainForKill(UnitTB unit, UnitTB killedUnit)
    {
        var XP = killedUnit.pointReward / 2;
        var unitNum = 100;
        // The slot is the one LoadStatBoosts bound the unit to; a unit bound to none (a merc, a
        // switched or spawned unit) keeps 100 and earns nothing.
        for (int i = 0; i < playerUnits.Length; i++)
        {
            if (playerUnits[i] == unit)
            {
                unitNum = i;
                break;
            }
        }
        if (unitNum == 0)
        {
            unit0ActionXP += XP;
        }
        else if (unitNum == 1)
        {
            unit1ActionXP += XP;
        }
        else if (unitNum == 2)
        {
            unit2ActionXP += XP;
        }
        else if (unitNum == 3)
        {
            unit3ActionXP += XP;
        }
        else if (unitNum == 4)
        {
            unit4ActionXP += XP;
        }
        else if (unitNum == 5)
        {
            unit5ActionXP += XP;
        }

    }

    /// <summary>
    /// Grants a flat 25 points for a miss. It uses the same reference lookup in playerUnits as
    /// XPGainForKill, so a unit not bound to a slot gets nothing.
    /// </summary>
    public void AwardXPForMiss(UnitTB unit)
    {
        var XP = 25;
        var unitNum = 100;
        for (int i = 0; i < playerUnits.Length; i++)
        {
            if (playerUnits[i] == unit)
            {
                unitNum = i;
                break;
            }
        }
        if (unitNum == 0)
        {
            unit0ActionXP += XP;
        }
        else if (unitNum == 1)
        {
            unit1ActionXP += XP;
        }
        else if (unitNum == 2)
        {
            unit2ActionXP += XP;
        }
        else if (unitNum == 3)
        {
            unit3ActionXP += XP;
        }
        else if (unitNum == 4)
        {
            unit4ActionXP += XP;
        }
        else if (unitNum == 5)
        {
            unit5ActionXP += XP;
        }
    }

    /// <summary>
    /// Grants a tenth of the hit unit's point reward, truncated: a reward of 75 gives 7, and any
    /// reward under 10 gives 0. The slot lookup is the same as in XPGainForKill.
    /// </summary>
    public void AwardXPForHit(UnitTB unit, UnitTB unitHit)
    {
        var XP = unitHit.pointReward / 10;
        var unitNum = 100;
        for (int i = 0; i < playerUnits.Length; i++)
        {
            if (playerUnits[i] == unit)
            {
                unitNum = i;
                break;
            }
        }
        if (unitNum == 0)
        {
            unit0ActionXP += XP;
        }
        else if (unitNum == 1)
        {
            unit1ActionXP += XP;
        }
        else if (unitNum == 2)
        {
            unit2ActionXP += XP;
        }
        else if (unitNum == 3)
        {
            unit3ActionXP += XP;
        }
        else if (unitNum == 4)
        {
            unit4ActionXP += XP;
        }
        else if (unitNum == 5)
        {
            unit5ActionXP += XP;
        }


    }

    /// <summary>
    /// Grants half the ability's cost, truncated, so a cost of 5 gives 2 and a cost of 1 gives 0.
    /// Only units bound in playerUnits are credited.
    /// </summary>
    public void AwardXPForAbilityFail(UnitTB unit, UnitAbility ability)
    {
        var XP = ability.cost / 2;
        var unitNum = 100;
        for (int i = 0; i < playerUnits.Length; i++)
        {
            if (playerUnits[i] == unit)
            {
                unitNum = i;
                break;
            }
        }
        if (unitNum == 0)
        {
            unit0ActionXP += XP;
        }
        else if (unitNum == 1)
        {
            unit1ActionXP += XP;
        }
        else if (unitNum == 2)
        {
            unit2ActionXP += XP;
        }
        else if (unitNum == 3)
        {
            unit3ActionXP += XP;
        }
        else if (unitNum == 4)
        {
            unit4ActionXP += XP;
        }
        else if (unitNum == 5)
        {
            unit5ActionXP += XP;
        }
    }

    /// <summary>
    /// Grants the ability's whole cost. For an even cost that is double what a failed use earns,
    /// for example 6 against 3.
    /// </summary>
    public void AwardXPForAbilitySuccess(UnitTB unit, UnitAbility ability)
    {
        var XP = ability.cost;
        var unitNum = 100;
        for (int i = 0; i < playerUnits.Length; i++)
        {
            if (playerUnits[i] == unit)
            {
                unitNum = i;
                break;
            }
        }
        if (unitNum == 0)
        {
            unit0ActionXP += XP;
        }
        else if (unitNum == 1)
        {
            unit1ActionXP += XP;
        }
        else if (unitNum == 2)
        {
            unit2ActionXP += XP;
        }
        else if (unitNum == 3)
        {
            unit3ActionXP += XP;
        }
        else if (unitNum == 4)
        {
            unit4ActionXP += XP;
        }
        else if (unitNum == 5)
        {
            unit5ActionXP += XP;
        }
    }

    /// <summary>
    /// Entry point for the end-of-battle screen. In a tutorial it hides the portraits. Outside a
    /// vendor scene it places each bar at its pre-battle fraction, so the animation grows from
    /// there; for example, 500 XP against a 2000 threshold starts the bar at 0.25.
    /// </summary>
    public void RewardXP()
    {
        if (UINGUI.instance.objectMgr.isTutorial)
        {
            unitPortraitsObj.SetActive(false);
        }
        if (isVendorScene == false)
        {
            sliderXP0.value = 0;
            sliderXP1.value = 0;
            sliderXP2.value = 0;
            sliderXP3.value = 0;
            sliderXP4.value = 0;
            sliderXP5.value = 0;
            sliderXP0.value = (float)unit0CurrentXP / xpNeededForNextLvlUnit0;
            sliderXP1.value = (float)unit1CurrentXP / xpNeededForNextLvlUnit1;
            sliderXP2.value = (float)unit2CurrentXP / xpNeededForNextLvlUnit2;
            sliderXP3.value = (float)unit3CurrentXP / xpNeededForNextLvlUnit3;
            sliderXP4.value = (float)unit4CurrentXP / xpNeededForNextLvlUnit4;
            sliderXP5.value = (float)unit5CurrentXP / xpNeededForNextLvlUnit5;

            // Next stays hidden until IncrementXPBars finishes and decides which button to show.
            nextButton.SetActive(false);

            // Started by name, so StopCoroutine with the same string can stop it.
            StartCoroutine("IncrementXPBars");
        }

    }
    /// <summary>
    /// Coroutine that turns action XP into saved XP and drives the bar animation. Outside a
    /// tutorial it waits, adds the gains, saves them, animates the bars, marks levelled slots and
    /// then shows either the level-up or the next button.
    /// </summary>
    IEnumerator IncrementXPBars()
    {
        if (!UINGUI.instance.objectMgr.isTutorial)
        {
            // The bars stay at their starting fractions for 3.5 seconds before any XP is added.
            yield return new WaitForSeconds(3.5f);
            // Only a bound slot whose unit is alive and a party member gains XP. A slot whose unit
            // ended the battle at 0 HP gets neither its action XP nor the win bonus.
            if (unit0 != null)
            {
                if (unit0.HP > 0)
                {
                    if (unit0.isPartyMember)
                    {
                        // Action XP is scaled by the current level: for example, 120 action XP at
                        // level 2 adds 240.
                        unit0CurrentXP += unit0ActionXP * unit0CurrentLvl;
                    }

                }
            }
            if (unit1 != null)
            {
                if (unit1.HP > 0)
                {
                    if (unit1.isPartyMember)
                    {
                        unit1CurrentXP += unit1ActionXP * unit1CurrentLvl;
                    }

                }
            }
            if (unit2 != null)
            {
                if (unit2.HP > 0)
                {
                    if (unit2.isPartyMember)
                    {
                        unit2CurrentXP += unit2ActionXP * unit2CurrentLvl;
                    }

                }
            }
            if (unit3 != null)
            {
                if (unit3.HP > 0)
                {
                    if (unit3.isPartyMember)
                    {
                        unit3CurrentXP += unit3ActionXP * unit3CurrentLvl;
                    }

                }
            }
            if (unit4 != null)
            {
                if (unit4.HP > 0)
                {
                    if (unit4.isPartyMember)
                    {
                        unit4CurrentXP += unit4ActionXP * unit4CurrentLvl;
                    }

                }
            }
            if (unit5 != null)
            {
                if (unit5.HP > 0)
                {
                    if (unit5.isPartyMember)
                    {
                        unit5CurrentXP += unit5ActionXP * unit5CurrentLvl;
                    }

                }
            }

            // The win bonus is winPointReward times level, halved by integer division after the
            // multiply. A reward of 301 adds 150 at level 1 and 301 at level 2.
            if (unit0 != null)
            {
                if (unit0.HP > 0)
                {
                    if (unit0.isPartyMember)
                    {
                        unit0CurrentXP += GameControlTB.instance.winPointReward * unit0CurrentLvl / 2;
                    }

                }
            }
            if (unit1 != null)
            {
                if (unit1.HP > 0)
                {
                    if (unit1.isPartyMember)
                    {
                        unit1CurrentXP += GameControlTB.instance.winPointReward * unit1CurrentLvl / 2;
                    }

                }
            }
            if (unit2 != null)
            {
                if (unit2.HP > 0)
                {
                    if (unit2.isPartyMember)
                    {
                        unit2CurrentXP += GameControlTB.instance.winPointReward * unit2CurrentLvl / 2;
                    }

                }
            }
            if (unit3 != null)
            {
                if (unit3.HP > 0)
                {
                    if (unit3.isPartyMember)
                    {
                        unit3CurrentXP += GameControlTB.instance.winPointReward * unit3CurrentLvl / 2;
                    }

                }
            }
            if (unit4 != null)
            {
                if (unit4.HP > 0)
                {
                    if (unit4.isPartyMember)
                    {
                        unit4CurrentXP += GameControlTB.instance.winPointReward * unit4CurrentLvl / 2;
                    }

                }
            }
            if (unit5 != null)
            {
                if (unit5.HP > 0)
                {
                    if (unit5.isPartyMember)
                    {
                        unit5CurrentXP += GameControlTB.instance.winPointReward * unit5CurrentLvl / 2;
                    }

                }
            }





            // XP and levels are written before the bars move. The level increments made further
            // down are not in these writes; LevelUpUnit saves them later.
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 0 CurrentXP", unit0CurrentXP);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 1 CurrentXP", unit1CurrentXP);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 2 CurrentXP", unit2CurrentXP);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 3 CurrentXP", unit3CurrentXP);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 4 CurrentXP", unit4CurrentXP);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 5 CurrentXP", unit5CurrentXP);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 0 LevelNum", unit0CurrentLvl);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 1 LevelNum", unit1CurrentLvl);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 2 LevelNum", unit2CurrentLvl);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 3 LevelNum", unit3CurrentLvl);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 4 LevelNum", unit4CurrentLvl);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 5 LevelNum", unit5CurrentLvl);

            yield return new WaitForSeconds(.5f);

            // Loops until every bar reaches its target fraction capped at 1. Because of the cap,
            // the loop can end when a slot's XP exceeds its threshold and its target is above 1.
            while
                (
                (sliderXP0.value < Mathf.Clamp((float)unit0CurrentXP / xpNeededForNextLvlUnit0, 0, 1f))
                ||
                (sliderXP1.value < Mathf.Clamp((float)unit1CurrentXP / xpNeededForNextLvlUnit1, 0, 1f))
                ||
                (sliderXP2.value < Mathf.Clamp((float)unit2CurrentXP / xpNeededForNextLvlUnit2, 0, 1f))
                ||
                (sliderXP3.value < Mathf.Clamp((float)unit3CurrentXP / xpNeededForNextLvlUnit3, 0, 1f))
                ||
                (sliderXP4.value < Mathf.Clamp((float)unit4CurrentXP / xpNeededForNextLvlUnit4, 0, 1f))
                ||
                (sliderXP5.value < Mathf.Clamp((float)unit5CurrentXP / xpNeededForNextLvlUnit5, 0, 1f))
                )
            {

                // Each pass adds 0.01 to every bar still below its uncapped target. A bar moving
                // from 0.25 to 0.75 takes about 50 passes, each waiting 0.01 seconds or at least
                // one frame.
                if (sliderXP0.value < (float)unit0CurrentXP / xpNeededForNextLvlUnit0)
                {
                    sliderXP0.value += .01f;
                }
                if (sliderXP1.value < (float)unit1CurrentXP / xpNeededForNextLvlUnit1)
                {
                    sliderXP1.value += .01f;
                }
                if (sliderXP2.value < (float)unit2CurrentXP / xpNeededForNextLvlUnit2)
                {
                    sliderXP2.value += .01f;
                }
                if (sliderXP3.value < (float)unit3CurrentXP / xpNeededForNextLvlUnit3)
                {
                    sliderXP3.value += .01f;
                }
                if (sliderXP4.value < (float)unit4CurrentXP / xpNeededForNextLvlUnit4)
                {
                    sliderXP4.value += .01f;
                }
                if (sliderXP5.value < (float)unit5CurrentXP / xpNeededForNextLvlUnit5)
                {
                    sliderXP5.value += .01f;
                }
                yield return new WaitForSeconds(.01f);

            }

            // A slot levels when its bar is full or its label reads "100%". Its XP is set to the
            // old threshold and its level raised by one, while its threshold keeps its loaded
            // value. Example: at level 1, with a threshold of 2000 and 2600 XP, XP becomes 2000
            // and the level becomes 2.
            if (sliderXP0.value >= 1 || labelXP0.text == "100%")
            {
                unit0CurrentXP = xpNeededForNextLvlUnit0;
                unit0CurrentLvl += 1;
                unit0Levelled = true;

            }
            if (sliderXP1.value >= 1 || labelXP1.text == "100%")
            {
                unit1CurrentXP = xpNeededForNextLvlUnit1;
                unit1CurrentLvl += 1;
                unit1Levelled = true;

            }
            if (sliderXP2.value >= 1 || labelXP2.text == "100%")
            {
                unit2CurrentXP = xpNeededForNextLvlUnit2;
                unit2CurrentLvl += 1;
                unit2Levelled = true;

            }
            if (sliderXP3.value >= 1 || labelXP3.text == "100%")
            {
                unit3CurrentXP = xpNeededForNextLvlUnit3;
                unit3CurrentLvl += 1;
                unit3Levelled = true;

            }
            if (sliderXP4.value >= 1 || labelXP4.text == "100%")
            {
                unit4CurrentXP = xpNeededForNextLvlUnit4;
                unit4CurrentLvl += 1;
                unit4Levelled = true;

            }
            if (sliderXP5.value >= 1 || labelXP5.text == "100%")
            {
                unit5CurrentXP = xpNeededForNextLvlUnit5;
                unit5CurrentLvl += 1;
                unit5Levelled = true;

            }
            // If any slot levelled, the level-up button is offered; otherwise next is shown. Both
            // branches hide the boost continue button and play the tray tweens forward.
            if (unit0Levelled || unit1Levelled || unit2Levelled || unit3Levelled || unit4Levelled || unit5Levelled)
            {
                Debug.Log("Level up condition met");
                levelUpButton.SetActive(true);
                nextButton.SetActive(false);
                statBoostContinueButton.SetActive(false);
                buttonTray.SetActive(true);
                buttonTweenAl.PlayForward();
                buttonTweenPos.PlayForward();
            }
            else
            {
                Debug.Log("Level up condition not met");
                levelUpButton.SetActive(false);
                nextButton.SetActive(true);
                statBoostContinueButton.SetActive(false);
                buttonTray.SetActive(true);
                buttonTweenAl.PlayForward();
                buttonTweenPos.PlayForward();
            }
        }

        else
        {
            // Tutorial path: no XP is added or saved, the portraits are hidden, and the screen
            // goes straight to the next button.
            unitPortraitsObj.SetActive(false);
            levelUpButton.SetActive(false);
            nextButton.SetActive(true);
            statBoostContinueButton.SetActive(false);
            buttonTray.SetActive(true);
            buttonTweenAl.PlayForward();
            buttonTweenPos.PlayForward();
        }
    }

    /// <summary>
    /// Handler for the level-up button. It shows the boost screen, then for each slot either runs
    /// LevelUpUnit on the party unit or blanks that slot's gain labels, and finally asks the
    /// inventory manager to update unit stats once.
    /// </summary>
    public void LevelUp()
    {
        boostScreenAlpha.PlayForward();
        statBoostContinueButton.SetActive(true);
        nextButton.SetActive(false);
        levelUpButton.SetActive(false);
        buttonTray.SetActive(true);
        buttonTweenAl.PlayForward();
        buttonTweenPos.PlayForward();

        if (unit0 != null)
        {
            if (unit0.isPartyMember)
            {
                // The XP, flag and level are passed by value, so LevelUpUnit saves the values
                // IncrementXPBars left but cannot change these fields.
                LevelUpUnit(unit0CurrentXP, 0, unit0, unit0Levelled, unit0CurrentLvl, unit0APGainLbl, unit0HPGainLbl, unit0APGainPerTurnLbl
                       , unit0LevelNumLbl, unit0StatBoost1, unit0StatBoost2, unit0StatBoost3);
            }

            else
            {
                // A slot whose unit is not a party member shows no gains. Its level label keeps
                // whatever LoadStatBoosts wrote.
                unit0APGainLbl.text = "";
                unit0HPGainLbl.text = "";
                unit0StatBoost1.text = "";
                unit0StatBoost2.text = "";
                unit0StatBoost3.text = "";
                unit0APGainPerTurnLbl.text = "";
            }
        }
        else
        {
            unit0APGainLbl.text = "";
            unit0HPGainLbl.text = "";
            unit0StatBoost1.text = "";
            unit0StatBoost2.text = "";
            unit0StatBoost3.text = "";
            unit0APGainPerTurnLbl.text = "";
        }

        if (unit1 != null)
        {
            if (unit1.isPartyMember)
            {
                LevelUpUnit(unit1CurrentXP, 1, unit1, unit1Levelled, unit1CurrentLvl, unit1APGainLbl, unit1HPGainLbl, unit1APGainPerTurnLbl
                      , unit1LevelNumLbl, unit1StatBoost1, unit1StatBoost2, unit1StatBoost3);

            }

            else
            {
                unit1APGainLbl.text = "";
                unit1HPGainLbl.text = "";
                unit1StatBoost1.text = "";
                unit1StatBoost2.text = "";
                unit1StatBoost3.text = "";
                unit1APGainPerTurnLbl.text = "";
            }
        }
        else
        {
            unit1APGainLbl.text = "";
            unit1HPGainLbl.text = "";
            unit1StatBoost1.text = "";
            unit1StatBoost2.text = "";
            unit1StatBoost3.text = "";
            unit1APGainPerTurnLbl.text = "";
        }

        if (unit2 != null)
        {
            if (unit2.isPartyMember)
            {
                LevelUpUnit(unit2CurrentXP, 2, unit2, unit2Levelled, unit2CurrentLvl, unit2APGainLbl, unit2HPGainLbl, unit2APGainPerTurnLbl
                      , unit2LevelNumLbl, unit2StatBoost1, unit2StatBoost2, unit2StatBoost3);

            }

            else
            {
                unit2APGainLbl.text = "";
                unit2HPGainLbl.text = "";
                unit2StatBoost1.text = "";
                unit2StatBoost2.text = "";
                unit2StatBoost3.text = "";
                unit2APGainPerTurnLbl.text = "";
            }
        }
        else
        {
            unit2APGainLbl.text = "";
            unit2HPGainLbl.text = "";
            unit2StatBoost1.text = "";
            unit2StatBoost2.text = "";
            unit2StatBoost3.text = "";
            unit2APGainPerTurnLbl.text = "";
        }

        if (unit3 != null)
        {
            if (unit3.isPartyMember)
            {
                LevelUpUnit(unit3CurrentXP, 3, unit3, unit3Levelled, unit3CurrentLvl, unit3APGainLbl, unit3HPGainLbl, unit3APGainPerTurnLbl
                      , unit3LevelNumLbl, unit3StatBoost1, unit3StatBoost2, unit3StatBoost3);

            }

            else
            {
                unit3APGainLbl.text = "";
                unit3HPGainLbl.text = "";
                unit3StatBoost1.text = "";
                unit3StatBoost2.text = "";
                unit3StatBoost3.text = "";
                unit3APGainPerTurnLbl.text = "";
            }
        }
        else
        {
            unit3APGainLbl.text = "";
            unit3HPGainLbl.text = "";
            unit3StatBoost1.text = "";
            unit3StatBoost2.text = "";
            unit3StatBoost3.text = "";
            unit3APGainPerTurnLbl.text = "";
        }

        if (unit4 != null)
        {
            if (unit4.isPartyMember)
            {
                LevelUpUnit(unit4CurrentXP, 4, unit4, unit4Levelled, unit4CurrentLvl, unit4APGainLbl, unit4HPGainLbl, unit4APGainPerTurnLbl
                      , unit4LevelNumLbl, unit4StatBoost1, unit4StatBoost2, unit4StatBoost3);

            }

            else
            {
                unit4APGainLbl.text = "";
                unit4HPGainLbl.text = "";
                unit4StatBoost1.text = "";
                unit4StatBoost2.text = "";
                unit4StatBoost3.text = "";
                unit4APGainPerTurnLbl.text = "";
            }
        }
        else
        {
            unit4APGainLbl.text = "";
            unit4HPGainLbl.text = "";
            unit4StatBoost1.text = "";
            unit4StatBoost2.text = "";
            unit4StatBoost3.text = "";
            unit4APGainPerTurnLbl.text = "";
        }

        if (unit5 != null)
        {
            if (unit5.isPartyMember)
            {
                LevelUpUnit(unit5CurrentXP, 5, unit5, unit5Levelled, unit5CurrentLvl, unit5APGainLbl, unit5HPGainLbl, unit5APGainPerTurnLbl
                      , unit5LevelNumLbl, unit5StatBoost1, unit5StatBoost2, unit5StatBoost3);

            }

            else
            {
                unit5APGainLbl.text = "";
                unit5HPGainLbl.text = "";
                unit5StatBoost1.text = "";
                unit5StatBoost2.text = "";
                unit5StatBoost3.text = "";
                unit5APGainPerTurnLbl.text = "";
            }
        }
        else
        {
            unit5APGainLbl.text = "";
            unit5HPGainLbl.text = "";
            unit5StatBoost1.text = "";
            unit5StatBoost2.text = "";
            unit5StatBoost3.text = "";
            unit5APGainPerTurnLbl.text = "";
        }

        iManager.UpdateUnitStats();

        // These three calls set the final button state: next shown, level-up and boost continue
        // hidden. Within the same call they replace the continue button activated at the top.
        nextButton.SetActive(true);
        levelUpButton.SetActive(false);
        statBoostContinueButton.SetActive(false);
    }

    /// <summary>
    /// Saves the slot's XP and level. Only when isLevelled is true does it roll HP and AP gains by
    /// class plus three stat boosts, apply each to the unit, and add it to that slot's saved
    /// running total so LoadStatBoosts reapplies it on the next load.
    /// </summary>
    public void LevelUpUnit(int unitXP, int unitNum, UnitTB unit, bool isLevelled, int levelNum, UILabel apGainLbl, UILabel hpGainLbl, UILabel apGainPerTurnLbl, UILabel levelNumLbl, UILabel statBoost1, UILabel statBoost2, UILabel statBoost3)
    {
        levelNumLbl.text = levelNum.ToString();
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CurrentXP", unitXP);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " LevelNum", levelNum);
        if (isLevelled)
        {


            // These defaults hold for a unit with none of the class flags. The class checks are
            // separate ifs, so a unit carrying several flags takes the ranges of the last one that
            // matches, in the order fighter, wizard, shooter.
            var unitHPMin = 7;
            var unitHPMax = 0;

            // The AP minimum is 7 for every class; only the maximum changes.
            int unitAPMin = 7;
            int unitAPMax = 0;

            if (unit.isFighter)
            {
                unitHPMin = 7;
                unitHPMax = 17;

                unitAPMax = 13;
            }

            if (unit.isWizard)
            {
                unitHPMin = 7;
                unitHPMax = 13;

                unitAPMax = 17;
            }


            if (unit.isShooter)
            {
                unitHPMin = 7;
                unitHPMax = 15;

                unitAPMax = 15;
            }
            // Integer Random.Range excludes the maximum. So a fighter gains 7 to 16 HP and 7 to 12
            // AP, a wizard 7 to 12 HP and 7 to 16 AP, and a shooter 7 to 14 of each.
            var hp = UnityEngine.Random.Range(unitHPMin, unitHPMax);
            var ap = UnityEngine.Random.Range(unitAPMin, unitAPMax);
            unit.fullHP += hp; 
            
            unit.fullAP += ap;



            // Saved FullHP and FullAP are running totals of gains: each is read, the new roll is
            // added, and it is written back. LoadStatBoosts adds these totals onto the unit's base
            // values.
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " FullHP", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " FullHP") + hp);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " FullAP", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " FullAP") + ap);
            apGainLbl.text = "+" + ap + " Action";
            hpGainLbl.text = "+" + hp + " Life";
            // This label is fixed text. The per-level damage comes from LoadStatBoosts adding the
            // saved level to all four damage bounds, not from anything stored here.
            apGainPerTurnLbl.text = "+1 Damage";
            // first get a random stats then use that for getting random attribute that isnt one to get first.
            var stat1 = UnityEngine.Random.Range(0, 10);
            var stat2 = UnityEngine.Random.Range(10, 20);
            var stat3 = UnityEngine.Random.Range(20, 30);

            // Each roll's last digit picks the boost, so all three rolls draw from the same ten
            // outcomes and can repeat. Digits 3 and 4 both give armour, which gives armour a two
            // in ten chance on each roll.
            int[] statRolls = new int[3];
            statRolls[0] = stat1;
            statRolls[1] = stat2;
            statRolls[2] = stat3;
            var statStrngs = new string[3];
            for (var i = 0; i < statRolls.Length; i++)
            {

                // Digit 0 is the class boost. A unit with no class flag gets nothing from it, and
                // its string stays null.
                if (statRolls[i] == 0 || statRolls[i] == 10 || statRolls[i] == 20)
                {
                    if (unit.isFighter)
                    {
                        statStrngs[i] = "+1 Counter Attack";
                        unit.counterPerTurn += 1;
                        unit.counterAttackRemain += 1;
                        // Read-modify-write on the saved total: a missing key reads as 0, so the
                        // first counter boost stores 1.
                        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CounterAttack", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CounterAttack") + 1);
                    }
                    else if (unit.isWizard)
                    {
                        // Courage rises by 0.05 per boost, which the label shows as 5 morale.
                        unit.courage += .05f;
                        statStrngs[i] = "+ 5 Morale";
                        PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " Courage", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " Courage") + .05f);
                    }
                    else if (unit.isShooter)
                    {
                        // The shooter class boost raises attRange only, while digit 8 raises both
                        // attack skills.
                        unit.attRange += .1f;

                        statStrngs[i] = "+10% Attack Skill";
                        PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " AttRange", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " AttRange") + .1f);
                    }
                }
                else if (statRolls[i] == 1 || statRolls[i] == 11 || statRolls[i] == 21)
                {
                    // Crit resist is a fraction: 0.1 is shown as 10%.
                    unit.critDef += .1f;
                    statStrngs[i] = "+10% Crit Resist";
                    PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CritDef", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CritDef") + .1f);
                }
                else if (statRolls[i] == 2 || statRolls[i] == 12 || statRolls[i] == 22)
                {
                    // Both critical chances rise together, and each is saved under its own key.
                    unit.criticalMelee += .1f;
                    unit.criticalRange += .1f;
                    statStrngs[i] = "+10% Crit Odds";
                    PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CriticalMelee", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CriticalMelee") + .1f);
                    PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CriticalRange", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CriticalRange") + .1f);

                }
                else if (statRolls[i] == 3 || statRolls[i] == 13 || statRolls[i] == 23)
                {
                    unit.damageReduc += 1;
                    statStrngs[i] = "+1 Armour";
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " DamageReduc", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " DamageReduc") + 1);
                }
                else if (statRolls[i] == 4 || statRolls[i] == 14 || statRolls[i] == 24)
                {
                    unit.damageReduc += 1;
                    statStrngs[i] = "+1 Armour";
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " DamageReduc", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " DamageReduc") + 1);
                }
                else if (statRolls[i] == 5 || statRolls[i] == 15 || statRolls[i] == 25)
                {
                    unit.defend += .1f;
                    statStrngs[i] = "+10% Evasion";
                    PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " Defend", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " Defend") + .1f);
                }
                else if (statRolls[i] == 6 || statRolls[i] == 16 || statRolls[i] == 26)
                {
                    // All four damage bounds rise by 3 on the unit, but only the melee pair is
                    // always saved.
                    unit.meleeDamageMax += 3;
                    unit.meleeDamageMin += 3;
                    unit.rangeDamageMax += 3;
                    unit.rangeDamageMin += 3;
                    statStrngs[i] = "+3 Damage";
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " MeleeDamageMax", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " MeleeDamageMax") + 3);
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " MeleeDamageMin", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " MeleeDamageMin") + 3);
                    // This is tested after the +3 above, so a unit whose rangeDamageMin was 0 now
                    // reads 3 and passes the first test. attackRangeMax then decides whether the
                    // ranged damage gain is saved.
                    if ((unit.rangeDamageMin != 0) && (unit.attackRangeMax != 0))
                    {
                        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " RangeDamageMax", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " RangeDamageMax") + 3);
                        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " RangeDamageMin", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " RangeDamageMin") + 3);
                    }
                }
                else if (statRolls[i] == 7 || statRolls[i] == 17 || statRolls[i] == 27)
                {
                    unit.courage += .05f;
                    statStrngs[i] = "+ 5 Morale";
                    PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " Courage", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " Courage") + .05f);
                }
                else if (statRolls[i] == 8 || statRolls[i] == 18 || statRolls[i] == 28)
                {
                    unit.attMelee += .1f;
                    unit.attRange += .1f;
                    statStrngs[i] = "+10 Attack Skill";
                    PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " AttMelee", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " AttMelee") + .1f);
                    // Tested after the +0.1, so the saved ranged attack skill grows whenever
                    // attRange is now positive. attMelee is saved unconditionally.
                    if (unit.attRange > 0)
                    {
                        PlayerPrefs.SetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " AttRange", PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " AttRange") + .1f);
                    }
                }
                else if (statRolls[i] == 9 || statRolls[i] == 19 || statRolls[i] == 29)
                {

                    statStrngs[i] = "+1 Counter Attack";

                    // Per-turn counters and the counters left this turn both rise, so the gain can
                    // be used at once.
                    unit.counterPerTurn += 1;
                    unit.counterAttackRemain += 1;
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CounterAttack", PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unitNum + " CounterAttack") + 1);
                }

            }

            // The three strings fill the boost labels in roll order. An entry that digit 0 left
            // null, for a unit with no class flag, is assigned as it is.
            statBoost1.text = statStrngs[0];
            statBoost2.text = statStrngs[1];
            statBoost3.text = statStrngs[2];

        }
        else
        {
            // A party unit that did not level still has its XP and level saved above, but shows no
            // gains.
            apGainLbl.text = "";
            hpGainLbl.text = "";
            statBoost1.text = "";
            statBoost2.text = "";
            statBoost3.text = "";
            apGainPerTurnLbl.text = "";
        }
    }

    public void SaveStats()
    {

    }

    /// <summary>
    /// Sets up party membership and slot binding, then portraits and level labels. Outside a battle
    /// in progress it adds the saved stat totals to faction 0 units. In every case it then loads
    /// slot XP, levels and thresholds and fills the AP of every unit.
    /// </summary>
    public void LoadStatBoosts()
    {

        p1Units = UnitControl.GetAllUnitsOfFaction(0);
        int _rosterIndex = 0;
        foreach (UnitTB unit in p1Units)
        {
            // Units placed in the scene that are still on their own faction become party members,
            // numbered in list order from 0. For example, if the list is a spawned unit, then B,
            // then C, B gets 0 and C gets 1. Spawned or switched units are marked non-party with
            // index 100.
            if (unit.GetSpawnInGameFlag() == false && !unit.factionSwitched)
            {
                unit.isPartyMember = true;
                unit.partyMemberIndex = _rosterIndex;
                // unitNum 100 marks an unnumbered unit, which takes its roster index. A unit that
                // already has a unitNum keeps it, so its slot and its roster index can differ.
                if (unit.unitNum == 100)
                {
                    unit.unitNum = unit.partyMemberIndex;
                }
                _rosterIndex++;
            }

            else
            {
                unit.isPartyMember = false;
                unit.partyMemberIndex = 100;

            }
        }

        p1Units.Clear();

        // Slots are bound from this second query, not from the party flags set above. A unit whose
        // unitNum is outside 0 to 5 fills no slot.
        p1Units = UnitControl.GetAllNonFactionSwitchedNonSpawnedPlayerUnitsOfFaction(0);

        foreach (UnitTB unit in p1Units)
        {

            // If two units share a unitNum, the later one in the list replaces the earlier one in
            // that slot.
            if (unit.unitNum == 0)
            {
                unit0 = unit;
                playerUnits[0] = unit0;
            }
            else if (unit.unitNum == 1)
            {
                unit1 = unit;
                playerUnits[1] = unit1;
            }

            else if (unit.unitNum == 2)
            {
                unit2 = unit;
                playerUnits[2] = unit2;
            }

            else if (unit.unitNum == 3)
            {
                unit3 = unit;
                playerUnits[3] = unit3;
            }

            else if (unit.unitNum == 4)
            {
                unit4 = unit;
                playerUnits[4] = unit4;
            }

            else if (unit.unitNum == 5)
            {
                unit5 = unit;
                playerUnits[5] = unit5;
            }
        }

        // These class keys have no space between "Unit" and the number, unlike the XP and level
        // keys below. The exact spelling matters, because a missing key returns an empty sprite
        // name.
        unitPortrait0.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit0 Class");
        unitPortrait1.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit1 Class");
        unitPortrait2.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit2 Class");
        unitPortrait3.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit3 Class");
        unitPortrait4.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit4 Class");
        unitPortrait5.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit5 Class");

        unitPortrait0Big.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit0 Class");
        unitPortrait1Big.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit1 Class");
        unitPortrait2Big.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit2 Class");
        unitPortrait3Big.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit3 Class");
        unitPortrait4Big.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit4 Class");
        unitPortrait5Big.spriteName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit5 Class");

        // A slot with no saved level shows 0.
        unit0LevelNumLbl.text = (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 0 LevelNum")).ToString();
        unit1LevelNumLbl.text = (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 1 LevelNum")).ToString();
        unit2LevelNumLbl.text = (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 2 LevelNum")).ToString();
        unit3LevelNumLbl.text = (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 3 LevelNum")).ToString();
        unit4LevelNumLbl.text = (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 4 LevelNum")).ToString();
        unit5LevelNumLbl.text = (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 5 LevelNum")).ToString();

        // Every add below stacks on the unit's current values, so running it on units already
        // boosted would count the saved totals twice. The block is skipped when the slot's
        // battle-in-progress flag equals 1.
        if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Is Battle in Progress") != 1)
        {

            // Units are matched to saved keys by their position i in the faction 0 list, not by
            // unitNum as LoadSavedStatsOnUnit does. The list order therefore decides which save
            // entry each unit receives.
            for (int i = 0; i < UnitControl.GetAllUnitsOfFaction(0).Count; i++)
            {
                // Name, level, XP and quick ability index are assigned; all the other stats are
                // added to the unit's base values.
                UnitControl.GetAllUnitsOfFaction(0)[i].heroName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + i + " Hero Name");
                UnitControl.GetAllUnitsOfFaction(0)[i].levelNum = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " LevelNum");
                UnitControl.GetAllUnitsOfFaction(0)[i].fullHP += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " FullHP");
                UnitControl.GetAllUnitsOfFaction(0)[i].fullAP += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " FullAP");
                // APGainMax follows fullAP after the saved AP gains are added.
                UnitControl.GetAllUnitsOfFaction(0)[i].APGainMax = UnitControl.GetAllUnitsOfFaction(0)[i].fullAP;
                UnitControl.GetAllUnitsOfFaction(0)[i].attackPerTurn += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " AttackPerTurn");
                UnitControl.GetAllUnitsOfFaction(0)[i].counterPerTurn += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " CounterAttack");
                UnitControl.GetAllUnitsOfFaction(0)[i].attMelee += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " AttMelee");
                UnitControl.GetAllUnitsOfFaction(0)[i].attRange += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " AttRange");
                UnitControl.GetAllUnitsOfFaction(0)[i].critDef += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " CritDef");
                UnitControl.GetAllUnitsOfFaction(0)[i].criticalMelee += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " CriticalMelee");
                UnitControl.GetAllUnitsOfFaction(0)[i].criticalRange += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " CriticalRange");
                UnitControl.GetAllUnitsOfFaction(0)[i].currentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " CurrentXP");
                UnitControl.GetAllUnitsOfFaction(0)[i].damageReduc += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " DamageReduc");
                UnitControl.GetAllUnitsOfFaction(0)[i].defend += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " Defend");
                UnitControl.GetAllUnitsOfFaction(0)[i].meleeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " MeleeDamageMax");
                UnitControl.GetAllUnitsOfFaction(0)[i].meleeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " MeleeDamageMin");
                // Saved ranged damage totals apply only to units with a positive base
                // rangeDamageMin. The level bonus below goes to all four bounds regardless.
                if (UnitControl.GetAllUnitsOfFaction(0)[i].rangeDamageMin > 0)
                {
                    UnitControl.GetAllUnitsOfFaction(0)[i].rangeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " RangeDamageMax");
                    UnitControl.GetAllUnitsOfFaction(0)[i].rangeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " RangeDamageMin");
                }
                // Each level adds 1 to every damage bound, so a level 3 unit gains 3 on its
                // minimum and maximum melee and ranged damage.
                UnitControl.GetAllUnitsOfFaction(0)[i].rangeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " LevelNum");
                UnitControl.GetAllUnitsOfFaction(0)[i].rangeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " LevelNum");
                UnitControl.GetAllUnitsOfFaction(0)[i].meleeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " LevelNum");
                UnitControl.GetAllUnitsOfFaction(0)[i].meleeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " LevelNum");
                UnitControl.GetAllUnitsOfFaction(0)[i].movementRange += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " MovementRange");
                UnitControl.GetAllUnitsOfFaction(0)[i].courage += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " Courage");
                // The saved courage total is added to both courage and baseCourage.
                UnitControl.GetAllUnitsOfFaction(0)[i].baseCourage += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " Courage");
                UnitControl.GetAllUnitsOfFaction(0)[i].quickAbilityIndex = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + i + " Quick Ability Index");
                // HP is refilled to the boosted fullHP.
                UnitControl.GetAllUnitsOfFaction(0)[i].HP = UnitControl.GetAllUnitsOfFaction(0)[i].fullHP;


                // AP is refilled here only under fullAPOnStart, but the loop at the end of this
                // method sets AP to fullAP for every unit anyway.
                if (GameControlTB.instance.fullAPOnStart)
                {
                    UnitControl.GetAllUnitsOfFaction(0)[i].AP = UnitControl.GetAllUnitsOfFaction(0)[i].fullAP;
                }
                // Attacks and counters left this turn are reset to the boosted per-turn counts
                // before InitAbility runs.
                UnitControl.GetAllUnitsOfFaction(0)[i].attackRemain = UnitControl.GetAllUnitsOfFaction(0)[i].attackPerTurn;
                UnitControl.GetAllUnitsOfFaction(0)[i].counterAttackRemain = UnitControl.GetAllUnitsOfFaction(0)[i].counterPerTurn;
                UnitControl.GetAllUnitsOfFaction(0)[i].InitAbility();
            }
        }

        // This runs whether or not the totals were applied above, so the XP screen always starts
        // from saved progress.
        unit0CurrentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 0 CurrentXP");
        unit1CurrentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 1 CurrentXP");
        unit2CurrentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 2 CurrentXP");
        unit3CurrentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 3 CurrentXP");
        unit4CurrentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 4 CurrentXP");
        unit5CurrentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 5 CurrentXP");
        unit0CurrentLvl = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 0 LevelNum");
        unit1CurrentLvl = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 1 LevelNum");
        unit2CurrentLvl = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 2 LevelNum");
        unit3CurrentLvl = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 3 LevelNum");
        unit4CurrentLvl = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 4 LevelNum");
        unit5CurrentLvl = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit 5 LevelNum");


        // Thresholds follow from the loaded levels; for example, a saved level 1 gives 2000.
        xpNeededForNextLvlUnit0 = XpForNextLevel(unit0CurrentLvl);
        xpNeededForNextLvlUnit1 = XpForNextLevel(unit1CurrentLvl);
        xpNeededForNextLvlUnit2 = XpForNextLevel(unit2CurrentLvl);
        xpNeededForNextLvlUnit3 = XpForNextLevel(unit3CurrentLvl);
        xpNeededForNextLvlUnit4 = XpForNextLevel(unit4CurrentLvl);
        xpNeededForNextLvlUnit5 = XpForNextLevel(unit5CurrentLvl);

        // Covers every unit of every faction, not just faction 0, and ignores the fullAPOnStart
        // setting.
        for (int i = 0; i < UnitControl.GetAllUnit().Count; i++)// do this for every unit
        {
            UnitControl.GetAllUnit()[i].AP = UnitControl.GetAllUnit()[i].fullAP;
        }
    }

    /// <summary>
    /// Threshold is 1000 plus 1000 times 4·level³/5, rounded to the nearest integer. Level 0 gives
    /// 1000, level 1 gives 2000 (0.8 rounds to 1), level 2 gives 7000 (6.4 rounds to 6), and level
    /// 3 gives 23000 (21.6 rounds to 22). The int result exceeds the int range from level 139 up.
    /// </summary>
    public int XpForNextLevel(int level)
    {

        return 1000 + (1000 * Mathf.RoundToInt((4 * Mathf.Pow(level, 3)) / 5));
    }

    /// <summary>
    /// Adds one unit's saved totals, keyed by its unitNum, in the same order as the loop in
    /// LoadStatBoosts. Unlike that loop it does not refill HP or AP, and each call stacks the
    /// totals again.
    /// </summary>
    public void LoadSavedStatsOnUnit(UnitTB unit)
    {
        // The hero name key has no space before the number, matching the loop in LoadStatBoosts.
        unit.heroName = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + unit.unitNum + " Hero Name");
        unit.levelNum = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " LevelNum");
        unit.fullHP += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " FullHP");
        unit.fullAP += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " FullAP");
        unit.APGainMax = unit.fullAP;
        unit.attackPerTurn += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " AttackPerTurn");
        unit.counterPerTurn += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " CounterAttack");
        unit.attMelee += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " AttMelee");
        unit.attRange += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " AttRange");
        unit.critDef += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " CritDef");
        unit.criticalMelee += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " CriticalMelee");
        unit.criticalRange += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " CriticalRange");
        unit.currentXP = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " CurrentXP");
        unit.damageReduc += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " DamageReduc");
        unit.defend += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " Defend");
        unit.meleeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " MeleeDamageMax");
        unit.meleeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " MeleeDamageMin");
        // Ranged damage totals apply only when the base minimum is positive; then the level is
        // added to all four damage bounds.
        if (unit.rangeDamageMin > 0)
        {
            unit.rangeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " RangeDamageMax");
            unit.rangeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " RangeDamageMin");
        }
        unit.rangeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " LevelNum");
        unit.rangeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " LevelNum");
        unit.meleeDamageMax += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " LevelNum");
        unit.meleeDamageMin += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " LevelNum");
        unit.movementRange += PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " MovementRange");
        unit.courage += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " Courage");
        unit.baseCourage += PlayerPrefs.GetFloat("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " Courage");
        unit.quickAbilityIndex = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit " + unit.unitNum + " Quick Ability Index");
        // Remaining attacks and counters are reset to the boosted per-turn counts before abilities
        // are initialised.
        unit.attackRemain = unit.attackPerTurn;
        unit.counterAttackRemain = unit.counterPerTurn;
        unit.InitAbility();

    }
}
