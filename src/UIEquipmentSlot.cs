using UnityEngine;

/// <summary>
/// One worn-item place of one unit (owningUnitNum): shows what its InvEquipment holds for `slot`
/// and takes only items made for that slot. When the player puts an item in or takes it out, the
/// unit's stats change through InventoryManager, for the slots its bulk equip covers
/// (equipSlots) and units in the party; loading (setting gameItem, equipment.Equip) changes none.
/// </summary>
public class UIEquipmentSlot : UIItemSlot {

	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Lit by InventoryManager.ShowEquipableSlot while an item that fits here is held.
	/// </summary>
	public GameObject highlight;

	public bool hasItem;

	void Awake () {
		if (equipment == null) equipment = GetComponent<InvEquipment>();
		if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();
	}

	public override InvGameItem gameItem {
		get { return equipment != null ? equipment.GetItem(slot) : null; }
		set {
			if (equipment != null) equipment.Replace(slot, value);
		}
	}

	protected override InvGameItem Replace (InvGameItem item) {
		if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem prev = equipment.Replace(slot, item);

		InventoryManager im = manager;
		if (im != null && im.equipSlots.Contains(this) && owningUnitNum < im.p1Units.Count && im.p1Units[owningUnitNum] != null) {
			if (item != null && prev != null) im.ReplacePlayerEquipment(item, prev, owningUnitNum);
			else if (item != null) im.EquipPlayerEquipment(item, owningUnitNum);
			else if (prev != null) im.UnequipPlayerEquipment(prev, owningUnitNum);
			im.UpdateUnitStats();
		}
		return prev;
	}
}
