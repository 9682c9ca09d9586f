// Stand-in for the NGUI UI library: widgets and controls that hold their values (nothing is drawn). Not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget {
	public string text = "";
	public int fontSize = 20;
	public Font trueTypeFont;

	// Estimated width of the printed text: half the font size per character of the longest line.
	public Vector2 printedSize {
		get {
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Mathf.Max(longest, line.Length);
			return new Vector2(longest * fontSize * 0.5f);
		}
	}
}

public class UISprite : UIWidget {
	public string spriteName;
	public float fillAmount = 1f;
	public UIAtlas atlas;
}

public class UIAtlas : MonoBehaviour {
	public List<string> spriteList = new List<string>();

	// The sprite's name when the atlas holds it, else null.
	public string GetSprite (string name) {
		return spriteList.Contains(name) ? name : null;
	}
}

public class UITexture : UIWidget {
	public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
	public int depth;
	public float width = 1280f;
}

// A click is SendMessage("OnClick") on the object: the button runs its onClick list while enabled.
public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool state = true;

	public bool isEnabled {
		get { return state && enabled; }
		set { state = value; }
	}

	void OnClick () {
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UIInput : MonoBehaviour {
	public string value = "";
}

// Slider, toggle and popup list run their onChange list when their value changes.
public class UISlider : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float current;

	public float value {
		get { return current; }
		set {
			value = Mathf.Clamp01(value);
			if (value == current) return;
			current = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIToggle : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool current;

	public bool value {
		get { return current; }
		set {
			if (value == current) return;
			current = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIPopupList : MonoBehaviour {
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string current;

	public string value {
		get { return current; }
		set {
			if (value == current) return;
			current = value;
			EventDelegate.Execute(onChange);
		}
	}
}
