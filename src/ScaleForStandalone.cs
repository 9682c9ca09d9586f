/*
 * Once at start, multiplies the local scale by scaleValueStandalone and adds the three offsets to
 * the local position; a value of 1 keeps the scale.
 */
using UnityEngine;

public class ScaleForStandalone : MonoBehaviour {

	public float scaleValue;
	public float scaleValueStandalone;
	
	public float xOffset=0.0f;
	public float yOffset=0.0f;
	public float zOffset=0.0f;
	
	// Use this for initialization
	void Start () {
	
		transform.localScale = transform.localScale*scaleValueStandalone;
		
			transform.localPosition = new Vector3(transform.localPosition.x + xOffset, transform.localPosition.y + yOffset, transform.localPosition.z + zOffset);
		
	}
}
