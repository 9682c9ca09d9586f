using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Menu scenes (J2-J7): panels, shutters, buttons and loading scenes built as the scenes hold them.
public abstract class MenuSceneTest : SceneTest {
	protected UISlider progressBar;
	readonly List<string> loads = new List<string>();

	protected MenuSceneTest() {
		FrameDriver.SceneLoaded += loads.Add;
	}

	// The scenes loaded while the given time runs, in order.
	protected string LoadsAfter(float seconds) {
		loads.Clear();
		FrameDriver.RunFor(seconds);
		return string.Join(",", loads);
	}

	// A component under the root whose unset object, point, collider, widget and tween fields get child
	// objects, as the editor wires them (tweens placed in a scene start disabled); a panel gets its UIPanel.
	protected T Wired<T>(string name) where T : MonoBehaviour {
		T c = Add<T>(name);
		UIManager m = c as UIManager;
		if (m != null) {
			c.gameObject.AddComponent<UIPanel>();
			m.interfaceButtons = new GameObject[0];
			m.interfaceColliders = new BoxCollider[0];
		}
		foreach (FieldInfo f in typeof(T).GetFields()) {
			Type t = f.FieldType;
			if (f.GetValue(c) != null) continue;
			if (t == typeof(GameObject)) {
				GameObject g = Obj(f.Name, c.gameObject);
				g.AddComponent<UIPanel>();
				f.SetValue(c, g);
			} else if (t == typeof(Transform)) {
				f.SetValue(c, Obj(f.Name, c.gameObject).transform);
			} else if (t == typeof(Collider) || typeof(UIWidget).IsAssignableFrom(t) || typeof(UITweener).IsAssignableFrom(t)) {
				Component w = Obj(f.Name, c.gameObject).AddComponent(t == typeof(Collider) ? typeof(BoxCollider) : t);
				if (w is UITweener) ((UITweener)w).enabled = false;
				f.SetValue(c, w);
			}
		}
		return c;
	}

	// A button whose onClick list runs the handlers the editor wired to it.
	protected UIButton Button(string name, params EventDelegate.Callback[] handlers) {
		UIButton b = Add<UIButton>(name);
		foreach (EventDelegate.Callback h in handlers) EventDelegate.Add(b.onClick, h);
		return b;
	}

	// What the loading scenes hold: a LevelLoaderAsynch with its progress slider.
	protected void LoadingScenesHoldLoaders() {
		FrameDriver.SceneLoaded += scene => {
			if (!scene.StartsWith("Loading Scene")) return;
			LevelLoaderAsynch loader = new GameObject("Loader").AddComponent<LevelLoaderAsynch>();
			loader.isBonusLoader = scene == "Loading Scene Bonus";
			progressBar = loader.progressBar = loader.gameObject.AddComponent<UISlider>();
		};
	}

	protected static void Escape() {
		FrameDriver.PressKey(KeyCode.Escape);
		FrameDriver.Step();
	}
}

public class MenuFlowTests : MenuSceneTest {
	UICredits credits;
	BackButtonHanlderMainMenu back;
	UIFXShutters shutters;
	UIButton creditsButton;

	// The main menu's credits panel, its entry prefab, the Escape handler and the credits button.
	void BuildCredits() {
		shutters = Wired<UIFXShutters>("Shutters");
		GameObject panel = Obj("Credits");
		panel.AddComponent<UIPanel>();
		credits = panel.AddComponent<UICredits>();
		credits.dataSource = Add<UISampleData>("SampleData");
		credits.buttonBar = Obj("ButtonBar", panel);
		credits.buttonBar.transform.localPosition = new Vector3(0, -300, 0);
		credits.creditsContainer = Obj("Container", panel);
		credits.entryPrefab = FrameDriver.NewPrefab("CreditEntry");
		credits.entryPrefab.AddComponent<UIWidget>();
		UICreditsEntry entry = credits.entryPrefab.AddComponent<UICreditsEntry>();
		entry.titleLabel = new GameObject("Title").AddComponent<UILabel>();
		entry.titleLabel.transform.parent = credits.entryPrefab.transform;
		entry.nameLabel = new GameObject("Name").AddComponent<UILabel>();
		entry.nameLabel.transform.parent = credits.entryPrefab.transform;
		back = Add<BackButtonHanlderMainMenu>("BackHandler");
		back.creditsUI = credits;
		back.shuttersUI = shutters;
		back.quitConfirmUI = Wired<UIConfirmDialog>("QuitConfirm");
		UIButton exit = Button("Exit", credits.CloseUI, shutters.CloseShutters, back.DisableCreditsUIFlag);
		credits.interfaceButtons = new GameObject[] { exit.gameObject };
		credits.interfaceColliders = new BoxCollider[0];
		creditsButton = Button("CreditsButton", credits.OpenUI, shutters.OpenShutters, back.EnableCreditsUIFlag);
		Open();
		FrameDriver.Step();
	}

