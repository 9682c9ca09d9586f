/*
 * Animates an upgrades dialog with a list panel and a purchase panel. OpenUI fades the panel in
 * and moves mainDialog to openPoint; when that move ends, InitUI widens the frame, fades in both
 * panels, turns them inward and enables the controls. CloseUI fades the panel out and moves the
 * dialog back to closePoint. When the fade ends, ResetUI hides everything and restores the
 * starting scale, angles and position. DisableUI and EnableUI toggle the controls without any
 * motion.
 */
using UnityEngine;

public class UIUpgrades : UIManager {

    /// <summary>
    /// When this is true, the panels open to 1 degree instead of 15.
    /// </summary>
    public bool makeFlat;

	public Transform closePoint;
	public Transform openPoint;
	public GameObject mainDialog; //The top-level window
	
	public GameObject resizeFrame; //Contains the scalable contents of the dialog.
	public GameObject listDialog;
	public GameObject purchaseDialog;
	
	private Vector3 frameScaleOpen = new Vector3(1.0f, 1.0f, 1.0f);
	/// <summary>
	/// Closed, the frame is half width on x; InitUI scales it back to full width over 0.2 seconds.
	/// </summary>
	private Vector3 frameScaleClosed = new Vector3(0.5f, 1.0f, 1.0f);
	
    // Use this for initialization
    void Start() {
		//Make sure the UI is reset at the beginning.
		ResetUI();
	}
    
    public void DisableUI() {
		controlsEnabled = false;
	}
	
	public void EnableUI() {
		controlsEnabled = true;
	}
		
	public void OpenUI() {
		NGUITools.SetActive(this.gameObject, true);
		TweenAlpha.Begin(this.gameObject, 0.5f, 1.0f, 0.0f);
        TweenTransform tweenTR = TweenTransform.Begin(mainDialog, 0.5f, openPoint);
		tweenTR.method = UITweener.Method.EaseOut;
		tweenTR.eventReceiver = this.gameObject;
		// InitUI is found by name on eventReceiver, so it runs only after the dialog reaches
		// openPoint.
		tweenTR.callWhenFinished = "InitUI";
	}
	
	void InitUI() {
		
        TweenScale frameSpace = TweenScale.Begin(resizeFrame, 0.2f, frameScaleOpen);
        frameSpace.method          = UITweener.Method.EaseOut;
        NGUITools.SetActive(listDialog, true);
        NGUITools.SetActive(purchaseDialog, true);
        TweenAlpha.Begin(listDialog, 0.5f, 1.0f, 0.0f);
        TweenAlpha.Begin(purchaseDialog, 0.5f, 1.0f, 0.0f);

        TweenRotation twTRLeft;
        if (makeFlat) {
            // With makeFlat set, the list panel turns from its resting +1 degrees to -1, a
            // 2-degree swing; without it, the panel turns to -15, a 16-degree swing.
            twTRLeft = TweenRotation.Begin(listDialog, 0.5f, Quaternion.Euler(0.0f, -1.0f, 0.0f));
        } else {
            twTRLeft = TweenRotation.Begin(listDialog, 0.5f, Quaternion.Euler(0.0f, -15.0f, 0.0f));
        }
        twTRLeft.method = UITweener.Method.EaseOut;

        TweenRotation twTRRight;
        if (makeFlat) {
            // The purchase panel mirrors the list panel, turning from its resting -1 degrees to
            // +1, or to +15 when makeFlat is off.
            twTRRight = TweenRotation.Begin(purchaseDialog, 0.5f, Quaternion.Euler(0.0f, 1.0f, 0.0f));
        } else {
            twTRRight = TweenRotation.Begin(purchaseDialog, 0.5f, Quaternion.Euler(0.0f, 15.0f, 0.0f));
        }
        twTRRight.method = UITweener.Method.EaseOut;
        // Removes the TweenTransform whose move to openPoint has just finished.
        DestroyTween();
		controlsEnabled = true;
	}
	
	public void ResetUI() {
		resizeFrame.transform.localScale = frameScaleClosed;
		NGUITools.SetActive(purchaseDialog, false);
		NGUITools.SetActive(listDialog, false);
		purchaseDialog.GetComponent<UIPanel>().alpha = 0.0f;
		listDialog.GetComponent<UIPanel>().alpha = 0.0f;
		// These resting angles, -1 for the purchase panel and +1 for the list panel, are the
		// starting points of the inward swings in InitUI.
		purchaseDialog.transform.localRotation = Quaternion.Euler(0.0f, -1.0f, 0.0f);
		listDialog.transform.localRotation = Quaternion.Euler(0.0f, 1.0f, 0.0f);
		controlsEnabled = false;
		GetComponent<UIPanel>().alpha = 0.0f;
		NGUITools.SetActive(this.gameObject, false);
		mainDialog.transform.localPosition = closePoint.transform.localPosition;
		// Snapping mainDialog to closePoint makes the next OpenUI start its move from there.
		mainDialog.transform.localRotation = closePoint.transform.localRotation;
		
	}
	
	public void CloseUI() {
		
		TweenAlpha twAlpha = TweenAlpha.Begin(this.gameObject, 0.5f, 0.0f, 0.0f);
		// Closing does not turn the panels; ResetUI restores their resting angles once the fade
		// ends, and the one-shot flag makes it run once per close.
		EventDelegate.Add(twAlpha.onFinished, ResetUI, true);
        TweenTransform tweenTR = TweenTransform.Begin(mainDialog, 0.5f, closePoint);
		tweenTR.method = UITweener.Method.EaseIn;
		tweenTR.eventReceiver = this.gameObject;
		// When the move finishes, DestroyTween strips the TweenTransform from mainDialog, so the
		// next open starts a fresh tween.
		tweenTR.callWhenFinished = "DestroyTween";


	}
	
	void DestroyTween() {
		TweenTransform temp_tween = mainDialog.GetComponent<TweenTransform>();
		Object.Destroy(temp_tween);
	}
}
