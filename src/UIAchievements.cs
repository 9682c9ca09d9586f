/*
 * Animates an achievements panel in and out. OpenUI fades the panel up over 1 s and moves the
 * dialog box from its closed to its open transform over 0.8 s; InitUI then strips the finished
 * tween and enables the controls. CloseUI reverses this in 0.5 s. ResetUI runs from Start and at
 * the end of the close fade, and snaps everything back to the hidden, closed state.
 */
using UnityEngine;

public class UIAchievements : UIManager
{
    public Transform closePoint;
    public Transform openPoint;
    public GameObject dialogBox;

    void Start()
    {
        ResetUI();
    }

    public void OpenUI()
    {
        NGUITools.SetActive(gameObject, true);
        TweenAlpha.Begin(gameObject, 1.0f, 1.0f);

        TweenTransform newTween = TweenTransform.Begin(dialogBox, 0.8f, openPoint);
        // InitUI is reached by name through eventReceiver and callWhenFinished, so renaming it
        // stops the controls from being enabled.
        newTween.eventReceiver = gameObject;
        newTween.callWhenFinished = "InitUI";
        newTween.method = UITweener.Method.EaseOut;
    }

    void InitUI()
    {
        DestroyTween();
        controlsEnabled = true;
    }

    public void ResetUI()
    {
        controlsEnabled = false;
        GetComponent<UIPanel>().alpha = 0;
        NGUITools.SetActive(gameObject, false);
        dialogBox.transform.localPosition = closePoint.transform.localPosition;
        dialogBox.transform.localRotation = closePoint.transform.localRotation;
    }

    public void CloseUI()
    {
        // Runs ResetUI once when the fade ends, which disables the controls and hides the panel.
        TweenAlpha newAlphaTween = TweenAlpha.Begin(gameObject, 0.5f, 0);
        EventDelegate.Add(newAlphaTween.onFinished, ResetUI, true);
        TweenTransform newTween = TweenTransform.Begin(dialogBox, 0.5f, closePoint);
        newTween.eventReceiver = gameObject;
        newTween.callWhenFinished = "DestroyTween";
        newTween.method = UITweener.Method.EaseIn;
    }

    void DestroyTween()
    {
        TweenTransform currentTween = dialogBox.GetComponent<TweenTransform>();
        Destroy(currentTween);
    }
}
