using UnityEngine;

public class HideOnLastLevel : MonoBehaviour {

	private ProgressManager proMgr;
	public GameObject objToActivate;
	/// <summary>
	/// On the final quest level this object hides itself and activates its replacement instead.
	/// </summary>
	void Start () {
		proMgr = GameObject.Find("ProgressManager").GetComponent<ProgressManager>();
		
		if( (bool) proMgr && proMgr.isFinalQuestLevel)
		{
			gameObject.SetActive(false);
			
			if ( objToActivate != null)
			{
				objToActivate.SetActive(true);
				
				
			}
		}
		
	}
	
}
