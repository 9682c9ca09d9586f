/*
 * Rebuilds the saved inventory for the current save slot from PlayerPrefs, first the six backpacks
 * u0 to u5 and then the thirteen equipment slots of each of those six groups. Every key is "Slot "
 * plus the integer stored under "ActiveSlot", then a space and a field name, so with ActiveSlot 2
 * the first key read is "Slot 2 u0BackPackItemQuantity". Saved identifier strings are turned back
 * into InvBaseItem definitions through InvDatabase.FindByName. RecreateItemFromBackPack or
 * RecreateItem then builds each game item, and each receives the key names for identifier, quality
 * and item level rather than the stored values. Backpack items are placed by index through each
 * backpack's Equip, while equipment items are written straight into the matching slot's gameItem
 * field. ActiveSlot is read afresh for every key, so it must hold the intended slot for the whole
 * call; if it is unset it reads as 0 and the "Slot 0 " keys are used.
 */
using UnityEngine;
public partial class InventoryManager : MonoBehaviour	
{
	/// <summary>
	/// Runs the whole load in one call with no return value and no early exit. Each of the six
	/// backpacks gets its own block, and then all 78 equipment lookups finish before any equipment
	/// slot is filled. The method clears nothing itself: it only writes backpack positions and
	/// equipment slots that have a saved item.
	/// </summary>
	public void LoadInventoryOnEnter()
	{
		// A missing count key reads as 0 from PlayerPrefs.GetInt, so the u0 backpack is skipped
		// when nothing was saved for it. A zero or negative stored count is skipped the same way.
		if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItemQuantity") > 0)
		{
			// The loop bound is read from PlayerPrefs again before every pass rather than cached,
			// and the slot number inside the key is re-read as well. Example: with ActiveSlot 3
			// and "Slot 3 u0BackPackItemQuantity" holding 4, i takes the values 0, 1, 2 and 3.
			for(int i = 0; i < PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItemQuantity"); i++)
			{
				// An entry whose quality string is exactly "Empty" is skipped without shifting
				// later items, so index i keeps matching its saved position. With a count of 4 and
				// index 1 saved as "Empty", only positions 0, 2 and 3 are filled. A missing
				// quality key reads as an empty string, which does not equal "Empty", so such an
				// entry is not skipped.
				if(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_Quality_" + i) != "Empty")
				{
					// The string under this index's BaseItemID key is resolved by name. The _i
					// suffix ties it to the same index as the quality test above. No null test
					// sits between this lookup and the recreate call, so the lookup result goes on
					// exactly as returned.
					InvBaseItem baseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_BaseItemID_" + i));
					// RecreateItemFromBackPack receives the resolved base item plus three full key
					// strings for identifier, quality and item level, not the values stored under
					// them. The three keys differ only in their field name; for ActiveSlot 3 and
					// index 2 the quality key is "Slot 3 u0BackPackItem_Quality_2".
					InvGameItem gameItem = RecreateItemFromBackPack(baseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_BaseItemID_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_Quality_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BackPackItem_ItemLevel_" + i);
					// Equip places the rebuilt item at position i of backPackU0. Because skipped
					// entries do not shift i, gaps in the save stay gaps in the backpack.
					gameItem = backPackU0.Equip(i, gameItem);
				}
			}
		}
		// The u1 backpack follows the u0 pattern with its own count key, so it loads independently
		// of the others; a zero or missing count skips it.
		if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItemQuantity") > 0)
		{
			// As with u0, the count is fetched again on every pass; with a stored count of 2 the
			// loop visits indices 0 and 1.
			for(int i = 0; i < PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItemQuantity"); i++)
			{
				// Indices saved as "Empty" leave the matching position of backPackU1 untouched.
				if(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_Quality_" + i) != "Empty")
				{
					// The base item is resolved from "Slot N u1BackPackItem_BaseItemID_i" by name,
					// where N is the value under ActiveSlot at the moment of the call.
					InvBaseItem baseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_BaseItemID_" + i));
					// Key names are passed in, not values. The u1 prefix keeps these keys apart
					// from the other backpacks' keys for the same index.
					InvGameItem gameItem = RecreateItemFromBackPack(baseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_BaseItemID_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_Quality_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BackPackItem_ItemLevel_" + i);
					// The item lands at index i of backPackU1, matching the position it was saved
					// under.
					gameItem = backPackU1.Equip(i, gameItem);
				}
			}
		}
		// The u2 backpack's block only runs when its own count key holds a positive number.
		if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItemQuantity") > 0)
		{
			// The bound comes from "Slot N u2BackPackItemQuantity"; a count of 3 gives indices 0
			// to 2.
			for(int i = 0; i < PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItemQuantity"); i++)
			{
				// Only the quality key decides whether an index is skipped; the identifier and
				// level keys for that index are never read when the quality is "Empty".
				if(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_Quality_" + i) != "Empty")
				{
					// Name lookup for this index's stored identifier, passed on unchecked just
					// like in the other backpack blocks.
					InvBaseItem baseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_BaseItemID_" + i));
					// The three u2 keys for index i are built here, one per field, and handed over
					// as strings.
					InvGameItem gameItem = RecreateItemFromBackPack(baseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_BaseItemID_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_Quality_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BackPackItem_ItemLevel_" + i);
					// The item is placed at position i in backPackU2; the saved index decides its
					// place.
					gameItem = backPackU2.Equip(i, gameItem);
				}
			}
		}
		// The u3 backpack uses the same count, quality, identifier and level key layout with the
		// u3 prefix.
		if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItemQuantity") > 0)
		{
			// The bound is re-evaluated each pass; a stored count of 1 runs the body once, for
			// index 0.
			for(int i = 0; i < PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItemQuantity"); i++)
			{
				// This index is skipped when its saved quality is exactly "Empty"; the comparison
				// is case-sensitive, so "empty" would not match.
				if(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_Quality_" + i) != "Empty")
				{
					// The u3 base item is looked up by the name stored for index i.
					InvBaseItem baseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_BaseItemID_" + i));
					// The identifier, quality and level key names for u3 index i are passed on
					// without reading their values here.
					InvGameItem gameItem = RecreateItemFromBackPack(baseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_BaseItemID_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_Quality_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BackPackItem_ItemLevel_" + i);
					// The item goes into backPackU3 at the saved index.
					gameItem = backPackU3.Equip(i, gameItem);
				}
			}
		}
		// The u4 backpack: skipped when "Slot N u4BackPackItemQuantity" is missing or not above 0.
		if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItemQuantity") > 0)
		{
			// The loop runs from 0 up to one below the stored u4 count, reading that count again
			// before each comparison.
			for(int i = 0; i < PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItemQuantity"); i++)
			{
				// An "Empty" quality at this index leaves that backPackU4 position as it was.
				if(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_Quality_" + i) != "Empty")
				{
					// The lookup is by the name string saved for this u4 index.
					InvBaseItem baseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_BaseItemID_" + i));
					// The key strings for u4 index i go to RecreateItemFromBackPack along with the
					// resolved base item.
					InvGameItem gameItem = RecreateItemFromBackPack(baseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_BaseItemID_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_Quality_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BackPackItem_ItemLevel_" + i);
					// Placed in backPackU4 at index i.
					gameItem = backPackU4.Equip(i, gameItem);
				}
			}
		}
		// The u5 backpack is the last of the six and is handled the same way as the others.
		if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItemQuantity") > 0)
		{
			// With a stored u5 count of 5, i runs 0 through 4, and the count key is read again
			// each time.
			for(int i = 0; i < PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItemQuantity"); i++)
			{
				// Saved gaps marked "Empty" are skipped here too, keeping later u5 items at their
				// saved indices.
				if(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_Quality_" + i) != "Empty")
				{
					// The u5 base item is resolved by the name saved under this index's BaseItemID
					// key.
					InvBaseItem baseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_BaseItemID_" + i));
					// Three u5 key names for index i are handed over together with the base item.
					InvGameItem gameItem = RecreateItemFromBackPack(baseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_BaseItemID_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_Quality_" + i, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BackPackItem_ItemLevel_" + i);
					// This is the last backpack placement; every backpack entry is placed before
					// any equipment slot below is touched.
					gameItem = backPackU5.Equip(i, gameItem);
				}
			}
		}
		// The u0 locals start as fresh InvBaseItem objects while the u1 to u5 locals start
		// unassigned. The lookups below assign every one of them before any null test reads it, so
		// only the lookup result decides whether a slot is filled.
		InvBaseItem u0AmuletSlotBaseItem = new InvBaseItem();
		InvBaseItem u0BootSlotBaseItem = new InvBaseItem();
		InvBaseItem u0BracerSlotBaseItem = new InvBaseItem();
		InvBaseItem u0HelmetSlotBaseItem = new InvBaseItem();
		InvBaseItem u0LegSlotBaseItem = new InvBaseItem();
		InvBaseItem u0RingSlotBaseItem = new InvBaseItem();
		InvBaseItem u0ShieldSlotBaseItem = new InvBaseItem();
		InvBaseItem u0ShoulderSlotBaseItem = new InvBaseItem();
		InvBaseItem u0TorsoSlotBaseItem = new InvBaseItem();
		InvBaseItem u0WeaponSlotBaseItem = new InvBaseItem();
		InvBaseItem u0TrinkitSlotBaseItem = new InvBaseItem();
		InvBaseItem u0BeltSlotBaseItem = new InvBaseItem();
		InvBaseItem u0CloakSlotBaseItem = new InvBaseItem();
		// Each of the six groups has the same thirteen slot kinds in the same order: Amulet, Boot,
		// Bracer, Helmet, Leg, Ring, Shield, Shoulder, Torso, Weapon, Trinkit, Belt and Cloak.
		// These names must stay in step with the key strings and slot fields used further down.
		InvBaseItem u1AmuletSlotBaseItem;
		InvBaseItem u1BootSlotBaseItem;
		InvBaseItem u1BracerSlotBaseItem;
		InvBaseItem u1HelmetSlotBaseItem;
		InvBaseItem u1LegSlotBaseItem;
		InvBaseItem u1RingSlotBaseItem;
		InvBaseItem u1ShieldSlotBaseItem;
		InvBaseItem u1ShoulderSlotBaseItem;
		InvBaseItem u1TorsoSlotBaseItem;
		InvBaseItem u1WeaponSlotBaseItem;
		InvBaseItem u1TrinkitSlotBaseItem;
		InvBaseItem u1BeltSlotBaseItem;
		InvBaseItem u1CloakSlotBaseItem;
		InvBaseItem u2AmuletSlotBaseItem;
		InvBaseItem u2BootSlotBaseItem;
		InvBaseItem u2BracerSlotBaseItem;
		InvBaseItem u2HelmetSlotBaseItem;
		InvBaseItem u2LegSlotBaseItem;
		InvBaseItem u2RingSlotBaseItem;
		InvBaseItem u2ShieldSlotBaseItem;
		InvBaseItem u2ShoulderSlotBaseItem;
		InvBaseItem u2TorsoSlotBaseItem;
		InvBaseItem u2WeaponSlotBaseItem;
		InvBaseItem u2TrinkitSlotBaseItem;
		InvBaseItem u2BeltSlotBaseItem;
		InvBaseItem u2CloakSlotBaseItem;
		InvBaseItem u3AmuletSlotBaseItem;
		InvBaseItem u3BootSlotBaseItem;
		InvBaseItem u3BracerSlotBaseItem;
		InvBaseItem u3HelmetSlotBaseItem;
		InvBaseItem u3LegSlotBaseItem;
		InvBaseItem u3RingSlotBaseItem;
		InvBaseItem u3ShieldSlotBaseItem;
		InvBaseItem u3ShoulderSlotBaseItem;
		InvBaseItem u3TorsoSlotBaseItem;
		InvBaseItem u3WeaponSlotBaseItem;
		InvBaseItem u3TrinkitSlotBaseItem;
		InvBaseItem u3BeltSlotBaseItem;
		InvBaseItem u3CloakSlotBaseItem;
		InvBaseItem u4AmuletSlotBaseItem;
		InvBaseItem u4BootSlotBaseItem;
		InvBaseItem u4BracerSlotBaseItem;
		InvBaseItem u4HelmetSlotBaseItem;
		InvBaseItem u4LegSlotBaseItem;
		InvBaseItem u4RingSlotBaseItem;
		InvBaseItem u4ShieldSlotBaseItem;
		InvBaseItem u4ShoulderSlotBaseItem;
		InvBaseItem u4TorsoSlotBaseItem;
		InvBaseItem u4WeaponSlotBaseItem;
		InvBaseItem u4TrinkitSlotBaseItem;
		InvBaseItem u4BeltSlotBaseItem;
		InvBaseItem u4CloakSlotBaseItem;
		InvBaseItem u5AmuletSlotBaseItem;
		InvBaseItem u5BootSlotBaseItem;
		InvBaseItem u5BracerSlotBaseItem;
		InvBaseItem u5HelmetSlotBaseItem;
		InvBaseItem u5LegSlotBaseItem;
		InvBaseItem u5RingSlotBaseItem;
		InvBaseItem u5ShieldSlotBaseItem;
		InvBaseItem u5ShoulderSlotBaseItem;
		InvBaseItem u5TorsoSlotBaseItem;
		InvBaseItem u5WeaponSlotBaseItem;
		InvBaseItem u5TrinkitSlotBaseItem;
		InvBaseItem u5BeltSlotBaseItem;
		InvBaseItem u5CloakSlotBaseItem;
		// All 78 lookups run before any slot is filled. Each one reads the string under a key such
		// as "Slot N u0AmuletSlotBaseItemID" and resolves it by name. A missing key gives
		// GetString's empty string, and whatever FindByName returns for it decides the null test
		// below.
		u0AmuletSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotBaseItemID"));
		u0BootSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotBaseItemID"));
		u0BracerSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotBaseItemID"));
		u0HelmetSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotBaseItemID"));
		u0LegSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotBaseItemID"));
		u0RingSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotBaseItemID"));
		u0ShieldSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotBaseItemID"));
		u0ShoulderSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotBaseItemID"));
		u0TorsoSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotBaseItemID"));
		u0WeaponSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotBaseItemID"));
		u0TrinkitSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotBaseItemID"));
		u0BeltSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotBaseItemID"));
		u0CloakSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotBaseItemID"));
		// The u1 group's thirteen lookups use the same key layout with the u1 prefix.
		u1AmuletSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotBaseItemID"));
		u1BootSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotBaseItemID"));
		u1BracerSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotBaseItemID"));
		u1HelmetSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotBaseItemID"));
		u1LegSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotBaseItemID"));
		u1RingSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotBaseItemID"));
		u1ShieldSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotBaseItemID"));
		u1ShoulderSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotBaseItemID"));
		u1TorsoSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotBaseItemID"));
		u1WeaponSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotBaseItemID"));
		u1TrinkitSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotBaseItemID"));
		u1BeltSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotBaseItemID"));
		u1CloakSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotBaseItemID"));
		// The u2 group's lookups, each keyed "Slot N u2" plus the slot kind plus "SlotBaseItemID".
		u2AmuletSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotBaseItemID"));
		u2BootSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotBaseItemID"));
		u2BracerSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotBaseItemID"));
		u2HelmetSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotBaseItemID"));
		u2LegSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotBaseItemID"));
		u2RingSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotBaseItemID"));
		u2ShieldSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotBaseItemID"));
		u2ShoulderSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotBaseItemID"));
		u2TorsoSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotBaseItemID"));
		u2WeaponSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotBaseItemID"));
		u2TrinkitSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotBaseItemID"));
		u2BeltSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotBaseItemID"));
		u2CloakSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotBaseItemID"));
		// The u3 group's lookups use the same thirteen slot kinds in the same order.
		u3AmuletSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotBaseItemID"));
		u3BootSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotBaseItemID"));
		u3BracerSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotBaseItemID"));
		u3HelmetSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotBaseItemID"));
		u3LegSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotBaseItemID"));
		u3RingSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotBaseItemID"));
		u3ShieldSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotBaseItemID"));
		u3ShoulderSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotBaseItemID"));
		u3TorsoSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotBaseItemID"));
		u3WeaponSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotBaseItemID"));
		u3TrinkitSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotBaseItemID"));
		u3BeltSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotBaseItemID"));
		u3CloakSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotBaseItemID"));
		// The u4 group's lookups; each key is built independently, so one missing key affects only
		// its own slot.
		u4AmuletSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotBaseItemID"));
		u4BootSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotBaseItemID"));
		u4BracerSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotBaseItemID"));
		u4HelmetSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotBaseItemID"));
		u4LegSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotBaseItemID"));
		u4RingSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotBaseItemID"));
		u4ShieldSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotBaseItemID"));
		u4ShoulderSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotBaseItemID"));
		u4TorsoSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotBaseItemID"));
		u4WeaponSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotBaseItemID"));
		u4TrinkitSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotBaseItemID"));
		u4BeltSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotBaseItemID"));
		u4CloakSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotBaseItemID"));
		// The u5 group's lookups complete the 78 before the filling phase begins.
		u5AmuletSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotBaseItemID"));
		u5BootSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotBaseItemID"));
		u5BracerSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotBaseItemID"));
		u5HelmetSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotBaseItemID"));
		u5LegSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotBaseItemID"));
		u5RingSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotBaseItemID"));
		u5ShieldSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotBaseItemID"));
		u5ShoulderSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotBaseItemID"));
		u5TorsoSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotBaseItemID"));
		u5WeaponSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotBaseItemID"));
		u5TrinkitSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotBaseItemID"));
		u5BeltSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotBaseItemID"));
		u5CloakSlotBaseItem = InvDatabase.FindByName(PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotBaseItemID"));
		// A slot is filled only when its lookup found a base item. On null, the slot's gameItem
		// and hasItem are left exactly as they were, not cleared.
		if(u0AmuletSlotBaseItem != null)
		{
			// RecreateItem receives the base item, the three key names for identifier, quality and
			// item level, and the slot itself, and its result becomes the slot's gameItem. With
			// ActiveSlot 1, the quality key passed here is "Slot 1 u0AmuletSlotQuality".
			u0AmuletSlot.gameItem = RecreateItem(u0AmuletSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0AmuletSlotItemLevel", u0AmuletSlot);
			// hasItem is set after the assignment, for every u0 slot that was filled in this
			// method.
			u0AmuletSlot.hasItem = true;
		}
		// Boot slot: filled only when "Slot N u0BootSlotBaseItemID" resolved to a base item, and
		// then flagged with hasItem.
		if(u0BootSlotBaseItem != null)
		{
			u0BootSlot.gameItem = RecreateItem(u0BootSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BootSlotItemLevel", u0BootSlot);
			u0BootSlot.hasItem = true;
		}
		// Bracer slot: the same resolve, recreate and flag sequence, using the u0Bracer keys.
		if(u0BracerSlotBaseItem != null)
		{
			u0BracerSlot.gameItem = RecreateItem(u0BracerSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BracerSlotItemLevel", u0BracerSlot);
			u0BracerSlot.hasItem = true;
		}
		// Helmet slot: its quality and level come through the "u0HelmetSlotQuality" and
		// "u0HelmetSlotItemLevel" key names.
		if(u0HelmetSlotBaseItem != null)
		{
			u0HelmetSlot.gameItem = RecreateItem(u0HelmetSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0HelmetSlotItemLevel", u0HelmetSlot);
			u0HelmetSlot.hasItem = true;
		}
		// Leg slot: left untouched when its stored identifier does not resolve.
		if(u0LegSlotBaseItem != null)
		{
			u0LegSlot.gameItem = RecreateItem(u0LegSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0LegSlotItemLevel", u0LegSlot);
			u0LegSlot.hasItem = true;
		}
		// Ring slot: a single ring key set per group, named u0RingSlot.
		if(u0RingSlotBaseItem != null)
		{
			u0RingSlot.gameItem = RecreateItem(u0RingSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0RingSlotItemLevel", u0RingSlot);
			u0RingSlot.hasItem = true;
		}
		// Shield slot follows the same rule: a non-null lookup leads to recreate and then hasItem.
		if(u0ShieldSlotBaseItem != null)
		{
			u0ShieldSlot.gameItem = RecreateItem(u0ShieldSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShieldSlotItemLevel", u0ShieldSlot);
			u0ShieldSlot.hasItem = true;
		}
		// Shoulder slot, keyed by the u0Shoulder names.
		if(u0ShoulderSlotBaseItem != null)
		{
			u0ShoulderSlot.gameItem = RecreateItem(u0ShoulderSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0ShoulderSlotItemLevel", u0ShoulderSlot);
			u0ShoulderSlot.hasItem = true;
		}
		// Torso slot; the slot object is passed to RecreateItem as well as receiving its result.
		if(u0TorsoSlotBaseItem != null)
		{
			u0TorsoSlot.gameItem = RecreateItem(u0TorsoSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TorsoSlotItemLevel", u0TorsoSlot);
			u0TorsoSlot.hasItem = true;
		}
		// Weapon slot, filled under the same null rule as the other u0 slots.
		if(u0WeaponSlotBaseItem != null)
		{
			u0WeaponSlot.gameItem = RecreateItem(u0WeaponSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0WeaponSlotItemLevel", u0WeaponSlot);
			u0WeaponSlot.hasItem = true;
		}
		// The keys use "Trinkit" as written. PlayerPrefs keys must match exactly, so changing the
		// spelling in these strings would stop saved values from being found.
		if(u0TrinkitSlotBaseItem != null)
		{
			u0TrinkitSlot.gameItem = RecreateItem(u0TrinkitSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0TrinkitSlotItemLevel", u0TrinkitSlot);
			u0TrinkitSlot.hasItem = true;
		}
		// Belt slot, keyed by the u0Belt names.
		if(u0BeltSlotBaseItem != null)
		{
			u0BeltSlot.gameItem = RecreateItem(u0BeltSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0BeltSlotItemLevel", u0BeltSlot);
			u0BeltSlot.hasItem = true;
		}
		// Cloak is the last of the u0 slots; it is the thirteenth in the shared order.
		if(u0CloakSlotBaseItem != null)
		{
			u0CloakSlot.gameItem = RecreateItem(u0CloakSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u0CloakSlotItemLevel", u0CloakSlot);
			u0CloakSlot.hasItem = true;
		}
		// From the u1 group onward the blocks assign gameItem only. No u1 to u5 block in this
		// method sets hasItem, so that flag keeps whatever value it had before the call.
		if(u1AmuletSlotBaseItem != null)
		{
			// As for u0, RecreateItem gets the key names and the slot; with ActiveSlot 0 the
			// identifier key here is "Slot 0 u1AmuletSlotBaseItemID".
			u1AmuletSlot.gameItem = RecreateItem(u1AmuletSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1AmuletSlotItemLevel", u1AmuletSlot);
		}
		if(u1BootSlotBaseItem != null)
		{
			u1BootSlot.gameItem = RecreateItem(u1BootSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BootSlotItemLevel", u1BootSlot);
		}
		if(u1BracerSlotBaseItem != null)
		{
			u1BracerSlot.gameItem = RecreateItem(u1BracerSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BracerSlotItemLevel", u1BracerSlot);
		}
		if(u1HelmetSlotBaseItem != null)
		{
			// The u1 helmet is recreated from its own three u1 keys; the u0 helmet does not
			// influence it.
			u1HelmetSlot.gameItem = RecreateItem(u1HelmetSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1HelmetSlotItemLevel", u1HelmetSlot);
		}
		if(u1LegSlotBaseItem != null)
		{
			u1LegSlot.gameItem = RecreateItem(u1LegSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1LegSlotItemLevel", u1LegSlot);
		}
		if(u1RingSlotBaseItem != null)
		{
			u1RingSlot.gameItem = RecreateItem(u1RingSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1RingSlotItemLevel", u1RingSlot);
		}
		if(u1ShieldSlotBaseItem != null)
		{
			u1ShieldSlot.gameItem = RecreateItem(u1ShieldSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShieldSlotItemLevel", u1ShieldSlot);
		}
		if(u1ShoulderSlotBaseItem != null)
		{
			u1ShoulderSlot.gameItem = RecreateItem(u1ShoulderSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1ShoulderSlotItemLevel", u1ShoulderSlot);
		}
		if(u1TorsoSlotBaseItem != null)
		{
			u1TorsoSlot.gameItem = RecreateItem(u1TorsoSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TorsoSlotItemLevel", u1TorsoSlot);
		}
		if(u1WeaponSlotBaseItem != null)
		{
			// The u1 weapon slot receives the recreated item whenever its lookup succeeded.
			u1WeaponSlot.gameItem = RecreateItem(u1WeaponSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1WeaponSlotItemLevel", u1WeaponSlot);
		}
		if(u1TrinkitSlotBaseItem != null)
		{
			u1TrinkitSlot.gameItem = RecreateItem(u1TrinkitSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1TrinkitSlotItemLevel", u1TrinkitSlot);
		}
		if(u1BeltSlotBaseItem != null)
		{
			u1BeltSlot.gameItem = RecreateItem(u1BeltSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1BeltSlotItemLevel", u1BeltSlot);
		}
		if(u1CloakSlotBaseItem != null)
		{
			u1CloakSlot.gameItem = RecreateItem(u1CloakSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u1CloakSlotItemLevel", u1CloakSlot);
		}
		// The u2 group repeats the thirteen null-checked assignments with the u2 prefix.
		if(u2AmuletSlotBaseItem != null)
		{
			// The u2 amulet slot is recreated from the "Slot N u2AmuletSlot" keys and passed in as
			// the target slot.
			u2AmuletSlot.gameItem = RecreateItem(u2AmuletSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2AmuletSlotItemLevel", u2AmuletSlot);
		}
		if(u2BootSlotBaseItem != null)
		{
			u2BootSlot.gameItem = RecreateItem(u2BootSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BootSlotItemLevel", u2BootSlot);
		}
		if(u2BracerSlotBaseItem != null)
		{
			u2BracerSlot.gameItem = RecreateItem(u2BracerSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BracerSlotItemLevel", u2BracerSlot);
		}
		if(u2HelmetSlotBaseItem != null)
		{
			u2HelmetSlot.gameItem = RecreateItem(u2HelmetSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2HelmetSlotItemLevel", u2HelmetSlot);
		}
		if(u2LegSlotBaseItem != null)
		{
			u2LegSlot.gameItem = RecreateItem(u2LegSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2LegSlotItemLevel", u2LegSlot);
		}
		if(u2RingSlotBaseItem != null)
		{
			u2RingSlot.gameItem = RecreateItem(u2RingSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2RingSlotItemLevel", u2RingSlot);
		}
		if(u2ShieldSlotBaseItem != null)
		{
			u2ShieldSlot.gameItem = RecreateItem(u2ShieldSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShieldSlotItemLevel", u2ShieldSlot);
		}
		if(u2ShoulderSlotBaseItem != null)
		{
			u2ShoulderSlot.gameItem = RecreateItem(u2ShoulderSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2ShoulderSlotItemLevel", u2ShoulderSlot);
		}
		if(u2TorsoSlotBaseItem != null)
		{
			// The u2 torso slot; a null lookup leaves its previous gameItem in place.
			u2TorsoSlot.gameItem = RecreateItem(u2TorsoSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TorsoSlotItemLevel", u2TorsoSlot);
		}
		if(u2WeaponSlotBaseItem != null)
		{
			u2WeaponSlot.gameItem = RecreateItem(u2WeaponSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2WeaponSlotItemLevel", u2WeaponSlot);
		}
		if(u2TrinkitSlotBaseItem != null)
		{
			u2TrinkitSlot.gameItem = RecreateItem(u2TrinkitSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2TrinkitSlotItemLevel", u2TrinkitSlot);
		}
		if(u2BeltSlotBaseItem != null)
		{
			u2BeltSlot.gameItem = RecreateItem(u2BeltSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2BeltSlotItemLevel", u2BeltSlot);
		}
		if(u2CloakSlotBaseItem != null)
		{
			u2CloakSlot.gameItem = RecreateItem(u2CloakSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u2CloakSlotItemLevel", u2CloakSlot);
		}
		// The u3 group: each slot is filled independently, so a failed lookup in one does not stop
		// the others.
		if(u3AmuletSlotBaseItem != null)
		{
			// The u3 amulet is recreated from the three u3AmuletSlot key names.
			u3AmuletSlot.gameItem = RecreateItem(u3AmuletSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3AmuletSlotItemLevel", u3AmuletSlot);
		}
		if(u3BootSlotBaseItem != null)
		{
			u3BootSlot.gameItem = RecreateItem(u3BootSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BootSlotItemLevel", u3BootSlot);
		}
		if(u3BracerSlotBaseItem != null)
		{
			u3BracerSlot.gameItem = RecreateItem(u3BracerSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BracerSlotItemLevel", u3BracerSlot);
		}
		if(u3HelmetSlotBaseItem != null)
		{
			u3HelmetSlot.gameItem = RecreateItem(u3HelmetSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3HelmetSlotItemLevel", u3HelmetSlot);
		}
		if(u3LegSlotBaseItem != null)
		{
			u3LegSlot.gameItem = RecreateItem(u3LegSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3LegSlotItemLevel", u3LegSlot);
		}
		if(u3RingSlotBaseItem != null)
		{
			u3RingSlot.gameItem = RecreateItem(u3RingSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3RingSlotItemLevel", u3RingSlot);
		}
		if(u3ShieldSlotBaseItem != null)
		{
			u3ShieldSlot.gameItem = RecreateItem(u3ShieldSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShieldSlotItemLevel", u3ShieldSlot);
		}
		if(u3ShoulderSlotBaseItem != null)
		{
			u3ShoulderSlot.gameItem = RecreateItem(u3ShoulderSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3ShoulderSlotItemLevel", u3ShoulderSlot);
		}
		if(u3TorsoSlotBaseItem != null)
		{
			u3TorsoSlot.gameItem = RecreateItem(u3TorsoSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TorsoSlotItemLevel", u3TorsoSlot);
		}
		if(u3WeaponSlotBaseItem != null)
		{
			// The u3 weapon slot's quality key is "Slot N u3WeaponSlotQuality".
			u3WeaponSlot.gameItem = RecreateItem(u3WeaponSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3WeaponSlotItemLevel", u3WeaponSlot);
		}
		if(u3TrinkitSlotBaseItem != null)
		{
			u3TrinkitSlot.gameItem = RecreateItem(u3TrinkitSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3TrinkitSlotItemLevel", u3TrinkitSlot);
		}
		if(u3BeltSlotBaseItem != null)
		{
			u3BeltSlot.gameItem = RecreateItem(u3BeltSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3BeltSlotItemLevel", u3BeltSlot);
		}
		if(u3CloakSlotBaseItem != null)
		{
			u3CloakSlot.gameItem = RecreateItem(u3CloakSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u3CloakSlotItemLevel", u3CloakSlot);
		}
		// The u4 group uses the same order and rule as the earlier groups.
		if(u4AmuletSlotBaseItem != null)
		{
			// The u4 amulet slot; RecreateItem receives the slot as its last argument.
			u4AmuletSlot.gameItem = RecreateItem(u4AmuletSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4AmuletSlotItemLevel", u4AmuletSlot);
		}
		if(u4BootSlotBaseItem != null)
		{
			u4BootSlot.gameItem = RecreateItem(u4BootSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BootSlotItemLevel", u4BootSlot);
		}
		if(u4BracerSlotBaseItem != null)
		{
			u4BracerSlot.gameItem = RecreateItem(u4BracerSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BracerSlotItemLevel", u4BracerSlot);
		}
		if(u4HelmetSlotBaseItem != null)
		{
			u4HelmetSlot.gameItem = RecreateItem(u4HelmetSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4HelmetSlotItemLevel", u4HelmetSlot);
		}
		if(u4LegSlotBaseItem != null)
		{
			u4LegSlot.gameItem = RecreateItem(u4LegSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4LegSlotItemLevel", u4LegSlot);
		}
		if(u4RingSlotBaseItem != null)
		{
			u4RingSlot.gameItem = RecreateItem(u4RingSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4RingSlotItemLevel", u4RingSlot);
		}
		if(u4ShieldSlotBaseItem != null)
		{
			u4ShieldSlot.gameItem = RecreateItem(u4ShieldSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShieldSlotItemLevel", u4ShieldSlot);
		}
		if(u4ShoulderSlotBaseItem != null)
		{
			u4ShoulderSlot.gameItem = RecreateItem(u4ShoulderSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4ShoulderSlotItemLevel", u4ShoulderSlot);
		}
		if(u4TorsoSlotBaseItem != null)
		{
			u4TorsoSlot.gameItem = RecreateItem(u4TorsoSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TorsoSlotItemLevel", u4TorsoSlot);
		}
		if(u4WeaponSlotBaseItem != null)
		{
			// The u4 weapon slot, filled only on a successful name lookup.
			u4WeaponSlot.gameItem = RecreateItem(u4WeaponSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4WeaponSlotItemLevel", u4WeaponSlot);
		}
		if(u4TrinkitSlotBaseItem != null)
		{
			u4TrinkitSlot.gameItem = RecreateItem(u4TrinkitSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4TrinkitSlotItemLevel", u4TrinkitSlot);
		}
		if(u4BeltSlotBaseItem != null)
		{
			u4BeltSlot.gameItem = RecreateItem(u4BeltSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4BeltSlotItemLevel", u4BeltSlot);
		}
		if(u4CloakSlotBaseItem != null)
		{
			u4CloakSlot.gameItem = RecreateItem(u4CloakSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u4CloakSlotItemLevel", u4CloakSlot);
		}
		// The u5 group is the last of the six equipment groups.
		if(u5AmuletSlotBaseItem != null)
		{
			// The u5 amulet is recreated from the u5AmuletSlot key names.
			u5AmuletSlot.gameItem = RecreateItem(u5AmuletSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5AmuletSlotItemLevel", u5AmuletSlot);
		}
		if(u5BootSlotBaseItem != null)
		{
			u5BootSlot.gameItem = RecreateItem(u5BootSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BootSlotItemLevel", u5BootSlot);
		}
		if(u5BracerSlotBaseItem != null)
		{
			u5BracerSlot.gameItem = RecreateItem(u5BracerSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BracerSlotItemLevel", u5BracerSlot);
		}
		if(u5HelmetSlotBaseItem != null)
		{
			u5HelmetSlot.gameItem = RecreateItem(u5HelmetSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5HelmetSlotItemLevel", u5HelmetSlot);
		}
		if(u5LegSlotBaseItem != null)
		{
			u5LegSlot.gameItem = RecreateItem(u5LegSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5LegSlotItemLevel", u5LegSlot);
		}
		if(u5RingSlotBaseItem != null)
		{
			u5RingSlot.gameItem = RecreateItem(u5RingSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5RingSlotItemLevel", u5RingSlot);
		}
		if(u5ShieldSlotBaseItem != null)
		{
			u5ShieldSlot.gameItem = RecreateItem(u5ShieldSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShieldSlotItemLevel", u5ShieldSlot);
		}
		if(u5ShoulderSlotBaseItem != null)
		{
			u5ShoulderSlot.gameItem = RecreateItem(u5ShoulderSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5ShoulderSlotItemLevel", u5ShoulderSlot);
		}
		if(u5TorsoSlotBaseItem != null)
		{
			u5TorsoSlot.gameItem = RecreateItem(u5TorsoSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TorsoSlotItemLevel", u5TorsoSlot);
		}
		if(u5WeaponSlotBaseItem != null)
		{
			// The u5 weapon slot; with ActiveSlot 4, its level key is "Slot 4
			// u5WeaponSlotItemLevel".
			u5WeaponSlot.gameItem = RecreateItem(u5WeaponSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5WeaponSlotItemLevel", u5WeaponSlot);
		}
		if(u5TrinkitSlotBaseItem != null)
		{
			u5TrinkitSlot.gameItem = RecreateItem(u5TrinkitSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5TrinkitSlotItemLevel", u5TrinkitSlot);
		}
		if(u5BeltSlotBaseItem != null)
		{
			u5BeltSlot.gameItem = RecreateItem(u5BeltSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5BeltSlotItemLevel", u5BeltSlot);
		}
		// The u5 cloak is the last slot and ends the load; nothing runs after it.
		if(u5CloakSlotBaseItem != null)
		{
			// The final assignment; as with the other u1 to u5 slots, only gameItem is written
			// here.
			u5CloakSlot.gameItem = RecreateItem(u5CloakSlotBaseItem, "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotBaseItemID", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotQuality", "Slot " + PlayerPrefs.GetInt("ActiveSlot") + " u5CloakSlotItemLevel", u5CloakSlot);
		}
	}
}
