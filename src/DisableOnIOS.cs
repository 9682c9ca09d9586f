using UnityEngine;

public class DisableOnIOS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		#if UNITY_EDITOR
		
		#elif UNITY_IOS
			gameObject.SetActive(false);
		#endif
	}
}
