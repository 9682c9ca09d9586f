/*
 * Adds post-processing to the main camera at scene start when the EnablePostEffects preference is
 * "true" and both profiles are set, and turns off the camera's HDR in that case.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class ApplyPostEffects : MonoBehaviour {
	
	public Camera mainCam=null;
	
	public PostProcessingProfile postProcessProfileMobile=null;
	public PostProcessingProfile postProcessProfileDesktop=null;
	
	// Use this for initialization
	void Start () {
				
		// An unset preference is saved as "false", so effects stay off by default.
		if (PlayerPrefs.GetString("EnablePostEffects")==string.Empty)
		{
			PlayerPrefs.SetString("EnablePostEffects", "false");
		}	
		
		if (PlayerPrefs.GetString("EnablePostEffects")=="true" 
			&& postProcessProfileMobile != null && postProcessProfileDesktop != null)
		{
			PostProcessingBehaviour ppbehaviour = mainCam.gameObject.AddComponent<PostProcessingBehaviour>();
			ppbehaviour.profile = postProcessProfileMobile;
			mainCam.allowHDR=false;

			ppbehaviour.profile = postProcessProfileDesktop;
			
		}
	}
}
