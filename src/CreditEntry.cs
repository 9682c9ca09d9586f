/// <summary>
/// One credits roll entry: a title and the names under it.
/// </summary>
public class CreditEntry {
	
	public string CreditName;
	public string CreditTitle;
}
