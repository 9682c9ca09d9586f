/// <summary>
/// One stat line of a UIStatsBox; StatFormat is "normal", "time" or unset.
/// </summary>
public class GenericStat {
	
	public string StatName;
	public int StatValue;
	public string StatFormat;
}
