// The start: does Unity's part for the first scene ("Main Menu") and no more. It builds the objects
// and fields the scene would hold, runs the frame loop for some seconds of game time and prints what
// the player would see.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	static void Main(string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0]) : 70f;
		FrameDriver.SceneLoaded += scene => { Console.WriteLine("Scene: " + scene); if (scene == "Main Menu") BuildMainMenu(); };
		SceneManager.LoadScene("Main Menu");

		UIMainMenu menu = null;
		UILabel ticker = null;
		bool open = false;
		string message = "";
		for (float t = 0; t < seconds && !Application.quitRequested; t += 1f / 30f) {
			FrameDriver.Step(1f / 30f);
			if (menu == null) {
				menu = (UIMainMenu)UnityEngine.Object.FindObjectOfType(typeof(UIMainMenu));
				ticker = menu.newsTicker.tickerLabel;
			}
			if (!open && menu.controlsEnabled) {
				open = true;
				Console.WriteLine(string.Format("{0,5:0.0}s  Main menu open: panel alpha {1}, controls enabled", Time.time, menu.GetComponent<UIPanel>().alpha));
			}
			if (ticker.text != message && ticker.alpha > 0) {
				message = ticker.text;
				Console.WriteLine(string.Format("{0,5:0.0}s  News ticker: \"{1}\"", Time.time, message));
			}
		}
		Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
	}

	// What the "Main Menu" scene holds: the controller, the menu panel with its ten button containers
	// and interface camera, the news ticker with its label and panel, and the sample data.
	public static void BuildMainMenu() {
		GameObject root = new GameObject("UI Root");
		root.SetActive(false);

		UISampleData data = Child(root, "SampleData").AddComponent<UISampleData>();

		GameObject menuObj = Child(root, "MainMenu");
		menuObj.AddComponent<UIPanel>();
		UIMainMenu menu = menuObj.AddComponent<UIMainMenu>();
		menu.interfaceButtons = new GameObject[0];
		menu.interfaceColliders = new BoxCollider[0];
		menu.sampleData = data;
		menu.tickerContainer = Container(menuObj, 0);
		menu.statsContainer = Container(menuObj, 1);
		menu.optionsContainer = Container(menuObj, 2);
		menu.storeContainer = Container(menuObj, 3);
		menu.playContainer = Container(menuObj, 4);
		menu.upgradesContainer = Container(menuObj, 5);
		menu.missionsContainer = Container(menuObj, 6);
		menu.creditsContainer = Container(menuObj, 7);
		menu.cheevosContainer = Container(menuObj, 8);
		menu.leaderboardsContainer = Container(menuObj, 9);
		menu.interfaceCamera = Child(root, "InterfaceCamera");
		menu.interfaceCamera.AddComponent<Camera>();

		GameObject tickerObj = Child(menu.tickerContainer, "NewsTicker");
		UINewsTicker ticker = tickerObj.AddComponent<UINewsTicker>();
		ticker.tickerPanel = tickerObj.AddComponent<UIPanel>();
		ticker.tickerPanel.width = 1270;
		ticker.tickerLabel = Child(tickerObj, "TickerLabel").AddComponent<UILabel>();
		ticker.tickerLabel.transform.localPosition = new Vector3(1270, 0, 0);
		ticker.waitTime = 3f;
		menu.newsTicker = ticker;

		UIController controller = Child(root, "Controller").AddComponent<UIController>();
		controller.mainMenu = menu;
		controller.interfaceData = data;
		menu.interfaceControl = controller;

		root.SetActive(true);
	}

	// A button container at its open position, one of two columns.
	static GameObject Container(GameObject menu, int i) {
		GameObject c = Child(menu, "Container" + i);
		c.transform.localPosition = new Vector3((i % 2 == 0 ? -400 : 400), 300 - 60 * i, 0);
		return c;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
