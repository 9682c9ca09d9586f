// Stand-in for the turn-based toolkit the game modified, not the real toolkit: the fast-forward speed of the AI turns.
using UnityEngine;

public class SpeedUpTimeFrame : MonoBehaviour {

	// The remembered fast-forward speed; no options key stores one.
	public float speed=1f;

	void OnEnable () { GameControlTB.onNextTurnE+=OnNextTurn; }
	void OnDisable () { GameControlTB.onNextTurnE-=OnNextTurn; }

	// The HUD calls this when an AI turn begins.
	public void SetSpeedFromMemory () { Time.timeScale=speed; }

	// The player's turns run at normal speed.
	void OnNextTurn () { if(GameControlTB.IsPlayerTurn() && Time.timeScale>0) Time.timeScale=1f; }
}