	string Shown() {
		UICreditsEntry e = credits.currentEntry == null ? null : credits.currentEntry.GetComponent<UICreditsEntry>();
		return e == null ? null : e.titleLabel.text + ": " + e.nameLabel.text;
	}

	// J2: the credits button opens the roll; every entry's title and name come in turn, then the roll
	// presses its exit button, which closes the panel and the shutters.
	[Fact]
	public void CreditsRollEveryEntryThenPressExit() {
		BuildCredits();
		Assert.False(credits.gameObject.activeSelf);

		Click(creditsButton);
		List<string> seen = new List<string>();
		for (int i = 0; i < 700 && credits.gameObject.activeSelf; i++) {
			FrameDriver.RunFor(0.1f);
			string s = Shown();
			if (s != null && (seen.Count == 0 || seen[seen.Count - 1] != s)) seen.Add(s);
		}
		List<string> expected = new List<string>();
		foreach (CreditEntry c in credits.dataSource.creditsData) expected.Add(c.CreditTitle + ": " + c.CreditName);
		Assert.Equal(expected, seen);
		Assert.False(credits.gameObject.activeSelf);
		Assert.False(back.creditsUIOpen);
		Assert.False(shutters.screenCollider.enabled);
	}

	// J2: Escape closes the roll mid-entry and while the bar still slides in (no entry yet on the first
	// open, the last roll's destroyed entry on a reopen), and reopening starts from the first entry.
	[Fact]
	public void EscapeClosesCreditsAtAnyPoint() {
		BuildCredits();
		foreach (float t in new float[] { 0.5f, 3f, 0.5f }) {
			Click(creditsButton);
			FrameDriver.RunFor(t);
			if (t > 1f) Assert.StartsWith("Developers: ", Shown());
			Escape();
			FrameDriver.RunFor(1f);
			Assert.False(credits.gameObject.activeSelf);
			Assert.False(back.creditsUIOpen);
			Assert.Equal(0, shutters.topShutter.height);
			Assert.False(back.quitConfirmUI.gameObject.activeSelf);
		}
	}

	// J3: Escape on the main menu opens the quit confirm behind the shutters and closes it again; the
	// quit button opens it too, and its yes button quits.
	[Fact]
	public void EscapeTogglesQuitConfirmAndQuitButtonQuits() {
		UIFXShutters shutters = Wired<UIFXShutters>("Shutters");
		UIConfirmDialog confirm = Wired<UIConfirmDialog>("QuitConfirm");
		BackButtonHanlderMainMenu back = Add<BackButtonHanlderMainMenu>("BackHandler");
		back.quitConfirmUI = confirm;
		back.shuttersUI = shutters;
		CloseApplicationOnClick quit = Add<CloseApplicationOnClick>("QuitButton");
		quit.confirmQuitUI = confirm;
		quit.shuttersUI = shutters;
		UIButton yes = Button("Yes", quit.CloseApplication);
		yes.transform.parent = confirm.transform;
		confirm.interfaceButtons = new GameObject[] { yes.gameObject };
		Open();
		FrameDriver.Step();

		Escape();
		FrameDriver.RunFor(1f);
		Assert.True(confirm.controlsEnabled);
		Assert.Equal(1f, confirm.GetComponent<UIPanel>().alpha);
		Assert.Equal(1000, shutters.lowerShutter.height);
		Assert.True(shutters.screenCollider.enabled);

		Escape();
		FrameDriver.RunFor(1f);
		Assert.False(confirm.gameObject.activeSelf);
		Assert.Equal(0, shutters.lowerShutter.height);
		Assert.False(shutters.screenCollider.enabled);

		Click(quit);
		FrameDriver.RunFor(1f);
		Assert.True(confirm.controlsEnabled);
		Click(yes);
		Assert.True(Application.quitRequested);
	}

