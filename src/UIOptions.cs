/*
 * Shows and hides an options dialog. OpenUI activates the panel, fades it in and tweens dialogBox
 * to openPoint; when that tween finishes, InitUI removes the tween and enables the controls.
 * CloseUI fades the panel out and tweens the dialog back to closePoint. When the fade ends,
 * ResetUI disables the controls, hides the object and snaps the dialog to closePoint.
 */
using UnityEngine;

public class UIOptions : UIManager {
	
	public Transform closePoint;
	public Transform openPoint;
	public GameObject dialogBox;

    // Use this for initialization
    void Start() {
		//Make sure the UI is reset at the beginning.
		ResetUI();
	}
	
	public void OpenUI() {
		NGUITools.SetActive(this.gameObject, true);
		TweenAlpha.Begin(this.gameObject, 1.0f, 1.0f, 0.0f);
        TweenTransform tweenTR = TweenTransform.Begin(dialogBox, 0.8f, openPoint);
		tweenTR.method = UITweener.Method.EaseOut;
		tweenTR.eventReceiver = this.gameObject;
		// InitUI is found by name on eventReceiver, so renaming that method breaks the open
		// sequence silently.
		tweenTR.callWhenFinished = "InitUI";
	}
	
	void InitUI() {
		DestroyTween();
		controlsEnabled = true;
	}
	
	public void ResetUI() {
		controlsEnabled = false;
		GetComponent<UIPanel>().alpha = 0.0f;
		NGUITools.SetActive(this.gameObject, false);
		// Snapping the dialog here makes every open start from closePoint, even if a close tween
		// was cut short.
		dialogBox.transform.localPosition = closePoint.transform.localPosition;
		dialogBox.transform.localRotation = closePoint.transform.localRotation;
	}
	
	public void CloseUI() {
		TweenAlpha twAlpha = TweenAlpha.Begin(this.gameObject, 0.5f, 0.0f, 0.0f);
		// The one-shot flag makes ResetUI run once per close, not again on later fades that reuse
		// this tween.
		EventDelegate.Add(twAlpha.onFinished, ResetUI, true);
		TweenTransform tweenTR = TweenTransform.Begin(dialogBox, 0.5f, closePoint);
		tweenTR.method = UITweener.Method.EaseIn;
		tweenTR.eventReceiver = this.gameObject;
		tweenTR.callWhenFinished = "DestroyTween";
	
	}
	
	void DestroyTween() {
		TweenTransform temp_tween = dialogBox.GetComponent<TweenTransform>();
		Object.Destroy(temp_tween);
	}
}
