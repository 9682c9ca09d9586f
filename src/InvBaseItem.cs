using System.Collections.Generic;

/// <summary>
/// One item definition from the item data file (InvDatabase.json): what every copy of that item
/// shares. The copies the player owns are InvGameItems, which add a quality and a level.
/// </summary>
[System.Serializable]
public class InvBaseItem {

	/// <summary>
	/// Where an item is worn. Each unit has one equipment slot of each kind but None. The name is
	/// shown in the item tooltip ("Level 12 Weapon").
	/// </summary>
	public enum Slot {
		None,
		Weapon,
		Shield,
		Helmet,
		Shoulder,
		Torso,
		Bracer,
		Belt,
		Leg,
		Boot,
		Cloak,
		Amulet,
		Ring,
		Trinket,
	}

	/// <summary>
	/// Position in its database's item list, set when the data file is loaded. Together with the
	/// database's id it makes the id InvDatabase.FindByID takes.
	/// </summary>
	public int id16;

	/// <summary>
	/// Unique name. Saves store it (under the "...BaseItemID" keys) and InvDatabase.FindByName
	/// finds the item by it, so renaming an item in the data file loses it from old saves.
	/// </summary>
	public string name;

	public string description;

	public Slot slot = Slot.None;

	/// <summary>
	/// Range of levels a copy is made at. Vendors roll from min+5 up to max, so the data file
	/// keeps max at least 35 above min.
	/// </summary>
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>
	/// Stats of a Sturdy copy at level 0; InvGameItem.CalculateStats scales them.
	/// </summary>
	public List<InvStat> stats = new List<InvStat>();

	/// <summary>
	/// Sprite shown in item slots and in the tooltip.
	/// </summary>
	public string iconName;
}
