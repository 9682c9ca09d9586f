using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attach this script to a button to randomly equip a random weapon.
/// Assumes the 0th inventory is using items of type Weapon (see inventory config).
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipBackpack : MonoBehaviour {

	public UIItemStorage backPack;

	void OnClick () {
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 13;
		// Random.Range with int arguments excludes the upper bound, so index stays within items.
		int index = Random.Range(0, items.Count);	
		InvBaseItem bi = items[index];

		InvGameItem item = new InvGameItem(index, bi);
		// The quality cast ranges from 2 to 12, because maxQuality 13 is exclusive.
		item.quality = (InvGameItem.Quality)Random.Range(2, maxQuality);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		// The item always goes into backpack slot 1.
		backPack.Equip(1, item);
	}
}
