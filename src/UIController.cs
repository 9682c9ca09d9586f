/*
 * Holds references to the menus and the sample data, and opens the main menu on Start.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
    public UIMainMenu mainMenu;
    public UIStatistics statsMenu;
    public UISampleData interfaceData;

	// Use this for initialization
	void Start () {
		mainMenu.OpenUI();
	}	
}
