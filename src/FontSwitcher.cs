using UnityEngine;

public class FontSwitcher : MonoBehaviour {

	public Font uiLabelFont=null;
	
	// Use this for initialization
	void Start () {
		#if UNITY_EDITOR
		
		#else // Any Device
		
			if (SystemInfo.systemMemorySize < 1100 )
			{
				UILabel[] labelList = gameObject.GetComponentsInChildren<UILabel>(true);
				for (int i = 0; i < labelList.Length; i++)
				{
					labelList[i].trueTypeFont = uiLabelFont;
				}
			}
		#endif
	}
}
