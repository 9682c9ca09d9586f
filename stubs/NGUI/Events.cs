// Stand-in for the NGUI UI library: EventDelegate lists, UIEventListener, NGUITools and NGUIText helpers. Not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback ();

	public Callback callback;
	public bool oneShot;

	public EventDelegate (Callback call) {
		callback = call;
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot = false) {
		foreach (EventDelegate d in list)
			if (d.callback == callback) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static bool Remove (List<EventDelegate> list, Callback callback) {
		return list.RemoveAll(d => d.callback == callback) > 0;
	}

	// Runs every entry present when called (entries added meanwhile wait for the next call);
	// one-shot entries are removed first, so a callback may add itself again. Entries whose
	// target object was destroyed are dropped.
	public static void Execute (List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) {
			if (!list.Contains(d)) continue;
			Object target = d.callback == null ? null : d.callback.Target as Object;
			if (d.callback == null || (!ReferenceEquals(target, null) && target == null)) {
				list.Remove(d);
				continue;
			}
			if (d.oneShot) list.Remove(d);
			d.callback();
		}
	}
}

// Forwards the click message the object receives to code-added handlers.
public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);

	public VoidDelegate onClick;

	void OnClick () {
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get (GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) {
		if (go != null) go.SetActive(state);
	}

	// Both ends included.
	public static int RandomRange (int min, int max) {
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}

public static class NGUIText {
	// The RRGGBB hex form that labels read inside [ ] colour tags.
	public static string EncodeColor (Color c) {
		return Byte(c.r) + Byte(c.g) + Byte(c.b);
	}

	static string Byte (float v) {
		return Mathf.RoundToInt(Mathf.Clamp01(v) * 255f).ToString("X2");
	}
}
