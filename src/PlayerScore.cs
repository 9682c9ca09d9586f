/// <summary>
/// One leaderboard row's data (filled by UISampleData, shown by UILeaderboards).
/// </summary>
public class PlayerScore {
	
	public int playerPosition;
	public string playerName;
	public int playerMultiplier;
	public int playerTime;
	public int playerScore;
}
