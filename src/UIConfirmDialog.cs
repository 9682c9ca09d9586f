/*
 * Shows and hides a confirmation dialog with a tunable speed: bonusSpeedOpen is taken off both
 * opening durations and added to both closing durations. Start hides everything through ResetUI.
 * OpenUI ends in InitUI, which enables the controls, and CloseUI ends in ResetUI once the fade
 * reaches zero.
 */
using UnityEngine;

public class UIConfirmDialog : UIManager
{
    /// <summary>
    /// Seconds taken off the 0.5 s opening and added to the 0.5 s closing; a value of 0.5 or more
    /// leaves the opening duration at zero or below.
    /// </summary>
    public float bonusSpeedOpen = 0.0f;
    public Transform closePoint;
    public Transform openPoint;
    public GameObject mainDialog;

	void Start ()
	{
        ResetUI();
	}
	
    public void ResetUI()
    {
        GetComponent<UIPanel>().alpha = 0;
        controlsEnabled = false;
        NGUITools.SetActive(gameObject, false);
        mainDialog.transform.localPosition = closePoint.transform.localPosition;
        mainDialog.transform.localRotation = closePoint.transform.localRotation;
    }

    public void OpenUI()
    {
        NGUITools.SetActive(gameObject, true);
        // With bonusSpeedOpen 0.2 the dialog opens in 0.3 s and closes in 0.7 s.
        // A close still fading left a one-shot ResetUI on this tween; reopening drops it.
        EventDelegate.Remove(TweenAlpha.Begin(gameObject, 0.5f - bonusSpeedOpen, 1.0f).onFinished, ResetUI);
 
        TweenTransform newTween = TweenTransform.Begin(mainDialog, 0.5f - bonusSpeedOpen, openPoint);
        newTween.eventReceiver = gameObject;
        newTween.callWhenFinished = "InitUI";
        newTween.method = UITweener.Method.EaseOut;
    }

    public void CloseUI()
    {
        TweenAlpha newAlphaTween = TweenAlpha.Begin(gameObject, 0.5f + bonusSpeedOpen, 0);
        EventDelegate.Add(newAlphaTween.onFinished, ResetUI, true);

        TweenTransform newTween = TweenTransform.Begin(mainDialog, 0.5f + bonusSpeedOpen, closePoint);
        newTween.eventReceiver = gameObject;
        newTween.callWhenFinished = "DestroyTween";
        newTween.method = UITweener.Method.EaseIn;
    }

    void InitUI()
    {
        DestroyTween();
        controlsEnabled = true;
    }

    /// <summary>
    /// Removes the TweenTransform left on mainDialog, both after the open (through InitUI) and
    /// after the close.
    /// </summary>
    void DestroyTween()
    {
        TweenTransform currentTween = mainDialog.GetComponent<TweenTransform>();
        Destroy(currentTween);
    }
}
