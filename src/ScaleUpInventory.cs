/*
 * Holds scale and offset values as fields; its empty Start applies none of them.
 */
using UnityEngine;

public class ScaleUpInventory : MonoBehaviour {
	
	public float scaleValue;
	public float scaleValuePhone;
	
	public float xOffset=0.0f;
	public float yOffset=0.0f;
	public float zOffset=0.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
}
