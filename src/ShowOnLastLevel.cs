using UnityEngine;

public class ShowOnLastLevel : MonoBehaviour {
	private ProgressManager proMgr;
	// Use this for initialization
	void Start () {
		// Find returns null when there is no ProgressManager object, and GetComponent then throws.
		proMgr = GameObject.Find("ProgressManager").GetComponent<ProgressManager>();
		// It only ever activates the object, so nothing runs while it starts inactive.
		if (proMgr && proMgr.isFinalQuestLevel){
			gameObject.SetActive(true);
		}
	}
}
