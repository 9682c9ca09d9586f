using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An item the player owns: a base item from the database made at some quality and level. Its
/// stats are the base item's stats scaled by both.
/// </summary>
[System.Serializable]
public class InvGameItem {

	/// <summary>
	/// Rising in value (InventoryManager.CalculateValue prices them 5 to 450 in this order). The
	/// numbers are what the random rolls cast to: rewards roll 2 to 12 (never Cursed), the cheap
	/// vendor pack 3 to 7, the regular one 6 to 8, the premium one 8 to 12. 0 is no quality at
	/// all. Saves store the name.
	/// </summary>
	public enum Quality {
		Cursed = 1,
		Broken,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Enhanced,
		Superior,
		Optimized,
		Epic,
		Legendary,
	}

	// Stat scale per quality, indexed by the enum's number. Cursed items turn their stats
	// around and Broken ones give nothing.
	static float[] mQualityScale = { 0f, -0.5f, 0f, 0.5f, 0.75f, 1f, 1.1f, 1.2f, 1.35f, 1.5f, 1.65f, 1.8f, 2f };

	/// <summary>
	/// The id the item was made with, as the callers pass it: the base item's position in the
	/// database list (id16).
	/// </summary>
	public int baseItemID;

	public InvBaseItem baseItem;

	/// <summary>
	/// Worn is what a saved quality that is not recognised loads as.
	/// </summary>
	public Quality quality = Quality.Worn;

	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi) {
		baseItemID = id;
		baseItem = bi;
	}

	/// <summary>
	/// The quality followed by the base item's name, e.g. "Superior Pulse Rifle".
	/// </summary>
	public string name {
		get {
			if (baseItem == null) return null;
			return quality.ToString() + " " + baseItem.name;
		}
	}

	/// <summary>
	/// Factor the base stats are multiplied by: the quality's scale, raised by 1% per item level
	/// (level 50 gives half again as much).
	/// </summary>
	public float statMultiplier {
		get {
			int q = (int)quality;
			float scale = (q >= 0 && q < mQualityScale.Length) ? mQualityScale[q] : 1f;
			return scale * (1f + Mathf.Max(0, itemLevel) * 0.01f);
		}
	}

	/// <summary>
	/// Colour the item's name is written in: grey for poor items, white for common ones, then
	/// green, blue, purple and orange as the quality rises; red for Cursed.
	/// </summary>
	public Color color {
		get {
			switch (quality) {
				case Quality.Cursed: return new Color(1f, 0.2f, 0.2f);
				case Quality.Broken:
				case Quality.Damaged: return new Color(0.6f, 0.6f, 0.6f);
				case Quality.Worn:
				case Quality.Sturdy: return Color.white;
				case Quality.Polished:
				case Quality.Improved: return new Color(0.4f, 1f, 0.4f);
				case Quality.Enhanced:
				case Quality.Superior: return new Color(0.4f, 0.6f, 1f);
				case Quality.Optimized:
				case Quality.Epic: return new Color(0.8f, 0.4f, 1f);
			}
			return new Color(1f, 0.6f, 0.1f);
		}
	}

	/// <summary>
	/// A new list of the item's stats: each base stat times statMultiplier, rounded. Weapons list
	/// their damage first, everything else its damage reduction (InvStat's comparers). The same
	/// item always gives the same stats, so equipping and unequipping cancel out.
	/// </summary>
	public List<InvStat> CalculateStats () {
		List<InvStat> stats = new List<InvStat>();
		if (baseItem == null) return stats;

		float mult = statMultiplier;
		foreach (InvStat bs in baseItem.stats) {
			InvStat stat = new InvStat();
			stat.id = bs.id;
			stat.modifier = bs.modifier;
			stat.amount = Mathf.RoundToInt(bs.amount * mult);
			stats.Add(stat);
		}

		if (baseItem.slot == InvBaseItem.Slot.Weapon) stats.Sort(InvStat.CompareWeapon);
		else stats.Sort(InvStat.CompareArmor);
		return stats;
	}
}
