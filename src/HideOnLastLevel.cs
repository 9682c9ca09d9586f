/*
 * On start, if the ProgressManager marks the final quest level, this object is deactivated and
 * objToActivate is shown when it is set.
 */
using UnityEngine;

public class HideOnLastLevel : MonoBehaviour {

	private ProgressManager proMgr;
	public GameObject objToActivate;
	void Start () {
		GameObject proObj = GameObject.Find("ProgressManager");
		if (proObj) proMgr = proObj.GetComponent<ProgressManager>();
		
		if( proMgr && proMgr.isFinalQuestLevel)
		{
			gameObject.SetActive(false);
			
			if ( objToActivate != null)
			{
				objToActivate.SetActive(true);
				
				
			}
		}
		
	}
	
}
