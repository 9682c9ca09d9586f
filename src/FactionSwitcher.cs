/*
 * Moves every non-null unit in sideSwitchers to the given faction through UnitControl and marks
 * each one as switched.
 */
using UnityEngine;
using System.Collections.Generic;


public class FactionSwitcher : MonoBehaviour {

	public List<UnitTB> sideSwitchers = new List<UnitTB>();
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void SwitchFactionToUnit(int factionID)
	{
		if ( sideSwitchers.Count > 0)
		{
			foreach ( UnitTB sUnit in sideSwitchers)
			{
				if ( sUnit != null)
				{
					UnitControl.ChangeUnitFaction(sUnit, factionID);
					sUnit.factionSwitched = true;
				}
			}
		}
	}
}
