using UnityEngine;

/// <summary>
/// Pie chart of the statistics panel (UIStatistics.killChart); nothing drives it yet.
/// </summary>
public class UIPieWidget : MonoBehaviour {
	
}
