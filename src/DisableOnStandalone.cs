using UnityEngine;

public class DisableOnStandalone : MonoBehaviour {

	// Use this for initialization
	void Start () {
		#if UNITY_EDITOR
		
		#elif UNITY_STANDALONE
			gameObject.SetActive(false);
		#endif
	}
}
