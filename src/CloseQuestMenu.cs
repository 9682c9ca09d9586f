using UnityEngine;

/// <summary>
/// Holds a questMenu reference, and its click handler has an empty body.
/// </summary>
public class CloseQuestMenu : MonoBehaviour {

	public GameObject questMenu = null;
	
	// Use this for initialization
	void Start() {
	
	}

	public void OnPlayerClick()
	{
	}
}
