using UnityEngine;

public class DisableOnMobile : MonoBehaviour {

	public bool alwaysDisableOnMobile=false;
	
	// Use this for initialization
	void Awake() {
		#if UNITY_EDITOR
		
		#elif UNITY_IOS
			gameObject.SetActive(false);
		#elif UNITY_ANDROID
			gameObject.SetActive(false);
		#endif
	}
}
