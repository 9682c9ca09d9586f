/*
 * Locks the x and z angles recorded in Awake, restoring them each LateUpdate after other updates
 * while keeping the current y angle.
 */
using UnityEngine;

public class MaintainYRotation : MonoBehaviour {
	
	private Vector3 startingRotation;
	
    void Awake()
	{     
        this.startingRotation = new Vector3(this.transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y , transform.rotation.eulerAngles.z);
    }
	
	void LateUpdate()
	{
		this.transform.rotation = Quaternion.Euler(startingRotation.x, this.transform.rotation.eulerAngles.y, startingRotation.z);
	}
}
