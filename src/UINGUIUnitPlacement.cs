using UnityEngine;

/// <summary>
/// Unit placement panel shown before a battle: Start ends the placement and begins the battle.
/// </summary>
public class UINGUIUnitPlacement : MonoBehaviour {
	
	public void OnStartButton () {
		GameControlTB.StartBattle();
		Hide();
	}
	
	public void Hide () {
		Utility.SetActive(gameObject, false);
	}
}
