/*
 * Once at start, scales the object by scaleValue and shifts its local position by the offsets.
 */
using UnityEngine;

public class ScaleMEGUI : MonoBehaviour {

	public float scaleValue;
	public float scaleValuePhone;
	
	public float xOffset=0.0f;
	public float yOffset=0.0f;
	public float zOffset=0.0f;
	
	public TweenPosition posTween=null;
	
	
	
	// Use this for initialization
	void Start () {

		transform.localScale = transform.localScale*scaleValue;

		transform.localPosition = new Vector3(transform.localPosition.x + xOffset, transform.localPosition.y + yOffset, transform.localPosition.z + zOffset);
		
		if (posTween != null)
		{
			// Keeps the tween's target in step with the moved object: a target y of 100 with a
			// yOffset of -20 becomes 80.
			posTween.to.y = posTween.to.y + yOffset;
		}
	}	
}
