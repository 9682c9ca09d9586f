using UnityEngine;

public class ShowOnLastLevel : MonoBehaviour {
	private ProgressManager proMgr;
	// Use this for initialization
	void Start () {
		// Find returns null when there is no ProgressManager object; the manager then stays null.
		GameObject proObj = GameObject.Find("ProgressManager");
		if (proObj) proMgr = proObj.GetComponent<ProgressManager>();
		// Shown on the final quest level, hidden on every other.
		if (proMgr && proMgr.isFinalQuestLevel){
			gameObject.SetActive(true);
		}
		else{
			gameObject.SetActive(false);
		}
	}
}
