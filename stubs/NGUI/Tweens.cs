// Stand-in for the NGUI UI library: tweens (UITweener and its kinds) and UIPlayTween. Not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

// Moves tweenFactor from 0 to 1 (forward) or back (reverse) over duration seconds of unscaled time,
// after delay, and applies the eased factor to its target every Update. A tween that reaches
// its end disables itself, runs onFinished (one-shot entries are removed) and sends
// callWhenFinished to eventReceiver. The delay counts again each time the tween is enabled or begun.
public abstract class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1f;
	public float delay;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool forward = true;
	bool started;
	float waitLeft;

	protected abstract void OnUpdate (float factor);

	void OnEnable () {
		started = false;
	}

	void Update () {
		float dt = Time.unscaledDeltaTime;
		if (!started) {
			started = true;
			waitLeft = delay;
		}
		if (waitLeft > 0f) {
			waitLeft -= dt;
			if (waitLeft > 0f) return;
			dt = -waitLeft;
		}
		tweenFactor += (duration > 0f ? dt / duration : 1f) * (forward ? 1f : -1f);
		// Within 1e-4 of the end counts as there: summed frame times fall a little short.
		bool done = forward ? tweenFactor >= 0.9999f : tweenFactor <= 0.0001f;
		tweenFactor = done ? (forward ? 1f : 0f) : Mathf.Clamp01(tweenFactor);
		Sample(tweenFactor);
		if (!done) return;
		enabled = false;
		GameObject receiver = eventReceiver;
		string message = callWhenFinished;
		EventDelegate.Execute(onFinished);
		if (receiver != null && !string.IsNullOrEmpty(message))
			receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	void Sample (float f) {
		if (f <= 0f || f >= 1f) f = Mathf.Clamp01(f);
		else if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
		else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
		else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * Mathf.PI * f) / (2f * Mathf.PI);
		OnUpdate(f);
	}

	public void Play (bool forward) {
		this.forward = forward;
		enabled = true;
	}

	public void PlayForward () {
		Play(true);
	}

	public void PlayReverse () {
		Play(false);
	}

	// Back to the start of the current direction, its value applied, the delay to count again.
	public void ResetToBeginning () {
		started = false;
		tweenFactor = forward ? 0f : 1f;
		Sample(tweenFactor);
	}

	// The tween already on the object (else a new one), set to run forward from the start.
	protected static T Begin<T> (GameObject go, float duration) where T : UITweener {
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.delay = 0f;
		tween.tweenFactor = 0f;
		tween.forward = true;
		tween.started = false;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		tween.enabled = true;
		return tween;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float f) {
		transform.localPosition = Vector3.Lerp(from, to, f);
	}

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

// Fades the object's widget, else its panel (an object with neither keeps the value itself).
// Setting value also moves tweenFactor to that point between from and to, so playing on starts there.
public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	float own = 1f;

	public float value {
		get {
			UIWidget widget = GetComponent<UIWidget>();
			UIPanel panel = GetComponent<UIPanel>();
			return widget != null ? widget.alpha : panel != null ? panel.alpha : own;
		}
		set {
			Apply(value);
			if (to != from) tweenFactor = Mathf.Clamp01((value - from) / (to - from));
		}
	}

	void Apply (float alpha) {
		UIWidget widget = GetComponent<UIWidget>();
		UIPanel panel = GetComponent<UIPanel>();
		if (widget != null) widget.alpha = alpha;
		else if (panel != null) panel.alpha = alpha;
		else own = alpha;
	}

	protected override void OnUpdate (float f) {
		Apply(Mathf.Lerp(from, to, f));
	}

	public static TweenAlpha Begin (GameObject go, float duration, float alpha, float delay = 0f) {
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		tween.delay = delay;
		return tween;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate (float f) {
		transform.localScale = Vector3.Lerp(from, to, f);
	}

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale) {
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

// from and to are local Euler angles.
public class TweenRotation : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float f) {
		transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), f);
	}

	public static TweenRotation Begin (GameObject go, float duration, Quaternion rot) {
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localRotation.eulerAngles;
		tween.to = rot.eulerAngles;
		return tween;
	}
}

// Moves, turns and scales the object from where Begin found it to `to`, in world space.
public class TweenTransform : UITweener {
	public Transform to;
	Vector3 startPos;
	Quaternion startRot = Quaternion.identity;
	Vector3 startScale = Vector3.one;

	protected override void OnUpdate (float f) {
		if (to == null) return;
		transform.position = Vector3.Lerp(startPos, to.position, f);
		transform.rotation = Quaternion.Slerp(startRot, to.rotation, f);
		transform.localScale = Vector3.Lerp(startScale, to.localScale, f);
	}

	public static TweenTransform Begin (GameObject go, float duration, Transform to) {
		TweenTransform tween = Begin<TweenTransform>(go, duration);
		tween.to = to;
		tween.startPos = go.transform.position;
		tween.startRot = go.transform.rotation;
		tween.startScale = go.transform.localScale;
		return tween;
	}
}

public class TweenHeight : UITweener {
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate (float f) {
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.height = Mathf.RoundToInt(Mathf.Lerp(from, to, f));
	}

	public static TweenHeight Begin (UIWidget widget, float duration, int height) {
		TweenHeight tween = Begin<TweenHeight>(widget.gameObject, duration);
		tween.from = widget.height;
		tween.to = height;
		return tween;
	}
}

public class TweenColor : UITweener {
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate (float f) {
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, f);
	}

	public static TweenColor Begin (GameObject go, float duration, Color color) {
		TweenColor tween = Begin<TweenColor>(go, duration);
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.color : Color.white;
		tween.to = color;
		return tween;
	}
}

// Plays the tweens on its own object.
public class UIPlayTween : MonoBehaviour {
	public void Play (bool forward) {
		UITweener[] tweens = gameObject.GetComponents<UITweener>();
		foreach (UITweener tween in tweens) {
			tween.Play(forward);
		}
	}
}
