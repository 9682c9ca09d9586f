using UnityEngine;
using System.Collections.Generic;


public class RewardManager : MonoBehaviour {
	public UIItemStorage backpack;
	
	public int minRewardNum;
	public int maxRewardNum;
	public int itemLevelReduction;
	public int itemLevelBonus;
	public int qualityReduction;
	public int qualityBonus;
	// Use this for initialization
	void Start () {
		// Raising the max by one lets the exclusive Random.Range(min, max) reach it, and clamping it
		// to the min keeps the range at least min.
		maxRewardNum += 1;
		if (maxRewardNum < minRewardNum){
			maxRewardNum = minRewardNum;
		}
	}
	
	public void EquipRewardBackPack () {
		List<InvBaseItem> list = InvDatabase.list[0].items;
		if (list.Count == 0){
			return;
		}
		// The int Random.Range excludes maxRewardNum, raised by one in Start.
		int rewNum = Random.Range(minRewardNum,maxRewardNum);
		for (int i = 0; i < rewNum; ++i)
		{
			int highestQualityVal = 13;
			int randID = Random.Range(0,list.Count);
			InvBaseItem item = list[randID];
			
			InvGameItem gameItem = new InvGameItem(randID, item);
			// The quality starts at 2 plus qualityBonus, and the top is clamped to at least 2 and
			// stays exclusive.
			gameItem.quality = (InvGameItem.Quality) Random.Range(2+qualityBonus,Mathf.Clamp(highestQualityVal-qualityReduction,2,highestQualityVal-qualityReduction));
			gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel+itemLevelBonus,Mathf.Clamp(item.maxItemLevel - itemLevelReduction,item.minItemLevel,item.maxItemLevel-itemLevelReduction));
			
			// Each reward goes into backpack slot i, starting from 0.
			backpack.Equip(i,gameItem);
		}	
	}
}
