/*
 * Runs the same open and close cycle as the other dialog panels, with appearSpeed shortening only
 * the opening. The fade takes 1.0 s and the dialog move 0.8 s, each minus appearSpeed, while
 * closing always takes 0.5 s. InitUI enables the controls when the move ends, and ResetUI, called
 * from Start and at the end of the close fade, hides everything.
 */
using UnityEngine;

public class UIMissions : UIManager
{
    public Transform closePoint;
    public Transform openPoint;
    public GameObject dialogBox;
    /// <summary>
    /// With 0.3, the fade takes 0.7 s and the move 0.5 s; a value of 0.8 or more gives the move no
    /// positive duration.
    /// </summary>
    public float appearSpeed = 0.0f;

    void Start()
    {
        ResetUI();
    }

    public void OpenUI()
    {
        NGUITools.SetActive(gameObject, true);
        TweenAlpha.Begin(gameObject, 1.0f - appearSpeed, 1.0f);

        TweenTransform newTween = TweenTransform.Begin(dialogBox, 0.8f - appearSpeed, openPoint);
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
