using UnityEngine;

/// <summary>
/// What one unit wears: one item per InvBaseItem.Slot. The unit's UIEquipmentSlots show and change
/// it, so one InvEquipment serves all slots of one unit (a slot without one gets its own).
/// Nothing here touches the unit's stats: InventoryManager adds and removes those.
/// </summary>
public class InvEquipment : MonoBehaviour {

	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	public InvGameItem GetItem (InvBaseItem.Slot slot) {
		return mItems[(int)slot];
	}

	/// <summary>
	/// Puts the item (null to empty it) in the slot and returns the item that was there.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item) {
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;
		return prev;
	}

	/// <summary>
	/// Puts the item in the slot its base item names, replacing what was there, and returns the
	/// item now worn there: the item itself, or null when it has no base item. The loaders store
	/// the result as the slot's gameItem.
	/// </summary>
	public InvGameItem Equip (InvGameItem item) {
		if (item == null || item.baseItem == null) return null;
		Replace(item.baseItem.slot, item);
		return item;
	}
}
