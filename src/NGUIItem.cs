using UnityEngine;

/// <summary>
/// A UI element built from a GameObject: rootObj is the element, rootT its transform.
/// </summary>
[System.Serializable]
public class NGUIItem {
	
	public GameObject rootObj;
	[HideInInspector] public Transform rootT;
	
	/// <summary>
	/// The sprite under rootObj named "Icon", else the first sprite found.
	/// </summary>
	protected UISprite FindIcon () {
		UISprite[] sps=rootObj.GetComponentsInChildren<UISprite>();
		for(int i=0; i<sps.Length; i++){
			if(sps[i].gameObject.name=="Icon") return sps[i];
		}
		return sps.Length>0 ? sps[0] : null;
	}
	
	/// <summary>
	/// Copies rootObj under the same parent, placed at pos from the original.
	/// </summary>
	protected GameObject CloneRoot (string name, Vector3 pos) {
		GameObject obj=MonoBehaviour.Instantiate(rootObj);
		obj.name=name;
		Transform srcT=rootObj.transform;
		Transform objT=obj.transform;
		objT.parent=srcT.parent;
		objT.localPosition=srcT.localPosition+pos;
		objT.localRotation=srcT.localRotation;
		objT.localScale=srcT.localScale;
		return obj;
	}
}
