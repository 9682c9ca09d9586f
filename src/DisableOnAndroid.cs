using UnityEngine;

public class DisableOnAndroid : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	    #if UNITY_EDITOR
		
		#elif UNITY_ANDROID
			gameObject.SetActive(false);
		#endif
	}
}
