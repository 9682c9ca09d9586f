using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Vendor screen for one save slot: three randomly stocked backpacks (regular, cheap, premium), a
/// running buy/sell tally and the gold total stored under "Slot &lt;ActiveSlot&gt; Gold Total".
/// </summary>
public class ShopManager : MonoBehaviour {

	public AudioClip saleCompletedClip;
	public AudioClip insufficientFundsClip;
	public UILabel spendAmountLb; //label for number on left side of equals (i.e. - updates the amount that the player is spending)
	public UILabel soldAmountLb; //label for value on right side of equals (i.e. - updates the total amt that player is selling)
	public UILabel totalAmountLb; //total amt of transaction
	public UINGUIGameOverMenu gameOverMenu;
	public InventoryManager iManager;
	public Color baseColour;
	public UILabel totalDescriptionLb;
	public UINGUI GUIManager;
	public XPManager xpManager;
	public UILabel goldAmountLbl0; //all the gold amt labels
	public UILabel goldAmountLbl1;
	public UILabel goldAmountLbl2;
	public UILabel goldAmountLbl3;
	public UILabel goldAmountLbl4;
	public UILabel goldAmountLbl5;
	public UILabel transactButtonLbl; //transaction button
	public UIEquipmentSlot equipSlot;
	public UIItemStorage vendorBackPack;
	public UIItemStorage vendorBackPackCheap;
	public UIItemStorage vendorBackPackPrem;
	public GameObject BPCheapObj;
	public GameObject BPPremObj;

	public int itemsInBackPack = 0;

	public UIStorageSlot[] storageSlots;

	public UILabel message;
	public string origMessage { get; set; } //used to store the original message

	public int playerCash { get; set; }
	public int spendAmt { get; set; }
	public int soldAmt { get; set; }
	public int totalAmt { get; set; }
	
	// Use this for initialization
	void Start () {
		spendAmountLb.text = "0"; //zeroes out the on screen labels
		soldAmountLb.text = "0";
		totalAmountLb.text = "0";

		origMessage = message.text;

		// Gold is read once here; from then on playerCash is the working copy and is written back
		// only when a transaction is finalized.
		playerCash = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString()+" Gold Total");

		// Saved so the total label's starting colour is kept even though UpdateTotalAmount later
		// overwrites it with red or green.
		baseColour = totalAmountLb.color;

		// The regular pack must be stocked first, because it picks itemsInBackPack and the cheap
		// and premium packs reuse that count.
		EquipVendorBackPack ();
		EquipVendorBackPackCheap();
		EquipVendorBackPackPrem(); 

