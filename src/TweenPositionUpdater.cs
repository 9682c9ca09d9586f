using UnityEngine;

/// <summary>
/// Lets other objects move the start point of a shared TweenPosition.
/// </summary>
public class TweenPositionUpdater : MonoBehaviour {

    public TweenPosition posUnit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Only x and y are set; the z of from stays as it was.
    /// </summary>
    public void UpdateTweenStartPosition(float xCoord, float yCoord)
    {
        posUnit.from.x = xCoord;
        posUnit.from.y = yCoord;
    } // end UpdateTweenStartPosition()
}
