using UnityEngine;

/// <summary>
/// A button of a UI grid (the perk menu's): its icon sprite, and clones of it for the other cells.
/// </summary>
[System.Serializable]
public class NGUIButton : NGUIItem {
	
	[HideInInspector] public UISprite spriteIcon;
	
	public void Init () {
		rootT=rootObj.transform;
		spriteIcon=FindIcon();
	}
	
	public NGUIButton CloneItem (string name, Vector3 pos) {
		NGUIButton button=new NGUIButton();
		button.rootObj=CloneRoot(name, pos);
		button.Init();
		return button;
	}
}
