/*
 * Builds one stat row per list entry by instantiating a prefab under a table and filling each row
 * from a GenericStat. Later calls replay the count animation of every row that was built.
 */
using UnityEngine;
using System.Collections;

public class UIStatsBox : MonoBehaviour {
	
	public UITable statsTable;
	public GameObject statPrefab;
	private ArrayList statsArray;
	public GameObject[] generatedStats;

	
	public void GenerateStatDisplay(ArrayList _stats) {
		statsArray = _stats;
		generatedStats = new GameObject[statsArray.Count];
		
		for (int i = 0; i < statsArray.Count; i++) {
			generatedStats[i] = Instantiate(statPrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
			// Setting the parent keeps world values, so the local scale and position are reset
			// afterwards to sit each row at the table's origin.
			generatedStats[i].transform.parent = statsTable.gameObject.transform;
			generatedStats[i].layer = 8;
			generatedStats[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			generatedStats[i].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			
			// The as cast gives null for an entry that is not a GenericStat, and such an entry
			// then throws on the next line.
			GenericStat gs = _stats[i] as GenericStat;
			
			generatedStats[i].GetComponent<UIStatDisplay>().InitStatDisplay(gs.StatName, gs.StatValue, gs.StatFormat);
			
		}
		// The table lays the rows out once, after all of them have been added.
		statsTable.Reposition();
	}
	
	public void RefreshStatsDisplay(float duration) {
		// Only the rows from the latest GenerateStatDisplay are refreshed, so that call must come
		// first.
		for (int i = 0; i < generatedStats.Length; i++) {
			generatedStats[i].GetComponent<UIStatDisplay>().RefreshDisplay(duration);
		}
	} 
	
}
