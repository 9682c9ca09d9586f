/*
 * Toggles its own object as a panel, recording visibility in isOn and disabling camera control
 * while it is shown; it hides itself after startup.
 */
using UnityEngine;
using System.Collections;

public class LootScreen : MonoBehaviour
{
	[HideInInspector]
	public bool isOn = false;

	private GameObject thisObj;

	void Awake()
	{
		thisObj = gameObject;
	}

	void Start ()
	{
		StartCoroutine( DelayStart() );
	}

	IEnumerator DelayStart ()
	{
		// Yielding null defers the hide until the next frame.
		yield return null;
		Utility.SetActive( thisObj, false );
	}

	public void Show ()
	{
		isOn = true;
		Utility.SetActive( thisObj, true );
		CameraControl.Disable();
	}

	public void Hide ()
	{
		isOn = false;
		CameraControl.Enable();
		Utility.SetActive( thisObj, false );
	}
}
