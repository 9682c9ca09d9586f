/*
 * Shows one of three options panels and hides the other two, chosen by this button's thisObj
 * string. Any value other than "graphics" or "audio" shows the gameplay panel.
 */
using UnityEngine;

public class OptionsButtons : MonoBehaviour
{
	public GameObject graphicsObj;
	public GameObject audioObj;
	public GameObject gameplayObj;
	public string thisObj;

	void Start () 
	{
		
	}
	
	
	public void OnButtonPress() 
	{
		if (thisObj == "graphics")
		{
			graphicsObj.SetActive(true);
			audioObj.SetActive(false);
			gameplayObj.SetActive(false);
		}
		else if (thisObj == "audio")
		{
			graphicsObj.SetActive(false);
			audioObj.SetActive(true);
				gameplayObj.SetActive(false);
		}
		else
		{
			graphicsObj.SetActive(false);
			audioObj.SetActive(false);
			gameplayObj.SetActive(true);
		}

	}
	
} //end class
