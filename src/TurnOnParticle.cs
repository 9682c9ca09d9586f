using UnityEngine;

/// <summary>
/// Activates the assigned particle object.
/// </summary>
public class TurnOnParticle : MonoBehaviour {
	
	public GameObject particle;	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void turnOn()
	{
		particle.SetActive(true);	
	}
}
