/*
 * Keeps the shop screen's inventory for up to six units and moves it to and from PlayerPrefs.
 * Inspector-assigned fields give six backpacks and six sets of ten gear slots, one set per unit
 * index 0 to 5, and Start gathers the sixty gear slots into equipSlots in a fixed order.
 * SaveInventoryOnExit writes every backpack position, plus the gear slots of unit 0 and of as many
 * further units as p1Units holds, under string keys built from the unit digit, the slot name and
 * the position. LoadInventoryOnEnter reads the same keys back and turns each stored ID into a base
 * item through InvDatabase. RecreateItemFromBackPack and RecreateItem then rebuild each game item,
 * decode its quality text and set its level, and RecreateItem also equips it. A save must run
 * before a load for the keys to hold values; before that, PlayerPrefs returns its defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so Unity calls Start once for this component before its first frame update. The
/// save, load and rebuild methods are public and run only when called; Unity does not trigger them
/// on its own. All per-unit state lives in separately named fields rather than arrays, so each
/// unit's code is written out in full with its own digit in every key and field name.
/// </summary>
public class ShopInventoryManager : MonoBehaviour
{
    // The labels used to display details about the selected unit
    public UILabel lbUnitType;
    public UILabel lbUnitDescription;

    // This is the number of the unit with it's inventory the be displayed now.
    public int unitNumToDisplay = 0;

    // Interface Elements that are editable in Unity
    public UILabel lbU0UnitType;
    public UILabel lbU1UnitType;
    public UILabel lbU2UnitType;
    public UILabel lbU3UnitType;
    public UILabel lbU4UnitType;
    public UILabel lbU5UnitType;

    public UISprite portraitU0;
    public UISprite portraitU1;
    public UISprite portraitU2;
    public UISprite portraitU3;
    public UISprite portraitU4;
    public UISprite portraitU5;

    /// <summary>
    /// All six backpacks must be assigned, because SaveInventoryOnExit reads .items.Count on each
    /// without a null check, whatever the unit count. LoadInventoryOnEnter puts each restored item
    /// back through Equip(index, item) at the same index it had in the items list when saved.
    /// </summary>
    public UIItemStorage backPackU0;
    public UIItemStorage backPackU1;
    public UIItemStorage backPackU2;
    public UIItemStorage backPackU3;
    public UIItemStorage backPackU4;
    public UIItemStorage backPackU5;

    // Unit 0 Gear Slots
    public UIEquipmentSlot u0RingSlot;
    /// <summary>
    /// Each unit has ten gear slots. The save reads slot.gameItem, and the load path reaches
    /// slot.equipment.Equip through RecreateItem, so a reference must be assigned for any unit
    /// whose gear is saved or whose stored base ID resolves to a base item on load.
    /// </summary>
    public UIEquipmentSlot u0AmuletSlot;
    public UIEquipmentSlot u0ShieldSlot;
    public UIEquipmentSlot u0ShoulderSlot;
    public UIEquipmentSlot u0BracerSlot;
    public UIEquipmentSlot u0WeaponSlot;
    public UIEquipmentSlot u0HelmetSlot;
    public UIEquipmentSlot u0TorsoSlot;
    public UIEquipmentSlot u0BootSlot;
    public UIEquipmentSlot u0LegSlot;

    // Unit 1 Gear Slots
    public UIEquipmentSlot u1RingSlot;
    /// <summary>
    /// Unit 1 to 5 slots are read during save only when p1Units.Count reaches that unit's index
    /// plus one. The load touches them whenever the stored ID for a slot resolves to a base item,
    /// whatever p1Units holds at that moment.
    /// </summary>
    public UIEquipmentSlot u1AmuletSlot;
    public UIEquipmentSlot u1ShieldSlot;
    public UIEquipmentSlot u1ShoulderSlot;
    public UIEquipmentSlot u1BracerSlot;
    public UIEquipmentSlot u1WeaponSlot;
    public UIEquipmentSlot u1HelmetSlot;
    public UIEquipmentSlot u1TorsoSlot;
    public UIEquipmentSlot u1BootSlot;
    public UIEquipmentSlot u1LegSlot;

    // Unit 2 Gear Slots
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

    // Unit 3 Gear Slots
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

    // Unit 4 Gear Slots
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

    // Unit 5 Gear Slots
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

    // The list of item IDs that is used to create item() instances for the game
    public int[] itemIDs;

    /// <summary>
    /// Public for other scripts but hidden from the Inspector. Here only its Count is used: it
    /// decides how many units beyond unit 0 get their gear slots saved, so it must be filled before
    /// SaveInventoryOnExit runs. With an empty list only unit 0's gear is written.
    /// </summary>
    [HideInInspector]
    public List<UnitTB> p1Units = new List<UnitTB>();
    /// <summary>
    /// Replaced as a whole, not appended to, on each UpdateItemSlotEffect call, so it holds the
    /// stats of the most recent item passed in and nothing from earlier calls.
    /// </summary>
    [HideInInspector]
    public List<InvStat> itemStats = new List<InvStat>();
    /// <summary>
    /// Filled by Start with 60 entries. The position of an entry, not the slot object, tells which
    /// unit and gear type it stands for; the layout is traced in Start.
    /// </summary>
    [HideInInspector]
    public List<UIEquipmentSlot> equipSlots = new List<UIEquipmentSlot>();
    /// <summary>
    /// Guards EquipInitialInventory so its body runs once per component instance. Nothing in this
    /// class sets it back to false, and it is not written to PlayerPrefs, so a fresh instance
    /// starts at false again.
    /// </summary>
    [HideInInspector]
    public bool inventoryInitialized = false;

    /// <summary>
    /// Gathers the sixty gear-slot references into equipSlots. The list is not cleared before the
    /// adds, so its 60 entries depend on Start running once, as Unity does for each component
    /// instance. Unassigned slot fields go in as null entries, since List.Add accepts null, and
    /// keep their index.
    /// </summary>
    void Start()
    {
        // Order within a unit is amulet, boot, bracer, helmet, ring, shield, shoulder, torso,
        // weapon, leg, and units follow from 0 to 5, so a slot's index is unit * 10 + position.
        // For example unit 2's helmet is 2 * 10 + 3 = 23. This order differs from the field
        // declarations, which start with the ring slot, so code that walks equipSlots must use
        // this table.
        equipSlots.Add(u0AmuletSlot);
        equipSlots.Add(u0BootSlot);
        equipSlots.Add(u0BracerSlot);
        equipSlots.Add(u0HelmetSlot);
        equipSlots.Add(u0RingSlot);
        equipSlots.Add(u0ShieldSlot);
        equipSlots.Add(u0ShoulderSlot);
        equipSlots.Add(u0TorsoSlot);
        equipSlots.Add(u0WeaponSlot);
        equipSlots.Add(u0LegSlot);
        // Unit 1 begins at index 10 with its amulet slot and ends with its leg slot at 19.
        equipSlots.Add(u1AmuletSlot);
        equipSlots.Add(u1BootSlot);
        equipSlots.Add(u1BracerSlot);
        equipSlots.Add(u1HelmetSlot);
        equipSlots.Add(u1RingSlot);
        equipSlots.Add(u1ShieldSlot);
        equipSlots.Add(u1ShoulderSlot);
        equipSlots.Add(u1TorsoSlot);
        equipSlots.Add(u1WeaponSlot);
        equipSlots.Add(u1LegSlot);
        equipSlots.Add(u2AmuletSlot);
        equipSlots.Add(u2BootSlot);
        equipSlots.Add(u2BracerSlot);
        equipSlots.Add(u2HelmetSlot);
        equipSlots.Add(u2RingSlot);
        equipSlots.Add(u2ShieldSlot);
        equipSlots.Add(u2ShoulderSlot);
        equipSlots.Add(u2TorsoSlot);
        equipSlots.Add(u2WeaponSlot);
        equipSlots.Add(u2LegSlot);
        equipSlots.Add(u3AmuletSlot);
        equipSlots.Add(u3BootSlot);
        equipSlots.Add(u3BracerSlot);
        equipSlots.Add(u3HelmetSlot);
        equipSlots.Add(u3RingSlot);
        equipSlots.Add(u3ShieldSlot);
        equipSlots.Add(u3ShoulderSlot);
        equipSlots.Add(u3TorsoSlot);
        equipSlots.Add(u3WeaponSlot);
        equipSlots.Add(u3LegSlot);
        equipSlots.Add(u4AmuletSlot);
        equipSlots.Add(u4BootSlot);
        equipSlots.Add(u4BracerSlot);
        equipSlots.Add(u4HelmetSlot);
        equipSlots.Add(u4RingSlot);
        equipSlots.Add(u4ShieldSlot);
        equipSlots.Add(u4ShoulderSlot);
        equipSlots.Add(u4TorsoSlot);
        equipSlots.Add(u4WeaponSlot);
        equipSlots.Add(u4LegSlot);
        // Unit 5 fills indexes 50 to 59; its leg slot, the last add, sits at 59 and leaves Count
        // at 60.
        equipSlots.Add(u5AmuletSlot);
        equipSlots.Add(u5BootSlot);
        equipSlots.Add(u5BracerSlot);
        equipSlots.Add(u5HelmetSlot);
        equipSlots.Add(u5RingSlot);
        equipSlots.Add(u5ShieldSlot);
        equipSlots.Add(u5ShoulderSlot);
        equipSlots.Add(u5TorsoSlot);
        equipSlots.Add(u5WeaponSlot);
        equipSlots.Add(u5LegSlot);

    }

    public void ShowNextUnit()
    {

    }

    public void ShowPrevUnit()
    {

    }

    /// <summary>
    /// Asks the item for its computed stats and keeps them in itemStats, then logs the first one.
    /// The item must not be null, and CalculateStats must return at least one entry: with an empty
    /// list, itemStats[0] throws ArgumentOutOfRangeException after itemStats has already been
    /// replaced.
    /// </summary>
    public void UpdateItemSlotEffect(InvBaseItem.Slot slot, InvGameItem item)
    {
        itemStats = item.CalculateStats();
        // Only index 0 is printed; any further entries are kept in itemStats but do not appear in
        // the log.
        Debug.Log("Item Stats:" + itemStats[0].ToString());
    }

    public void DisplayItemStats()
    {

    }

    /// <summary>
    /// Logs the call and keeps unitNum within the six-unit range at its top end: a value of 6 or
    /// more becomes 5, the highest unit index, and an error line is logged. Negative values pass
    /// through unchanged. The clamped value lives only in the parameter, because an int is passed
    /// by value, so the caller's variable keeps its original number.
    /// </summary>
    public void ReplacePlayerEquipment(InvGameItem newItem, InvGameItem oldItem, int unitNum)
    {
        Debug.Log("Update Equipment Called");

        // For instance, unitNum 8 passes 8 >= 6, is set to 5 and logged; 5 itself fails the test
        // and is left alone.
        if (unitNum >= 6)
        {
            unitNum = 5;
            Debug.Log("ERROR - Unit Num got too big");
        }
    }

    // Set the initial item set only if the inventory has not yet been initalized
    public void EquipInitialInventory()
    {
        // Logged on every call, even when the guard below skips the body.
        Debug.Log("Initial Equipment Called");
        // After the first full pass sets inventoryInitialized, later calls skip the body and leave
        // the slots unread.
        if (!inventoryInitialized)
        {
            // Reads gameItem on each of unit 0's ten slots, so all ten u0 references must be
            // assigned before this runs. Of these checks, only the amulet slot's logs anything.
            if(u0AmuletSlot.gameItem != null)
            {
                Debug.Log("Amulet Slot being initialized");
            }
            if(u0BootSlot.gameItem != null)
            {
            }
            if(u0BracerSlot.gameItem != null)
            {
            }
            if(u0HelmetSlot.gameItem != null)
            {
            }
            if(u0RingSlot.gameItem != null)
            {
            }
            if(u0ShieldSlot.gameItem != null)
            {
            }
            if(u0ShoulderSlot.gameItem != null)
            {
            }
            if(u0TorsoSlot.gameItem != null)
            {
            }
            if(u0WeaponSlot.gameItem != null)
            {
            }
            if(u0LegSlot.gameItem != null)
            {
            }
            // Set after the checks, so an exception from an unassigned slot above leaves the flag
            // false, and the next call goes through the checks again.
            inventoryInitialized = true;
        }
    }

    /// <summary>
    /// Writes the backpacks and the worn gear to PlayerPrefs. Backpacks get a quantity key per
    /// unit, then three keys per position. Gear gets three keys per slot: unit 0 is written
    /// unconditionally, and unit n (1 to 5) only when p1Units.Count is at least n + 1. Empty
    /// positions and empty slots are written as ID -999, level -999 and quality "Empty", so a
    /// reload can tell them from real items. Unity writes PlayerPrefs to disk on quit or on
    /// PlayerPrefs.Save; this method only sets the values.
    /// </summary>
    public void SaveInventoryOnExit()
    {
        // Save the number of items in each backpack
        PlayerPrefs.SetInt("u0BackPackItemQuantity", backPackU0.items.Count);
        // Each of these counts, like unit 0's, includes null entries in the items list. The stored
        // quantity is therefore the list length, not the number of real items, and the load loop
        // uses it as the bound on positions to read.
        PlayerPrefs.SetInt("u1BackPackItemQuantity", backPackU1.items.Count);
        PlayerPrefs.SetInt("u2BackPackItemQuantity", backPackU2.items.Count);
        PlayerPrefs.SetInt("u3BackPackItemQuantity", backPackU3.items.Count);
        PlayerPrefs.SetInt("u4BackPackItemQuantity", backPackU4.items.Count);
        PlayerPrefs.SetInt("u5BackPackItemQuantity", backPackU5.items.Count);

        // Save items for each player item in Unit 0 
        if (backPackU0.items.Count > 0)
        {
            // sl mirrors the position of im in the list, so each key suffix equals the backpack
            // index that LoadInventoryOnEnter later passes to Equip.
            int sl = 0;
            foreach (InvGameItem im in backPackU0.items)
            {
                // A null entry is an empty backpack position. It still gets its three keys, so
                // later positions keep their numbers and the stored quantity matches the keys
                // written.
                if (im != null)
                {
                    PlayerPrefs.SetInt("u0BackPackItem_BaseItemID_" + sl, im.baseItemID);
                    PlayerPrefs.SetInt("u0BackPackItem_ItemLevel_" + sl, im.itemLevel);
                    PlayerPrefs.SetString("u0BackPackItem_Quality_" + sl, im.quality.ToString());
                }
                else
                {
                    // -999 fails the load's baseItemID > 0 test, so this position is skipped on
                    // load, and "Empty" matches none of the quality names there.
                    PlayerPrefs.SetInt("u0BackPackItem_BaseItemID_" + sl, -999);
                    PlayerPrefs.SetInt("u0BackPackItem_ItemLevel_" + sl, -999);
                    PlayerPrefs.SetString("u0BackPackItem_Quality_" + sl, "Empty");
                }
                // Incremented for null and non-null entries alike; with items [A, null, B] the
                // keys end in _0, _1 and _2, and on load _1 is skipped while B returns to position
                // 2.
                sl += 1;
            }
            
        }


        // Save items for each player item in Unit 1 
        if (backPackU1.items.Count > 0)
        {
            // When unit 1's backpack is empty this block is skipped. Per-position keys left from
            // an earlier, longer save stay in PlayerPrefs, but the quantity of 0 written above
            // keeps the load from reading them.
            int sl = 0;
            foreach (InvGameItem im in backPackU1.items)
            {
                if (im != null)
                {
                    // Unit 1's keys follow the unit 0 pattern with a u1 prefix. The loader builds
                    // its names with identical prefixes, so renaming the keys on one side only
                    // would make that backpack load nothing: a missing quantity reads as 0, and a
                    // missing ID reads as 0 and fails the > 0 test.
                    PlayerPrefs.SetInt("u1BackPackItem_BaseItemID_" + sl, im.baseItemID);
                    PlayerPrefs.SetInt("u1BackPackItem_ItemLevel_" + sl, im.itemLevel);
                    PlayerPrefs.SetString("u1BackPackItem_Quality_" + sl, im.quality.ToString());
                }
                else
                {
                    PlayerPrefs.SetInt("u1BackPackItem_BaseItemID_" + sl, -999);
                    PlayerPrefs.SetInt("u1BackPackItem_ItemLevel_" + sl, -999);
                    PlayerPrefs.SetString("u1BackPackItem_Quality_" + sl, "Empty");
                }
                sl += 1;
            }
            
        }


        // Save items for each player item in Unit 2 
        if (backPackU2.items.Count > 0)
        {
            // If this backpack shrank since the last save, say from 5 positions to 3, keys _3 and
            // _4 remain stored, but the quantity key now reads 3, so loading stops at _2.
            int sl = 0;
            foreach (InvGameItem im in backPackU2.items)
            {
                if (im != null)
                {
                    PlayerPrefs.SetInt("u2BackPackItem_BaseItemID_" + sl, im.baseItemID);
                    PlayerPrefs.SetInt("u2BackPackItem_ItemLevel_" + sl, im.itemLevel);
                    PlayerPrefs.SetString("u2BackPackItem_Quality_" + sl, im.quality.ToString());
                }
                else
                {
                    PlayerPrefs.SetInt("u2BackPackItem_BaseItemID_" + sl, -999);
                    PlayerPrefs.SetInt("u2BackPackItem_ItemLevel_" + sl, -999);
                    PlayerPrefs.SetString("u2BackPackItem_Quality_" + sl, "Empty");
                }
                sl += 1;
            }
            
        }


        // Save items for each player item in Unit 3 
        if (backPackU3.items.Count > 0)
        {
            // For unit 3, position 4 is stored under u3BackPackItem_BaseItemID_4,
            // u3BackPackItem_ItemLevel_4 and u3BackPackItem_Quality_4, and the load reads exactly
            // these names for x = 4.
            int sl = 0;
            foreach (InvGameItem im in backPackU3.items)
            {
                if (im != null)
                {
                    PlayerPrefs.SetInt("u3BackPackItem_BaseItemID_" + sl, im.baseItemID);
                    PlayerPrefs.SetInt("u3BackPackItem_ItemLevel_" + sl, im.itemLevel);
                    // Quality is stored as the enum member's name through ToString, and
                    // RecreateItemFromBackPack turns it back into the enum by comparing strings,
                    // so the two must agree on spelling.
                    PlayerPrefs.SetString("u3BackPackItem_Quality_" + sl, im.quality.ToString());
                }
                else
                {
                    PlayerPrefs.SetInt("u3BackPackItem_BaseItemID_" + sl, -999);
                    PlayerPrefs.SetInt("u3BackPackItem_ItemLevel_" + sl, -999);
                    PlayerPrefs.SetString("u3BackPackItem_Quality_" + sl, "Empty");
                }
                sl += 1;
            }
            
        }


        // Save items for each player item in Unit 4 
        if (backPackU4.items.Count > 0)
        {
            // Backpacks for units 4 and 5 are saved whatever p1Units.Count is, unlike their gear
            // slots further down, which wait for enough units.
            int sl = 0;
            foreach (InvGameItem im in backPackU4.items)
            {
                if (im != null)
                {
                    PlayerPrefs.SetInt("u4BackPackItem_BaseItemID_" + sl, im.baseItemID);
                    PlayerPrefs.SetInt("u4BackPackItem_ItemLevel_" + sl, im.itemLevel);
                    PlayerPrefs.SetString("u4BackPackItem_Quality_" + sl, im.quality.ToString());
                }
                else
                {
                    PlayerPrefs.SetInt("u4BackPackItem_BaseItemID_" + sl, -999);
                    PlayerPrefs.SetInt("u4BackPackItem_ItemLevel_" + sl, -999);
                    PlayerPrefs.SetString("u4BackPackItem_Quality_" + sl, "Empty");
                }
                sl += 1;
            }
            
        }


        // Save items for each player item in Unit 5 
        if (backPackU5.items.Count > 0)
        {
            int sl = 0;
            foreach (InvGameItem im in backPackU5.items)
            {
                if (im != null)
                {
                    // Item level is written as a plain int and read back unchanged by GetInt;
                    // neither side checks a range.
                    PlayerPrefs.SetInt("u5BackPackItem_BaseItemID_" + sl, im.baseItemID);
                    PlayerPrefs.SetInt("u5BackPackItem_ItemLevel_" + sl, im.itemLevel);
                    PlayerPrefs.SetString("u5BackPackItem_Quality_" + sl, im.quality.ToString());
                }
                else
                {
                    PlayerPrefs.SetInt("u5BackPackItem_BaseItemID_" + sl, -999);
                    PlayerPrefs.SetInt("u5BackPackItem_ItemLevel_" + sl, -999);
                    PlayerPrefs.SetString("u5BackPackItem_Quality_" + sl, "Empty");
                }
                sl += 1;
            }

        }


        // Save the equipment currently in unit 0's slots
        // Save the amulet slot
        if (u0AmuletSlot.gameItem != null)
        {
            // Gear keys have no position suffix: unit digit, slot name and field, as in
            // u0AmuletSlotBaseItemID, u0AmuletSlotItemLevel and u0AmuletSlotQuality. These same
            // three names are passed to RecreateItem on load.
            PlayerPrefs.SetInt("u0AmuletSlotBaseItemID", u0AmuletSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0AmuletSlotItemLevel", u0AmuletSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0AmuletSlotQuality", u0AmuletSlot.gameItem.quality.ToString());
        }
        else
        {
            // The empty-slot marker matches the backpack one, but the gear load does not test the
            // ID's sign. It restores a slot whenever InvDatabase.FindByID returns a base item for
            // the stored number, so what that lookup gives for -999 decides whether an empty slot
            // stays empty.
            PlayerPrefs.SetInt("u0AmuletSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0AmuletSlotItemLevel", -999);
            PlayerPrefs.SetString("u0AmuletSlotQuality", "Empty");
        }

        // Save the boot slot
        if (u0BootSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0BootSlotBaseItemID", u0BootSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0BootSlotItemLevel", u0BootSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0BootSlotQuality", u0BootSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0BootSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0BootSlotItemLevel", -999);
            PlayerPrefs.SetString("u0BootSlotQuality", "Empty");
        }

        // Save the bracer slot
        if (u0BracerSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0BracerSlotBaseItemID", u0BracerSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0BracerSlotItemLevel", u0BracerSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0BracerSlotQuality", u0BracerSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0BracerSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0BracerSlotItemLevel", -999);
            PlayerPrefs.SetString("u0BracerSlotQuality", "Empty");
        }

        // Save the helmet slot
        if (u0HelmetSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0HelmetSlotBaseItemID", u0HelmetSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0HelmetSlotItemLevel", u0HelmetSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0HelmetSlotQuality", u0HelmetSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0HelmetSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0HelmetSlotItemLevel", -999);
            PlayerPrefs.SetString("u0HelmetSlotQuality", "Empty");
        }

        // Save the leg slot
        if (u0LegSlot.gameItem != null)
        {
            // Leg is saved before ring here, while Start orders them the other way round. The
            // order of writes does not matter for storage, because each slot has its own keys.
            PlayerPrefs.SetInt("u0LegSlotBaseItemID", u0LegSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0LegSlotItemLevel", u0LegSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0LegSlotQuality", u0LegSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0LegSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0LegSlotItemLevel", -999);
            PlayerPrefs.SetString("u0LegSlotQuality", "Empty");
        }

        // Save the ring slot
        if (u0RingSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0RingSlotBaseItemID", u0RingSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0RingSlotItemLevel", u0RingSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0RingSlotQuality", u0RingSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0RingSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0RingSlotItemLevel", -999);
            PlayerPrefs.SetString("u0RingSlotQuality", "Empty");
        }

        // Save the shield slot
        if (u0ShieldSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0ShieldSlotBaseItemID", u0ShieldSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0ShieldSlotItemLevel", u0ShieldSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0ShieldSlotQuality", u0ShieldSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0ShieldSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0ShieldSlotItemLevel", -999);
            PlayerPrefs.SetString("u0ShieldSlotQuality", "Empty");
        }

        // Save the shoulder slot
        if (u0ShoulderSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0ShoulderSlotBaseItemID", u0ShoulderSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0ShoulderSlotItemLevel", u0ShoulderSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0ShoulderSlotQuality", u0ShoulderSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0ShoulderSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0ShoulderSlotItemLevel", -999);
            PlayerPrefs.SetString("u0ShoulderSlotQuality", "Empty");
        }

        // Save the torso slot
        if (u0TorsoSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0TorsoSlotBaseItemID", u0TorsoSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0TorsoSlotItemLevel", u0TorsoSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0TorsoSlotQuality", u0TorsoSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0TorsoSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0TorsoSlotItemLevel", -999);
            PlayerPrefs.SetString("u0TorsoSlotQuality", "Empty");
        }

        // Save the weapon slot
        if (u0WeaponSlot.gameItem != null)
        {
            PlayerPrefs.SetInt("u0WeaponSlotBaseItemID", u0WeaponSlot.gameItem.baseItemID);
            PlayerPrefs.SetInt("u0WeaponSlotItemLevel", u0WeaponSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("u0WeaponSlotQuality", u0WeaponSlot.gameItem.quality.ToString());
        }
        else
        {
            PlayerPrefs.SetInt("u0WeaponSlotBaseItemID", -999);
            PlayerPrefs.SetInt("u0WeaponSlotItemLevel", -999);
            PlayerPrefs.SetString("u0WeaponSlotQuality", "Empty");
        }


        // Unit 1's gear is saved only when p1Units holds two or more units. With Count 1, this
        // block and all later ones are skipped, and any u1 gear keys from an earlier save keep
        // their old values, which LoadInventoryOnEnter still reads.
        if (p1Units.Count >= 2)
        {
            // Save the equipment currently in unit 1's slots
            // Save the amulet slot
            if (u1AmuletSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1AmuletSlotBaseItemID", u1AmuletSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1AmuletSlotItemLevel", u1AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1AmuletSlotQuality", u1AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1AmuletSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("u1AmuletSlotQuality", "Empty");
            }

            // Save the boot slot
            if (u1BootSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1BootSlotBaseItemID", u1BootSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1BootSlotItemLevel", u1BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1BootSlotQuality", u1BootSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1BootSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1BootSlotItemLevel", -999);
                PlayerPrefs.SetString("u1BootSlotQuality", "Empty");
            }

            // Save the bracer slot
            if (u1BracerSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1BracerSlotBaseItemID", u1BracerSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1BracerSlotItemLevel", u1BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1BracerSlotQuality", u1BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1BracerSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("u1BracerSlotQuality", "Empty");
            }

            // Save the helmet slot
            if (u1HelmetSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1HelmetSlotBaseItemID", u1HelmetSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1HelmetSlotItemLevel", u1HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1HelmetSlotQuality", u1HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1HelmetSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("u1HelmetSlotQuality", "Empty");
            }

            // Save the leg slot
            if (u1LegSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1LegSlotBaseItemID", u1LegSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1LegSlotItemLevel", u1LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1LegSlotQuality", u1LegSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1LegSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1LegSlotItemLevel", -999);
                PlayerPrefs.SetString("u1LegSlotQuality", "Empty");
            }

            // Save the ring slot
            if (u1RingSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1RingSlotBaseItemID", u1RingSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1RingSlotItemLevel", u1RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1RingSlotQuality", u1RingSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1RingSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1RingSlotItemLevel", -999);
                PlayerPrefs.SetString("u1RingSlotQuality", "Empty");
            }

            // Save the shield slot
            if (u1ShieldSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1ShieldSlotBaseItemID", u1ShieldSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1ShieldSlotItemLevel", u1ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1ShieldSlotQuality", u1ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1ShieldSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("u1ShieldSlotQuality", "Empty");
            }

            // Save the shoulder slot
            if (u1ShoulderSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1ShoulderSlotBaseItemID", u1ShoulderSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1ShoulderSlotItemLevel", u1ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1ShoulderSlotQuality", u1ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1ShoulderSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("u1ShoulderSlotQuality", "Empty");
            }

            // Save the torso slot
            if (u1TorsoSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1TorsoSlotBaseItemID", u1TorsoSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1TorsoSlotItemLevel", u1TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1TorsoSlotQuality", u1TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1TorsoSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("u1TorsoSlotQuality", "Empty");
            }

            // Save the weapon slot
            if (u1WeaponSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u1WeaponSlotBaseItemID", u1WeaponSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u1WeaponSlotItemLevel", u1WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u1WeaponSlotQuality", u1WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u1WeaponSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u1WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("u1WeaponSlotQuality", "Empty");
            }
        }

        // Count 3 or more saves unit 2; with Count exactly 3, units 0, 1 and 2 are written and
        // units 3 to 5 are not.
        if (p1Units.Count >= 3)
        {
            // Save the equipment currently in unit 2's slots
            // Save the amulet slot
            if (u2AmuletSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2AmuletSlotBaseItemID", u2AmuletSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2AmuletSlotItemLevel", u2AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2AmuletSlotQuality", u2AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2AmuletSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("u2AmuletSlotQuality", "Empty");
            }

            // Save the boot slot
            if (u2BootSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2BootSlotBaseItemID", u2BootSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2BootSlotItemLevel", u2BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2BootSlotQuality", u2BootSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2BootSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2BootSlotItemLevel", -999);
                PlayerPrefs.SetString("u2BootSlotQuality", "Empty");
            }

            // Save the bracer slot
            if (u2BracerSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2BracerSlotBaseItemID", u2BracerSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2BracerSlotItemLevel", u2BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2BracerSlotQuality", u2BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2BracerSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("u2BracerSlotQuality", "Empty");
            }

            // Save the helmet slot
            if (u2HelmetSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2HelmetSlotBaseItemID", u2HelmetSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2HelmetSlotItemLevel", u2HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2HelmetSlotQuality", u2HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2HelmetSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("u2HelmetSlotQuality", "Empty");
            }

            // Save the leg slot
            if (u2LegSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2LegSlotBaseItemID", u2LegSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2LegSlotItemLevel", u2LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2LegSlotQuality", u2LegSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2LegSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2LegSlotItemLevel", -999);
                PlayerPrefs.SetString("u2LegSlotQuality", "Empty");
            }

            // Save the ring slot
            if (u2RingSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2RingSlotBaseItemID", u2RingSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2RingSlotItemLevel", u2RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2RingSlotQuality", u2RingSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2RingSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2RingSlotItemLevel", -999);
                PlayerPrefs.SetString("u2RingSlotQuality", "Empty");
            }

            // Save the shield slot
            if (u2ShieldSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2ShieldSlotBaseItemID", u2ShieldSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2ShieldSlotItemLevel", u2ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2ShieldSlotQuality", u2ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2ShieldSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("u2ShieldSlotQuality", "Empty");
            }

            // Save the shoulder slot
            if (u2ShoulderSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2ShoulderSlotBaseItemID", u2ShoulderSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2ShoulderSlotItemLevel", u2ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2ShoulderSlotQuality", u2ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2ShoulderSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("u2ShoulderSlotQuality", "Empty");
            }

            // Save the torso slot
            if (u2TorsoSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2TorsoSlotBaseItemID", u2TorsoSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2TorsoSlotItemLevel", u2TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2TorsoSlotQuality", u2TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2TorsoSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("u2TorsoSlotQuality", "Empty");
            }

            // Save the weapon slot
            if (u2WeaponSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u2WeaponSlotBaseItemID", u2WeaponSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u2WeaponSlotItemLevel", u2WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u2WeaponSlotQuality", u2WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u2WeaponSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u2WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("u2WeaponSlotQuality", "Empty");
            }
        }

        // Unit 3 needs a Count of at least 4. The blocks test Count on their own rather than
        // nesting, but since the thresholds rise from 2 to 6, once one test fails every later one
        // fails too.
        if (p1Units.Count >= 4)
        {
            // Save the equipment currently in unit 3's slots
            // Save the amulet slot
            if (u3AmuletSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3AmuletSlotBaseItemID", u3AmuletSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3AmuletSlotItemLevel", u3AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3AmuletSlotQuality", u3AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3AmuletSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("u3AmuletSlotQuality", "Empty");
            }

            // Save the boot slot
            if (u3BootSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3BootSlotBaseItemID", u3BootSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3BootSlotItemLevel", u3BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3BootSlotQuality", u3BootSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3BootSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3BootSlotItemLevel", -999);
                PlayerPrefs.SetString("u3BootSlotQuality", "Empty");
            }

            // Save the bracer slot
            if (u3BracerSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3BracerSlotBaseItemID", u3BracerSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3BracerSlotItemLevel", u3BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3BracerSlotQuality", u3BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3BracerSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("u3BracerSlotQuality", "Empty");
            }

            // Save the helmet slot
            if (u3HelmetSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3HelmetSlotBaseItemID", u3HelmetSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3HelmetSlotItemLevel", u3HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3HelmetSlotQuality", u3HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3HelmetSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("u3HelmetSlotQuality", "Empty");
            }

            // Save the leg slot
            if (u3LegSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3LegSlotBaseItemID", u3LegSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3LegSlotItemLevel", u3LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3LegSlotQuality", u3LegSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3LegSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3LegSlotItemLevel", -999);
                PlayerPrefs.SetString("u3LegSlotQuality", "Empty");
            }

            // Save the ring slot
            if (u3RingSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3RingSlotBaseItemID", u3RingSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3RingSlotItemLevel", u3RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3RingSlotQuality", u3RingSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3RingSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3RingSlotItemLevel", -999);
                PlayerPrefs.SetString("u3RingSlotQuality", "Empty");
            }

            // Save the shield slot
            if (u3ShieldSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3ShieldSlotBaseItemID", u3ShieldSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3ShieldSlotItemLevel", u3ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3ShieldSlotQuality", u3ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3ShieldSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("u3ShieldSlotQuality", "Empty");
            }

            // Save the shoulder slot
            if (u3ShoulderSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3ShoulderSlotBaseItemID", u3ShoulderSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3ShoulderSlotItemLevel", u3ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3ShoulderSlotQuality", u3ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3ShoulderSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("u3ShoulderSlotQuality", "Empty");
            }

            // Save the torso slot
            if (u3TorsoSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3TorsoSlotBaseItemID", u3TorsoSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3TorsoSlotItemLevel", u3TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3TorsoSlotQuality", u3TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3TorsoSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("u3TorsoSlotQuality", "Empty");
            }

            // Save the weapon slot
            if (u3WeaponSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u3WeaponSlotBaseItemID", u3WeaponSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u3WeaponSlotItemLevel", u3WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u3WeaponSlotQuality", u3WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u3WeaponSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u3WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("u3WeaponSlotQuality", "Empty");
            }
        }

        // Count 5 or more saves unit 4; with Count 5 this block runs and the unit 5 block below
        // does not.
        if (p1Units.Count >= 5)
        {
            // Save the equipment currently in unit 4's slots
            // Save the amulet slot
            if (u4AmuletSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4AmuletSlotBaseItemID", u4AmuletSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4AmuletSlotItemLevel", u4AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4AmuletSlotQuality", u4AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4AmuletSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("u4AmuletSlotQuality", "Empty");
            }

            // Save the boot slot
            if (u4BootSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4BootSlotBaseItemID", u4BootSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4BootSlotItemLevel", u4BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4BootSlotQuality", u4BootSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4BootSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4BootSlotItemLevel", -999);
                PlayerPrefs.SetString("u4BootSlotQuality", "Empty");
            }

            // Save the bracer slot
            if (u4BracerSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4BracerSlotBaseItemID", u4BracerSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4BracerSlotItemLevel", u4BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4BracerSlotQuality", u4BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4BracerSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("u4BracerSlotQuality", "Empty");
            }

            // Save the helmet slot
            if (u4HelmetSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4HelmetSlotBaseItemID", u4HelmetSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4HelmetSlotItemLevel", u4HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4HelmetSlotQuality", u4HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4HelmetSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("u4HelmetSlotQuality", "Empty");
            }

            // Save the leg slot
            if (u4LegSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4LegSlotBaseItemID", u4LegSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4LegSlotItemLevel", u4LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4LegSlotQuality", u4LegSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4LegSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4LegSlotItemLevel", -999);
                PlayerPrefs.SetString("u4LegSlotQuality", "Empty");
            }

            // Save the ring slot
            if (u4RingSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4RingSlotBaseItemID", u4RingSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4RingSlotItemLevel", u4RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4RingSlotQuality", u4RingSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4RingSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4RingSlotItemLevel", -999);
                PlayerPrefs.SetString("u4RingSlotQuality", "Empty");
            }

            // Save the shield slot
            if (u4ShieldSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4ShieldSlotBaseItemID", u4ShieldSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4ShieldSlotItemLevel", u4ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4ShieldSlotQuality", u4ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4ShieldSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("u4ShieldSlotQuality", "Empty");
            }

            // Save the shoulder slot
            if (u4ShoulderSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4ShoulderSlotBaseItemID", u4ShoulderSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4ShoulderSlotItemLevel", u4ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4ShoulderSlotQuality", u4ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4ShoulderSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("u4ShoulderSlotQuality", "Empty");
            }

            // Save the torso slot
            if (u4TorsoSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4TorsoSlotBaseItemID", u4TorsoSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4TorsoSlotItemLevel", u4TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4TorsoSlotQuality", u4TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4TorsoSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("u4TorsoSlotQuality", "Empty");
            }

            // Save the weapon slot
            if (u4WeaponSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u4WeaponSlotBaseItemID", u4WeaponSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u4WeaponSlotItemLevel", u4WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u4WeaponSlotQuality", u4WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u4WeaponSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u4WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("u4WeaponSlotQuality", "Empty");
            }
        }

        // Unit 5 is saved when Count is 6 or more. A Count above 6 saves the same six units,
        // because no gear-slot fields exist beyond u5.
        if (p1Units.Count >= 6)
        {
            // Save the equipment currently in unit 5's slots
            // Save the amulet slot
            if (u5AmuletSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5AmuletSlotBaseItemID", u5AmuletSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5AmuletSlotItemLevel", u5AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5AmuletSlotQuality", u5AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5AmuletSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("u5AmuletSlotQuality", "Empty");
            }

            // Save the boot slot
            if (u5BootSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5BootSlotBaseItemID", u5BootSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5BootSlotItemLevel", u5BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5BootSlotQuality", u5BootSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5BootSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5BootSlotItemLevel", -999);
                PlayerPrefs.SetString("u5BootSlotQuality", "Empty");
            }

            // Save the bracer slot
            if (u5BracerSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5BracerSlotBaseItemID", u5BracerSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5BracerSlotItemLevel", u5BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5BracerSlotQuality", u5BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5BracerSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("u5BracerSlotQuality", "Empty");
            }

            // Save the helmet slot
            if (u5HelmetSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5HelmetSlotBaseItemID", u5HelmetSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5HelmetSlotItemLevel", u5HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5HelmetSlotQuality", u5HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5HelmetSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("u5HelmetSlotQuality", "Empty");
            }

            // Save the leg slot
            if (u5LegSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5LegSlotBaseItemID", u5LegSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5LegSlotItemLevel", u5LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5LegSlotQuality", u5LegSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5LegSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5LegSlotItemLevel", -999);
                PlayerPrefs.SetString("u5LegSlotQuality", "Empty");
            }

            // Save the ring slot
            if (u5RingSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5RingSlotBaseItemID", u5RingSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5RingSlotItemLevel", u5RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5RingSlotQuality", u5RingSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5RingSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5RingSlotItemLevel", -999);
                PlayerPrefs.SetString("u5RingSlotQuality", "Empty");
            }

            // Save the shield slot
            if (u5ShieldSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5ShieldSlotBaseItemID", u5ShieldSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5ShieldSlotItemLevel", u5ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5ShieldSlotQuality", u5ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5ShieldSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("u5ShieldSlotQuality", "Empty");
            }

            // Save the shoulder slot
            if (u5ShoulderSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5ShoulderSlotBaseItemID", u5ShoulderSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5ShoulderSlotItemLevel", u5ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5ShoulderSlotQuality", u5ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5ShoulderSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("u5ShoulderSlotQuality", "Empty");
            }

            // Save the torso slot
            if (u5TorsoSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5TorsoSlotBaseItemID", u5TorsoSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5TorsoSlotItemLevel", u5TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5TorsoSlotQuality", u5TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5TorsoSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("u5TorsoSlotQuality", "Empty");
            }

            // Save the weapon slot
            if (u5WeaponSlot.gameItem != null)
            {
                PlayerPrefs.SetInt("u5WeaponSlotBaseItemID", u5WeaponSlot.gameItem.baseItemID);
                PlayerPrefs.SetInt("u5WeaponSlotItemLevel", u5WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("u5WeaponSlotQuality", u5WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                PlayerPrefs.SetInt("u5WeaponSlotBaseItemID", -999);
                PlayerPrefs.SetInt("u5WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("u5WeaponSlotQuality", "Empty");
            }

        }
    }

    /// <summary>
    /// Restores what SaveInventoryOnExit wrote: first each backpack, position by position, then the
    /// ten gear slots of all six units. Backpack positions are rebuilt by RecreateItemFromBackPack
    /// and placed with the backpack's Equip; gear is rebuilt and equipped inside RecreateItem.
    /// Unlike the save, the gear part does not look at p1Units: a slot is restored whenever its
    /// stored base ID resolves through InvDatabase.FindByID to a base item. Missing int keys read
    /// as 0 from PlayerPrefs.GetInt, so before any save the backpack loops do not run.
    /// </summary>
    public void LoadInventoryOnEnter()
    {
        // Load backpack item 0 
        // Load player item quantity
        if (PlayerPrefs.GetInt("u0BackPackItemQuantity") > 0)
        {
            // The quantity is the saved list length, which counts positions stored as empty as
            // well as real items.
            int quantity = PlayerPrefs.GetInt("u0BackPackItemQuantity");
            // x runs from 0 to quantity - 1 and serves as both the key suffix and the backpack
            // position; with a saved quantity of 3 it reads _0, _1 and _2.
            for (int x = 0; x < quantity; x++)
            {
                // Read here only to look up the base item; RecreateItemFromBackPack reads the same
                // key again for the game item's ID.
                int rBIDu0 = PlayerPrefs.GetInt("u0BackPackItem_BaseItemID_" + x);

                // FindByID receives the raw stored number, -999 included for an empty position,
                // and its result goes to the rebuild step before the ID is tested.
                InvBaseItem invItemBI = InvDatabase.FindByID(rBIDu0);
                // Called before the ID test below, so a game item is also built for empty
                // positions, carrying the stored ID -999 and level -999, and then dropped.
                InvGameItem rItem = RecreateItemFromBackPack(invItemBI, "u0BackPackItem_BaseItemID_" + x, "u0BackPackItem_Quality_" + x, "u0BackPackItem_ItemLevel_" + x);

                // Positions saved as empty carry -999 and fail this test, as does an ID of 0 from
                // a missing key, so nothing is placed at x and the backpack keeps whatever it
                // already holds there.
                if (rItem.baseItemID > 0)
                {
                    // Copies the stored ID onto the base item's id16 before the item goes into the
                    // backpack, so both carry the same number from here on.
                    rItem.baseItem.id16 = rItem.baseItemID;
                   
                    // Places the item at backpack position x, the index it had when saved, so gaps
                    // left by empty positions stay where they were.
                    rItem = backPackU0.Equip(x, rItem);
                }                
            }
        }   
        
        // Load backpack item 1
        // Load player item quantity
        if (PlayerPrefs.GetInt("u1BackPackItemQuantity") > 0)
        {
            // Units 1 to 5 repeat the unit 0 steps with their own key prefix and backpack; all six
            // are restored, whatever p1Units holds.
            int quantity = PlayerPrefs.GetInt("u1BackPackItemQuantity");
            for (int x = 0; x < quantity; x++)
            {
                int rBIDu1 = PlayerPrefs.GetInt("u1BackPackItem_BaseItemID_" + x);

                InvBaseItem invItemBI = InvDatabase.FindByID(rBIDu1);
                InvGameItem rItem = RecreateItemFromBackPack(invItemBI, "u1BackPackItem_BaseItemID_" + x, "u1BackPackItem_Quality_" + x, "u1BackPackItem_ItemLevel_" + x);

                if (rItem.baseItemID > 0)
                {
                    rItem.baseItem.id16 = rItem.baseItemID;

                    rItem = backPackU1.Equip(x, rItem);
                }
            }
        }

        // Load backpack item 2
        // Load player item quantity
        if (PlayerPrefs.GetInt("u2BackPackItemQuantity") > 0)
        {
            int quantity = PlayerPrefs.GetInt("u2BackPackItemQuantity");
            for (int x = 0; x < quantity; x++)
            {
                int rBIDu2 = PlayerPrefs.GetInt("u2BackPackItem_BaseItemID_" + x);

                InvBaseItem invItemBI = InvDatabase.FindByID(rBIDu2);
                InvGameItem rItem = RecreateItemFromBackPack(invItemBI, "u2BackPackItem_BaseItemID_" + x, "u2BackPackItem_Quality_" + x, "u2BackPackItem_ItemLevel_" + x);

                if (rItem.baseItemID > 0)
                {
                    rItem.baseItem.id16 = rItem.baseItemID;

                    rItem = backPackU2.Equip(x, rItem);
                }
            }
        }

        // Load backpack item 3
        // Load player item quantity
        if (PlayerPrefs.GetInt("u3BackPackItemQuantity") > 0)
        {
            int quantity = PlayerPrefs.GetInt("u3BackPackItemQuantity");
            for (int x = 0; x < quantity; x++)
            {
                int rBIDu3 = PlayerPrefs.GetInt("u3BackPackItem_BaseItemID_" + x);

                InvBaseItem invItemBI = InvDatabase.FindByID(rBIDu3);
                InvGameItem rItem = RecreateItemFromBackPack(invItemBI, "u3BackPackItem_BaseItemID_" + x, "u3BackPackItem_Quality_" + x, "u3BackPackItem_ItemLevel_" + x);

                if (rItem.baseItemID > 0)
                {
                    rItem.baseItem.id16 = rItem.baseItemID;

                    rItem = backPackU3.Equip(x, rItem);
                }
            }
            
        }

        // Load backpack item 4
        // Load player item quantity
        if (PlayerPrefs.GetInt("u4BackPackItemQuantity") > 0)
        {
            int quantity = PlayerPrefs.GetInt("u4BackPackItemQuantity");
            for (int x = 0; x < quantity; x++)
            {
                int rBIDu4 = PlayerPrefs.GetInt("u4BackPackItem_BaseItemID_" + x);

                InvBaseItem invItemBI = InvDatabase.FindByID(rBIDu4);
                InvGameItem rItem = RecreateItemFromBackPack(invItemBI, "u4BackPackItem_BaseItemID_" + x, "u4BackPackItem_Quality_" + x, "u4BackPackItem_ItemLevel_" + x);

                if (rItem.baseItemID > 0)
                {
                    rItem.baseItem.id16 = rItem.baseItemID;

                    rItem = backPackU4.Equip(x, rItem);
                }
            }
        }

        // Load backpack item 5
        // Load player item quantity
        if (PlayerPrefs.GetInt("u5BackPackItemQuantity") > 0)
        {
            int quantity = PlayerPrefs.GetInt("u5BackPackItemQuantity");
            for (int x = 0; x < quantity; x++)
            {
                int rBIDu5 = PlayerPrefs.GetInt("u5BackPackItem_BaseItemID_" + x);

                InvBaseItem invItemBI = InvDatabase.FindByID(rBIDu5);
                InvGameItem rItem = RecreateItemFromBackPack(invItemBI, "u5BackPackItem_BaseItemID_" + x, "u5BackPackItem_Quality_" + x, "u5BackPackItem_ItemLevel_" + x);

                if (rItem.baseItemID > 0)
                {
                    rItem.baseItem.id16 = rItem.baseItemID;

                    rItem = backPackU5.Equip(x, rItem);
                }
            }
        }

        // All sixty base-item lookups happen up front, one per stored gear ID. A null result
        // leaves that slot untouched below, whatever it currently holds. A non-null result,
        // including any that FindByID returns for the -999 empty marker or for 0 from a missing
        // key, leads to a rebuild and an Equip call.
        InvBaseItem invAmuletBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0AmuletSlotBaseItemID"));
        InvBaseItem invBootBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0BootSlotBaseItemID"));
        InvBaseItem invBracerBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0BracerSlotBaseItemID"));
        InvBaseItem invHelmetBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0HelmetSlotBaseItemID"));
        InvBaseItem invLegBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0LegSlotBaseItemID"));
        InvBaseItem invRingBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0RingSlotBaseItemID"));
        InvBaseItem invShieldBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0ShieldSlotBaseItemID"));
        InvBaseItem invShoulderBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0ShoulderSlotBaseItemID"));
        InvBaseItem invTorsoBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0TorsoSlotBaseItemID"));
        InvBaseItem invWeaponBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u0WeaponSlotBaseItemID"));       

        // Gear IDs for units 1 to 5 are looked up even when the save skipped those units; keys
        // never written read as 0, and keys from an earlier save read as whatever was stored then.
        InvBaseItem u1InvAmuletBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1AmuletSlotBaseItemID"));
        InvBaseItem u1InvBootBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1BootSlotBaseItemID"));
        InvBaseItem u1InvBracerBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1BracerSlotBaseItemID"));
        InvBaseItem u1InvHelmetBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1HelmetSlotBaseItemID"));
        InvBaseItem u1InvLegBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1LegSlotBaseItemID"));
        InvBaseItem u1InvRingBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1RingSlotBaseItemID"));
        InvBaseItem u1InvShieldBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1ShieldSlotBaseItemID"));
        InvBaseItem u1InvShoulderBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1ShoulderSlotBaseItemID"));
        InvBaseItem u1InvTorsoBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1TorsoSlotBaseItemID"));
        InvBaseItem u1InvWeaponBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u1WeaponSlotBaseItemID"));

        InvBaseItem u2InvAmuletBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2AmuletSlotBaseItemID"));
        InvBaseItem u2InvBootBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2BootSlotBaseItemID"));
        InvBaseItem u2InvBracerBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2BracerSlotBaseItemID"));
        InvBaseItem u2InvHelmetBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2HelmetSlotBaseItemID"));
        InvBaseItem u2InvLegBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2LegSlotBaseItemID"));
        InvBaseItem u2InvRingBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2RingSlotBaseItemID"));
        InvBaseItem u2InvShieldBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2ShieldSlotBaseItemID"));
        InvBaseItem u2InvShoulderBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2ShoulderSlotBaseItemID"));
        InvBaseItem u2InvTorsoBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2TorsoSlotBaseItemID"));
        InvBaseItem u2InvWeaponBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u2WeaponSlotBaseItemID"));

        InvBaseItem u3InvAmuletBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3AmuletSlotBaseItemID"));
        InvBaseItem u3InvBootBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3BootSlotBaseItemID"));
        InvBaseItem u3InvBracerBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3BracerSlotBaseItemID"));
        InvBaseItem u3InvHelmetBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3HelmetSlotBaseItemID"));
        InvBaseItem u3InvLegBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3LegSlotBaseItemID"));
        InvBaseItem u3InvRingBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3RingSlotBaseItemID"));
        InvBaseItem u3InvShieldBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3ShieldSlotBaseItemID"));
        InvBaseItem u3InvShoulderBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3ShoulderSlotBaseItemID"));
        InvBaseItem u3InvTorsoBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3TorsoSlotBaseItemID"));
        InvBaseItem u3InvWeaponBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u3WeaponSlotBaseItemID"));

        InvBaseItem u4InvAmuletBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4AmuletSlotBaseItemID"));
        InvBaseItem u4InvBootBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4BootSlotBaseItemID"));
        InvBaseItem u4InvBracerBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4BracerSlotBaseItemID"));
        InvBaseItem u4InvHelmetBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4HelmetSlotBaseItemID"));
        InvBaseItem u4InvLegBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4LegSlotBaseItemID"));
        InvBaseItem u4InvRingBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4RingSlotBaseItemID"));
        InvBaseItem u4InvShieldBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4ShieldSlotBaseItemID"));
        InvBaseItem u4InvShoulderBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4ShoulderSlotBaseItemID"));
        InvBaseItem u4InvTorsoBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4TorsoSlotBaseItemID"));
        InvBaseItem u4InvWeaponBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u4WeaponSlotBaseItemID"));

        InvBaseItem u5InvAmuletBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5AmuletSlotBaseItemID"));
        InvBaseItem u5InvBootBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5BootSlotBaseItemID"));
        InvBaseItem u5InvBracerBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5BracerSlotBaseItemID"));
        InvBaseItem u5InvHelmetBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5HelmetSlotBaseItemID"));
        InvBaseItem u5InvLegBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5LegSlotBaseItemID"));
        InvBaseItem u5InvRingBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5RingSlotBaseItemID"));
        InvBaseItem u5InvShieldBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5ShieldSlotBaseItemID"));
        InvBaseItem u5InvShoulderBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5ShoulderSlotBaseItemID"));
        InvBaseItem u5InvTorsoBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5TorsoSlotBaseItemID"));
        InvBaseItem u5InvWeaponBI = InvDatabase.FindByID(PlayerPrefs.GetInt("u5WeaponSlotBaseItemID"));

        // Unit 0 Equipomnt

        if (invAmuletBI != null)
        {
            // RecreateItem equips the rebuilt item into the slot's equipment and returns what
            // Equip hands back, and that value is what becomes the slot's gameItem. Equipping
            // therefore happens inside the call, and this assignment records its result.
            u0AmuletSlot.gameItem = RecreateItem(invAmuletBI, "u0AmuletSlotBaseItemID", "u0AmuletSlotQuality", "u0AmuletSlotItemLevel", u0AmuletSlot);
        }

        if (invBootBI != null)
        {
            u0BootSlot.gameItem = RecreateItem(invBootBI, "u0BootSlotBaseItemID", "u0BootSlotQuality", "u0BootSlotItemLevel", u0BootSlot);
        }

        if (invBracerBI != null)
        {
            u0BracerSlot.gameItem = RecreateItem(invBracerBI, "u0BracerSlotBaseItemID", "u0BracerSlotQuality", "u0BracerSlotItemLevel", u0BracerSlot);
        }

        if (invHelmetBI != null)
        {
            u0HelmetSlot.gameItem = RecreateItem(invHelmetBI, "u0HelmetSlotBaseItemID", "u0HelmetSlotQuality", "u0HelmetSlotItemLevel", u0HelmetSlot);
        }

        if (invLegBI != null)
        {
            u0LegSlot.gameItem = RecreateItem(invLegBI, "u0LegSlotBaseItemID", "u0LegSlotQuality", "u0LegSlotItemLevel", u0LegSlot);
        }

        if (invRingBI != null)
        {
            u0RingSlot.gameItem = RecreateItem(invRingBI, "u0RingSlotBaseItemID", "u0RingSlotQuality", "u0RingSlotItemLevel", u0RingSlot);
        }

        if (invShieldBI != null)
        {
            u0ShieldSlot.gameItem = RecreateItem(invShieldBI, "u0ShieldSlotBaseItemID", "u0ShieldSlotQuality", "u0ShieldSlotItemLevel", u0ShieldSlot);
        }

        if (invShoulderBI != null)
        {
            u0ShoulderSlot.gameItem = RecreateItem(invShoulderBI, "u0ShoulderSlotBaseItemID", "u0ShoulderSlotQuality", "u0ShoulderSlotItemLevel", u0ShoulderSlot);
        }

        if (invTorsoBI != null)
        {
            u0TorsoSlot.gameItem = RecreateItem(invTorsoBI, "u0TorsoSlotBaseItemID", "u0TorsoSlotQuality", "u0TorsoSlotItemLevel", u0TorsoSlot);
        }

        if (invWeaponBI != null)
        {
            u0WeaponSlot.gameItem = RecreateItem(invWeaponBI, "u0WeaponSlotBaseItemID", "u0WeaponSlotQuality", "u0WeaponSlotItemLevel", u0WeaponSlot);
        }

        // Unit 1 Equipomnt

        if (u1InvAmuletBI != null)
        {
            // Unit 1's slots are restored exactly as unit 0's, by the same null test on the
            // looked-up base item followed by RecreateItem with u1 keys.
            u1AmuletSlot.gameItem = RecreateItem(u1InvAmuletBI, "u1AmuletSlotBaseItemID", "u1AmuletSlotQuality", "u1AmuletSlotItemLevel", u1AmuletSlot);
        }

        if (u1InvBootBI != null)
        {
            u1BootSlot.gameItem = RecreateItem(u1InvBootBI, "u1BootSlotBaseItemID", "u1BootSlotQuality", "u1BootSlotItemLevel", u1BootSlot);
        }

        if (u1InvBracerBI != null)
        {
            u1BracerSlot.gameItem = RecreateItem(u1InvBracerBI, "u1BracerSlotBaseItemID", "u1BracerSlotQuality", "u1BracerSlotItemLevel", u1BracerSlot);
        }

        if (u1InvHelmetBI != null)
        {
            u1HelmetSlot.gameItem = RecreateItem(u1InvHelmetBI, "u1HelmetSlotBaseItemID", "u1HelmetSlotQuality", "u1HelmetSlotItemLevel", u1HelmetSlot);
        }

        if (u1InvLegBI != null)
        {
            u1LegSlot.gameItem = RecreateItem(u1InvLegBI, "u1LegSlotBaseItemID", "u1LegSlotQuality", "u1LegSlotItemLevel", u1LegSlot);
        }

        if (u1InvRingBI != null)
        {
            u1RingSlot.gameItem = RecreateItem(u1InvRingBI, "u1RingSlotBaseItemID", "u1RingSlotQuality", "u1RingSlotItemLevel", u1RingSlot);
        }

        if (u1InvShieldBI != null)
        {
            u1ShieldSlot.gameItem = RecreateItem(u1InvShieldBI, "u1ShieldSlotBaseItemID", "u1ShieldSlotQuality", "u1ShieldSlotItemLevel", u1ShieldSlot);
        }

        if (u1InvShoulderBI != null)
        {
            u1ShoulderSlot.gameItem = RecreateItem(u1InvShoulderBI, "u1ShoulderSlotBaseItemID", "u1ShoulderSlotQuality", "u1ShoulderSlotItemLevel", u1ShoulderSlot);
        }

        if (u1InvTorsoBI != null)
        {
            u1TorsoSlot.gameItem = RecreateItem(u1InvTorsoBI, "u1TorsoSlotBaseItemID", "u1TorsoSlotQuality", "u1TorsoSlotItemLevel", u1TorsoSlot);
        }

        if (u1InvWeaponBI != null)
        {
            u1WeaponSlot.gameItem = RecreateItem(u1InvWeaponBI, "u1WeaponSlotBaseItemID", "u1WeaponSlotQuality", "u1WeaponSlotItemLevel", u1WeaponSlot);
        }

        // Unit 2 Equipomnt

        if (u2InvAmuletBI != null)
        {
            // Unit 2 follows the same pattern. The keys passed here must match the names the save
            // wrote, field by field: BaseItemID, Quality and ItemLevel, in that argument order.
            u2AmuletSlot.gameItem = RecreateItem(u2InvAmuletBI, "u2AmuletSlotBaseItemID", "u2AmuletSlotQuality", "u2AmuletSlotItemLevel", u2AmuletSlot);
        }

        if (u2InvBootBI != null)
        {
            u2BootSlot.gameItem = RecreateItem(u2InvBootBI, "u2BootSlotBaseItemID", "u2BootSlotQuality", "u2BootSlotItemLevel", u2BootSlot);
        }

        if (u2InvBracerBI != null)
        {
            u2BracerSlot.gameItem = RecreateItem(u2InvBracerBI, "u2BracerSlotBaseItemID", "u2BracerSlotQuality", "u2BracerSlotItemLevel", u2BracerSlot);
        }

        if (u2InvHelmetBI != null)
        {
            u2HelmetSlot.gameItem = RecreateItem(u2InvHelmetBI, "u2HelmetSlotBaseItemID", "u2HelmetSlotQuality", "u2HelmetSlotItemLevel", u2HelmetSlot);
        }

        if (u2InvLegBI != null)
        {
            u2LegSlot.gameItem = RecreateItem(u2InvLegBI, "u2LegSlotBaseItemID", "u2LegSlotQuality", "u2LegSlotItemLevel", u2LegSlot);
        }

        if (u2InvRingBI != null)
        {
            u2RingSlot.gameItem = RecreateItem(u2InvRingBI, "u2RingSlotBaseItemID", "u2RingSlotQuality", "u2RingSlotItemLevel", u2RingSlot);
        }

        if (u2InvShieldBI != null)
        {
            u2ShieldSlot.gameItem = RecreateItem(u2InvShieldBI, "u2ShieldSlotBaseItemID", "u2ShieldSlotQuality", "u2ShieldSlotItemLevel", u2ShieldSlot);
        }

        if (u2InvShoulderBI != null)
        {
            u2ShoulderSlot.gameItem = RecreateItem(u2InvShoulderBI, "u2ShoulderSlotBaseItemID", "u2ShoulderSlotQuality", "u2ShoulderSlotItemLevel", u2ShoulderSlot);
        }

        if (u2InvTorsoBI != null)
        {
            u2TorsoSlot.gameItem = RecreateItem(u2InvTorsoBI, "u2TorsoSlotBaseItemID", "u2TorsoSlotQuality", "u2TorsoSlotItemLevel", u2TorsoSlot);
        }

        if (u2InvWeaponBI != null)
        {
            u2WeaponSlot.gameItem = RecreateItem(u2InvWeaponBI, "u2WeaponSlotBaseItemID", "u2WeaponSlotQuality", "u2WeaponSlotItemLevel", u2WeaponSlot);
        }

        // Unit 3 Equipomnt

        if (u3InvAmuletBI != null)
        {
            // Unit 3's slots use the u3 keys; as with the others, a slot whose ID finds no base
            // item keeps its current contents.
            u3AmuletSlot.gameItem = RecreateItem(u3InvAmuletBI, "u3AmuletSlotBaseItemID", "u3AmuletSlotQuality", "u3AmuletSlotItemLevel", u3AmuletSlot);
        }

        if (u3InvBootBI != null)
        {
            u3BootSlot.gameItem = RecreateItem(u3InvBootBI, "u3BootSlotBaseItemID", "u3BootSlotQuality", "u3BootSlotItemLevel", u3BootSlot);
        }

        if (u3InvBracerBI != null)
        {
            u3BracerSlot.gameItem = RecreateItem(u3InvBracerBI, "u3BracerSlotBaseItemID", "u3BracerSlotQuality", "u3BracerSlotItemLevel", u3BracerSlot);
        }

        if (u3InvHelmetBI != null)
        {
            u3HelmetSlot.gameItem = RecreateItem(u3InvHelmetBI, "u3HelmetSlotBaseItemID", "u3HelmetSlotQuality", "u3HelmetSlotItemLevel", u3HelmetSlot);
        }

        if (u3InvLegBI != null)
        {
            u3LegSlot.gameItem = RecreateItem(u3InvLegBI, "u3LegSlotBaseItemID", "u3LegSlotQuality", "u3LegSlotItemLevel", u3LegSlot);
        }

        if (u3InvRingBI != null)
        {
            u3RingSlot.gameItem = RecreateItem(u3InvRingBI, "u3RingSlotBaseItemID", "u3RingSlotQuality", "u3RingSlotItemLevel", u3RingSlot);
        }

        if (u3InvShieldBI != null)
        {
            u3ShieldSlot.gameItem = RecreateItem(u3InvShieldBI, "u3ShieldSlotBaseItemID", "u3ShieldSlotQuality", "u3ShieldSlotItemLevel", u3ShieldSlot);
        }

        if (u3InvShoulderBI != null)
        {
            u3ShoulderSlot.gameItem = RecreateItem(u3InvShoulderBI, "u3ShoulderSlotBaseItemID", "u3ShoulderSlotQuality", "u3ShoulderSlotItemLevel", u3ShoulderSlot);
        }

        if (u3InvTorsoBI != null)
        {
            u3TorsoSlot.gameItem = RecreateItem(u3InvTorsoBI, "u3TorsoSlotBaseItemID", "u3TorsoSlotQuality", "u3TorsoSlotItemLevel", u3TorsoSlot);
        }

        if (u3InvWeaponBI != null)
        {
            u3WeaponSlot.gameItem = RecreateItem(u3InvWeaponBI, "u3WeaponSlotBaseItemID", "u3WeaponSlotQuality", "u3WeaponSlotItemLevel", u3WeaponSlot);
        }

        // Unit 4 Equipomnt

        if (u4InvAmuletBI != null)
        {
            // Unit 4's slots; each call touches u4 slot references, so these must be assigned
            // whenever the stored IDs resolve to base items.
            u4AmuletSlot.gameItem = RecreateItem(u4InvAmuletBI, "u4AmuletSlotBaseItemID", "u4AmuletSlotQuality", "u4AmuletSlotItemLevel", u4AmuletSlot);
        }

        if (u4InvBootBI != null)
        {
            u4BootSlot.gameItem = RecreateItem(u4InvBootBI, "u4BootSlotBaseItemID", "u4BootSlotQuality", "u4BootSlotItemLevel", u4BootSlot);
        }

        if (u4InvBracerBI != null)
        {
            u4BracerSlot.gameItem = RecreateItem(u4InvBracerBI, "u4BracerSlotBaseItemID", "u4BracerSlotQuality", "u4BracerSlotItemLevel", u4BracerSlot);
        }

        if (u4InvHelmetBI != null)
        {
            u4HelmetSlot.gameItem = RecreateItem(u4InvHelmetBI, "u4HelmetSlotBaseItemID", "u4HelmetSlotQuality", "u4HelmetSlotItemLevel", u4HelmetSlot);
        }

        if (u4InvLegBI != null)
        {
            u4LegSlot.gameItem = RecreateItem(u4InvLegBI, "u4LegSlotBaseItemID", "u4LegSlotQuality", "u4LegSlotItemLevel", u4LegSlot);
        }

        if (u4InvRingBI != null)
        {
            u4RingSlot.gameItem = RecreateItem(u4InvRingBI, "u4RingSlotBaseItemID", "u4RingSlotQuality", "u4RingSlotItemLevel", u4RingSlot);
        }

        if (u4InvShieldBI != null)
        {
            u4ShieldSlot.gameItem = RecreateItem(u4InvShieldBI, "u4ShieldSlotBaseItemID", "u4ShieldSlotQuality", "u4ShieldSlotItemLevel", u4ShieldSlot);
        }

        if (u4InvShoulderBI != null)
        {
            u4ShoulderSlot.gameItem = RecreateItem(u4InvShoulderBI, "u4ShoulderSlotBaseItemID", "u4ShoulderSlotQuality", "u4ShoulderSlotItemLevel", u4ShoulderSlot);
        }

        if (u4InvTorsoBI != null)
        {
            u4TorsoSlot.gameItem = RecreateItem(u4InvTorsoBI, "u4TorsoSlotBaseItemID", "u4TorsoSlotQuality", "u4TorsoSlotItemLevel", u4TorsoSlot);
        }

        if (u4InvWeaponBI != null)
        {
            u4WeaponSlot.gameItem = RecreateItem(u4InvWeaponBI, "u4WeaponSlotBaseItemID", "u4WeaponSlotQuality", "u4WeaponSlotItemLevel", u4WeaponSlot);
        }

        // Unit 5 Equipomnt

        if (u5InvAmuletBI != null)
        {
            // Unit 5 is the last group; once its weapon slot is handled the load is finished.
            u5AmuletSlot.gameItem = RecreateItem(u5InvAmuletBI, "u5AmuletSlotBaseItemID", "u5AmuletSlotQuality", "u5AmuletSlotItemLevel", u5AmuletSlot);
        }

        if (u5InvBootBI != null)
        {
            u5BootSlot.gameItem = RecreateItem(u5InvBootBI, "u5BootSlotBaseItemID", "u5BootSlotQuality", "u5BootSlotItemLevel", u5BootSlot);
        }

        if (u5InvBracerBI != null)
        {
            u5BracerSlot.gameItem = RecreateItem(u5InvBracerBI, "u5BracerSlotBaseItemID", "u5BracerSlotQuality", "u5BracerSlotItemLevel", u5BracerSlot);
        }

        if (u5InvHelmetBI != null)
        {
            u5HelmetSlot.gameItem = RecreateItem(u5InvHelmetBI, "u5HelmetSlotBaseItemID", "u5HelmetSlotQuality", "u5HelmetSlotItemLevel", u5HelmetSlot);
        }

        if (u5InvLegBI != null)
        {
            u5LegSlot.gameItem = RecreateItem(u5InvLegBI, "u5LegSlotBaseItemID", "u5LegSlotQuality", "u5LegSlotItemLevel", u5LegSlot);
        }

        if (u5InvRingBI != null)
        {
            u5RingSlot.gameItem = RecreateItem(u5InvRingBI, "u5RingSlotBaseItemID", "u5RingSlotQuality", "u5RingSlotItemLevel", u5RingSlot);
        }

        if (u5InvShieldBI != null)
        {
            u5ShieldSlot.gameItem = RecreateItem(u5InvShieldBI, "u5ShieldSlotBaseItemID", "u5ShieldSlotQuality", "u5ShieldSlotItemLevel", u5ShieldSlot);
        }

        if (u5InvShoulderBI != null)
        {
            u5ShoulderSlot.gameItem = RecreateItem(u5InvShoulderBI, "u5ShoulderSlotBaseItemID", "u5ShoulderSlotQuality", "u5ShoulderSlotItemLevel", u5ShoulderSlot);
        }

        if (u5InvTorsoBI != null)
        {
            u5TorsoSlot.gameItem = RecreateItem(u5InvTorsoBI, "u5TorsoSlotBaseItemID", "u5TorsoSlotQuality", "u5TorsoSlotItemLevel", u5TorsoSlot);
        }

        if (u5InvWeaponBI != null)
        {
            u5WeaponSlot.gameItem = RecreateItem(u5InvWeaponBI, "u5WeaponSlotBaseItemID", "u5WeaponSlotQuality", "u5WeaponSlotItemLevel", u5WeaponSlot);
        }

    }

    /// <summary>
    /// Builds a game item from three stored keys without equipping it: the ID from ppKeyBaseID, the
    /// quality decoded from text, and the level from ppKeyLevel. The caller passes the base item it
    /// already looked up and is the one that places the result in a backpack. RecreateItem below
    /// does the same decoding and then equips the item.
    /// </summary>
    public InvGameItem RecreateItemFromBackPack(InvBaseItem invItem, string ppKeyBaseID, string ppKeyQuality, string ppKeyLevel)
    {
        // The ID is read from PlayerPrefs again rather than taken from invItem, so the ID argument
        // is the stored number regardless of which base item was looked up.
        InvGameItem gItem = new InvGameItem(PlayerPrefs.GetInt(ppKeyBaseID), invItem);

        // A missing quality key reads back as the default string, which, like the "Empty" marker,
        // matches none of the names below.
        string itemQuality = PlayerPrefs.GetString(ppKeyQuality);

        // Each branch compares against an enum member name, the text ToString produced on save;
        // the match is exact and case-sensitive. For example, stored "Legendary" becomes
        // Quality.Legendary, while "legendary" would fall through to the last branch.
        if (itemQuality == "Broken")
        {
            gItem.quality = InvGameItem.Quality.Broken;
        }
        else if (itemQuality == "Optimized")
        {
            gItem.quality = InvGameItem.Quality.Optimized;
        }
        else if (itemQuality == "Cursed")
        {
            gItem.quality = InvGameItem.Quality.Cursed;
        }
        else if (itemQuality == "Damaged")
        {
            gItem.quality = InvGameItem.Quality.Damaged;
        }
        else if (itemQuality == "Enhanced")
        {
            gItem.quality = InvGameItem.Quality.Enhanced;
        }
        else if (itemQuality == "Epic")
        {
            gItem.quality = InvGameItem.Quality.Epic;
        }
        else if (itemQuality == "Improved")
        {
            gItem.quality = InvGameItem.Quality.Improved;
        }
        else if (itemQuality == "Legendary")
        {
            gItem.quality = InvGameItem.Quality.Legendary;
        }
        else if (itemQuality == "Polished")
        {
            gItem.quality = InvGameItem.Quality.Polished;
        }
        else if (itemQuality == "Sturdy")
        {
            gItem.quality = InvGameItem.Quality.Sturdy;
        }
        else if (itemQuality == "Superior")
        {
            gItem.quality = InvGameItem.Quality.Superior;
        }
        else
        {
            // Anything unmatched ends here as Worn: "Empty", text from a missing key, or a quality
            // whose name has no branch above. A stored "Worn" lands here too, so that member needs
            // no branch of its own. A member added to Quality needs a branch here and in
            // RecreateItem, or it reloads as Worn.
            gItem.quality = InvGameItem.Quality.Worn;
        }

        // Level is applied last and taken exactly as stored, so a position saved as empty gets
        // -999.
        gItem.itemLevel = PlayerPrefs.GetInt(ppKeyLevel);

        return gItem;
    }

        /// <summary>
        /// Same rebuild as RecreateItemFromBackPack, then hands the item to
        /// equipSlot.equipment.Equip and returns whatever Equip returns; LoadInventoryOnEnter
        /// stores that as the slot's gameItem. equipSlot must be non-null and have its equipment
        /// set, because both are dereferenced in the last line.
        /// </summary>
        public InvGameItem RecreateItem(InvBaseItem invItem, string ppKeyBaseID, string ppKeyQuality, string ppKeyLevel, UIEquipmentSlot equipSlot)
    {
        // ID and base item are passed separately: the ID is the stored number, independent of the
        // invItem the caller looked up.
        InvGameItem gItem = new InvGameItem(PlayerPrefs.GetInt(ppKeyBaseID), invItem);

        string itemQuality = PlayerPrefs.GetString(ppKeyQuality);

        // This chain must stay in step with the one in RecreateItemFromBackPack; both map the same
        // eleven names and fall back to Worn.
        if (itemQuality == "Broken")
        {
            gItem.quality = InvGameItem.Quality.Broken;
        }
        else if (itemQuality == "Optimized")
        {
            gItem.quality = InvGameItem.Quality.Optimized;
        }
        else if (itemQuality == "Cursed")
        {
            gItem.quality = InvGameItem.Quality.Cursed;
        }
        else if (itemQuality == "Damaged")
        {
            gItem.quality = InvGameItem.Quality.Damaged;
        }
        else if (itemQuality == "Enhanced")
        {
            gItem.quality = InvGameItem.Quality.Enhanced;
        }
        else if (itemQuality == "Epic")
        {
            gItem.quality = InvGameItem.Quality.Epic;
        }
        else if (itemQuality == "Improved")
        {
            gItem.quality = InvGameItem.Quality.Improved;
        }
        else if (itemQuality == "Legendary")
        {
            gItem.quality = InvGameItem.Quality.Legendary;
        }
        else if (itemQuality == "Polished")
        {
            gItem.quality = InvGameItem.Quality.Polished;
        }
        else if (itemQuality == "Sturdy")
        {
            gItem.quality = InvGameItem.Quality.Sturdy;
        }
        else if (itemQuality == "Superior")
        {
            gItem.quality = InvGameItem.Quality.Superior;
        }
        else
        {
            // Worn is the fallback here as well, for "Empty" and for any other unmatched text.
            gItem.quality = InvGameItem.Quality.Worn;
        }

        // Level is set before Equip, so the item is equipped already carrying its stored level.
        gItem.itemLevel = PlayerPrefs.GetInt(ppKeyLevel);
        // Equipping is the last step, and the returned value, not gItem, becomes the slot's
        // gameItem in LoadInventoryOnEnter.
        return equipSlot.equipment.Equip(gItem);
    }


}
