/*
 * Shows one credits line by writing a title and a name into two labels.
 */
using UnityEngine;

public class UICreditsEntry : MonoBehaviour {
	
	public UILabel titleLabel;
	public UILabel nameLabel;
	
	public void UpdateEntry(string _title, string _name) {
		titleLabel.text = _title;
		nameLabel.text = _name;
	}
}
