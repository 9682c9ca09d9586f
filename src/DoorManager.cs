/*
 * Holds a door animation, a particle object and an open delay; on start it hides the particle and
 * zeroes the timer.
 */
using UnityEngine;

public class DoorManager : MonoBehaviour
{
    public Animation doorAnimation;
    public GameObject doorParticle;
    
    
    private bool doorOpened = false;
	
	public float openDelay;
	private float timer = 0.0f;

	// Use this for initialization
	void Start ()
	{
        doorParticle.SetActive(false);
		timer = 0.0f;
	}
}
