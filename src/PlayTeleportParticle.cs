/*
 * Starts the spark, smoke and teleport particle systems at scene start, but only when all three
 * are assigned.
 */
using UnityEngine;

public class PlayTeleportParticle : MonoBehaviour {
	
	public ParticleSystem spark=null;
	public ParticleSystem smoke=null;
	public ParticleSystem teleport=null;	

	
	// Use this for initialization
	void Start () {
		if (spark != null && smoke != null && teleport != null)
		{
			spark.Play();
			smoke.Play();
			teleport.Play();
		}
	}
}
