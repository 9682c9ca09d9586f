using UnityEngine;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class ToggleDynamicShadows : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
