/*
 * Hides its object at start; each toggleThis call flips it between hidden and shown.
 */
using UnityEngine;

public class ToggleMe : MonoBehaviour {
	
	bool isOn = false;
	// Use this for initialization
	void Start () {
	
		gameObject.SetActive(isOn);
	}
	
	public void toggleThis()
	{
		isOn = !isOn;
		gameObject.SetActive(isOn);
	}
}
