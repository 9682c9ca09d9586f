/*
 * Handles a character switch bought at the tavern. The hand items of character charNum are first
 * moved into that character's backpack in PlayerPrefs. Then switchCost gold is taken through the
 * TavernVendor and the chosen character is saved. After a fade and a sound, the reselector scene
 * name is stored and the loading scene is loaded. Every save key is built from the ActiveSlot
 * number and the character number, so one button type serves any save slot, and gold is only
 * charged once the hand slots have been emptied.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class CharacterSwitchButton : MonoBehaviour {
	
	/// <summary>
	/// Character index used in every save key, appended after " u".
	/// </summary>
	public int charNum;
	public TavernVendor tavVendor;
	/// <summary>
	/// Set on the first paid click so later clicks cannot charge gold again or start a second scene
	/// load.
	/// </summary>
	public bool charSwitchInitiated = false;
	public GameObject fadeOutScreen;
	public int switchCost;
	/// <summary>
	/// Chooses which reselector scene name is stored before the load.
	/// </summary>
	public bool isPD;

	/// <summary>
	/// Returns true when both hand slots end up empty, including when they already were, and false
	/// when the backpack lacks room. A hand slot counts as filled when its quality string is
	/// anything but "Empty".
	/// </summary>
	public bool MoveWeaponToBackPack()
	{
		// Saved backpack size for this character; it bounds the search for a free entry.
		int maxBackPackItems = PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItemQuantity");
		bool weaponInHand = false;
		bool shieldInHand = false;
		
		int numberItemsInHand = 0;
		
		if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotQuality") != "Empty") {
			numberItemsInHand++;
			weaponInHand = true;
		}
		
		if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotQuality") != "Empty") {
			numberItemsInHand++;
			shieldInHand = true;
		}
		
		if (numberItemsInHand <= 0) {
			return true;
		} //No items in hands, so return true
		
		Debug.Log ("Backpack quantity:" + maxBackPackItems.ToString ());
		
		int openSpot = 0;
		
		// openSpot counts the leading filled entries, so it lands on the first "Empty" entry, or
		// on maxBackPackItems when none is empty. Example: entries 0 to 2 filled and entry 3
		// "Empty" give openSpot 3.
		for (int i = 0; i < maxBackPackItems; i++) {
			if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_Quality_" + i.ToString ()) == "Empty") {
				break;
			}
			openSpot++;
		}
		
		// In the single-weapon case one free entry is needed, so an openSpot of 15 or more returns
		// false and nothing is changed.
		if (numberItemsInHand == 1 && weaponInHand) {
			//if only one item is in the hand slots and it is the weapon
			if (openSpot >= 15) {
				return false;
			}
			
			// Copies the three weapon fields (base ID, level, quality) into the free entry.
			// Writing the quality is what marks that entry as filled for later searches.
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_BaseItemID_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotBaseItemID"));
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_ItemLevel_" + openSpot.ToString (), PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotItemLevel"));
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_Quality_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotQuality"));
			
			//Empty the weapon slot
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotBaseItemID", string.Empty);
			// A cleared slot gets level -999 and quality "Empty", the same marker the checks above
			// look for, so the slot reads as empty next time.
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotItemLevel", -999);
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotQuality", "Empty");
			
			return true;
			
		} else if (numberItemsInHand == 1 && shieldInHand) {
			//if only one item is in the hand slots and it is the shield
			if (openSpot >= 15) {
				return false;
			}
			
			// The shield-only case mirrors the weapon case, with the same limit of 15.
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_BaseItemID_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotBaseItemID"));
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_ItemLevel_" + openSpot.ToString (), PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotItemLevel"));
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_Quality_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotQuality"));
			
			//Empty the shield slot
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotBaseItemID", string.Empty);
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotItemLevel", -999);
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotQuality", "Empty");
			
			return true;
			
		} else if (numberItemsInHand == 2) {
			//if both hand slots are full
			if (openSpot >= 14) {
				// Both hands need two entries, so the limit is one lower: an openSpot of 14 or
				// more returns false before anything is written.
				return false;
			}
			
			// The shield is written first, into the first empty entry.
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_BaseItemID_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotBaseItemID"));
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_ItemLevel_" + openSpot.ToString (), PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotItemLevel"));
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_Quality_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotQuality"));
			
			// The weapon goes to the next "Empty" entry, so an item after a gap is not overwritten.
			do { openSpot++; } while (openSpot < maxBackPackItems && PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_Quality_" + openSpot.ToString ()) != "Empty");
			
			// When both slots hold the same base item ID, only the shield's entry is written.
			// Otherwise the weapon fills the next empty entry found by the search above.
			if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotBaseItemID") != PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotBaseItemID")) {
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_BaseItemID_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotBaseItemID"));
				PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_ItemLevel_" + openSpot.ToString (), PlayerPrefs.GetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotItemLevel"));
				PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "BackPackItem_Quality_" + openSpot.ToString (), PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotQuality"));
			}
			
			//Empty the hand slots
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotBaseItemID", string.Empty);
			// Both hand slots are cleared in either case, even when the matching IDs meant only
			// one backpack entry was added.
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotItemLevel", -999);
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "ShieldSlotQuality", "Empty");
			
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotBaseItemID", string.Empty);
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotItemLevel", -999);
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " u" + charNum.ToString () + "WeaponSlotQuality", "Empty");
			
			return true;
		}
		
		//should not happen
		return false;
	}

	/// <summary>
	/// Tries the hand-item move before checking gold, so the move takes place even when the switch
	/// is then refused for lack of gold. On success with enough gold, it charges switchCost once,
	/// saves the new total and the character number for the active slot, and starts the delayed
	/// scene load.
	/// </summary>
	public void OnClickCharButton()
	{
		//Move hand items to the backpack, then check to see if player has enough money to pay for the change
		bool itemsMovedToBackPack = MoveWeaponToBackPack ();
		
		if (!itemsMovedToBackPack) {
			tavVendor.DisplayMessage ("Move Hand Items to Backback First");
		} else if (tavVendor.goldAmt >= switchCost) {
			if(!charSwitchInitiated)
			{
				charSwitchInitiated = true;
				tavVendor.goldAmt -= switchCost;
				// The vendor's field, its label and the saved Gold Total are updated together, so
				// the tavern display matches the stored amount.
				tavVendor.goldAmtLbl.text = tavVendor.goldAmt.ToString();
				PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString()+" Gold Total",tavVendor.goldAmt);
				// Saves charNum under this slot's "Character to Change" key before the scene load
				// begins.
				PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Character to Change", charNum);
				StartCoroutine(WaitSomeTimeAndLoadLevel(1.5f));
			}
		} else {
			tavVendor.DisplayMessage("Insufficient Gold");
		}
	}

	/// <summary>
	/// Shows the fade screen if one is set, waits for the money clip's full length when there is a
	/// clip, then waits time seconds more. With a 2-second clip and time 1.5, the load starts after
	/// about 3.5 seconds.
	/// </summary>
	IEnumerator WaitSomeTimeAndLoadLevel(float time){
		if (fadeOutScreen != null) {
			fadeOutScreen.SetActive (true);
		}
		if (tavVendor.moneyClip != null) {
			tavVendor.PlaySound (tavVendor.moneyClip);
			yield return new WaitForSeconds (tavVendor.moneyClip.length);
		}

		yield return new WaitForSeconds (time);
		// isPD selects which reselector scene name is stored under LevelToLoad.
		if (!isPD) {
			PlayerPrefs.SetString("LevelToLoad", "TeamReselector");
		} else {
			PlayerPrefs.SetString("LevelToLoad", "PD-TeamReselector");
		}
		// Frees unreferenced assets before the asynchronous load of the scene named "Loading
		// Scene".
		Resources.UnloadUnusedAssets();
		SceneManager.LoadSceneAsync ("Loading Scene");
	}
}
