// Stand-in for the turn-based toolkit the game modified, not the real toolkit: its helper for showing and hiding objects.
using UnityEngine;

public static class Utility {

	public static void SetActive (GameObject obj, bool flag) { if(obj!=null) obj.SetActive(flag); }
}
