using UnityEngine;

/// <summary>
/// One place of a backpack or vendor pack: position `slot` of `storage`.
/// </summary>
public class UIStorageSlot : UIItemSlot {

	public UIItemStorage storage;
	public int slot;

	public override InvGameItem gameItem {
		get { return storage != null ? storage.GetItem(slot) : null; }
		set { if (storage != null) storage.Equip(slot, value); }
	}

	protected override InvGameItem Replace (InvGameItem item) {
		return storage != null ? storage.Equip(slot, item) : item;
	}

	// One of the three packs the vendor screen (ShopManager) sells from.
	protected override bool isVendor {
		get {
			ShopManager shop = FindObjectOfType<ShopManager>();
			return shop != null && storage != null && (storage == shop.vendorBackPack || storage == shop.vendorBackPackCheap || storage == shop.vendorBackPackPrem);
		}
	}
}