	// J3: each handler closes the window its flags say is open before anything else; with none open the
	// camp and main menu open the quit confirm (reopened while still closing, it stays open), and the team
	// select menu goes back a scene.
	[Fact]
	public void EscapeClosesTheOpenWindowFirstElseConfirmsOrGoesBack() {
		UIFXShutters shutters = Wired<UIFXShutters>("Shutters");
		BackButtonHanlderMainMenu menu = Add<BackButtonHanlderMainMenu>("MenuBack");
		menu.shuttersUI = shutters;
		menu.quitConfirmUI = Wired<UIConfirmDialog>("MenuQuit");
		menu.OptionsMenuUI = Wired<UILeaderboards>("Options");
		CampBackButtonHandler camp = Add<CampBackButtonHandler>("CampBack");
		camp.shuttersUI = shutters;
		camp.quitConfirmUI = Wired<UIConfirmDialog>("CampQuit");
		camp.QuestMenuUI = Wired<UILeaderboards>("Quests");
		camp.extraMissionsUI = Wired<UIUpgrades>("ExtraMissions");
		camp.teamReselectUI = Wired<UIMissions>("TeamReselect");
		camp.gameRulesUI = Wired<UIUpgrades>("Rules");
		Open();
		FrameDriver.Step();
		camp.enabled = false;

		menu.OptionsMenuUI.OpenUI();
		menu.EnableOptionsUIFlag();
		FrameDriver.RunFor(1f);
		Escape();
		FrameDriver.RunFor(1f);
		Assert.Equal(0f, menu.OptionsMenuUI.GetComponent<UIPanel>().alpha);
		Assert.False(menu.quitConfirmUI.gameObject.activeSelf);
		Escape();
		FrameDriver.RunFor(1f);
		Escape();
		FrameDriver.RunFor(0.2f);
		Escape();
		FrameDriver.RunFor(1.5f);
		Assert.True(menu.confirmShowing);
		Assert.True(menu.quitConfirmUI.controlsEnabled);
		menu.enabled = false;
		camp.enabled = true;

		UIManager[] windows = { camp.QuestMenuUI, camp.extraMissionsUI, camp.teamReselectUI, camp.gameRulesUI };
		Action[] flags = {
			camp.EnableMissionUIFlag,
			() => { camp.EnableMissionUIFlag(); camp.EnableExtraMissionUIFlag(); },
			camp.EnableTeamUIOpenFlag,
			() => { camp.EnableMissionUIFlag(); camp.EnableTrainingUIOpenFlag(); },
		};
		for (int i = 0; i < windows.Length; i++) {
			windows[i].SendMessage("OpenUI");
			flags[i]();
			FrameDriver.RunFor(1f);
			Escape();
			FrameDriver.RunFor(1f);
			Assert.Equal(0f, windows[i].GetComponent<UIPanel>().alpha);
			Assert.False(camp.quitConfirmUI.gameObject.activeSelf);
		}
		Escape();
		Assert.True(camp.quitConfirmUI.gameObject.activeSelf);
		FrameDriver.RunFor(1f);
		Escape();
		FrameDriver.RunFor(1f);
		Assert.False(camp.quitConfirmUI.gameObject.activeSelf);
		camp.enabled = false;

		BackHandlerTeamSelect team = Add<BackHandlerTeamSelect>("TeamBack");
		team.shuttersUI = shutters;
		team.confirmDialog = Wired<UIConfirmDialog>("TeamConfirm");
		team.backLoader = Add<LoadSpecifiedLevel>("BackLoader");
		team.backLoader.levelName = "ChooseWarband";
		FrameDriver.Step();
		team.confirmDialog.OpenUI();
		team.EnableDialogWindowFlag();
		FrameDriver.RunFor(1f);
		Escape();
		FrameDriver.RunFor(1f);
		Assert.False(team.confirmDialog.gameObject.activeSelf);
		Assert.Equal("", SceneManager.GetActiveScene().name);
		PlayerPrefs.SetString("LevelToLoad", "");
		Escape();
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("ChooseWarband", PlayerPrefs.GetString("LevelToLoad"));
	}