		// The cheap and premium packs start hidden, so the regular pack is the one shown on
		// opening.
		BPCheapObj.SetActive (false);
		BPPremObj.SetActive (false);
	}

	/// <summary>
	/// Hides the icon of every vendor item the player cannot afford, and shows it again once they can.
	/// </summary>
	public void RefreshBackBackHighlights(){
		Debug.Log ("HIGHLIGHTS REFRESHED");
		storageSlots = vendorBackPack.GetComponentsInChildren<UIStorageSlot> (); 
		
		for (int i = 0; i < storageSlots.Length; i++) {
			if(storageSlots[i].gameItem != null){
				if (iManager.CalculateValue(storageSlots[i].gameItem) > playerCash){
					storageSlots[i].icon.enabled = false;
				} else {
					storageSlots[i].icon.enabled = true;
				}
			}
		}

		storageSlots = vendorBackPackCheap.GetComponentsInChildren<UIStorageSlot>(); 
		
		for (int i = 0; i < storageSlots.Length; i++) {
			if(storageSlots[i].gameItem != null){
				if (iManager.CalculateValue(storageSlots[i].gameItem) > playerCash){
					storageSlots[i].icon.enabled = false;
				} else {
					storageSlots[i].icon.enabled = true;
				}
			}
		}

		storageSlots = vendorBackPackPrem.GetComponentsInChildren<UIStorageSlot>(); 
		
		for (int i = 0; i < storageSlots.Length; i++) {
			if(storageSlots[i].gameItem != null){
				if (iManager.CalculateValue(storageSlots[i].gameItem) > playerCash){
					storageSlots[i].icon.enabled = false;
				} else {
					storageSlots[i].icon.enabled = true;
				}
			}
		}
	}

	public void AddSoldAmount(int amountSold)
	{
		soldAmt += amountSold;
		soldAmountLb.text = soldAmt.ToString ();
	}

	public void AddSpendAmount(int amountSpent)
	{
		spendAmt += amountSpent;
		spendAmountLb.text = spendAmt.ToString ();
	}

	public void UpdateTotalAmount() //updates the total amount and total amount label
	{
		// Positive means the player pays and negative means the player receives. For example,
		// spending 300 and selling 120 gives 180 to pay, while spending 50 and selling 200 gives
		// -150, shown as 150 under "You Get:".
		totalAmt = spendAmt - soldAmt;

		// A tie counts as a sale, so a zero total reads "You Get:" and SELL.
		if (spendAmt > soldAmt) {
			totalDescriptionLb.text = "You Pay:";
			transactButtonLbl.text = "BUY";
		} else {
			totalDescriptionLb.text = "You Get:";
			transactButtonLbl.text ="SELL";
		}

		totalAmountLb.text = Mathf.Abs (totalAmt).ToString ();

		// A negative total (a net sale) is never above playerCash, so it always shows green.
		if (totalAmt > playerCash) {
			totalAmountLb.color = Color.red;
		} else {
			totalAmountLb.color = Color.green;
		}
	}

	public void SaveInventoryAfterNoSale(){
		// Only a zero net total saves here; any non-zero tally has to go through
		// FinalizeTransaction so that the gold is updated as well.
		if (totalAmt == 0) {
			iManager.SaveInventoryOnExit(); //saves changes to backpack if there if no items taken or added 
		}
	}

	public void FinalizeTransaction() //Deducts amounts for purchased items or adds for sold items, or only saves items if transaction is zero
	{
		// Finalizing is blocked while an item is held on the cursor, because that item belongs to
		// neither backpack and would not be saved.
		if (equipSlot.getDraggedItem () == null) {
			// With a negative total this check always passes, and subtracting it adds the sale
			// proceeds to playerCash.
			if(playerCash >= totalAmt)
			{
				AudioManager.PlaySound(saleCompletedClip);
				playerCash -= totalAmt;
				// Gold is saved to PlayerPrefs before the inventory, under the same slot key that
				// Start reads.
				PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString()+" Gold Total",playerCash);
				iManager.SaveInventoryOnExit(); //saves changes to backpack
				if(totalAmt > 0)
				{
					UINGUI.DisplayMessage ("Sale Completed");
				}
				spendAmt = 0;//assuming once FinalizeTransaction is called, the player can't ever go back to that same shop since the backpack has been upadted with the transaction.
				soldAmt = 0; //just in case they are allowed to return to the same shop
				// Resets the labels to "You Get:" and 0 after the tallies are cleared.
				UpdateTotalAmount();

				//Updates money variable to new updated value for all characters
				goldAmountLbl0.text = playerCash.ToString();
				goldAmountLbl1.text = playerCash.ToString();
				goldAmountLbl2.text = playerCash.ToString();
				goldAmountLbl3.text = playerCash.ToString();
				goldAmountLbl4.text = playerCash.ToString();
				goldAmountLbl5.text = playerCash.ToString();
			}
			else{
				AudioManager.PlaySound(insufficientFundsClip);
				message.text = "Insufficient Funds. Return some items to the vendor and try again or select the leave without buying option.";
				UINGUI.DisplayMessage ("Insufficient Funds");
			}
		} else { 	//if mouse is holding an item, a message pops up instructing player to put item safely into a slot, either back to BackPack or swap it with item in Vendor's BackPack
			GameControlTB.instance.ShowGlobalMessage ("Return Selected Item to Vendor or Your Backpack");
		}
	}

	//Called from openBuyWindowButton in the dialog manager
	public void ReStockVendorBackpack()
	{
		// Restocking is allowed only while nothing is pending; otherwise the items already counted
		// in the tally would be replaced.
		if(totalAmt == 0)
		{
			EquipVendorBackPack(); //Restock items when buy button is clicked. 
			EquipVendorBackPackCheap(); //Restock items when buy button is clicked. 
			EquipVendorBackPackPrem(); //Restock items when buy button is clicked. 
		}else{
			GameControlTB.instance.ShowGlobalMessage("Finalize Current Sale Before Restocking Items");
		}
	}

	public void EquipVendorBackPack()
	{
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if(items.Count == 0)
		{
			return;
		}
		
		// The upper bound is exclusive, so the pack holds 22 to 26 items. The cheap and premium
		// packs use this same count.
		itemsInBackPack = Random.Range(22, 27);

		for(int i = 0; i < itemsInBackPack; ++i)
		{
			//item quality range defaults to Common (0) to Godly (13) unless otherwise specified by the NGUI Commands
			//if this changes, the load and save functions need to be changed to reflect the changes
			int maxQuality = 13;

			int itemIndex = Random.Range(0, items.Count);
			InvBaseItem item = items[itemIndex];
			InvGameItem replacement = new InvGameItem(itemIndex, item);
			// The upper bound is exclusive, so quality is 6 to 8. Cheap uses 3 to 7 and premium
			// uses 8 to 12.
			replacement.quality = (InvGameItem.Quality)UnityEngine.Random.Range(6,9);
			// The level is kept 10 above the item's minimum and 5 below its maximum. Cheap items
			// sit near the minimum and premium items near the maximum.
			replacement.itemLevel = NGUITools.RandomRange(item.minItemLevel+10, item.maxItemLevel-5);

			vendorBackPack.Equip(i, replacement);
		}
	}

	public void EquipVendorBackPackCheap(){

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if(items.Count == 0)
		{
			return;
		}

		// Uses whatever itemsInBackPack holds, so this must run after EquipVendorBackPack has set
		// it; on its own it equips nothing while the count is still 0.
		for(int i = 0; i < itemsInBackPack; ++i)
		{
			//item quality range defaults to Common (0) to Godly (13) unless otherwise specified by the NGUI Commands
			//if this changes, the load and save functions need to be changed to reflect the changes
			int maxQuality = 13;
			
			int itemIndex = Random.Range(0, items.Count);
			InvBaseItem item = items[itemIndex];
			InvGameItem replacement = new InvGameItem(itemIndex, item);
			replacement.quality = (InvGameItem.Quality)UnityEngine.Random.Range(3,8);
			replacement.itemLevel = NGUITools.RandomRange(item.minItemLevel+5, item.minItemLevel+35);
			
			vendorBackPackCheap.Equip(i, replacement);
		}
	}


	public void EquipVendorBackPackPrem(){

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if(items.Count == 0)
		{
			return;
		}
		
		for(int i = 0; i < itemsInBackPack; ++i)
		{
			//item quality range defaults to Common (0) to Godly (13) unless otherwise specified by the NGUI Commands
			//if this changes, the load and save functions need to be changed to reflect the changes
			int maxQuality = 13;
			
			int itemIndex = Random.Range(0, items.Count);
			InvBaseItem item = items[itemIndex];
			InvGameItem replacement = new InvGameItem(itemIndex, item);
			// Random.Range with ints excludes the upper bound, so maxQuality 13 itself is never
			// rolled.
			replacement.quality = (InvGameItem.Quality)UnityEngine.Random.Range(8,maxQuality);
			replacement.itemLevel = NGUITools.RandomRange(item.maxItemLevel-15, item.maxItemLevel);

			vendorBackPackPrem.Equip(i, replacement);
		}
	}
} //ShopManager
