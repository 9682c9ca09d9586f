/*
 * Animates a statistics dialog with two side windows in and out. Start builds the stat rows once
 * and resets the panel to hidden. OpenUI fades the panel in and moves mainDialog to openPoint;
 * when that move ends, InitUI widens the frame, fades and turns the side windows inward, starts
 * the stat count and enables the controls. CloseUI spins the windows away while the panel fades
 * and the dialog returns to closePoint, and ResetUI runs when the fade ends to restore every
 * hidden starting state.
 */
using UnityEngine;

public class UIStatistics : UIManager {

    /// <summary>
    /// When this is true, the side windows open to 1 degree instead of 15.
    /// </summary>
    public bool makeFlat;
	public UISampleData sampleData;
	
	public Transform closePoint;
	public Transform openPoint;
	public GameObject mainDialog; //The top-level window
	
	public GameObject resizeFrame; //Contains the scalable contents of the dialog.
	public GameObject windowLeft;
	public GameObject windowRight;
	
	private Vector3 frameScaleOpen = new Vector3(1.0f, 1.0f, 1.0f);
	/// <summary>
	/// Closed, the frame is half width on x; InitUI scales it back to full width over 0.2 seconds.
	/// </summary>
	private Vector3 frameScaleClosed = new Vector3(0.5f, 1.0f, 1.0f);
	
	public UIPieWidget killChart;
	public UIStatsBox scoreBox;
	
    // Use this for initialization
    void Start() {
		// The stats are made once; panels reused without sample data (save slot details) have none.
		if (sampleData != null) scoreBox.GenerateStatDisplay(sampleData.scoreStats);
		//Make sure the UI is reset at the beginning.
		ResetUI();
	}
	
	public void OpenUI() {
		NGUITools.SetActive(this.gameObject, true);
		// A close still pending (or begun while hidden) left a one-shot ResetUI on this tween; reopening drops it.
		EventDelegate.Remove(TweenAlpha.Begin(this.gameObject, 0.5f, 1.0f, 0.0f).onFinished, ResetUI);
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
        NGUITools.SetActive(windowLeft, true);
        NGUITools.SetActive(windowRight, true);
        TweenAlpha.Begin(windowLeft, 0.5f, 1.0f, 0.0f);
        TweenAlpha.Begin(windowRight, 0.5f, 1.0f, 0.0f);

        TweenRotation twTRLeft;
        if (makeFlat) {
            twTRLeft = TweenRotation.Begin(windowLeft, 0.5f, Quaternion.Euler(0.0f, -1.0f, 0.0f));
        } else {
            twTRLeft = TweenRotation.Begin(windowLeft, 0.5f, Quaternion.Euler(0.0f, -15.0f, 0.0f));
        }
        twTRLeft.method = UITweener.Method.EaseOut;

        TweenRotation twTRRight;
        if (makeFlat) {
            twTRRight = TweenRotation.Begin(windowRight, 0.5f, Quaternion.Euler(0.0f, 1.0f, 0.0f));
        } else {
            twTRRight = TweenRotation.Begin(windowRight, 0.5f, Quaternion.Euler(0.0f, 15.0f, 0.0f));
        }
        twTRRight.method = UITweener.Method.EaseOut;
        // Removes the main dialog's TweenTransform, whose move to openPoint has just finished.
        DestroyTween();
		// The stats count up from what they show to their values as the windows open.
		if (sampleData != null) scoreBox.RefreshStatsDisplay(1.0f);
		controlsEnabled = true;
	}
	
	public void ResetUI() {
		resizeFrame.transform.localScale = frameScaleClosed;
		NGUITools.SetActive(windowLeft, false);
		NGUITools.SetActive(windowRight, false);
		windowLeft.GetComponent<UIPanel>().alpha = 0.0f;
		windowRight.GetComponent<UIPanel>().alpha = 0.0f;
		// The windows rest at +1 and -1 degrees, so opening swings the left window from +1 to -15,
		// a 16-degree turn, or to -1 when makeFlat is set, a 2-degree turn.
		windowLeft.transform.localRotation = Quaternion.Euler(0.0f, 1.0f, 0.0f);
		windowRight.transform.localRotation = Quaternion.Euler(0.0f, -1.0f, 0.0f);
		controlsEnabled = false;
		GetComponent<UIPanel>().alpha = 0.0f;
		NGUITools.SetActive(this.gameObject, false);
		// Snapping mainDialog to closePoint makes the next OpenUI start its move from there.
		mainDialog.transform.localPosition = closePoint.transform.localPosition;
		mainDialog.transform.localRotation = closePoint.transform.localRotation;
		
	}
	
	public void CloseUI() {
		
		// Each window spins to 180 degrees over the same 0.5 seconds as the fade, and ResetUI then
		// turns it back to its resting angle while the panel is hidden.
		TweenRotation twTRLeft = TweenRotation.Begin(windowLeft, 0.5f, Quaternion.Euler(0.0f, -180.0f, 0.0f));
        twTRLeft.method = UITweener.Method.EaseIn;
        TweenRotation twTRRight = TweenRotation.Begin(windowRight, 0.5f, Quaternion.Euler(0.0f, 180.0f, 0.0f));
        twTRRight.method = UITweener.Method.EaseIn;

		TweenAlpha twAlpha = TweenAlpha.Begin(this.gameObject, 0.5f, 0.0f, 0.0f);
		// The one-shot flag means ResetUI runs once per close; OpenUI removes it if the panel is
		// reopened before the fade ends.
		EventDelegate.Add(twAlpha.onFinished, ResetUI, true);
        TweenTransform tweenTR = TweenTransform.Begin(mainDialog, 0.5f, closePoint);
		tweenTR.method = UITweener.Method.EaseIn;
		tweenTR.eventReceiver = this.gameObject;
		// When the move finishes, DestroyTween strips the TweenTransform from mainDialog, so
		// OpenUI can begin a fresh one later.
		tweenTR.callWhenFinished = "DestroyTween";


	}
	
	void DestroyTween() {
		TweenTransform temp_tween = mainDialog.GetComponent<TweenTransform>();
		Object.Destroy(temp_tween);
	}
}
