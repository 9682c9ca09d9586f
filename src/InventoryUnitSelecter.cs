/*
 * On click, passes its configured x and y to the linked updater as the tween's start position.
 */
using UnityEngine;

public class InventoryUnitSelecter : MonoBehaviour {

    public TweenPositionUpdater updater;

    public float xCoord;
    public float yCoord = 0;

	// Use this for initialization
	void Start () {
	
	}
	

    void OnClick()
    {
        updater.UpdateTweenStartPosition(xCoord, yCoord);
    }

}
