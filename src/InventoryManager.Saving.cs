/*
 * Copies the party's whole inventory into PlayerPrefs so a later load can rebuild it. Every key
 * starts with "Slot " and the integer stored under ActiveSlot, which keeps each save slot's data
 * apart. The method first stores the item count of each of the six backpacks, then each backpack's
 * entries by position. It then stores the thirteen equipment slots of unit u0, and those of u1
 * through u5 only when p1Units is long enough. Each item becomes three keys: its base item's name,
 * its level as an int and its quality as text. An empty position or slot gets the triple of an
 * empty string, -999 and "Empty" instead.
 */
using UnityEngine;

public partial class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Runs in one synchronous pass, only writes and returns nothing. The only value it reads from
    /// PlayerPrefs is ActiveSlot, fetched again for every key it builds. PlayerPrefs.GetInt returns
    /// 0 for a missing key, so when ActiveSlot was never set every key starts with "Slot 0 ". No
    /// PlayerPrefs.Save call is made here, so the values stay in PlayerPrefs' store until Unity
    /// writes it out on quit or an explicit Save runs.
    /// </summary>
    public void SaveInventoryOnExit()
    {
        //Save Backpack Quantity
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItemQuantity", backPackU0.items.Count);
        // The second backpack's count is stored whatever the party size. Unlike the equipment
        // blocks further down, none of the six quantity writes is guarded by a p1Units check.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItemQuantity", backPackU1.items.Count);
        // The third backpack's key differs from its neighbours only in the u2 tag, for example
        // "Slot 3 u2BackPackItemQuantity" when ActiveSlot is 3.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItemQuantity", backPackU2.items.Count);
        // An empty fourth backpack still gets 0 here. That is the only key written for it, because
        // the Count > 0 guard below skips its item loop.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItemQuantity", backPackU3.items.Count);
        // The fifth backpack's count is stored with SetInt, so a loader must read it with GetInt;
        // PlayerPrefs keeps int and string values as separate types.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItemQuantity", backPackU4.items.Count);
        // This is the last of the six counts. Each count key is independent of the item keys, so
        // writing all counts first creates no dependency between them.
        PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItemQuantity", backPackU5.items.Count);
        // Save Backpacks
        if (backPackU0.items.Count > 0)
        {
            // foreach gives no position, so the index is kept by hand. It starts at 0 for this
            // backpack, and the u0 tag in the key keeps these indices apart from the other
            // backpacks' own zero-based indices.
            int i = 0;
            // Entries are visited in list order, so index i matches the entry's position in
            // backPackU0.items. Worked example: entries [A, null, B] give index 0 for A, index 1
            // for the empty triple and index 2 for B, and the quantity stored above is 3.
            foreach (InvGameItem packItem in backPackU0.items)
            {
                // A null entry is a gap in the backpack, not its end. It is written as the empty
                // triple rather than skipped, so every later entry keeps its own index.
                if (packItem != null)
                {
                    // The base item's name is what identifies the item type in the save. With
                    // ActiveSlot 2 and i at 4 the key is "Slot 2 u0BackPackItem_BaseItemID_4".
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_BaseItemID_" + i, packItem.baseItem.name);

                    // The level uses SetInt while the name and quality beside it use SetString.
                    // The ItemLevel keys must therefore be read back with GetInt.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_ItemLevel_" + i, packItem.itemLevel);

                    // Quality is stored as its ToString text, so restoring it needs the reverse
                    // conversion from that text into the quality type.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_Quality_" + i, packItem.quality.ToString());
                }
                else
                {
                    // The empty string takes the place of the base item name at an empty position,
                    // so the ID key for index i always exists whether or not an item sits there.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_BaseItemID_" + i, "");

                    // -999 is written as the level for an empty position. A loader can test this
                    // single integer without reading the other two keys.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_ItemLevel_" + i, -999);

                    // "Empty" completes the sentinel triple. All three sentinels are written
                    // together, so any one of them identifies the position as empty.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_Quality_" + i, "Empty");
                }
                // i is advanced for null and non-null entries alike. After the loop i equals
                // backPackU0.items.Count, so the highest index written is Count - 1.
                i = i + 1;
            }
        }
        // The second backpack uses the same layout with the u1 tag. When its list is empty the
        // guard skips the loop, and the quantity key of 0 written earlier is its only record.
        if (backPackU1.items.Count > 0)
        {
            // The index is reset to 0 because each backpack numbers its entries from zero. "Slot 1
            // u1BackPackItem_BaseItemID_0" is the first entry of this backpack, not a continuation
            // of u0's numbering.
            int i = 0;
            // Visiting in list order keeps each index equal to the entry's position in
            // backPackU1.items.
            foreach (InvGameItem packItem in backPackU1.items)
            {
                // Null positions go to the else branch and keep their index, exactly as in the
                // first backpack.
                if (packItem != null)
                {
                    // Only the tag differs from u0's keys. With ActiveSlot 0, or ActiveSlot
                    // missing, the third entry's name lands under "Slot 0
                    // u1BackPackItem_BaseItemID_2".
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_BaseItemID_" + i, packItem.baseItem.name);

                    // The level is an integer key, so it must be read with GetInt.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_ItemLevel_" + i, packItem.itemLevel);

                    // The three keys of one entry share the same index suffix, and that shared
                    // suffix is how a loader pairs name, level and quality.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_Quality_" + i, packItem.quality.ToString());
                }
                else
                {
                    // This is the empty-position triple for the u1 backpack: an empty name, -999
                    // level and "Empty" quality, all under the same index.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_BaseItemID_" + i, "");

                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_ItemLevel_" + i, -999);

                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_Quality_" + i, "Empty");
                }
                // Every entry advances the index, so indices run densely from 0 to Count - 1. A
                // two-entry list writes indices 0 and 1 and nothing else.
                i = i + 1;
            }
        }
        // The third backpack repeats the pattern under the u2 tag, and the guard again leaves only
        // the quantity key when the list is empty.
        if (backPackU2.items.Count > 0)
        {
            // The index starts again at zero for the u2 backpack.
            int i = 0;
            // Entries come in list order, so the stored index mirrors the list position, and a
            // loader that fills positions 0 to Count - 1 restores the same order.
            foreach (InvGameItem packItem in backPackU2.items)
            {
                // A null entry takes the else branch below, so gaps survive the round trip as
                // sentinel triples.
                if (packItem != null)
                {
                    // Every key string is rebuilt from scratch, including a fresh
                    // GetInt("ActiveSlot"). Here, with ActiveSlot 4 and i at 1, the key is "Slot 4
                    // u2BackPackItem_BaseItemID_1".
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_BaseItemID_" + i, packItem.baseItem.name);

                    // The level goes under the ItemLevel key for the same index, again as an
                    // integer.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_ItemLevel_" + i, packItem.itemLevel);

                    // The quality text for the u2 backpack entry at index i.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_Quality_" + i, packItem.quality.ToString());
                }
                else
                {
                    // The empty ID string for a gap in the u2 backpack.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_BaseItemID_" + i, "");

                    // The -999 level marks the same gap.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_ItemLevel_" + i, -999);

                    // "Empty" completes the gap's triple under the u2 tag.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_Quality_" + i, "Empty");
                }
                // Advanced after both branches, so a gap still uses up one index.
                i = i + 1;
            }
        }
        // The fourth backpack uses the u3 tag. This method never deletes keys: if the backpack
        // held six entries at an earlier save and three now, indices 3 to 5 from that save stay in
        // PlayerPrefs, and only the quantity key marks where the current data ends.
        if (backPackU3.items.Count > 0)
        {
            // The index is zero-based for this backpack too.
            int i = 0;
            // Walks backPackU3.items in order, one indexed triple per entry.
            foreach (InvGameItem packItem in backPackU3.items)
            {
                // Non-null entries store real values; null ones fall through to the sentinel
                // triple.
                if (packItem != null)
                {
                    // With ActiveSlot 1 and i at 0 the ID key is "Slot 1
                    // u3BackPackItem_BaseItemID_0".
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_BaseItemID_" + i, packItem.baseItem.name);

                    // The integer level for the same entry.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_ItemLevel_" + i, packItem.itemLevel);

                    // The quality text for the same entry, sharing index i with the two keys
                    // above.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_Quality_" + i, packItem.quality.ToString());                    
                }
                else
                {
                    // The gap marker for the ID in the u3 backpack.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_BaseItemID_" + i, "");

                    // The integer sentinel -999 for the gap's level.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_ItemLevel_" + i, -999);

                    // "Empty" is the text sentinel for the gap's quality.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_Quality_" + i, "Empty");
                }
                // Incrementing once per entry keeps the last index at Count - 1.
                i = i + 1;
            }
        }
        // The fifth backpack, tagged u4, follows the same scheme.
        if (backPackU4.items.Count > 0)
        {
            // A fresh zero-based index for this backpack.
            int i = 0;
            // Walks backPackU4.items in list order.
            foreach (InvGameItem packItem in backPackU4.items)
            {
                // The null check decides between a real triple and the sentinel triple.
                if (packItem != null)
                {
                    // For example, ActiveSlot 2 and i at 3 give "Slot 2
                    // u4BackPackItem_BaseItemID_3".
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_BaseItemID_" + i, packItem.baseItem.name);

                    // The level is stored with SetInt under the ItemLevel key.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_ItemLevel_" + i, packItem.itemLevel);

                    // The quality is stored as text under the Quality key.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_Quality_" + i, packItem.quality.ToString());
                }
                else
                {
                    // The empty ID for a null entry in the u4 backpack.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_BaseItemID_" + i, "");

                    // -999 in place of a level.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_ItemLevel_" + i, -999);

                    // "Empty" in place of a quality.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_Quality_" + i, "Empty");
                }
                // Counted for every entry, empty or not.
                i = i + 1;
            }
        }
        // The sixth and last backpack, tagged u5. Its quantity was written even when the party is
        // smaller than six units, since the backpack writes do not look at p1Units.
        if (backPackU5.items.Count > 0)
        {
            // A fresh zero-based index for the u5 backpack.
            int i = 0;
            // Walks backPackU5.items in list order.
            foreach (InvGameItem packItem in backPackU5.items)
            {
                // Null entries become sentinel triples so their positions are kept.
                if (packItem != null)
                {
                    // With ActiveSlot 0 and i at 5 the ID key is "Slot 0
                    // u5BackPackItem_BaseItemID_5".
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_BaseItemID_" + i, packItem.baseItem.name);

                    // The integer level for this entry.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_ItemLevel_" + i, packItem.itemLevel);

                    // The quality text for this entry.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_Quality_" + i, packItem.quality.ToString());
                }
                else
                {
                    // The empty ID for a gap in the u5 backpack.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_BaseItemID_" + i, "");

                    // The -999 level for the gap.
                    PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_ItemLevel_" + i, -999);

                    // The "Empty" quality for the gap.
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_Quality_" + i, "Empty");                    
                }
                // The final increment leaves i equal to backPackU5.items.Count.
                i = i + 1;
            }
        }
        // Save Equipment
        // u0
        if (u0AmuletSlot.gameItem != null)
        {
            // u0's equipment is written with no p1Units check, so all thirteen of its slots are
            // saved on every call. Equipment keys have no index or underscore, because a slot
            // holds at most one item; with ActiveSlot 1 the amulet's name goes under "Slot 1
            // u0AmuletSlotBaseItemID".
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotBaseItemID", u0AmuletSlot.gameItem.baseItem.name);
            // The amulet's level is an integer, as in the backpack entries.
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotItemLevel", u0AmuletSlot.gameItem.itemLevel);
            // The amulet's quality is stored as text.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotQuality", u0AmuletSlot.gameItem.quality.ToString());
        }
        else
        {
            // A null gameItem means the slot is empty. It gets the same sentinel triple as an
            // empty backpack position, so one test on -999 or "Empty" covers both when loading.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotBaseItemID", "");
            // This level sentinel matches the value used for backpack gaps.
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotItemLevel", -999);
            // This quality sentinel matches the text used for backpack gaps.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotQuality", "Empty");
        }
        // The boot slot writes "…u0BootSlotBaseItemID", "…u0BootSlotItemLevel" and
        // "…u0BootSlotQuality", or the sentinels when nothing is equipped.
        if (u0BootSlot.gameItem != null)
        {
            // The boot's base item name identifies its type in the save.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotBaseItemID", u0BootSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotItemLevel", u0BootSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotQuality", u0BootSlot.gameItem.quality.ToString());
        }
        else
        {
            // An empty boot slot is recorded by the sentinel triple rather than by leaving the
            // keys unset, so an item saved there earlier is overwritten.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotQuality", "Empty");
        }
        // The bracer slot uses the "u0BracerSlot" key stem with the same three suffixes.
        if (u0BracerSlot.gameItem != null)
        {
            // The equipped bracer's name, level and quality follow in that order.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotBaseItemID", u0BracerSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotItemLevel", u0BracerSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotQuality", u0BracerSlot.gameItem.quality.ToString());
        }
        else
        {
            // Sentinels for an empty bracer slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotQuality", "Empty");
        }
        // The helmet slot has keys like "Slot 2 u0HelmetSlotItemLevel" when ActiveSlot is 2.
        if (u0HelmetSlot.gameItem != null)
        {
            // The equipped helmet's name is stored under the BaseItemID suffix.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotBaseItemID", u0HelmetSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotItemLevel", u0HelmetSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotQuality", u0HelmetSlot.gameItem.quality.ToString());
        }
        else
        {
            // An empty helmet slot writes the empty string, -999 and "Empty".
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotQuality", "Empty");
        }
        // The leg slot uses the "u0LegSlot" stem.
        if (u0LegSlot.gameItem != null)
        {
            // The leg item's name, then its level and quality.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotBaseItemID", u0LegSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotItemLevel", u0LegSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotQuality", u0LegSlot.gameItem.quality.ToString());
        }
        else
        {
            // Sentinels for an empty leg slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotQuality", "Empty");
        }
        // There is one ring slot per unit here, so its three keys carry no index, unlike backpack
        // entries.
        if (u0RingSlot.gameItem != null)
        {
            // The equipped ring's name under "u0RingSlotBaseItemID".
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotBaseItemID", u0RingSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotItemLevel", u0RingSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotQuality", u0RingSlot.gameItem.quality.ToString());
        }
        else
        {
            // An empty ring slot is written as the sentinel triple.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotQuality", "Empty");
        }
        // The shield slot is saved even when a weapon is also equipped; this method applies no
        // rule between slots.
        if (u0ShieldSlot.gameItem != null)
        {
            // The shield's name, level and quality.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotBaseItemID", u0ShieldSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotItemLevel", u0ShieldSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotQuality", u0ShieldSlot.gameItem.quality.ToString());
        }
        else
        {
            // Sentinels for an empty shield slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotQuality", "Empty");
        }
        // The shoulder slot uses the "u0ShoulderSlot" stem.
        if (u0ShoulderSlot.gameItem != null)
        {
            // The equipped shoulder item's name.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotBaseItemID", u0ShoulderSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotItemLevel", u0ShoulderSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotQuality", u0ShoulderSlot.gameItem.quality.ToString());
        }
        else
        {
            // An empty shoulder slot gets the sentinel triple.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotQuality", "Empty");
        }
        // The torso slot uses the "u0TorsoSlot" stem.
        if (u0TorsoSlot.gameItem != null)
        {
            // The torso item's name, level and quality.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotBaseItemID", u0TorsoSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotItemLevel", u0TorsoSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotQuality", u0TorsoSlot.gameItem.quality.ToString());
        }
        else
        {
            // Sentinels for an empty torso slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotQuality", "Empty");
        }
        // The weapon slot, for example "Slot 3 u0WeaponSlotQuality" for its quality when
        // ActiveSlot is 3.
        if (u0WeaponSlot.gameItem != null)
        {
            // The equipped weapon's base item name.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotBaseItemID", u0WeaponSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotItemLevel", u0WeaponSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotQuality", u0WeaponSlot.gameItem.quality.ToString());
        }
        else
        {
            // An empty weapon slot writes the sentinels like every other slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotQuality", "Empty");
        }
        // The key stem is spelled "Trinkit", and a loader must use exactly that spelling, because
        // PlayerPrefs matches keys character for character.
        if (u0TrinkitSlot.gameItem != null)
        {
            // The trinket item's name, level and quality under the "u0TrinkitSlot" stem.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotBaseItemID", u0TrinkitSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotItemLevel", u0TrinkitSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotQuality", u0TrinkitSlot.gameItem.quality.ToString());
        }
        else
        {
            // Sentinels for an empty "Trinkit" slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotQuality", "Empty");
        }
        // The belt slot uses the "u0BeltSlot" stem.
        if (u0BeltSlot.gameItem != null)
        {
            // The equipped belt's name.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotBaseItemID", u0BeltSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotItemLevel", u0BeltSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotQuality", u0BeltSlot.gameItem.quality.ToString());
        }
        else
        {
            // An empty belt slot writes the sentinel triple.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotQuality", "Empty");
        }
        // The cloak is the thirteenth and last u0 slot. Each slot has its own keys, so the order
        // of these blocks does not affect what is stored.
        if (u0CloakSlot.gameItem != null)
        {
            // The cloak's name, level and quality.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotBaseItemID", u0CloakSlot.gameItem.baseItem.name);
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotItemLevel", u0CloakSlot.gameItem.itemLevel);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotQuality", u0CloakSlot.gameItem.quality.ToString());
        }
        else
        {
            // Sentinels for an empty cloak slot.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotBaseItemID", "");
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotItemLevel", -999);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotQuality", "Empty");
        }
        // u1
        if (p1Units.Count >= 2)
        {
            // The enclosing block runs only when p1Units holds at least two entries, so u1's slots
            // are tied to the second unit. With a one-unit party no u1 equipment key is written,
            // and any values an earlier save left under this slot prefix stay unchanged.
            if (u1AmuletSlot.gameItem != null)
            {
                // With ActiveSlot 1 the amulet name goes under "Slot 1 u1AmuletSlotBaseItemID".
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotBaseItemID", u1AmuletSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotItemLevel", u1AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotQuality", u1AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                // An empty u1 amulet slot gets the sentinel triple.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotQuality", "Empty");
            }
            // u1's boot slot follows the same three-key layout.
            if (u1BootSlot.gameItem != null)
            {
                // The equipped boot's name for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotBaseItemID", u1BootSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotItemLevel", u1BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotQuality", u1BootSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 boot slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotQuality", "Empty");
            }
            // u1's bracer slot.
            if (u1BracerSlot.gameItem != null)
            {
                // The bracer's name, level and quality for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotBaseItemID", u1BracerSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotItemLevel", u1BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotQuality", u1BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 bracer slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotQuality", "Empty");
            }
            // u1's helmet slot.
            if (u1HelmetSlot.gameItem != null)
            {
                // The helmet's name under the "u1HelmetSlot" stem.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotBaseItemID", u1HelmetSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotItemLevel", u1HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotQuality", u1HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                // An empty u1 helmet slot is written as the sentinel triple.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotQuality", "Empty");
            }
            // u1's leg slot.
            if (u1LegSlot.gameItem != null)
            {
                // The leg item's data for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotBaseItemID", u1LegSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotItemLevel", u1LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotQuality", u1LegSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 leg slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotQuality", "Empty");
            }
            // u1's single ring slot.
            if (u1RingSlot.gameItem != null)
            {
                // The ring's name, level and quality for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotBaseItemID", u1RingSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotItemLevel", u1RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotQuality", u1RingSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 ring slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotQuality", "Empty");
            }
            // u1's shield slot.
            if (u1ShieldSlot.gameItem != null)
            {
                // The shield's data under the "u1ShieldSlot" stem.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotBaseItemID", u1ShieldSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotItemLevel", u1ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotQuality", u1ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 shield slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotQuality", "Empty");
            }
            // u1's shoulder slot.
            if (u1ShoulderSlot.gameItem != null)
            {
                // The shoulder item's data for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotBaseItemID", u1ShoulderSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotItemLevel", u1ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotQuality", u1ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 shoulder slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotQuality", "Empty");
            }
            // u1's torso slot.
            if (u1TorsoSlot.gameItem != null)
            {
                // The torso item's data for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotBaseItemID", u1TorsoSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotItemLevel", u1TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotQuality", u1TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 torso slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotQuality", "Empty");
            }
            // u1's weapon slot.
            if (u1WeaponSlot.gameItem != null)
            {
                // The weapon's name, level and quality for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotBaseItemID", u1WeaponSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotItemLevel", u1WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotQuality", u1WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 weapon slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotQuality", "Empty");
            }
            // u1's "Trinkit" slot, with the stem spelled as in u0's keys.
            if (u1TrinkitSlot.gameItem != null)
            {
                // The trinket item's data for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotBaseItemID", u1TrinkitSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotItemLevel", u1TrinkitSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotQuality", u1TrinkitSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 "Trinkit" slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotQuality", "Empty");
            }
            // u1's belt slot.
            if (u1BeltSlot.gameItem != null)
            {
                // The belt's data for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotBaseItemID", u1BeltSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotItemLevel", u1BeltSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotQuality", u1BeltSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 belt slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotQuality", "Empty");
            }
            // u1's cloak slot, the last one in this block.
            if (u1CloakSlot.gameItem != null)
            {
                // The cloak's data for u1.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotBaseItemID", u1CloakSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotItemLevel", u1CloakSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotQuality", u1CloakSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u1 cloak slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotQuality", "Empty");
            }
        }
        // u2
        if (p1Units.Count >= 3)
        {
            // This block needs p1Units.Count of at least 3. With a party of two, u0 and u1 are
            // saved and every u2 through u5 equipment key is left as it was.
            if (u2AmuletSlot.gameItem != null)
            {
                // With ActiveSlot 2 the amulet name goes under "Slot 2 u2AmuletSlotBaseItemID".
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotBaseItemID", u2AmuletSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotItemLevel", u2AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotQuality", u2AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 amulet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotQuality", "Empty");
            }
            // u2's boot slot.
            if (u2BootSlot.gameItem != null)
            {
                // The boot's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotBaseItemID", u2BootSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotItemLevel", u2BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotQuality", u2BootSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 boot slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotQuality", "Empty");
            }
            // u2's bracer slot.
            if (u2BracerSlot.gameItem != null)
            {
                // The bracer's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotBaseItemID", u2BracerSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotItemLevel", u2BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotQuality", u2BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 bracer slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotQuality", "Empty");
            }
            // u2's helmet slot.
            if (u2HelmetSlot.gameItem != null)
            {
                // The helmet's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotBaseItemID", u2HelmetSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotItemLevel", u2HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotQuality", u2HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 helmet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotQuality", "Empty");
            }
            // u2's leg slot.
            if (u2LegSlot.gameItem != null)
            {
                // The leg item's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotBaseItemID", u2LegSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotItemLevel", u2LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotQuality", u2LegSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 leg slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotQuality", "Empty");
            }
            // u2's ring slot.
            if (u2RingSlot.gameItem != null)
            {
                // The ring's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotBaseItemID", u2RingSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotItemLevel", u2RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotQuality", u2RingSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 ring slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotQuality", "Empty");
            }
            // u2's shield slot.
            if (u2ShieldSlot.gameItem != null)
            {
                // The shield's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotBaseItemID", u2ShieldSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotItemLevel", u2ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotQuality", u2ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 shield slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotQuality", "Empty");
            }
            // u2's shoulder slot.
            if (u2ShoulderSlot.gameItem != null)
            {
                // The shoulder item's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotBaseItemID", u2ShoulderSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotItemLevel", u2ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotQuality", u2ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 shoulder slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotQuality", "Empty");
            }
            // u2's torso slot.
            if (u2TorsoSlot.gameItem != null)
            {
                // The torso item's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotBaseItemID", u2TorsoSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotItemLevel", u2TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotQuality", u2TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 torso slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotQuality", "Empty");
            }
            // u2's weapon slot.
            if (u2WeaponSlot.gameItem != null)
            {
                // The weapon's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotBaseItemID", u2WeaponSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotItemLevel", u2WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotQuality", u2WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 weapon slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotQuality", "Empty");
            }
            // u2's "Trinkit" slot.
            if (u2TrinkitSlot.gameItem != null)
            {
                // The trinket item's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotBaseItemID", u2TrinkitSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotItemLevel", u2TrinkitSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotQuality", u2TrinkitSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 "Trinkit" slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotQuality", "Empty");
            }
            // u2's belt slot.
            if (u2BeltSlot.gameItem != null)
            {
                // The belt's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotBaseItemID", u2BeltSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotItemLevel", u2BeltSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotQuality", u2BeltSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 belt slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotQuality", "Empty");
            }
            // u2's cloak slot, the last in this block.
            if (u2CloakSlot.gameItem != null)
            {
                // The cloak's data for u2.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotBaseItemID", u2CloakSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotItemLevel", u2CloakSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotQuality", u2CloakSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u2 cloak slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotQuality", "Empty");
            }
        }
        // u3
        if (p1Units.Count >= 4)
        {
            // This block needs at least four entries in p1Units. A party of three stops just
            // before it, so u3, u4 and u5 keep whatever equipment values were stored before.
            if (u3AmuletSlot.gameItem != null)
            {
                // With ActiveSlot 0 the amulet name goes under "Slot 0 u3AmuletSlotBaseItemID".
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotBaseItemID", u3AmuletSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotItemLevel", u3AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotQuality", u3AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 amulet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotQuality", "Empty");
            }
            // u3's boot slot.
            if (u3BootSlot.gameItem != null)
            {
                // The boot's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotBaseItemID", u3BootSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotItemLevel", u3BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotQuality", u3BootSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 boot slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotQuality", "Empty");
            }
            // u3's bracer slot.
            if (u3BracerSlot.gameItem != null)
            {
                // The bracer's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotBaseItemID", u3BracerSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotItemLevel", u3BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotQuality", u3BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 bracer slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotQuality", "Empty");
            }
            // u3's helmet slot.
            if (u3HelmetSlot.gameItem != null)
            {
                // The helmet's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotBaseItemID", u3HelmetSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotItemLevel", u3HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotQuality", u3HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 helmet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotQuality", "Empty");
            }
            // u3's leg slot.
            if (u3LegSlot.gameItem != null)
            {
                // The leg item's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotBaseItemID", u3LegSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotItemLevel", u3LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotQuality", u3LegSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 leg slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotQuality", "Empty");
            }
            // u3's ring slot.
            if (u3RingSlot.gameItem != null)
            {
                // The ring's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotBaseItemID", u3RingSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotItemLevel", u3RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotQuality", u3RingSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 ring slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotQuality", "Empty");
            }
            // u3's shield slot.
            if (u3ShieldSlot.gameItem != null)
            {
                // The shield's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotBaseItemID", u3ShieldSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotItemLevel", u3ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotQuality", u3ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 shield slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotQuality", "Empty");
            }
            // u3's shoulder slot.
            if (u3ShoulderSlot.gameItem != null)
            {
                // The shoulder item's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotBaseItemID", u3ShoulderSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotItemLevel", u3ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotQuality", u3ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 shoulder slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotQuality", "Empty");
            }
            // u3's torso slot.
            if (u3TorsoSlot.gameItem != null)
            {
                // The torso item's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotBaseItemID", u3TorsoSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotItemLevel", u3TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotQuality", u3TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 torso slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotQuality", "Empty");
            }
            // u3's weapon slot.
            if (u3WeaponSlot.gameItem != null)
            {
                // The weapon's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotBaseItemID", u3WeaponSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotItemLevel", u3WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotQuality", u3WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 weapon slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotQuality", "Empty");
            }
            // u3's "Trinkit" slot.
            if (u3TrinkitSlot.gameItem != null)
            {
                // The trinket item's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotBaseItemID", u3TrinkitSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotItemLevel", u3TrinkitSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotQuality", u3TrinkitSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 "Trinkit" slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotQuality", "Empty");
            }
            // u3's belt slot.
            if (u3BeltSlot.gameItem != null)
            {
                // The belt's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotBaseItemID", u3BeltSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotItemLevel", u3BeltSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotQuality", u3BeltSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 belt slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotQuality", "Empty");
            }
            // u3's cloak slot, the last in this block.
            if (u3CloakSlot.gameItem != null)
            {
                // The cloak's data for u3.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotBaseItemID", u3CloakSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotItemLevel", u3CloakSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotQuality", u3CloakSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u3 cloak slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotQuality", "Empty");
            }
        }
        // u4
        if (p1Units.Count >= 5)
        {
            // This block needs p1Units.Count of at least 5. With exactly four units, u0 through u3
            // are written and this block and the next are skipped.
            if (u4AmuletSlot.gameItem != null)
            {
                // With ActiveSlot 3 the amulet name goes under "Slot 3 u4AmuletSlotBaseItemID".
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotBaseItemID", u4AmuletSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotItemLevel", u4AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotQuality", u4AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 amulet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotQuality", "Empty");
            }
            // u4's boot slot.
            if (u4BootSlot.gameItem != null)
            {
                // The boot's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotBaseItemID", u4BootSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotItemLevel", u4BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotQuality", u4BootSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 boot slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotQuality", "Empty");
            }
            // u4's bracer slot.
            if (u4BracerSlot.gameItem != null)
            {
                // The bracer's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotBaseItemID", u4BracerSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotItemLevel", u4BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotQuality", u4BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 bracer slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotQuality", "Empty");
            }
            // u4's helmet slot.
            if (u4HelmetSlot.gameItem != null)
            {
                // The helmet's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotBaseItemID", u4HelmetSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotItemLevel", u4HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotQuality", u4HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 helmet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotQuality", "Empty");
            }
            // u4's leg slot.
            if (u4LegSlot.gameItem != null)
            {
                // The leg item's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotBaseItemID", u4LegSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotItemLevel", u4LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotQuality", u4LegSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 leg slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotQuality", "Empty");
            }
            // u4's ring slot.
            if (u4RingSlot.gameItem != null)
            {
                // The ring's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotBaseItemID", u4RingSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotItemLevel", u4RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotQuality", u4RingSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 ring slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotQuality", "Empty");
            }
            // u4's shield slot.
            if (u4ShieldSlot.gameItem != null)
            {
                // The shield's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotBaseItemID", u4ShieldSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotItemLevel", u4ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotQuality", u4ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 shield slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotQuality", "Empty");
            }
            // u4's shoulder slot.
            if (u4ShoulderSlot.gameItem != null)
            {
                // The shoulder item's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotBaseItemID", u4ShoulderSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotItemLevel", u4ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotQuality", u4ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 shoulder slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotQuality", "Empty");
            }
            // u4's torso slot.
            if (u4TorsoSlot.gameItem != null)
            {
                // The torso item's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotBaseItemID", u4TorsoSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotItemLevel", u4TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotQuality", u4TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 torso slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotQuality", "Empty");
            }
            // u4's weapon slot.
            if (u4WeaponSlot.gameItem != null)
            {
                // The weapon's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotBaseItemID", u4WeaponSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotItemLevel", u4WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotQuality", u4WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 weapon slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotQuality", "Empty");
            }
            // u4's "Trinkit" slot.
            if (u4TrinkitSlot.gameItem != null)
            {
                // The trinket item's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotBaseItemID", u4TrinkitSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotItemLevel", u4TrinkitSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotQuality", u4TrinkitSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 "Trinkit" slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotQuality", "Empty");
            }
            // u4's belt slot.
            if (u4BeltSlot.gameItem != null)
            {
                // The belt's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotBaseItemID", u4BeltSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotItemLevel", u4BeltSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotQuality", u4BeltSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 belt slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotQuality", "Empty");
            }
            // u4's cloak slot, the last in this block.
            if (u4CloakSlot.gameItem != null)
            {
                // The cloak's data for u4.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotBaseItemID", u4CloakSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotItemLevel", u4CloakSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotQuality", u4CloakSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u4 cloak slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotQuality", "Empty");
            }
        }
        // u5
        if (p1Units.Count >= 6)
        {
            // This block needs at least six units and is the highest check in the method. A
            // p1Units list longer than six still saves only u0 through u5, because no further slot
            // fields are written here.
            if (u5AmuletSlot.gameItem != null)
            {
                // With ActiveSlot 1 the amulet name goes under "Slot 1 u5AmuletSlotBaseItemID".
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotBaseItemID", u5AmuletSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotItemLevel", u5AmuletSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotQuality", u5AmuletSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 amulet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotQuality", "Empty");
            }
            // u5's boot slot.
            if (u5BootSlot.gameItem != null)
            {
                // The boot's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotBaseItemID", u5BootSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotItemLevel", u5BootSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotQuality", u5BootSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 boot slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotQuality", "Empty");
            }
            // u5's bracer slot.
            if (u5BracerSlot.gameItem != null)
            {
                // The bracer's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotBaseItemID", u5BracerSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotItemLevel", u5BracerSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotQuality", u5BracerSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 bracer slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotQuality", "Empty");
            }
            // u5's helmet slot.
            if (u5HelmetSlot.gameItem != null)
            {
                // The helmet's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotBaseItemID", u5HelmetSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotItemLevel", u5HelmetSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotQuality", u5HelmetSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 helmet slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotQuality", "Empty");
            }
            // u5's leg slot.
            if (u5LegSlot.gameItem != null)
            {
                // The leg item's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotBaseItemID", u5LegSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotItemLevel", u5LegSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotQuality", u5LegSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 leg slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotQuality", "Empty");
            }
            // u5's ring slot.
            if (u5RingSlot.gameItem != null)
            {
                // The ring's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotBaseItemID", u5RingSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotItemLevel", u5RingSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotQuality", u5RingSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 ring slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotQuality", "Empty");
            }
            // u5's shield slot.
            if (u5ShieldSlot.gameItem != null)
            {
                // The shield's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotBaseItemID", u5ShieldSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotItemLevel", u5ShieldSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotQuality", u5ShieldSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 shield slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotQuality", "Empty");
            }
            // u5's shoulder slot.
            if (u5ShoulderSlot.gameItem != null)
            {
                // The shoulder item's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotBaseItemID", u5ShoulderSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotItemLevel", u5ShoulderSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotQuality", u5ShoulderSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 shoulder slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotQuality", "Empty");
            }
            // u5's torso slot.
            if (u5TorsoSlot.gameItem != null)
            {
                // The torso item's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotBaseItemID", u5TorsoSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotItemLevel", u5TorsoSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotQuality", u5TorsoSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 torso slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotQuality", "Empty");
            }
            // u5's weapon slot.
            if (u5WeaponSlot.gameItem != null)
            {
                // The weapon's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotBaseItemID", u5WeaponSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotItemLevel", u5WeaponSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotQuality", u5WeaponSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 weapon slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotQuality", "Empty");
            }
            // u5's "Trinkit" slot.
            if (u5TrinkitSlot.gameItem != null)
            {
                // The trinket item's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotBaseItemID", u5TrinkitSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotItemLevel", u5TrinkitSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotQuality", u5TrinkitSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 "Trinkit" slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotQuality", "Empty");
            }
            // u5's belt slot.
            if (u5BeltSlot.gameItem != null)
            {
                // The belt's data for u5.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotBaseItemID", u5BeltSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotItemLevel", u5BeltSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotQuality", u5BeltSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 belt slot.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotQuality", "Empty");
            }
            // u5's cloak slot is the final group the method writes. A full six-unit party
            // therefore stores 78 equipment slots of three keys each, plus the backpack keys.
            if (u5CloakSlot.gameItem != null)
            {
                // The cloak's data for u5, the last values this method stores.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotBaseItemID", u5CloakSlot.gameItem.baseItem.name);
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotItemLevel", u5CloakSlot.gameItem.itemLevel);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotQuality", u5CloakSlot.gameItem.quality.ToString());
            }
            else
            {
                // Sentinels for an empty u5 cloak slot, after which the method returns.
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotBaseItemID", "");
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotItemLevel", -999);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotQuality", "Empty");
            }
        }
    }
}
