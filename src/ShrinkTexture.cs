using UnityEngine;

/// <summary>
/// Requires a SkinnedMeshRenderer on the object, and its Start method is empty.
/// </summary>
[RequireComponent (typeof(SkinnedMeshRenderer))]
public class ShrinkTexture : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
