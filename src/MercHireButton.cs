/*
 * When pressed, passes contractTerm to the assigned TavernVendor's mercenary purchase, and does
 * nothing if no vendor is assigned.
 */
using UnityEngine;

public class MercHireButton : MonoBehaviour {

	public TavernVendor tVendor;
	public int contractTerm;

	// Use this for initialization
	void Start () {
	
	}

	public void OnPressThis()
	{
		if (tVendor != null) {
			tVendor.PurchaseMerc(contractTerm);
		}
	}
}
