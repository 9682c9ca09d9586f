using UnityEngine;

public class STW_demo_FollowAgent : MonoBehaviour {
	
	public Transform agent;
	
	// Update is called once per frame
	void Update () {
        // Turns the camera to face the agent every frame; its position is unchanged.
        GetComponent<Camera>().transform.LookAt(agent);
	}
}
