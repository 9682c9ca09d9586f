/*
 * Shows one named statistic whose value label steps toward its final value. The format string
 * "normal" or "time" chooses the value format; any other string keeps the format the stepper
 * already has.
 */
using UnityEngine;

public class UIStatDisplay : MonoBehaviour {
	
	public UILabel nameLabel;
	public UITextStepper valueLabel;
	
	public void InitStatDisplay(string _name, float _value, string _format) {
		switch (_format) {
			case "normal":
				valueLabel.valueFormat = UITextStepper.ValueFormat.Normal;
			break;
			case "time":
				valueLabel.valueFormat = UITextStepper.ValueFormat.TimeFormat;
			break;
		}
		
		nameLabel.text = _name;
		valueLabel.FinalValue = _value;
	}
	
	public void RefreshDisplay(float _duration) {
		// Replays the stepper toward FinalValue over the given duration in seconds.
		valueLabel.PlayStepper(_duration);
	}
}
