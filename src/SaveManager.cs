/*
 * Sets up new save slots and resumes existing ones in Unity PlayerPrefs, then sends the player to
 * a scene named "Loading Scene" with the destination stored under the global key "LevelToLoad".
 * SaveNewSlot writes a full starting profile for one slot, using keys that begin "Slot N ". The
 * profile covers progress flags, six party positions and, for each position, its stats, bag and
 * equipment. LoadDataFromSave reads the six saved class names, turns them into unit prefabs from
 * availableUnitList, hands that list to the static GlobalStatsTB, and picks the next scene from
 * the slot's battle flag. Both public methods first write the global "ActiveSlot" key, which later
 * key building reads back, and both end on the same load path: at once when fadeOutScreen is
 * unset, or after WaitForFadeOutAndChangeLevel has shown the fade and waited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A MonoBehaviour whose Inspector fields set the destination scene, whether a fade is shown and
/// which prefab stands for each class name. Its GameObject must be active when a fade is
/// configured, because the delayed path runs through StartCoroutine on this component.
/// </summary>
public class SaveManager : MonoBehaviour //saving functions are mostly here...
{
    /// <summary>
    /// Name of the scene to open after the loading scene. Both public methods copy it into the
    /// global "LevelToLoad" key before switching. LoadDataFromSave overwrites this field with a
    /// save-select scene name when the slot has a battle in progress, and that new value stays on
    /// the component afterwards.
    /// </summary>
    public string levelToLoad;
    public bool isLoadMenu;
    /// <summary>
    /// Optional object that is switched on before the scene change. When it is null, loading starts
    /// at once inside the calling method. When it is set, the switch waits two seconds in
    /// WaitForFadeOutAndChangeLevel so the fade has time to play.
    /// </summary>
    public GameObject fadeOutScreen;
    /// <summary>
    /// Prefabs looked up by fixed index in LoadDataFromSave: 0 Assault Marine, 1 Incinerator, 2
    /// Medic, 3 Nova Marine, 4 Psi Operative, 5 Rifter, 6 Spectre, 7 Cyborg, 8 Infiltrator, 9
    /// Vanguard, 10 Command, 11 S.P.I.D.R. Bot. Reordering the Inspector list changes which prefab
    /// a saved class gets. A list shorter than the highest index a slot needs throws
    /// ArgumentOutOfRangeException during loading.
    /// </summary>
    public List<UnitTB> availableUnitList = new List<UnitTB>();
    /// <summary>
    /// Switches to the alternate set of strings. A new slot then starts with quest "C1" and battle
    /// level "PD-CampSite". Resuming a slot with a battle in progress goes to "PD-ChooseSaveToLoad"
    /// instead of "ChooseSaveToLoad".
    /// </summary>
    public bool isPD;

    /// <summary>
    /// Overwrites every key listed below for the given slot with its starting value, whether or not
    /// the slot already held a game, then starts the scene change. Keys this method does not name
    /// keep whatever they held before. Nothing checks slotNum, so any integer becomes part of the
    /// key prefix; for example, slot 3 produces "Slot 3 Gold Total".
    /// </summary>
    public void SaveNewSlot(int slotNum)
    {
        //We want to set up the profile for new saves here.
        PlayerPrefs.SetInt("ActiveSlot", slotNum); //we are just letting it set the active slot itself. Not loading from the chosen slot first.

        // The empty string is the starting state of the list of explained patrol levels, so a new
        // slot begins with no level explained.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Patrol Level Info Explained", string.Empty);
        // if something exists in the above, it won't take any action for the given level anymore.
        //this used to be a set string. Now, it's a list that only adds a given level when that explanation has been given

        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " LevelInProgress", "StoryQ1");
        // An empty override is the starting state, so a fresh slot has no replacement next scene
        // recorded.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Override nextScene", string.Empty);
        // Flags in this group are stored as the strings "true" and "false", not as ints, so any
        // code that reads them must compare text, for example GetString(key) == "false".
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Quest In Progress", "false");
        // The default quest id is written first, and the isPD block writes the same key again.
        // PlayerPrefs keeps only the last value for a key, so in that mode "C1" replaces "C1Q1".
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " ActiveQuestNum", "C1Q1");
        if (isPD)
        {
            PlayerPrefs.SetString("Slot " + slotNum.ToString() + " ActiveQuestNum", "C1");
        }
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " CampaignLevelsAvailable", 1); //this tells us the level we're on...

        // The battle flag is an int, and 0 means no battle. LoadDataFromSave tests it for exactly
        // 1, so this starting value sends a resumed new slot down the branch that keeps
        // levelToLoad.
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Is Battle in Progress", 0);
        // Same override pattern as the quest id: "CampSite" is written first, then replaced by
        // "PD-CampSite" when isPD is set.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Battle Level in Progress", "CampSite");
        if (isPD)
        {
            PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Battle Level in Progress", "PD-CampSite");
        }

        // Mercenary state starts cleared. The contract length and the employed id are reset to 0,
        // and the string flag "Has Merc in Employ" is set to "false".
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Merc Contract Duration", 0);
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Has Merc in Employ", "false");
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Merc ID in Employ", 0);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Perk Point Total", 3); //starts with three starter perks...

        // The prefix comes from ActiveSlot rather than slotNum; the two match only because
        // ActiveSlot was set at the top of this method. The tavern key just below uses slotNum
        // directly for the same slot.
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Temple Explanation Given", string.Empty);
        //will check existence of this item to see if the temple information needs to load...the "Given" text will exist if we've done this already
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Tavern Explanation Given", string.Empty);

        //these variables are used to provide training dialogue, but only played once...
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + "Training Level A Played", string.Empty);
        // if something exists in the above, it won't take any action for the given level anymore.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + "Training Level B Played", string.Empty);
        // if something exists in the above, it won't take any action for the given level anymore.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + "Training Level C Played", string.Empty);
        // if something exists in the above, it won't take any action for the given level anymore.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + "Training Level D Played", string.Empty);
        // if something exists in the above, it won't take any action for the given level anymore.

        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit0 Hero Name", string.Empty); //to be filled at new hero creation
        // Keep key spellings exact. Names and classes use "Unit1" with no space, while level, XP,
        // quick ability and stat keys use "Unit 1" with a space. For slot 2, unit 1's class is
        // "Slot 2 Unit1 Class" but its level is "Slot 2 Unit 1 LevelNum". The training keys above
        // join the slot number and "Training" with no space, giving "Slot 2Training Level A
        // Played".
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit1 Hero Name", string.Empty); //to be filled at new hero creation
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit2 Hero Name", string.Empty); //to be filled at new hero creation
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit3 Hero Name", string.Empty); //to be filled at new hero creation
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit4 Hero Name", string.Empty); //to be filled at new hero creation
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit5 Hero Name", string.Empty); //to be filled at new hero creation    

        // Every position starts with class "None". That value matches none of the names
        // LoadDataFromSave checks, so a newly created slot resumes with an empty unit list until
        // real class names are written under these keys.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit0 Class", "None");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit1 Class", "None");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit2 Class", "None");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit3 Class", "None");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit4 Class", "None");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Unit5 Class", "None");
        // No party yet: the slot lists as EMPTY until the team select marks it in use.
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " Occupy Status", "false");

        // Five chapters, C1 to C5, each get a status key and a "Story Told" key. Every status
        // starts as "Unlocked" and every story flag starts as the string "false".
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C1 Status", "Unlocked"); //C-Story progress markers
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C2 Status", "Unlocked");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C3 Status", "Unlocked");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C4 Status", "Unlocked");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C5 Status", "Unlocked");

        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C1 Story Told", "false"); //C-Story progress markers
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C2 Story Told", "false");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C3 Story Told", "false");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C4 Story Told", "false");
        PlayerPrefs.SetString("Slot " + slotNum.ToString() + " C5 Story Told", "false");

        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Gold Total", 1500); //this is the gold we have to earn weapons and items at the start

        // Each of the six heroes, units 0 to 5, starts at level 1, and the block below gives each
        // of them 0 current XP.
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 0 LevelNum", 1); //shows our level progress starting at 1 since that's the default
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 1 LevelNum", 1);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 2 LevelNum", 1);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 3 LevelNum", 1);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 4 LevelNum", 1);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 5 LevelNum", 1);

        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 0 CurrentXP", 0);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 1 CurrentXP", 0);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 2 CurrentXP", 0);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 3 CurrentXP", 0);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 4 CurrentXP", 0);
        PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit 5 CurrentXP", 0);

        // Each unit's quick ability index starts at 0. These keys use the ActiveSlot prefix, which
        // equals slotNum at this point because of the first write in this method.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Unit 0 Quick Ability Index", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Unit 1 Quick Ability Index", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Unit 2 Quick Ability Index", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Unit 3 Quick Ability Index", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Unit 4 Quick Ability Index", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Unit 5 Quick Ability Index", 0);

        // Nineteen stat keys are zeroed for each of units 0 to 5. Seven are floats: AttMelee,
        // AttRange, CritDef, CriticalMelee, CriticalRange, Defend and Courage. The other twelve
        // are ints. Each must be read back with the Get call that matches how it is stored here.
        for (int i = 0; i < 6; i++) //resets the unit stats to zero so they don't load until a save actually triggers the equipped item and perk check
        {
            // Example of a key built here: with i = 4 in slot 1 it is "Slot 1 Unit 4 FullHP". The
            // "Unit N" part has a space, like the level and XP keys.
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " FullHP", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " FullAP", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " APGainMin", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " APGainMax", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " AttackPerTurn", 0);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " AttMelee", 0f);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " AttRange", 0f);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " CritDef", 0f);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " CriticalMelee", 0f);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " CriticalRange", 0f);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " DamageReduc", 0);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " Defend", 0f);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " MeleeDamageMax", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " MeleeDamageMin", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " RangeDamageMax", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " RangeDamageMin", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " CounterAttack", 0);
            PlayerPrefs.SetInt("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " MovementRange", 0);
            PlayerPrefs.SetFloat("Slot " + slotNum.ToString() + " Unit " + i.ToString() + " Courage", 0f);
        }

        // Bag item counts start at 0 for every unit from u0 to u5, before the bag positions are
        // cleared below.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BackPackItemQuantity", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BackPackItemQuantity", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BackPackItemQuantity", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BackPackItemQuantity", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BackPackItemQuantity", 0);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BackPackItemQuantity", 0);

        // Each of the six loops that follow clears 20 bag positions, indices 0 to 19, for one
        // unit. Each position gets base item id -999, item level -999 and quality "Empty". For
        // unit 0, position 7, in slot 2, the first key is "Slot 2 u0BackPackItem_BaseItemID_7".
        // Together the six loops write 6 × 20 × 3 = 360 keys.
        for (int i = 0; i < 20; i++) //create the player pref data for all unit bags... 20 slots.
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BackPackItem_BaseItemID_" + i.ToString(), -999);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BackPackItem_ItemLevel_" + i.ToString(), -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BackPackItem_Quality_" + i.ToString(), "Empty");
        }

        // Same 20-position reset for unit u1's bag.
        for (int i = 0; i < 20; i++) //create the player pref data for all unit bags... 20 slots.
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BackPackItem_BaseItemID_" + i.ToString(), -999);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BackPackItem_ItemLevel_" + i.ToString(), -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BackPackItem_Quality_" + i.ToString(), "Empty");
        }

        // Same 20-position reset for unit u2's bag.
        for (int i = 0; i < 20; i++) //create the player pref data for all unit bags... 20 slots.
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BackPackItem_BaseItemID_" + i.ToString(), -999);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BackPackItem_ItemLevel_" + i.ToString(), -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BackPackItem_Quality_" + i.ToString(), "Empty");
        }

        // Same 20-position reset for unit u3's bag.
        for (int i = 0; i < 20; i++) //create the player pref data for all unit bags... 20 slots.
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BackPackItem_BaseItemID_" + i.ToString(), -999);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BackPackItem_ItemLevel_" + i.ToString(), -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BackPackItem_Quality_" + i.ToString(), "Empty");
        }

        // Same 20-position reset for unit u4's bag.
        for (int i = 0; i < 20; i++) //create the player pref data for all unit bags... 20 slots.
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BackPackItem_BaseItemID_" + i.ToString(), -999);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BackPackItem_ItemLevel_" + i.ToString(), -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BackPackItem_Quality_" + i.ToString(), "Empty");
        }

        // Same 20-position reset for unit u5's bag, the last of the six.
        for (int i = 0; i < 20; i++) //create the player pref data for all unit bags... 20 slots.
        {
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BackPackItem_BaseItemID_" + i.ToString(), -999);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BackPackItem_ItemLevel_" + i.ToString(), -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BackPackItem_Quality_" + i.ToString(), "Empty");
        }


        //units start with nothing equipped
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0AmuletSlotBaseItemID", -999);
        // Each unit has thirteen equipment slots: Amulet, Boot, Bracer, Helmet, Leg, Ring, Shield,
        // Shoulder, Torso, Weapon, Trinkit, Belt and Cloak. Each slot gets three keys, BaseItemID,
        // ItemLevel and Quality, set to -999, -999 and "Empty", the same empty values used for bag
        // positions. Keys follow the style "Slot 2 u0WeaponSlotBaseItemID", and "Trinkit" must be
        // spelled exactly as written here for a reader to find it.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0AmuletSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0AmuletSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BootSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BootSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BootSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BracerSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BracerSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BracerSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0HelmetSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0HelmetSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0HelmetSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0LegSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0LegSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0LegSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0RingSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0RingSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0RingSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0ShieldSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0ShieldSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0ShieldSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0ShoulderSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0ShoulderSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0ShoulderSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0TorsoSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0TorsoSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0TorsoSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0WeaponSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0WeaponSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0WeaponSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0TrinkitSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0TrinkitSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0TrinkitSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BeltSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BeltSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0BeltSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0CloakSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0CloakSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u0CloakSlotQuality", "Empty");

        //unit1
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1AmuletSlotBaseItemID", -999);
        // Unit u1 gets the same thirteen empty equipment slots as u0, in the same order and with
        // the same three keys per slot.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1AmuletSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1AmuletSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BootSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BootSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BootSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BracerSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BracerSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BracerSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1HelmetSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1HelmetSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1HelmetSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1LegSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1LegSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1LegSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1RingSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1RingSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1RingSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1ShieldSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1ShieldSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1ShieldSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1ShoulderSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1ShoulderSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1ShoulderSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1TorsoSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1TorsoSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1TorsoSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1WeaponSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1WeaponSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1WeaponSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1TrinkitSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1TrinkitSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1TrinkitSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BeltSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BeltSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1BeltSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1CloakSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1CloakSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u1CloakSlotQuality", "Empty");

        //unit2
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2AmuletSlotBaseItemID", -999);
        // Unit u2 gets the same thirteen empty equipment slots, each set to -999, -999 and
        // "Empty".
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2AmuletSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2AmuletSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BootSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BootSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BootSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BracerSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BracerSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BracerSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2HelmetSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2HelmetSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2HelmetSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2LegSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2LegSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2LegSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2RingSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2RingSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2RingSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2ShieldSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2ShieldSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2ShieldSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2ShoulderSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2ShoulderSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2ShoulderSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2TorsoSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2TorsoSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2TorsoSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2WeaponSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2WeaponSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2WeaponSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2TrinkitSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2TrinkitSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2TrinkitSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BeltSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BeltSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2BeltSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2CloakSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2CloakSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u2CloakSlotQuality", "Empty");

        //unit3
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3AmuletSlotBaseItemID", -999);
        // Unit u3 gets the same thirteen empty equipment slots, each set to -999, -999 and
        // "Empty".
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3AmuletSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3AmuletSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BootSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BootSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BootSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BracerSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BracerSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BracerSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3HelmetSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3HelmetSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3HelmetSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3LegSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3LegSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3LegSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3RingSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3RingSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3RingSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3ShieldSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3ShieldSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3ShieldSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3ShoulderSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3ShoulderSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3ShoulderSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3TorsoSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3TorsoSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3TorsoSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3WeaponSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3WeaponSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3WeaponSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3TrinkitSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3TrinkitSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3TrinkitSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BeltSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BeltSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3BeltSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3CloakSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3CloakSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u3CloakSlotQuality", "Empty");

        //unit4       
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4AmuletSlotBaseItemID", -999);
        // Unit u4 gets the same thirteen empty equipment slots, each set to -999, -999 and
        // "Empty".
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4AmuletSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4AmuletSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BootSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BootSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BootSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BracerSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BracerSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BracerSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4HelmetSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4HelmetSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4HelmetSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4LegSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4LegSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4LegSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4RingSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4RingSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4RingSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4ShieldSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4ShieldSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4ShieldSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4ShoulderSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4ShoulderSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4ShoulderSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4TorsoSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4TorsoSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4TorsoSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4WeaponSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4WeaponSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4WeaponSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4TrinkitSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4TrinkitSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4TrinkitSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BeltSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BeltSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4BeltSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4CloakSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4CloakSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u4CloakSlotQuality", "Empty");

        //unit5
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5AmuletSlotBaseItemID", -999);
        // Unit u5 is the last of the six units, numbered 0 to 5. Its thirteen equipment slots are
        // cleared the same way.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5AmuletSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5AmuletSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BootSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BootSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BootSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BracerSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BracerSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BracerSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5HelmetSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5HelmetSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5HelmetSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5LegSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5LegSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5LegSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5RingSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5RingSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5RingSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5ShieldSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5ShieldSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5ShieldSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5ShoulderSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5ShoulderSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5ShoulderSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5TorsoSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5TorsoSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5TorsoSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5WeaponSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5WeaponSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5WeaponSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5TrinkitSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5TrinkitSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5TrinkitSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BeltSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BeltSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5BeltSlotQuality", "Empty");

        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5CloakSlotBaseItemID", -999);
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5CloakSlotItemLevel", -999);
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " u5CloakSlotQuality", "Empty");

        // The destination is stored under a global key, outside the slot prefix. Only the value
        // from the most recent call is kept, whichever slot that call was for.
        PlayerPrefs.SetString("LevelToLoad", levelToLoad);
        // Both branches end with the same LoadSceneAsync call on "Loading Scene". The only
        // difference is whether that call happens now or two seconds later, after the fade object
        // has been switched on.
        if (fadeOutScreen == null)
        {
            // UnloadUnusedAssets returns an AsyncOperation that is not awaited here, so the scene
            // load is requested in the same call rather than after the unload has finished.
            Resources.UnloadUnusedAssets();
            // We use load async to potentially load an additional scene
            SceneManager.LoadSceneAsync("Loading Scene");
            //now it is just loading scene...
        }
        else
        {
            // StartCoroutine needs this component's GameObject to be active. A coroutine stops if
            // that object is disabled or destroyed before the wait ends, and then no scene load
            // happens.
            StartCoroutine(WaitForFadeOutAndChangeLevel(2f)); //this is the new game save scenario
        }
    }

    /// <summary>
    /// Coroutine shared by both public methods. It switches fadeOutScreen on if one is set, waits
    /// waitTime seconds, then unloads unused assets and starts loading "Loading Scene". Every call
    /// in this class passes 2 seconds.
    /// </summary>
    System.Collections.IEnumerator WaitForFadeOutAndChangeLevel(float waitTime)
    {
        //activate the fade out screen prefab in the results screen scene...
        if (fadeOutScreen != null)
        {
            // Thanks to the null check, the coroutine can also run with no fade object; the delay
            // still happens, just with nothing shown.
            fadeOutScreen.SetActive(true);
        }
        // WaitForSeconds counts scaled time, so the wait lasts longer when Time.timeScale is below
        // 1 and never finishes while Time.timeScale is 0.
        yield return new WaitForSeconds(waitTime);
        // LoadSceneAsync without a mode argument loads in single mode. That closes the currently
        // loaded scenes, including this object, once the new scene activates.
        Resources.UnloadUnusedAssets();
        // We use load async to potentially load an additional scene
        SceneManager.LoadSceneAsync("Loading Scene"); //this part calls the additional loading Scene
    }


    //this is the function for loading character names, availability, and prefabs for separate loading this

    public void LoadDataFromSave(int slotNum)
    {
        // Resumes an existing slot. It records the slot as active, rebuilds the party's prefab
        // list from the six saved class names, hands that list to GlobalStatsTB, then chooses the
        // destination from the slot's battle flag. Apart from the class names and that flag, it
        // reads no slot data itself.
        PlayerPrefs.SetInt("ActiveSlot", slotNum); //we are just letting it set the active slot itself. Not loading from the chosen slot first.

        // The list is built fresh on each call, in party order from position 0 to 5. Positions
        // whose class is "None", missing or unrecognised add nothing, so later units move up.
        // Example: classes Medic, None, Rifter give the two-item list [availableUnitList[2],
        // availableUnitList[5]], and list index 1 then holds party position 2.
        List<UnitTB> tempUnitList = new List<UnitTB>(); //we just need the unit prefabs in order to check the existence of their perks to match model and weapon to perks assigned currently in code.
        // The loop runs for i from 0 to 5 inclusive, matching the six "UnitN Class" keys that
        // SaveNewSlot writes with no space between "Unit" and the number.
        for (int i = 0; i <= 5; i++)
        {
            // Each test reads the key again and compares it with ==, which is exact and
            // case-sensitive. A missing key reads back as the empty string and matches nothing.
            // The continue after a match skips the remaining comparisons, so each position adds at
            // most one prefab.
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Assault Marine")
            {
                tempUnitList.Add(availableUnitList[0]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Incinerator")
            {
                tempUnitList.Add(availableUnitList[1]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Medic")
            {
                tempUnitList.Add(availableUnitList[2]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Nova Marine")
            {
                tempUnitList.Add(availableUnitList[3]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Psi Operative")
            {
                tempUnitList.Add(availableUnitList[4]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Rifter")
            {
                tempUnitList.Add(availableUnitList[5]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Spectre")
            {
                tempUnitList.Add(availableUnitList[6]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Cyborg")
            {
                tempUnitList.Add(availableUnitList[7]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Infiltrator")
            {
                tempUnitList.Add(availableUnitList[8]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Vanguard")
            {
                tempUnitList.Add(availableUnitList[9]);
                continue;
            }
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "Command")
            {
                tempUnitList.Add(availableUnitList[10]);
                continue;
            }
            // The last name, dots and spaces included, maps to index 11. availableUnitList
            // therefore needs at least twelve entries whenever a slot contains this class.
            if (PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit" + i.ToString() + " Class") == "S.P.I.D.R. Bot")
            {
                tempUnitList.Add(availableUnitList[11]);
                continue;
            }
        }
        // GlobalStatsTB is used through its type name, so what it holds outlives this component
        // and the scene change that follows. The list handed over can be empty when no saved class
        // matched. unitPrefabList is assigned this same list instance.
        GlobalStatsTB.SetPlayerUnitList(tempUnitList);
        //get the unit name by character slot for the chosen save...
        GlobalStatsTB.unitPrefabList = tempUnitList;


        //you have to save the level to load after choosing continue from save so that you're actually reloaded in the proper place anyway, rather than spawning at camp 
        //after being in a level when saving/quitting etc. 
        //In this way, we'll be directed to our new level loading screen and so on.
        //If the loaded save is a battle in progress state, then
        //We should load the ChooseSaveToLoad itself.
        //If the battle in progress state is zero/false, then the level to load is kept as it is.

        if (PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress") == 1)
        {
            //then our save file levelToLoad isn't accurate...then we should set it back to the save and load file to active before loading the scene...
            if (!isPD)
            {  
                // Only a stored value of exactly 1 counts as a battle in progress. The ActiveSlot
                // read in the condition equals slotNum because of the first write in this method.
                // In this case the field itself is changed to the save-select scene name, not just
                // the stored key.
                levelToLoad = "ChooseSaveToLoad"; 
            }
            else
            {
                levelToLoad = "PD-ChooseSaveToLoad";
            }
            // Written after the branch choice, so the stored destination matches the scene picked
            // for a battle in progress.
            PlayerPrefs.SetString("LevelToLoad", levelToLoad);

            //now do the scene loading...
            if (fadeOutScreen == null)
            {
                // Same immediate load as in SaveNewSlot, used when no fade object is set.
                Resources.UnloadUnusedAssets();
                // We use load async to potentially load an additional scene
                SceneManager.LoadSceneAsync("Loading Scene");
                //now it is just loading scene...
            }
            else
            {
                // Same delayed path: the fade is shown, then "Loading Scene" loads after two
                // seconds.
                StartCoroutine(WaitForFadeOutAndChangeLevel(2f)); //takes us as usual to the loading screen...
            }
        }
        else //if the battle in Progress state is FALSE
        {
            // This branch covers every flag value other than 1, including a slot where the key was
            // never written, which reads back as 0. The Inspector value of levelToLoad, or a value
            // left over from an earlier call on this component, is stored unchanged.
            PlayerPrefs.SetString("LevelToLoad", levelToLoad);

            //now do the scene loading...
            if (fadeOutScreen == null)
            {
                // Immediate load with no fade, identical to the other branch.
                Resources.UnloadUnusedAssets();
                // We use load async to potentially load an additional scene
                SceneManager.LoadSceneAsync("Loading Scene");
                //now it is just loading scene...
            }
            else
            {
                // Delayed load through the shared coroutine, identical to the battle branch apart
                // from the destination stored above.
                StartCoroutine(WaitForFadeOutAndChangeLevel(2f)); //takes us as usual to the loading screen...
            }
        }//if the battle in progress state is false - we directly load the level we were on before closing the game at the end of last session...
    }



}
