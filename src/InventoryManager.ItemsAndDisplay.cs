/*
 * Rebuilds saved items from PlayerPrefs, prices them, and fills the inventory screen's panels: six
 * units' stat labels, an item tooltip and equip-slot highlights. The two rebuild methods read a
 * quality name and a level from PlayerPrefs keys passed in by the caller. One returns the loose
 * item, and the other hands it straight to an equipment slot. CalculateValue turns quality, level
 * and stat signs into a credit price, which UpdateInfoBox shows at the foot of its tooltip.
 * ShowEquipableSlot and HideSlotHighlights share the equipSlots list and the six per-unit markers
 * on UINGUI.instance, so anything a show lights is undone by the hide or by the next show.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class InventoryManager : MonoBehaviour {	
	
	


    /// <summary>
    /// Builds a fresh item from the base item's id16 and the base item itself, then overwrites its
    /// quality and level from PlayerPrefs; nothing is written back. The quality and level keys must
    /// match the ones used when the item was saved, or the item comes back as Worn at level 0, the
    /// default PlayerPrefs.GetInt returns for a missing key.
    /// </summary>
    public InvGameItem RecreateItemFromBackPack(InvBaseItem invItem, string ppKeyBaseID, string ppKeyQuality, string ppKeyLevel)
    {
        InvGameItem createdItem = new InvGameItem(invItem.id16, invItem);
        // Set the new items quality based on the PlayerPrefs
        string ItemQualityStr = PlayerPrefs.GetString(ppKeyQuality);

        // Names are compared exactly and case-sensitively, so "epic" or a missing key both fall to
        // the final else and give Worn. Worn has no string test of its own and is reached the same
        // way.
        if (ItemQualityStr == "Broken") createdItem.quality = InvGameItem.Quality.Broken;
        else if (ItemQualityStr == "Optimized") createdItem.quality = InvGameItem.Quality.Optimized;
        else if (ItemQualityStr == "Cursed") createdItem.quality = InvGameItem.Quality.Cursed;
        else if (ItemQualityStr == "Damaged") createdItem.quality = InvGameItem.Quality.Damaged;
        else if (ItemQualityStr == "Enhanced") createdItem.quality = InvGameItem.Quality.Enhanced;
        else if (ItemQualityStr == "Epic") createdItem.quality = InvGameItem.Quality.Epic;
        else if (ItemQualityStr == "Improved") createdItem.quality = InvGameItem.Quality.Improved;
        else if (ItemQualityStr == "Legendary") createdItem.quality = InvGameItem.Quality.Legendary;
        else if (ItemQualityStr == "Polished") createdItem.quality = InvGameItem.Quality.Polished;
        else if (ItemQualityStr == "Sturdy") createdItem.quality = InvGameItem.Quality.Sturdy;
        else if (ItemQualityStr == "Superior") createdItem.quality = InvGameItem.Quality.Superior;
        else createdItem.quality = InvGameItem.Quality.Worn;

        // Set the new items level based on the PlayerPrefs
        createdItem.itemLevel = PlayerPrefs.GetInt(ppKeyLevel);

        // return the new item
        return createdItem;

    } // end RecreateItemFromBackPack()


    /// <summary>
    /// Does the same rebuild as RecreateItemFromBackPack, but passes the item to the slot's
    /// equipment through Equip and returns what Equip returns rather than the created item itself.
    /// equipSlot and its equipment must be non-null, or the call throws after the item has been
    /// built.
    /// </summary>
    public InvGameItem RecreateItem(InvBaseItem invItem, string ppKeyBaseID, string ppKeyQuality, string ppKeyLevel, UIEquipmentSlot equipSlot)
    {
        InvGameItem createdItem = new InvGameItem(invItem.id16, invItem);
        // Set the new items quality based on the PlayerPrefs
        string ItemQualityStr = PlayerPrefs.GetString(ppKeyQuality);

        // This chain has to stay in step with the one in RecreateItemFromBackPack. A quality added
        // to only one of them would reload as Worn on the other path.
        if (ItemQualityStr == "Broken") createdItem.quality = InvGameItem.Quality.Broken;
        else if (ItemQualityStr == "Optimized") createdItem.quality = InvGameItem.Quality.Optimized;
        else if (ItemQualityStr == "Cursed") createdItem.quality = InvGameItem.Quality.Cursed;
        else if (ItemQualityStr == "Damaged") createdItem.quality = InvGameItem.Quality.Damaged;
        else if (ItemQualityStr == "Enhanced") createdItem.quality = InvGameItem.Quality.Enhanced;
        else if (ItemQualityStr == "Epic") createdItem.quality = InvGameItem.Quality.Epic;
        else if (ItemQualityStr == "Improved") createdItem.quality = InvGameItem.Quality.Improved;
        else if (ItemQualityStr == "Legendary") createdItem.quality = InvGameItem.Quality.Legendary;
        else if (ItemQualityStr == "Polished") createdItem.quality = InvGameItem.Quality.Polished;
        else if (ItemQualityStr == "Sturdy") createdItem.quality = InvGameItem.Quality.Sturdy;
        else if (ItemQualityStr == "Superior") createdItem.quality = InvGameItem.Quality.Superior;
        else createdItem.quality = InvGameItem.Quality.Worn;

        // Set the new items level based on the PlayerPrefs
        createdItem.itemLevel = PlayerPrefs.GetInt(ppKeyLevel);

        // return the new item
        return equipSlot.equipment.Equip(createdItem);

    } // end RecreateItem()



    /// <summary>
    /// Prices an item in credits from its quality, its level and the signs of its computed stats;
    /// UpdateInfoBox shows the result as the last line of the tooltip.
    /// </summary>
    public int CalculateValue(InvGameItem mItem)
    {
        // Stays 0 if the quality matches none of the tests below, which makes the final price 0
        // whatever the level or stats. Only one test can match, because quality holds a single
        // value, and the base prices climb from Cursed 5 to Legendary 450.
        int itemVal = 0;

        // Set the value of the item based on it's quality
        if (mItem.quality == InvGameItem.Quality.Cursed) itemVal += 5;
        if (mItem.quality == InvGameItem.Quality.Broken) itemVal += 10;
        if (mItem.quality == InvGameItem.Quality.Damaged) itemVal += 25;
        if (mItem.quality == InvGameItem.Quality.Worn) itemVal += 50;
        if (mItem.quality == InvGameItem.Quality.Sturdy) itemVal += 100;
        if (mItem.quality == InvGameItem.Quality.Polished) itemVal += 150;
        if (mItem.quality == InvGameItem.Quality.Improved) itemVal += 200;
        if (mItem.quality == InvGameItem.Quality.Enhanced) itemVal += 250;
        if (mItem.quality == InvGameItem.Quality.Superior) itemVal += 300;
        if (mItem.quality == InvGameItem.Quality.Optimized) itemVal += 350;
        if (mItem.quality == InvGameItem.Quality.Epic) itemVal += 400;
        if (mItem.quality == InvGameItem.Quality.Legendary) itemVal += 450;



        // The stat multiplier is 1 + positives - negatives, raised to 1 when it is lower. For
        // example, two positive and three negative stats give 0, which becomes 1, so a stat-heavy
        // negative item still costs at least its quality-times-level base times 0.35.
        int numPositiveStats = 0;
        int numNegativeStats = 0;

        // Get the List of stats that this item provides
        List<InvStat> itemStats = mItem.CalculateStats();

        // Check each stat to determine if it is positive or negative
        foreach (InvStat stat in itemStats)
        {
            // Stats with an amount of exactly 0 count as neither positive nor negative.
            if (stat.amount > 0) numPositiveStats++;
            else if (stat.amount < 0) numNegativeStats++;
        }

        // Credit cost will be Value of Item based on quality * Item Level * (Number of Positive stats - Number of Negative Stats, at least 1) * 0.35
        itemVal = (int)(itemVal * mItem.itemLevel * Mathf.Clamp(1 + numPositiveStats - numNegativeStats, 1, 1 + numPositiveStats - numNegativeStats) * 0.35f);


        // Worked example: Sturdy (100) at level 2 with one positive and no negative stats gives
        // 100 * 2 * 2 * 0.35 = 140 before the int cast, which truncates any fraction. A level of 0
        // gives a price of 0.
        return itemVal;
    }


	/// <summary>
	/// Copies the stats of up to six player units into six fixed sets of labels, with block N
	/// reading p1Units[N], so units past index 5 are never shown. Each block runs only if the list
	/// is long enough, and the labels of absent units keep whatever text they had before.
	/// </summary>
	public void UpdateUnitStats () {

		// Fractional stats are shown as whole percentages: they are multiplied by 100, rounded to
		// the nearest int and clamped, so criticalMelee 0.257 shows 26 and defend 1.3 shows 100.
		// Paired values are written with " / " between the melee figure and the range or max
		// figure.
		if(p1Units.Count > 0)
		{
			numAttackVal0.text = p1Units[0].attackPerTurn.ToString();
			attackRangeMissileVal0.text = p1Units[0].attackRangeMelee.ToString() + " / " + p1Units[0].attackRangeMax.ToString();
			critChanceMissileVal0.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[0].criticalMelee * 100), 0, 100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[0].criticalRange * 100),0,100).ToString();
			critResistVal0.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[0].critDef * 100),0,100).ToString();
			dmgAbsorbVal0.text = p1Units[0].damageReduc.ToString();
			dodgeChanceVal0.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[0].defend * 100),0,100).ToString();
			hitChanceMissileVal0.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[0].attMelee * 100),0,200).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[0].attRange * 100),0,200).ToString();
			maxAPVal0.text = p1Units[0].fullAP.ToString();
			maxDmgMissileVal0.text = p1Units[0].GetMeleeDamageMax().ToString() + " / " + p1Units[0].GetRangeDamageMax().ToString();
			maxLifeVal0.text = p1Units[0].fullHP.ToString();
			// Minimum damage is read straight from fields, while the maxima on the line above come
			// from getter methods on the unit.
			minDmgMissileVal0.text = p1Units[0].meleeDamageMin.ToString() + " / " + p1Units[0].rangeDamageMin.ToString();
			moveVal0.text = p1Units[0].movementRange.ToString();
			pinResistVal0.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[0].courage * 100),0,100).ToString();
			regenAPMaxVal0.text = p1Units[0].APGainMax.ToString();
			regenAPMinVal0.text = p1Units[0].APGainMin.ToString();
			regenLifeMaxVal0.text = p1Units[0].HPGainMax.ToString();
			regenLifeMinVal0.text = p1Units[0].HPGainMin.ToString();
		}
		if(p1Units.Count > 1)
		{
			numAttackVal1.text = p1Units[1].attackPerTurn.ToString();
			attackRangeMissileVal1.text = p1Units[1].attackRangeMelee.ToString() + " / " + p1Units[1].attackRangeMax.ToString();
			critChanceMissileVal1.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[1].criticalMelee * 100), 0, 100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[1].criticalRange * 100),0,100).ToString();
			critResistVal1.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[1].critDef * 100),0,100).ToString();
			dmgAbsorbVal1.text = p1Units[1].damageReduc.ToString();
			dodgeChanceVal1.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[1].defend * 100),0,100).ToString();
			hitChanceMissileVal1.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[1].attMelee * 100),0,200).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[1].attRange * 100),0,200).ToString();
			maxAPVal1.text = p1Units[1].fullAP.ToString();
			maxDmgMissileVal1.text = p1Units[1].GetMeleeDamageMax().ToString() + " / " + p1Units[1].GetRangeDamageMax().ToString();
			maxLifeVal1.text = p1Units[1].fullHP.ToString();
			minDmgMissileVal1.text = p1Units[1].meleeDamageMin.ToString() + " / " + p1Units[1].rangeDamageMin.ToString();
			moveVal1.text = p1Units[1].movementRange.ToString();
			pinResistVal1.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[1].courage * 100),0,100).ToString();
			regenAPMaxVal1.text = p1Units[1].APGainMax.ToString();
			regenAPMinVal1.text = p1Units[1].APGainMin.ToString();
			regenLifeMaxVal1.text = p1Units[1].HPGainMax.ToString();
			regenLifeMinVal1.text = p1Units[1].HPGainMin.ToString();
		}
		if(p1Units.Count > 2)
		{
			numAttackVal2.text = p1Units[2].attackPerTurn.ToString();
			attackRangeMissileVal2.text = p1Units[2].attackRangeMelee.ToString() + " / " + p1Units[2].attackRangeMax.ToString();
			critChanceMissileVal2.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[2].criticalMelee * 100), 0, 100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[2].criticalRange * 100),0,100).ToString();
			critResistVal2.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[2].critDef * 100),0,100).ToString();
			dmgAbsorbVal2.text = p1Units[2].damageReduc.ToString();
			dodgeChanceVal2.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[2].defend * 100),0,100).ToString();
			hitChanceMissileVal2.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[2].attMelee * 100),0,100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[2].attRange * 100),0,100).ToString();
			maxAPVal2.text = p1Units[2].fullAP.ToString();
			maxDmgMissileVal2.text = p1Units[2].GetMeleeDamageMax().ToString() + " / " + p1Units[2].GetRangeDamageMax().ToString();
			maxLifeVal2.text = p1Units[2].fullHP.ToString();
			minDmgMissileVal2.text = p1Units[2].meleeDamageMin.ToString() + " / " + p1Units[2].rangeDamageMin.ToString();
			moveVal2.text = p1Units[2].movementRange.ToString();
			pinResistVal2.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[2].courage * 100),0,100).ToString();
			regenAPMaxVal2.text = p1Units[2].APGainMax.ToString();
			regenAPMinVal2.text = p1Units[2].APGainMin.ToString();
			regenLifeMaxVal2.text = p1Units[2].HPGainMax.ToString();
			regenLifeMinVal2.text = p1Units[2].HPGainMin.ToString();
		}
		if(p1Units.Count > 3)
		{
			numAttackVal3.text = p1Units[3].attackPerTurn.ToString();
			attackRangeMissileVal3.text = p1Units[3].attackRangeMelee.ToString() + " / " + p1Units[3].attackRangeMax.ToString();
			critChanceMissileVal3.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[3].criticalMelee * 100), 0, 100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[3].criticalRange * 100),0,100).ToString();
			critResistVal3.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[3].critDef * 100),0,100).ToString();
			dmgAbsorbVal3.text = p1Units[3].damageReduc.ToString();
			dodgeChanceVal3.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[3].defend * 100),0,100).ToString();
			hitChanceMissileVal3.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[3].attMelee * 100),0,100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[3].attRange * 100),0,100).ToString();
			maxAPVal3.text = p1Units[3].fullAP.ToString();
			maxDmgMissileVal3.text = p1Units[3].GetMeleeDamageMax().ToString() + " / " + p1Units[3].GetRangeDamageMax().ToString();
			maxLifeVal3.text = p1Units[3].fullHP.ToString();
			minDmgMissileVal3.text = p1Units[3].meleeDamageMin.ToString() + " / " + p1Units[3].rangeDamageMin.ToString();
			moveVal3.text = p1Units[3].movementRange.ToString();
			pinResistVal3.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[3].courage * 100),0,100).ToString();
			regenAPMaxVal3.text = p1Units[3].APGainMax.ToString();
			regenAPMinVal3.text = p1Units[3].APGainMin.ToString();
			regenLifeMaxVal3.text = p1Units[3].HPGainMax.ToString();
			regenLifeMinVal3.text = p1Units[3].HPGainMin.ToString();
		}
		if(p1Units.Count > 4)
		{
			numAttackVal4.text = p1Units[4].attackPerTurn.ToString();
			attackRangeMissileVal4.text = p1Units[4].attackRangeMelee.ToString() + " / " + p1Units[4].attackRangeMax.ToString();
			critChanceMissileVal4.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[4].criticalMelee * 100), 0, 100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[4].criticalRange * 100),0,100).ToString();
			critResistVal4.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[4].critDef * 100),0,100).ToString();
			dmgAbsorbVal4.text = p1Units[4].damageReduc.ToString();
			dodgeChanceVal4.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[4].defend * 100),0,100).ToString();
			hitChanceMissileVal4.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[4].attMelee * 100),0,100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[4].attRange * 100),0,100).ToString();
			maxAPVal4.text = p1Units[4].fullAP.ToString();
			maxDmgMissileVal4.text = p1Units[4].GetMeleeDamageMax().ToString() + " / " + p1Units[4].GetRangeDamageMax().ToString();
			maxLifeVal4.text = p1Units[4].fullHP.ToString();
			minDmgMissileVal4.text = p1Units[4].meleeDamageMin.ToString() + " / " + p1Units[4].rangeDamageMin.ToString();
			moveVal4.text = p1Units[4].movementRange.ToString();
			pinResistVal4.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[4].courage * 100),0,100).ToString();
			regenAPMaxVal4.text = p1Units[4].APGainMax.ToString();
			regenAPMinVal4.text = p1Units[4].APGainMin.ToString();
			regenLifeMaxVal4.text = p1Units[4].HPGainMax.ToString();
			regenLifeMinVal4.text = p1Units[4].HPGainMin.ToString();
		}
		if(p1Units.Count > 5)
		{
			numAttackVal5.text = p1Units[5].attackPerTurn.ToString();
			attackRangeMissileVal5.text = p1Units[5].attackRangeMelee.ToString() + " / " + p1Units[5].attackRangeMax.ToString();
			critChanceMissileVal5.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[5].criticalMelee * 100), 0, 100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[5].criticalRange * 100),0,100).ToString();
			critResistVal5.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[5].critDef * 100),0,100).ToString();
			dmgAbsorbVal5.text = p1Units[5].damageReduc.ToString();
			dodgeChanceVal5.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[5].defend * 100),0,100).ToString();
			hitChanceMissileVal5.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[5].attMelee * 100),0,100).ToString() + " / " + Mathf.Clamp(Mathf.RoundToInt(p1Units[5].attRange * 100),0,100).ToString();
			maxAPVal5.text = p1Units[5].fullAP.ToString();
			maxDmgMissileVal5.text = p1Units[5].GetMeleeDamageMax().ToString() + " / " + p1Units[5].GetRangeDamageMax().ToString();
			maxLifeVal5.text = p1Units[5].fullHP.ToString();
			minDmgMissileVal5.text = p1Units[5].meleeDamageMin.ToString() + " / " + p1Units[5].rangeDamageMin.ToString();
			moveVal5.text = p1Units[5].movementRange.ToString();
			pinResistVal5.text = Mathf.Clamp(Mathf.RoundToInt(p1Units[5].courage * 100),0,100).ToString();
			regenAPMaxVal5.text = p1Units[5].APGainMax.ToString();
			regenAPMinVal5.text = p1Units[5].APGainMin.ToString();
			regenLifeMaxVal5.text = p1Units[5].HPGainMax.ToString();
			regenLifeMinVal5.text = p1Units[5].HPGainMin.ToString();
		}
		// Having fewer than six units only logs a message. The blocks above have already filled
		// the labels for the units that exist.
		if(p1Units.Count < 6)
		{
			Debug.Log("Error - P1Unit Count is less than 6 - KLM");
		}
	}


	/// <summary>
	/// Builds the tooltip as NGUI markup, where [RRGGBB] switches colour and [-] returns to the
	/// previous one, and then shows the panel. It holds the name in the item's colour, a grey line
	/// with level and slot, one line per non-zero stat, the description in white and the credit
	/// price from CalculateValue in green.
	/// </summary>
	public void UpdateInfoBox(InvGameItem item)
	{
		
		// The icon and the description come from the base item, while the name, colour, level and
		// stats come from the game item.
		infoBoxIcon.spriteName = item.baseItem.iconName;


		InvBaseItem bi = item.baseItem;
		string mText = "[" + NGUIText.EncodeColor(item.color) + "]" + item.name + "[-]\n\n";
		
		mText += "[AFAFAF]Level " + item.itemLevel + " " + bi.slot;

		List<InvStat> stats = item.CalculateStats();
		
		// Each stat line is green with an explicit + when positive and red when negative, with the
		// minus sign coming from the number itself; Percent stats also gain a %. For example,
		// amount 5 with Percent gives "[00FF00]+5% " followed by the full stat name and [-].
		// Zero-amount stats are left out entirely.
		for (int i = 0, imax = stats.Count; i < imax; ++i)
		{
			InvStat stat = stats[i];
			if (stat.amount == 0) continue;
			
			if (stat.amount < 0)
			{
				mText += "\n[FF0000]" + stat.amount;
			}
			else
			{
				mText += "\n[00FF00]+" + stat.amount;
			}
			
			if (stat.modifier == InvStat.Modifier.Percent)
			{
				mText += "%";
			}
			
			mText += " " + stat.GetFullStatName();
			mText += "[-]";
		}
		
		mText += "\n\n[" + NGUIText.EncodeColor(Color.white) + "]" + item.baseItem.description;
		mText += "\n\n[" + NGUIText.EncodeColor(Color.green) + "]" + CalculateValue(item).ToString() + " Credits";
		infoBoxDesc.text = mText;
		infoBox.SetActive(true);
	}


	/// <summary>
	/// Only hides the panel. The icon and text stay as they are until the next UpdateInfoBox
	/// overwrites them.
	/// </summary>
	public void ClearInfoBox()
	{
		infoBox.SetActive(false);
	}



	/// <summary>
	/// Highlights every equipment slot whose slot type equals the item's base slot, along with the
	/// unit-level marker of each unit that owns such a slot.
	/// </summary>
	public void ShowEquipableSlot(InvGameItem equipItem)
	{
		// All six unit markers are cleared first, so units lit by an earlier call go dark unless
		// they own a matching slot this time.
		UINGUI.instance.ToggleUsableHighlight0(false);
		UINGUI.instance.ToggleUsableHighlight1(false);
		UINGUI.instance.ToggleUsableHighlight2(false);
		UINGUI.instance.ToggleUsableHighlight3(false);
		UINGUI.instance.ToggleUsableHighlight4(false);
		UINGUI.instance.ToggleUsableHighlight5(false);

		foreach(UIEquipmentSlot es in equipSlots)
		{
			if(es.slot == equipItem.baseItem.slot)
			{
				if(es.highlight != null) es.highlight.SetActive(true);

				// owningUnitNum 0 to 5 maps onto the six UINGUI markers, and any other number
				// lights only the slot's own highlight. Several matching slots on one unit just
				// switch the same marker on again.
				if(es.owningUnitNum == 0)
					UINGUI.instance.ToggleUsableHighlight0(true);

				if(es.owningUnitNum == 1)
					UINGUI.instance.ToggleUsableHighlight1(true);

				if(es.owningUnitNum == 2)
					UINGUI.instance.ToggleUsableHighlight2(true);

				if(es.owningUnitNum == 3)
					UINGUI.instance.ToggleUsableHighlight3(true);

				if(es.owningUnitNum == 4)
					UINGUI.instance.ToggleUsableHighlight4(true);

				if(es.owningUnitNum == 5)
					UINGUI.instance.ToggleUsableHighlight5(true);
			}
			else
			{
				// Non-matching slots are switched off here, so a single pass both sets and clears
				// the slot highlights.
				if(es.highlight != null)
					es.highlight.SetActive(false);
			}
		}
	}


	/// <summary>
	/// Turns off all six unit markers and every slot highlight, undoing whatever ShowEquipableSlot
	/// lit.
	/// </summary>
	public void HideSlotHighlights()
	{
		UINGUI.instance.ToggleUsableHighlight0(false);
		UINGUI.instance.ToggleUsableHighlight1(false);
		UINGUI.instance.ToggleUsableHighlight2(false);
		UINGUI.instance.ToggleUsableHighlight3(false);
		UINGUI.instance.ToggleUsableHighlight4(false);
		UINGUI.instance.ToggleUsableHighlight5(false);

		foreach(UIEquipmentSlot es in equipSlots)
		{
			if(es.highlight != null)
				es.highlight.SetActive(false);
		}
	}
}
