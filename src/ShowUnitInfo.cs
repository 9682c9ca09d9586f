using UnityEngine;

public class ShowUnitInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void DisplayUnitInfo(){
		// Behaves like a right-click on the selected unit's tile and needs a selected unit.
		UnitControl.selectedUnit.occupiedTile.OnRightClick();
	}
}
