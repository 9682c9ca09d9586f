using UnityEngine;

/// <summary>
/// One leaderboard row: a PlayerScore's values in its labels.
/// </summary>
public class UILeaderBoardListing : MonoBehaviour {
	
	public UILabel positionLabel;
	public UILabel nameLabel;
	public UILabel multiplierLabel;
	public UILabel timeLabel;
	public UILabel scoreLabel;
	public Color highlightColor = Color.yellow;
	
	public void UpdateListing(int _position, string _name, int _multiplier, int _time, int _score) {
		positionLabel.text = _position.ToString();
		nameLabel.text = _name;
		multiplierLabel.text = _multiplier.ToString();
		timeLabel.text = _time.ToString();
		scoreLabel.text = _score.ToString();
	}
	
	/// <summary>
	/// Marks the row by colouring all its labels with highlightColor.
	/// </summary>
	public void HighlightEntry() {
		positionLabel.color = highlightColor;
		nameLabel.color = highlightColor;
		multiplierLabel.color = highlightColor;
		timeLabel.color = highlightColor;
		scoreLabel.color = highlightColor;
	}
}
