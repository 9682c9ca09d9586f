/*
 * Toggles the shop object's visibility with an isOn flag, disabling CameraControl while shown and
 * enabling it again on hide.
 */
using UnityEngine;
using System.Collections;

//for shop/ started game
public class ShopInventory : MonoBehaviour {

	GameObject thisObj;

	public GameObject gameOverLoot;

	public bool isOn = true;

	// Use this for initialization
	void Awake () {

		thisObj = this.gameObject;

	}

	void Start(){

		StartCoroutine (DelayStart ());

	}

	/// <summary>
	/// Yielding null waits one frame before the object is activated.
	/// </summary>
	IEnumerator DelayStart(){

		yield return null;

		Utility.SetActive (thisObj, true);

	}

	public void Show(){

		isOn = true;

		Utility.SetActive (thisObj, true);

		CameraControl.Disable ();



	}

	public void Hide(){

		isOn = false;

		CameraControl.Enable ();

		Utility.SetActive (thisObj, false);

	}

	/// <summary>
	/// Activates gameOverLoot and leaves isOn unchanged.
	/// </summary>
	public void HideCloseButton(){

		gameOverLoot.SetActive (true);

	}

}
