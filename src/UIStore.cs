/*
 * Animates a store dialog with two bundle panels in and out. OpenUI fades the panel in and moves
 * mainDialog to openPoint; when that move ends, InitUI widens the frame, fades in both bundle
 * panels and turns them inward, then enables the controls. CloseUI fades the panel out and moves
 * the dialog back to closePoint; when the fade ends, ResetUI hides everything and restores the
 * starting scale, angles and position.
 */
using UnityEngine;

public class UIStore : UIManager {

	public Transform closePoint;
	public Transform openPoint;
	public GameObject mainDialog; //The top-level window
	
	public GameObject resizeFrame; //Contains the scalable contents of the dialog.
	public GameObject bundlesLeft;
	public GameObject bundlesRight;
	
	private Vector3 frameScaleOpen = new Vector3(1.0f, 1.0f, 1.0f);
	/// <summary>
	/// Closed, the frame is half width on x; InitUI scales it back to full width over 0.2 seconds.
	/// </summary>
	private Vector3 frameScaleClosed = new Vector3(0.5f, 1.0f, 1.0f);
	
	// Use this for initialization
	void Start () {
        //Make sure the UI is reset at the beginning.
        ResetUI();
	}
	
	public void OpenUI() {
		NGUITools.SetActive(this.gameObject, true);
		TweenAlpha.Begin(this.gameObject, 0.5f, 1.0f, 0.0f);
        TweenTransform tempTR = TweenTransform.Begin(mainDialog, 0.5f, openPoint);
        tempTR.method = UITweener.Method.EaseOut;
        tempTR.eventReceiver = this.gameObject;
        tempTR.callWhenFinished = "InitUI";
	}
	
	void InitUI() {
		
        TweenScale frameSpace = TweenScale.Begin(resizeFrame, 0.2f, frameScaleOpen);
        frameSpace.method = UITweener.Method.EaseOut;
        NGUITools.SetActive(bundlesLeft, true);
        NGUITools.SetActive(bundlesRight, true);
        TweenAlpha.Begin(bundlesLeft, 0.5f, 1.0f, 0.0f);
        TweenAlpha.Begin(bundlesRight, 0.5f, 1.0f, 0.0f);

        // The left bundle turns from its resting +1 degrees to -15, a 16-degree swing, and the
        // right bundle mirrors it from -1 to +15.
        TweenRotation twTRLeft = TweenRotation.Begin(bundlesLeft, 0.5f, Quaternion.Euler(0.0f, -15.0f, 0.0f));
        twTRLeft.method = UITweener.Method.EaseOut;

        TweenRotation twTRRight = TweenRotation.Begin(bundlesRight, 0.5f, Quaternion.Euler(0.0f, 15.0f, 0.0f));
        twTRRight.method = UITweener.Method.EaseOut;
        // Removes the TweenTransform whose move to openPoint has just finished.
        DestroyTween();
		controlsEnabled = true;
	}
	
	public void ResetUI() {
		resizeFrame.transform.localScale = frameScaleClosed;
		NGUITools.SetActive(bundlesLeft, false);
		NGUITools.SetActive(bundlesRight, false);
		bundlesLeft.GetComponent<UIPanel>().alpha = 0.0f;
		bundlesRight.GetComponent<UIPanel>().alpha = 0.0f;
		bundlesLeft.transform.localRotation = Quaternion.Euler(0.0f, 1.0f, 0.0f);
		// These resting angles are the start of the next inward swing in InitUI.
		bundlesRight.transform.localRotation = Quaternion.Euler(0.0f, -1.0f, 0.0f);
		controlsEnabled = false;
		GetComponent<UIPanel>().alpha = 0.0f;
		// Deactivating the object last, after its panel alpha is set to 0, leaves the store hidden
		// until OpenUI activates it again.
		NGUITools.SetActive(this.gameObject, false);
		mainDialog.transform.localPosition = closePoint.transform.localPosition;
		mainDialog.transform.localRotation = closePoint.transform.localRotation;
		
	}
	
	public void DisableUI() {
		// Blocks the controls without moving anything.
		controlsEnabled = false;
	}
	
	public void EnableUI() {
		controlsEnabled = true;
	}
	
	public void CloseUI() {
		
		TweenAlpha twAlpha = TweenAlpha.Begin(this.gameObject, 0.5f, 0.0f, 0.0f);
        // The one-shot flag makes ResetUI run once per close.
        EventDelegate.Add(twAlpha.onFinished, ResetUI, true);
        TweenTransform tempTR = TweenTransform.Begin(mainDialog, 0.5f, closePoint);
        tempTR.method = UITweener.Method.EaseIn;
        tempTR.eventReceiver = this.gameObject;
        // When the move finishes, DestroyTween strips the TweenTransform from mainDialog, so the
        // next open starts a fresh tween.
        tempTR.callWhenFinished = "DestroyTween";
	
	}
	
	void DestroyTween() {
		TweenTransform temp_tween = mainDialog.GetComponent<TweenTransform>();
		Object.Destroy(temp_tween);
	}
}
