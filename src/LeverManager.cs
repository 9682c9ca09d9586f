/*
 * Opens a door when a faction-0 unit stands on any lever tile. CheckLeverStatus scans openTiles,
 * plays the lever pull and starts the door coroutine. The door coroutines wait one frame plus half
 * a second, then change doorTile's walkability and animation and set doorOpened.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LeverManager : MonoBehaviour {

	public List<Tile> openTiles = new List<Tile>();
	public Tile doorTile;
	public Animation doorAnimation;
	public bool doorOpened;
	public Animation leverAnimation;

	void Start () {
	
	}

	public void CheckLeverStatus(){
		// Each faction-0 unit found on a lever tile starts its own door run.
		foreach(Tile eachTile in openTiles){
			if (eachTile.unit != null) {
				if (eachTile.unit.factionID == 0) {

					leverAnimation.PlayQueued ("leverPull", QueueMode.PlayNow);
					StartCoroutine (OpenDoor ());
					OpenDoor ();

				}
			}
		}
	}

	private IEnumerator OpenDoor(){
		yield return null;
		yield return new WaitForSeconds (0.5f);
		doorTile.SetToDefault ();
		doorAnimation.PlayQueued ("open", QueueMode.PlayNow);
		doorOpened = true;
	}

	private IEnumerator CloseDoor(){
		yield return null;
		yield return new WaitForSeconds (0.5f);
		doorTile.SetToUnwalkable (true);
		doorAnimation.PlayQueued ("close", QueueMode.PlayNow);
		doorAnimation.PlayQueued ("idle", QueueMode.CompleteOthers);
		doorOpened = false;
	}

}
