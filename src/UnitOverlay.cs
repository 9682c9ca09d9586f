/*
 * Wraps an overlay object for one unit and finds its child widgets by GameObject name, so callers
 * can set the icon, cover, HP and AP bars and the HP label. CloneItem copies the template object,
 * binds the copy to a unit and places it under the template's parent with the template's local
 * position and scale.
 */
#pragma warning disable 219
#pragma warning disable 618

using UnityEngine;

[System.Serializable]
public class UnitOverlay : NGUIItem {
 	[HideInInspector]
	public UnitTB unit;
 
 	[HideInInspector] public UISprite spIcon;
 	[HideInInspector] public UISprite spCover;
	
	[HideInInspector]
	public UISlider hpBar;
	[HideInInspector]
	public UISlider apBar;
	
	[HideInInspector]
	public UILabel lb;
	
	
	
	public UnitOverlay(){}
	public UnitOverlay(GameObject obj, UnitTB unit){
		Utility.SetActive(obj, true);
		rootObj=obj;
		Init( unit);
	}
	
	
	public void Init(UnitTB un){
		rootT=rootObj.transform;
		
		unit=un;
 		
		// Where several children share a name the last one found wins, and a name that is missing
		// leaves its field null.
		UISprite[] sps=rootObj.GetComponentsInChildren<UISprite>();
		for(int i=0; i<sps.Length; i++){
			if(sps[i].gameObject.name=="Icon") spIcon=sps[i];
			else if(sps[i].gameObject.name=="Cover") spCover=sps[i];
		}
		
		
		UISlider[] sls=rootObj.GetComponentsInChildren<UISlider>();
		for(int i=0; i<sls.Length; i++){
			if(sls[i].gameObject.name=="BarHP") hpBar=sls[i];
			else if(sls[i].gameObject.name=="BarAP") apBar=sls[i];
		}
		
		
		UILabel[] lbs=rootObj.GetComponentsInChildren<UILabel>();
		for(int i=0; i<lbs.Length; i++){
			if(lbs[i].gameObject.name=="LabelHP") lb=lbs[i];
		}
		
	}
	
	public UnitOverlay CloneItem(string name, UnitTB un){
		GameObject obj=MonoBehaviour.Instantiate(rootObj);
		obj.name=name;
		
		UnitOverlay overlay= new UnitOverlay(obj, un);
 		overlay.rootT.parent=rootT.parent;
		overlay.rootT.localPosition=rootT.localPosition;
		overlay.rootT.localScale=rootT.localScale;
		return overlay;
	}
	
}
