/*
 * Switches the vendor pack display: valueID 0 shows only packCheap, 1 only packMed, and any other
 * value only packPrem, so exactly one of the three stays active after a press.
 */
using UnityEngine;

public class ToggleVendorPacks : MonoBehaviour {

	public GameObject packCheap;
	public GameObject packMed;
	public GameObject packPrem;
	public ShopManager sManager;
	public int valueID;

	// Use this for initialization
	void Start () {
	
	}

	public void OnButtonPress(){

		if(valueID == 0) {
			packCheap.SetActive(true);
			packMed.SetActive(false);
			packPrem.SetActive(false);
		}else if(valueID == 1) {
			packCheap.SetActive(false);
			packMed.SetActive(true);
			packPrem.SetActive(false);
		} else {
			packCheap.SetActive(false);
			packMed.SetActive(false);
			packPrem.SetActive(true);
		}
	}
}