	// J4: New Game asks about the tutorial the first time; the next press writes LevelToLoad after the
	// 3 s avatar wait and opens the loading scene, whose slider follows the target's load.
	[Fact]
	public void NewGameRoutesThroughLoadingSceneWithProgress() {
		LoadSpecifiedLevel newGame = Add<LoadSpecifiedLevel>("NewGame");
		newGame.isNewGameLoad = true;
		newGame.levelName = "NewGameSlots";
		newGame.confirmTutorialPlay = Wired<UIConfirmDialog>("TutorialPrompt");
		LoadingScenesHoldLoaders();
		Open();
		FrameDriver.Step();

		Click(newGame);
		Assert.Equal("", LoadsAfter(4f));
		Assert.True(newGame.confirmTutorialPlay.controlsEnabled);
		Assert.Equal("true", PlayerPrefs.GetString("AskedPlayerForTutorial"));

		Click(newGame);
		Assert.Equal("", LoadsAfter(2.95f));
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("NewGameSlots", PlayerPrefs.GetString("LevelToLoad"));
		float[] progress = new float[3];
		for (int i = 0; i < 3; i++) {
			progress[i] = progressBar.value;
			FrameDriver.Step();
		}
		Assert.Equal(new float[] { 0f, 0.3f, 0.6f }, progress);
		Assert.Equal("NewGameSlots", SceneManager.GetActiveScene().name);
	}

