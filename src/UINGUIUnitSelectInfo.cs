using UnityEngine;

/// <summary>
/// Info panel of the team-select screen: the switch button flips between the unit's stats and
/// its description.
/// </summary>
public class UINGUIUnitSelectInfo : MonoBehaviour {
	
	public GameObject statsObj;
	public GameObject despObj;
	
	[HideInInspector]
	public bool showStats=false;
	
	public void OnSwitchButton () {
		showStats=!showStats;
		if(statsObj!=null) statsObj.SetActive(showStats);
		if(despObj!=null) despObj.SetActive(!showStats);
	}
}
