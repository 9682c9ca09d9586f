using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Activates one random entry from the list and can also rotate or raise this object.
/// </summary>
public class RandomlyEnableItem : MonoBehaviour {
	
	// The list of items, one of which will be enabled when the object is initialized
	// Used for randomized skins
	public List<GameObject> itemsToRandomize = new List<GameObject>();
	public bool enableRandomRotate=false;
	
	public float modYposition=0.0f;

	// Use this for initialization
	void Start () {
		// With an empty list, neither the rotation nor the height offset is applied.
		if (itemsToRandomize.Count > 0)
		{
			// The int overload of Random.Range excludes the upper bound, so the index always lies
			// within the list.
			int randomIndex = Random.Range(0, itemsToRandomize.Count);
			
			// First disable all other skins that might be on in the editor
			foreach(GameObject skin in itemsToRandomize)
			{
				skin.SetActive(false);
			}

			// Toggle our randomly selected skin
			itemsToRandomize[randomIndex].SetActive(true);
			
			if (enableRandomRotate)
			{				
				// Applies a random yaw around the object's own position.
				gameObject.transform.RotateAround(gameObject.transform.position, new Vector3(0, 1, 0), Random.Range(0.0f,360.0f));
			}
			
			if (modYposition != 0.0f)
			{
				Vector3 pos = gameObject.transform.position;
				pos.Set(gameObject.transform.position.x, gameObject.transform.position.y+modYposition, gameObject.transform.position.z);
				gameObject.transform.position = pos;
			}
		}
	}
}