	// J4: each routing button writes the scene the loading scene reads, and picks the loading scene:
	// warband review by the warband's name (or the beta's bug test), character select, main menu (PD too),
	// and a campaign start that stores the difficulty and waits 2 s for its fade screen.
	[Fact]
	public void RoutingButtonsWriteTheTargetAndPickTheLoadingScene() {
		GameObject.DontDestroyOnLoad(root);
		LoadSpecifiedLevel review = Add<LoadSpecifiedLevel>("Review");
		review.isLoadToWarbandReview = true;
		review.warbandName = Add<UILabel>("Warband");
		LoadSpecifiedLevel chars = Add<LoadSpecifiedLevel>("CharSelect");
		chars.isLoadToCharSelect = true;
		LoadSpecifiedLevel menu = Add<LoadSpecifiedLevel>("MainMenu");
		menu.isLoadToMainMenu = true;
		menu.levelName = "Main Menu";
		LoadSpecifiedLevel campaign = Add<LoadSpecifiedLevel>("Campaign");
		campaign.isLoadFromCampaign = true;
		campaign.levelName = "CampSite";
		campaign.diffSlider = Add<UISlider>("Difficulty");
		campaign.diffSliderLabel = Add<UILabel>("DifficultyLabel");
		campaign.fadeOutScreen = Obj("Fade");
		campaign.fadeOutScreen.SetActive(false);
		Open();
		FrameDriver.Step();

		string[] warbands = { "Talaren's Swords", "The Shadow Walkers", "The Black Watch", "Ashara's Chosen", "Rogues" };
		string[] scenes = { "selectInitialPartyLowMem", "selectInitialPartyLowMem1", "selectInitialPartyLowMem2", "selectInitialPartyLowMem3", "TeamSelectorFinal" };
		for (int i = 0; i < warbands.Length; i++) {
			review.warbandName.text = warbands[i];
			Click(review);
			Assert.Equal("Loading Scene", LoadsAfter(0.1f));
			Assert.Equal(scenes[i], PlayerPrefs.GetString("LevelToLoad"));
		}
		review.isBetaTestForBugFix = true;
		Click(review);
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("BUGTEST2", PlayerPrefs.GetString("LevelToLoad"));
		Click(chars);
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("ChooseWarband", PlayerPrefs.GetString("LevelToLoad"));

		Click(menu);
		Assert.Equal("Loading Scene Start Music", LoadsAfter(0.1f));
		Assert.Equal("Main Menu", PlayerPrefs.GetString("LevelToLoad"));
		menu.isPD = true;
		Click(menu);
		Assert.Equal("PD-Loading Scene Start Music", LoadsAfter(0.1f));

		campaign.diffSlider.value = 0.75f;
		campaign.diffSliderLabel.text = "Hard";
		Click(campaign);
		Assert.Equal("", LoadsAfter(1.95f));
		Assert.True(campaign.fadeOutScreen.activeSelf);
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("CampSite", PlayerPrefs.GetString("LevelToLoad"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("DifficultyValue"));
		Assert.Equal("Hard", PlayerPrefs.GetString("DifficultyText"));
	}

	// J4: scenes that leave by themselves: LevelSkipper on a key or, with a fade, 2 s after its time runs
	// out (writing LevelToLoad for the loading scene); LevelToLoad at once; autoLoad after timeToWait.
	[Fact]
	public void SplashAndStoryScenesLeaveByThemselves() {
		GameObject.DontDestroyOnLoad(root);
		Open();
		LevelSkipper skipper = Add<LevelSkipper>("Skipper");
		skipper.levelToLoad = "Loading Scene";
		skipper.levelDestination = "StoryQ1";
		skipper.autoLoadTime = 100f;
		FrameDriver.Step();
		FrameDriver.PressKey(KeyCode.Space);
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("StoryQ1", PlayerPrefs.GetString("LevelToLoad"));

		LevelSkipper timed = Add<LevelSkipper>("TimedSkipper");
		timed.levelToLoad = "Loading Scene";
		timed.levelDestination = "Main Menu";
		timed.autoLoadTime = 1f;
		timed.fadeOutScreen = Obj("Fade");
		timed.fadeOutScreen.SetActive(false);
		Assert.Equal("", LoadsAfter(2.9f));
		Assert.True(timed.fadeOutScreen.activeSelf);
		Assert.Equal("Loading Scene", LoadsAfter(0.2f));
		Assert.Equal("Main Menu", PlayerPrefs.GetString("LevelToLoad"));

		Add<LevelToLoad>("Loader").levelToLoad = "Logo";
		Assert.Equal("Logo", LoadsAfter(0.1f));

		LoadSpecifiedLevel auto = Add<LoadSpecifiedLevel>("AutoLoad");
		auto.autoLoad = true;
		auto.levelName = "Main Menu";
		auto.timeToWait = 2f;
		Assert.Equal("", LoadsAfter(1.95f));
		Assert.Equal("Main Menu", LoadsAfter(0.2f));
	}

	// J5: on the first quest the bonus button serves training levels A to D in turn, each through the bonus
	// loading scene, then a random bonus level of the quest's range.
	[Fact]
	public void BonusServesTrainingAToDThenARandomBonus() {
		PlayerPrefs.SetInt("ActiveSlot", 2);
		PlayerPrefs.SetString("Slot 2 ActiveQuestNum", "C1Q1");
		LoadSpecifiedLevel bonus = Add<LoadSpecifiedLevel>("Bonus");
		bonus.isLoadToBonus = true;
		LoadingScenesHoldLoaders();
		GameObject.DontDestroyOnLoad(root);
		Open();
		FrameDriver.Step();

		foreach (string level in new string[] { "BonusA", "BonusB", "BonusC", "BonusD" }) {
			Click(bonus);
			Assert.Equal("Loading Scene Bonus," + level, LoadsAfter(0.2f));
		}
		Click(bonus);
		Assert.Matches("^Loading Scene Bonus,Bonus[1-7]$", LoadsAfter(0.2f));
	}

	// J5: the bonus range by quest ("" counts as C1Q1, training first; Random.Range leaves out its top), and
	// the PD quick battles: 1 serves PD-BonusA to C, then 1 to 15; 2 always 16 to 30.
	[Fact]
	public void BonusRangeByQuestAndPDQuickBattles() {
		LoadSpecifiedLevel bonus = Add<LoadSpecifiedLevel>("Bonus");
		bonus.isLoadToBonus = true;
		LoadSpecifiedLevel pd1 = Add<LoadSpecifiedLevel>("QuickBattle1");
		pd1.isLoadToBonus = pd1.isPDQuickBattle1 = true;
		LoadSpecifiedLevel pd2 = Add<LoadSpecifiedLevel>("QuickBattle2");
		pd2.isLoadToBonus = pd2.isPDQuickBattle2 = true;
		Open();
		Func<LoadSpecifiedLevel, string, string> range = (button, prefix) => {
			List<string> named = new List<string>();
			int min = int.MaxValue, max = int.MinValue, n;
			for (int i = 0; i < 400; i++) {
				Click(button);
				string level = PlayerPrefs.GetString("BonusLevelToLoad").Substring(prefix.Length);
				if (int.TryParse(level, out n)) {
					min = Math.Min(min, n);
					max = Math.Max(max, n);
				} else named.Add(level);
			}
			return string.Join("", named) + min + "-" + max;
		};

		PlayerPrefs.SetInt("ActiveSlot", 1);
		string[] quests = { "", "C1Q2", "C1Q3", "C1Q4", "C1Q5", "C2Q1", "C3Q2" };
		string[] ranges = { "ABCD1-7", "1-18", "5-27", "10-36", "15-40", "20-51", "20-51" };
		for (int i = 0; i < quests.Length; i++) {
			PlayerPrefs.SetString("Slot 1 ActiveQuestNum", quests[i]);
			Assert.Equal(ranges[i], range(bonus, "Bonus"));
		}
		PlayerPrefs.SetInt("ActiveSlot", 3);
		PlayerPrefs.SetString("Slot 3 ActiveQuestNum", "C1");
		Assert.Equal("ABC1-15", range(pd1, "PD-Bonus"));
		Assert.Equal("16-30", range(pd2, "PD-Bonus"));
	}
}
