/*
 * From Start, waits startDelay seconds, then activates dialogGO and opens each assigned window in
 * this order: dialogMenu, saveMenu, messageWindow, messageWindow2, then statWindow. Any field left
 * unassigned is skipped, so a scene may wire up only some of them.
 */
using UnityEngine;
using System.Collections;

public class GUILoader : MonoBehaviour {
public UILeaderboards saveMenu;
public UIConfirmDialog dialogMenu;
public UIUpgrades messageWindow;
public UIMissions statWindow;
public UIStatistics messageWindow2;
public GameObject dialogGO;
public float startDelay;
	// Use this for initialization
	void Start () {
	StartCoroutine(StartMenuAfterDelay(startDelay));
	}
	
	IEnumerator StartMenuAfterDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (dialogGO != null)
		{
		dialogGO.SetActive(true);
		}
		
		if (dialogMenu != null)
		{
		dialogMenu.OpenUI();
		}
		
		if (saveMenu != null)
		{
		saveMenu.OpenUI();
		} 
		
		if (messageWindow != null)
		{
		messageWindow.OpenUI();
		}
		
		if (messageWindow2 != null)
		{
		messageWindow2.OpenUI();
		}
		
		if (statWindow != null)
		{
		statWindow.OpenUI();
		}
	} 
}
