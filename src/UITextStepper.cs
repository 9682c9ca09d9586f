using UnityEngine;

/// <summary>
/// Counts the number shown by the UILabel on this object from its current value to FinalValue.
/// </summary>
public class UITextStepper : MonoBehaviour {
	
	public enum ValueFormat { Normal, TimeFormat }
	
	public ValueFormat valueFormat = ValueFormat.Normal;
	public float FinalValue;
	
	private float shownValue;
	private float startValue;
	private float duration;
	private float elapsed;
	private bool stepping;
	
	/// <summary>
	/// Steps from the value shown now to FinalValue over _duration seconds; 0 or less shows it at once.
	/// </summary>
	public void PlayStepper(float _duration) {
		startValue = shownValue;
		duration = _duration;
		elapsed = 0.0f;
		stepping = duration > 0.0f;
		ShowValue(stepping ? startValue : FinalValue);
	}
	
	void Update () {
		if (!stepping) {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= duration) {
			stepping = false;
			ShowValue(FinalValue);
		} else {
			ShowValue(Mathf.Lerp(startValue, FinalValue, elapsed / duration));
		}
	}
	
	/// <summary>
	/// Normal shows the whole number; TimeFormat reads the value as seconds and shows h:mm:ss.
	/// </summary>
	void ShowValue(float _value) {
		shownValue = _value;
		int v = Mathf.RoundToInt(_value);
		if (valueFormat == ValueFormat.TimeFormat) {
			GetComponent<UILabel>().text = string.Format("{0}:{1:00}:{2:00}", v / 3600, v / 60 % 60, v % 60);
		} else {
			GetComponent<UILabel>().text = v.ToString();
		}
	}
}
