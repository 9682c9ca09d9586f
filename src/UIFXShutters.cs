/*
 * Opens and closes two shutter widgets by tweening both heights over 1 s, to 1000 when opening and
 * to 0 when closing, and switches screenCollider along with them.
 */
using UnityEngine;

public class UIFXShutters : MonoBehaviour
{
    public UIWidget topShutter;
    public UIWidget lowerShutter;
    public Collider screenCollider;

    public void OpenShutters()
    {
        TweenHeight newTween1 = TweenHeight.Begin(topShutter, 1.0f, 1000);
        newTween1.method = UITweener.Method.EaseInOut;

        TweenHeight newTween2 = TweenHeight.Begin(lowerShutter, 1.0f, 1000);
        newTween2.method = UITweener.Method.EaseInOut;

        // The collider changes at once, not when the height tweens finish.
        screenCollider.enabled = true;
    }

    public void CloseShutters()
    {
        TweenHeight newTween1 = TweenHeight.Begin(topShutter, 1.0f, 0);
        newTween1.method = UITweener.Method.EaseOut;

        TweenHeight newTween2 = TweenHeight.Begin(lowerShutter, 1.0f, 0);
        newTween2.method = UITweener.Method.EaseOut;

        screenCollider.enabled = false;
    }
}
