using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Team-select screen: the units chosen for the party, a hero name for each, and the one being
/// named now.
/// </summary>
public class UINGUIUnitSelection : MonoBehaviour {
	
	public List<UnitTB> selectedUnitList=new List<UnitTB>();
	public List<string> heroNames=new List<string>();
	
	public int currentSelectedUnitIndex=0;
	public UILabel currentHeroName;
	
	void Awake () {
		// one name per chosen unit, so each can be named and saved
		while(heroNames.Count<selectedUnitList.Count) heroNames.Add("");
	}
	
	void Start () {
		if(currentHeroName!=null && currentSelectedUnitIndex<heroNames.Count){
			currentHeroName.text=heroNames[currentSelectedUnitIndex];
		}
	}
	
	// the screen's arrow buttons: move the unit being named through the chosen units, wrapping round
	public void OnNextUnitButton () {
		SelectUnit(currentSelectedUnitIndex+1);
	}
	public void OnPrevUnitButton () {
		SelectUnit(currentSelectedUnitIndex-1+selectedUnitList.Count);
	}
	void SelectUnit (int index) {
		currentSelectedUnitIndex=index%selectedUnitList.Count;
		currentHeroName.text=heroNames[currentSelectedUnitIndex];
	}
}
