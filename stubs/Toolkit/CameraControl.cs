// Stand-in for the turn-based toolkit the game modified, not the real toolkit: the camera control's flags; no camera movement input.
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public static CameraControl instance;
	public bool enableTouchPan=true;
	public bool enableTouchRotate=true;
	public bool enableTouchZoom=true;

	void Awake () { instance=this; }

	// Menus switch the camera control off while they are open.
	public static void Enable () { if(instance!=null) instance.enabled=true; }
	public static void Disable () { if(instance!=null) instance.enabled=false; }

	public static Camera GetActiveCamera () { return Camera.main; }

	// Centres the camera rig on the unit at once.
	public void LerpToUnit (UnitTB unit) { transform.position=unit.transform.position; }
}
