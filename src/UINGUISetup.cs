using UnityEngine;

/// <summary>
/// Pre-battle setup screen: holds the points the player may spend on perks there, and shows its
/// own messages.
/// </summary>
public class UINGUISetup : MonoBehaviour {
	
	private static UINGUISetup instance;
	
	public static int playerPoint=0;
	
	public UILabel lbPlayerPoint;
	public UILabel lbMessage;
	public float messageDuration=3f;
	private float messageTimer;
	
	void Awake () {
		instance=this;
		playerPoint=GlobalStatsTB.GetPlayerPoint();
		UpdatePoints(0);
	}
	
	void Update () {
		if(messageTimer>0){
			messageTimer-=Time.unscaledDeltaTime;
			if(messageTimer<=0 && lbMessage!=null) lbMessage.text="";
		}
	}
	
	public static bool IsSetupScene () {
		return instance!=null;
	}
	
	/// <summary>
	/// Adds v (negative to spend) to the player's points and shows the total.
	/// </summary>
	public static void UpdatePoints (int v) {
		playerPoint+=v;
		if(instance!=null && instance.lbPlayerPoint!=null) instance.lbPlayerPoint.text="Points: "+playerPoint;
	}
	
	public static void DisplayMessage (string msg) {
		if(instance==null || instance.lbMessage==null) return;
		instance.lbMessage.text=msg;
		instance.messageTimer=instance.messageDuration;
	}
}
