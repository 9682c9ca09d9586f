/// <summary>
/// One slice of a pie chart: a name and a raw count.
/// </summary>
public class PieStat {
	
	public string StatName;
	public int StatValue;
}
