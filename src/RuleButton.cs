/*
 * Copies this button's topic header and text into the shared rule header and body labels when
 * pressed.
 */
using UnityEngine;

public class RuleButton : MonoBehaviour {
	
	public UILabel myTopicHeader = null;
	public string myText;
	public UILabel ruleHeaderLbl = null;
	public UILabel ruleBodyLbl = null;

	
	public void OnRuleButtonPress()
	{
		ruleHeaderLbl.text = myTopicHeader.text;
		ruleBodyLbl.text = myText;
	}
}
