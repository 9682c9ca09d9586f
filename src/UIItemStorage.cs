using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A backpack or vendor pack: items by position, with null for an empty place. Saves store every
/// position, empty ones too (InventoryManager.SaveInventoryOnExit), and loads put each item back
/// at its position.
/// </summary>
public class UIItemStorage : MonoBehaviour {

	/// <summary>
	/// Places the pack starts with. Placing an item further on adds places.
	/// </summary>
	public int maxItemCount = 15;

	public List<InvGameItem> items = new List<InvGameItem>();

	void Awake () {
		while (items.Count < maxItemCount) items.Add(null);
	}

	/// <summary>
	/// The item at this position, or null.
	/// </summary>
	public InvGameItem GetItem (int slot) {
		return (slot >= 0 && slot < items.Count) ? items[slot] : null;
	}

	/// <summary>
	/// Puts the item (null to empty the place) at this position and returns the item that was
	/// there. A negative position takes nothing: the item itself is returned.
	/// </summary>
	public InvGameItem Equip (int slot, InvGameItem item) {
		if (slot < 0) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}
