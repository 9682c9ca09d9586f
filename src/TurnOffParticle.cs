using UnityEngine;

/// <summary>
/// Deactivates the assigned particle object.
/// </summary>
public class TurnOffParticle : MonoBehaviour {

	public GameObject particle;	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void turnOff()
	{
		particle.SetActive(false);	
	}
}
