/*
 * On click, equips the equipment manager's inventory items, then opens the inventory menu.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class LoadInvenOnClick : MonoBehaviour {

	public EquipmentManager equipMgr;

	void OnClick () 
	{
		equipMgr.EquipInventoryItems();
		
		
		
			
			UINGUI.instance.OnInvenMenuButton();
	}


}
