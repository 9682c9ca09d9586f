using UnityEngine;

/// <summary>
/// An icon of the unit info panel (an ability or an active effect), and clones of it for the
/// other cells.
/// </summary>
[System.Serializable]
public class EffectItem : NGUIItem {
	
	[HideInInspector] public UISprite spIcon;
	
	public void Init () {
		spIcon=FindIcon();
	}
	
	public EffectItem CloneItem (string name, Vector3 pos) {
		EffectItem item=new EffectItem();
		item.rootObj=CloneRoot(name, pos);
		item.Init();
		return item;
	}
}
