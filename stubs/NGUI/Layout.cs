// Stand-in for the NGUI UI library: anchor, grid and table layout, and the typewriter effect. Not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

// Nothing is drawn, so the anchor has nothing to follow; scripts only switch it on and off.
public class UIAnchor : MonoBehaviour {
}

// Places the active children in sibling order, cell after cell, on one line; repositionNow does it
// at the next Update.
public class UIGrid : MonoBehaviour {
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update () {
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition () {
		int i = 0;
		for (int c = 0; c < transform.childCount; c++) {
			Transform child = transform.GetChild(c);
			if (!child.gameObject.activeSelf) continue;
			int line = 0;
			int cell = i;
			if (arrangement == Arrangement.Vertical) {
				int t = line;
				line = cell;
				cell = t;
			}
			child.localPosition = new Vector3(cell * cellWidth, -line * cellHeight, child.localPosition.z);
			i++;
		}
	}
}

// Places the active children in sibling order in rows of `columns` (0: one row). A column is as
// wide, and a row as tall, as its largest child widget.
public class UITable : MonoBehaviour {
	public int columns;

	public void Reposition () {
		List<Transform> items = new List<Transform>();
		for (int c = 0; c < transform.childCount; c++)
			if (transform.GetChild(c).gameObject.activeSelf) items.Add(transform.GetChild(c));
		int cols = columns > 0 ? columns : Mathf.Max(1, items.Count);
		float[] widths = new float[cols];
		float[] heights = new float[(items.Count + cols - 1) / cols];
		for (int i = 0; i < items.Count; i++) {
			UIWidget w = items[i].GetComponent<UIWidget>();
			if (w == null) continue;
			widths[i % cols] = Mathf.Max(widths[i % cols], w.width);
			heights[i / cols] = Mathf.Max(heights[i / cols], w.height);
		}
		float x = 0f, y = 0f;
		for (int i = 0; i < items.Count; i++) {
			if (i % cols == 0 && i > 0) {
				x = 0f;
				y -= heights[i / cols - 1];
			}
			items[i].localPosition = new Vector3(x, y, items[i].localPosition.z);
			x += widths[i % cols];
		}
	}
}

// Reveals its label's text charsPerSecond characters a second. The full text is the label's text
// at the first Update after a reset (kept if the reset comes in the middle of a reveal).
public class TypewriterEffect : MonoBehaviour {
	public int charsPerSecond = 20;
	string fullText;
	float shown;
	bool running;

	UILabel label {
		get { return GetComponent<UILabel>(); }
	}

	void OnEnable () {
		ResetToBeginning();
	}

	void Update () {
		if (!running) return;
		if (fullText == null) fullText = label.text ?? "";
		shown += charsPerSecond * Time.unscaledDeltaTime;
		if (shown >= fullText.Length) Finish();
		else label.text = fullText.Substring(0, (int)(shown + 0.001f));
	}

	public void ResetToBeginning () {
		if (!running) fullText = null;
		shown = 0f;
		running = true;
	}

	// Shows the whole text at once and stops.
	public void Finish () {
		if (running && fullText != null) label.text = fullText;
		running = false;
	}
}
