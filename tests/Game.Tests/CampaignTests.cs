using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// J8-J12: loading a slot, the starting party, the campaign map and quests, campaign progress, story pages.
public class CampaignTests : SceneTest {
	static readonly string[] Classes = { "Assault Marine", "Incinerator", "Medic", "Nova Marine", "Psi Operative", "Rifter",
		"Spectre", "Cyborg", "Infiltrator", "Vanguard", "Command", "S.P.I.D.R. Bot" };

	// Adds T wired as the editor leaves it: arrays empty, and a child for each unset widget, tween,
	// transform, panel object or collider field. Panels get their UIPanel.
	T Wired<T>(string name, GameObject parent = null) where T : Component {
		T c = Add<T>(name, parent);
		if (c is UIManager) c.gameObject.AddComponent<UIPanel>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			Type t = f.FieldType;
			if (f.GetValue(c) != null) continue;
			if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
			else if (typeof(UIWidget).IsAssignableFrom(t) || typeof(UITweener).IsAssignableFrom(t) || t == typeof(UIInput) || t == typeof(UISlider))
				f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent(t));
			else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name, c.gameObject).transform);
			else if (t == typeof(GameObject)) f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent<UIPanel>().gameObject);
			else if (t == typeof(Collider)) f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent<BoxCollider>());
		}
		return c;
	}

	// The loading scenes as built: LevelLoaderAsynch with its progress slider.
	static void LoadingScenesLoadTheirLevel() {
		FrameDriver.SceneLoaded += scene => {
			if (!scene.StartsWith("Loading Scene")) return;
			LevelLoaderAsynch loader = new GameObject("Loader").AddComponent<LevelLoaderAsynch>();
			loader.progressBar = new GameObject("Bar").AddComponent<UISlider>();
			loader.isBonusLoader = scene == "Loading Scene Bonus";
		};
	}
	static string Scene { get { return SceneManager.GetActiveScene().name; } }
	static string Key(string suffix) { return PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " " + suffix); }
	static int IntKey(string suffix) { return PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " " + suffix); }
	static void SetKey(string suffix, string value) { PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " " + suffix, value); }
	static UnitTB Unit(string unitName) {
		UnitTB unit = FrameDriver.NewPrefab(unitName).AddComponent<UnitTB>();
		unit.unitName = unitName;
		return unit;
	}
	// A fresh scene's root, built inactive and opened by the caller.
	static GameObject NewScene() {
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);
		return scene;
	}

	// The load menu: a slot button, the confirm dialog and the save manager holding the twelve class prefabs.
	SaveSlot LoadMenu(int slotNum) {
		SaveManager manager = Add<SaveManager>("SaveManager");
		manager.isLoadMenu = true;
		manager.levelToLoad = "CampSite";
		foreach (string c in Classes) manager.availableUnitList.Add(Unit(c));
		SaveDialog dialog = Wired<SaveDialog>("SaveDialog");
		dialog.sManager = manager;
		SaveSlot slot = Wired<SaveSlot>("Slot" + slotNum);
		slot.slotNum = slotNum;
		slot.sManager = manager;
		slot.sDialog = dialog;
		return slot;
	}

	// J8: in the load menu, an in-use slot asks first; confirming makes it the active slot, hands the
	// prefabs of its saved classes to GlobalStatsTB in party order and goes to the camp through the
	// loading scene.
	[Fact]
	public void LoadingASlotHandsItsPartyToBattleAndGoesToCamp() {
		string[] party = { "Medic", "S.P.I.D.R. Bot", "Assault Marine", "Cyborg", "Command", "Rifter" };
		PlayerPrefs.SetInt("ActiveSlot", 2);
		for (int i = 0; i < 6; i++) SetKey("Unit" + i + " Class", party[i]);
		SetKey("Occupy Status", "true");
		PlayerPrefs.SetInt("ActiveSlot", 1);
		SaveSlot slot = LoadMenu(2);
		LoadingScenesLoadTheirLevel();
		Open();
		FrameDriver.Step();

		slot.selectSlot();
		Assert.Equal("Are you sure you want to Load this saved game?", slot.sDialog.dialogText.text);
		slot.sDialog.OverwriteActiveSlot();

		Assert.Equal(2, PlayerPrefs.GetInt("ActiveSlot"));
		Assert.Equal(party, GlobalStatsTB.unitPrefabList.Select(u => u.unitName));
		FrameDriver.Run(8);
		Assert.Equal("CampSite", Scene);
	}

	// J8 branches: a slot saved mid-battle goes, after the 2 s fade, to the scene choosing the
	// autosave ("PD-" form in PD); a class outside the twelve ("None") hands no prefab.
	[Fact]
	public void LoadingASlotSavedMidBattleGoesToItsSave() {
		PlayerPrefs.SetInt("ActiveSlot", 3);
		SetKey("Occupy Status", "true");
		SetKey("Unit0 Class", "None");
		SetKey("Unit1 Class", "Vanguard");
		PlayerPrefs.SetInt("Slot 3 Is Battle in Progress", 1);
		SaveSlot saved = LoadMenu(3);
		saved.sManager.isPD = true;
		saved.sManager.fadeOutScreen = Obj("Fade");
		saved.sManager.fadeOutScreen.SetActive(false);
		Open();
		FrameDriver.Step();

		saved.selectSlot();
		saved.sDialog.OverwriteActiveSlot();
		Assert.Equal(new[] { "Vanguard" }, GlobalStatsTB.unitPrefabList.Select(u => u.unitName));
		Assert.Equal("PD-ChooseSaveToLoad", PlayerPrefs.GetString("LevelToLoad"));
		Assert.True(saved.sManager.fadeOutScreen.activeSelf);
		FrameDriver.RunFor(1.9f);
		Assert.Equal("", Scene);
		FrameDriver.RunFor(0.2f);
		FrameDriver.Run(3);
		Assert.Equal("Loading Scene", Scene);
	}

	// J9: on the party screen, after the prompt opens (TeamSelectPrompt), the player steps to the
	// third hero and names it (HeroNameManager), steps back round to the sixth and names it, then
	// saves the team (TeamSaver): classes, hero names and "Occupy Status" go to the slot, and the
	// load menu's details read them back. A smaller party saved later leaves no class of the old one.
	[Fact]
	public void ChosenPartyAndHeroNamesAreSavedToTheSlot() {
		PlayerPrefs.SetInt("ActiveSlot", 2);
		string[] party = { "Spectre", "Medic", "Rifter", "Cyborg", "Vanguard", "Command" };
		UINGUIUnitSelection selection = Wired<UINGUIUnitSelection>("UnitSelection");
		foreach (string c in party) selection.selectedUnitList.Add(Unit(c));
		selection.heroNames.AddRange(new[] { "Ajani Reid", "Sephie Clarkson", "Becca Rogers" });
		HeroNameManager naming = Wired<HeroNameManager>("HeroName");
		naming.teamSelecter = selection;
		TeamSaver saver = Add<TeamSaver>("TeamSaver");
		saver.uiUnitSelection = selection;
		TeamSelectPrompt prompt = Add<TeamSelectPrompt>("Prompt");
		prompt.teamPrompt = Wired<UIConfirmDialog>("TeamPrompt");
		prompt.shutters = Wired<UIFXShutters>("Shutters");
		prompt.startDelay = 1f;
		Open();
		FrameDriver.RunFor(1.2f);
		Assert.Equal(1000, prompt.shutters.topShutter.height);
		Assert.False(prompt.teamPrompt.controlsEnabled);
		FrameDriver.RunFor(0.6f);
		Assert.True(prompt.teamPrompt.controlsEnabled);

		selection.OnNextUnitButton();
		selection.OnNextUnitButton();
		Assert.Equal("Becca Rogers", selection.currentHeroName.text);
		naming.nameInput.value = "Mira Voss";
		naming.SaveHeroName();
		Assert.Equal("Mira Voss", selection.currentHeroName.text);
		Assert.Equal("CHANGE NAME", naming.nameInput.value);
		for (int i = 0; i < 3; i++) selection.OnPrevUnitButton();
		Assert.Equal("", selection.currentHeroName.text);
		naming.nameInput.value = "Tal Oren";
		naming.SaveHeroName();
		saver.UpdateTeamSaveInfo();

		SaveSlot slot = LoadMenu(2);
		FrameDriver.Step();
		Assert.Equal("IN USE", slot.slotText.text);
		slot.selectSlot();
		Assert.Equal("Rifter", slot.sDialog.u2Portrait.spriteName);
		Assert.Equal("Mira Voss", slot.sDialog.u2HeroName.text);
		Assert.Equal("Sephie Clarkson", slot.sDialog.u1HeroName.text);
		Assert.Equal("Tal Oren", slot.sDialog.u5HeroName.text);

		selection.selectedUnitList.RemoveAt(5);
		saver.UpdateTeamSaveInfo();
		Assert.Equal(("Vanguard", "None"), (Key("Unit4 Class"), Key("Unit5 Class")));
	}

	// J9 class buttons: unpicking a class frees its place, a seventh pick is refused without
	// counting, fewer than six picks save nothing; six save the classes, mark the slot used and go to
	// the camp. The quick team writes its fixed party.
	[Fact]
	public void ClassButtonsBuildTheSixPicksAndQuickTeamFillsTheSlot() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		TeamSelectManager select = Wired<TeamSelectManager>("TeamSelect");
		select.instructionLabel.text = "Choose 6 classes";
		ClassSelecterButton Button(string c) {
			ClassSelecterButton b = Wired<ClassSelecterButton>(c);
			b.unitClass = c;
			b.tSelect = select;
			b.instructionText = select.instructionLabel;
			b.spotLight.SetActive(false);
			return b;
		}
		ClassSelecterButton[] buttons = new[] { "Medic", "Rifter", "Cyborg", "Spectre", "Assault Marine", "Command", "Vanguard", "Infiltrator" }.Select(Button).ToArray();
		CompleteTeamSelect next = Add<CompleteTeamSelect>("Next");
		next.tSelect = select;
		Open();
		FrameDriver.Step();

		foreach (int i in new[] { 0, 1, 2, 0, 3, 4, 5 }) buttons[i].OnPlayerInput();
		Assert.Equal("5 character class selected. Choose 1 more classes and click on the forward arrow.", select.instructionLabel.text);
		Assert.False(buttons[0].spotLight.activeSelf);
		next.OnNextButton();
		Assert.Equal("", PlayerPrefs.GetString("Slot 1 Unit0 Class"));
		buttons[6].OnPlayerInput();
		buttons[7].OnPlayerInput();
		Assert.StartsWith("You cannot select more than 6", select.instructionLabel.text);
		buttons[7].OnPlayerInput();
		Assert.Equal(6, select.numSelected);
		Assert.False(buttons[7].spotLight.activeSelf);

		next.OnNextButton();
		Assert.Equal(new[] { "Rifter", "Cyborg", "Spectre", "Assault Marine", "Command", "Vanguard" },
			Enumerable.Range(0, 6).Select(i => Key("Unit" + i + " Class")));
		Assert.Equal("true", Key("Occupy Status"));
		FrameDriver.Run(3);
		Assert.Equal("loadingToCampSite", Scene);

		TeamSaver quick = new GameObject("TeamSaver").AddComponent<TeamSaver>();
		quick.uiUnitSelection = new GameObject("UnitSelection").AddComponent<UINGUIUnitSelection>();
		PlayerPrefs.SetInt("ActiveSlot", 3);
		quick.QuickTeamSelect();
		Assert.Equal("Vanguard", Key("Unit4 Class"));
		Assert.Equal("Eirhart Schram", Key("Unit5 Hero Name"));
		Assert.Equal("true", Key("Occupy Status"));
	}

	// The camp's campaign screen: the map's level buttons, the quest briefing and the quest button.
	CampaignManager Camp(GameObject scene, int levels) {
		CampaignManager map = Wired<CampaignManager>("CampaignMap", scene);
		map.campaignLabels = new UILabel[levels];
		map.campaignButtons = new UIButton[levels];
		for (int i = 0; i < levels; i++) {
			map.campaignButtons[i] = Add<UIButton>("Level" + i, scene);
			map.campaignButtons[i].gameObject.AddComponent<BoxCollider>();
			map.campaignLabels[i] = Add<UILabel>("Label", map.campaignButtons[i].gameObject);
			map.campaignLabels[i].text = (i + 1).ToString();
		}
		map.questTitles = Enumerable.Range(0, 5).Select(i => Add<UILabel>("QuestTitle", scene)).ToArray();
		map.questText = Enumerable.Range(0, 5).Select(i => Add<UILabel>("QuestText", scene)).ToArray();
		map.diffLabels = new[] { Add<UILabel>("Difficulty", scene) };
		Wired<QuestManager>("QuestManager", scene);
		Add<LoadQuestButton>("QuestButton", scene);
		Wired<ResumeLastLevel>("Resume", scene).instructionLabel.text = "Resume your quest";
		return map;
	}
	static bool Unlocked(CampaignManager map, int i) {
		return map.campaignButtons[i].enabled && map.campaignButtons[i].GetComponent<Collider>().enabled && map.campaignLabels[i].text != "x";
	}

	// J10: the camp of a new game (one level available, quest C1Q1, "StoryQ1" in progress): later
	// levels are locked and marked "x", later missions read "Mission Locked", the briefing is week 1,
	// the saved difficulty shows, and the quest button loads "StoryQ1" through the loading scene.
	[Fact]
	public void CampOfANewGameOffersTheFirstQuestOnly() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetInt("Slot 1 CampaignLevelsAvailable", 1);
		SetKey("ActiveQuestNum", "C1Q1");
		SetKey("LevelInProgress", "StoryQ1");
		PlayerPrefs.SetString("DifficultyText", "Hard");
		CampaignManager map = Camp(root, 3);
		LoadingScenesLoadTheirLevel();
		Open();
		FrameDriver.Step();

		Assert.True(Unlocked(map, 0));
		Assert.False(Unlocked(map, 1) || Unlocked(map, 2));
		Assert.Equal("x", map.campaignLabels[2].text);
		Assert.Equal("Mission Locked", map.questTitles[1].text);
		Assert.Equal("Hard", map.diffLabels[0].text);
		Assert.Equal("Week 1 - A Journey Begins...", Object.FindObjectOfType<QuestManager>().questTitle.text);

		ResumeLastLevel resume = Object.FindObjectOfType<ResumeLastLevel>();
		resume.OnPlayerClick();
		Assert.StartsWith("No saved level to resume.", resume.instructionLabel.text);
		Object.FindObjectOfType<LoadQuestButton>().OnQuestClicked();
		FrameDriver.Run(8);
		Assert.Equal("StoryQ1", Scene);
	}

	// J10 map rules: the chapter bands of the slider and mission titles, the default difficulty,
	// the briefing past week 5, the PD quick battle lock, and chapter tabs that open only when unlocked.
	[Fact]
	public void CampaignMapFollowsProgressBandsAndChapterStatus() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetInt("Slot 1 CampaignLevelsAvailable", 10);
		SetKey("ActiveQuestNum", "C2Q1");
		SetKey("C2 Status", "Unlocked");
		SetKey("C3 Status", "Locked");
		CampaignManager map = Camp(root, 11);
		QuestManager pd = Wired<QuestManager>("PDQuests");
		pd.isPD = true;
		pd.quickBattlePD1 = Obj("Quick1");
		pd.quickBattlePD2 = Obj("Quick2");
		pd.quickBattlePD1.AddComponent<BoxCollider>().enabled = false;
		pd.quickBattlePD2.AddComponent<BoxCollider>();
		pd.quickBattlePD2Text = Add<UILabel>("Quick2Text");
		ChapterTab[] tabs = Enumerable.Range(1, 3).Select(n => Add<ChapterTab>("Tab" + n)).ToArray();
		UIPanel[] panels = Enumerable.Range(0, 5).Select(n => Add<UIPanel>("Chapter" + n)).ToArray();
		foreach (ChapterTab t in tabs) {
			t.chapterNum = Array.IndexOf(tabs, t) + 1;
			(t.chapter1Tab, t.chapter2Tab, t.chapter3Tab, t.chapter4Tab, t.chapter5Tab) = (panels[0], panels[1], panels[2], panels[3], panels[4]);
		}
		Open();
		FrameDriver.Step();

		Assert.True(Unlocked(map, 9));
		Assert.False(Unlocked(map, 10));
		Assert.Equal(0.2589964f, map.campaignSlider.value);
		Assert.NotEqual("Mission Locked", map.questTitles[1].text);
		Assert.Equal("Mission Locked", map.questTitles[2].text);
		Assert.Equal("Normal", PlayerPrefs.GetString("DifficultyText"));
		Assert.Equal("Normal", map.diffLabels[0].text);
		Assert.Equal("Week 6 - Consolidation", Object.FindObjectsOfType<QuestManager>().First(q => !q.isPD).questTitle.text);
		Assert.True(pd.quickBattlePD1.GetComponent<Collider>().enabled);
		Assert.False(pd.quickBattlePD2.GetComponent<Collider>().enabled);
		Assert.Equal("Levels Locked", pd.quickBattlePD2Text.text);

		tabs[1].OnChapterTabClick();
		Assert.Equal(new[] { 1, 2, 1, 1, 1 }, panels.Select(p => p.depth));
		tabs[2].OnChapterTabClick();
		Assert.Equal(2, panels[1].depth);
	}

	// J10 extra missions: open up to the levels available (a completed one shows the check mark) and
	// load "PD-Bonus<n>" through the loading scene, closing their window; later ones stay locked.
	[Fact]
	public void ExtraMissionsOpenByProgressAndLoadTheirBonusLevel() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetInt("Slot 1 CampaignLevelsAvailable", 3);
		SetKey("Extra Mission 2 Completed", "true");
		UIUpgrades window = Wired<UIUpgrades>("ExtraMissions");
		UIFXShutters shutters = Wired<UIFXShutters>("Shutters");
		ExtraMissionButton Mission(int n) {
			ExtraMissionButton b = Wired<ExtraMissionButton>("Mission" + n);
			b.levelNum = n;
			b.lockSprite.spriteName = "Lock";
			b.extraMissionLoader = Add<LoadSpecifiedLevel>("Loader", b.gameObject);
			b.extraMissionWindow = window;
			b.shutters = shutters;
			return b;
		}
		ExtraMissionButton done = Mission(2), open = Mission(3), locked = Mission(4);
		LoadingScenesLoadTheirLevel();
		Open();
		FrameDriver.Step();
		window.OpenUI();
		FrameDriver.RunFor(1f);

		Assert.True(done.lockSprite.enabled);
		Assert.Equal("UI-SPR_Icon_Cheevos", done.lockSprite.spriteName);
		Assert.False(open.lockSprite.enabled);
		Assert.Equal("3", open.levelNumLbl.text);
		Assert.True(locked.lockSprite.enabled && locked.isLocked);
		Assert.False(locked.levelNumLbl.enabled);
		Click(locked);
		Assert.Equal("", PlayerPrefs.GetString("LevelToLoad"));

		Click(open);
		Assert.False(shutters.screenCollider.enabled);
		Assert.Equal(0f, window.GetComponent<TweenAlpha>().to);
		FrameDriver.Run(8);
		Assert.Equal("PD-Bonus3", Scene);
	}

	// A battle scene's GameControlTB and ProgressManager, built in a new scene.
	ProgressManager Battle(string nextScene) {
		GameObject scene = NewScene();
		Add<GameControlTB>("GameControl", scene).nextScene = nextScene;
		ProgressManager progress = Add<ProgressManager>("ProgressManager", scene);
		scene.SetActive(true);
		return progress;
	}

	// J11: the last level of quest C1Q1 won ("Next"): ProgressManager records quest C1Q2 with
	// "StoryQ2" to play first and "C1Q2R1" after it, one more level opens, and the game goes to the
	// camp, whose map opens the next level and the week 2 briefing; the quest button plays "StoryQ2".
	[Fact]
	public void WinningTheLastLevelOfAQuestMovesTheCampaignOn() {
		PlayerPrefs.SetInt("ActiveSlot", 2);
		PlayerPrefs.SetInt("Slot 2 CampaignLevelsAvailable", 8);
		SetKey("ActiveQuestNum", "C1Q1");
		ProgressManager progress = Battle("");
		progress.isFinalQuestLevel = true;
		progress.questID = "C1Q1";
		LoadingScenesLoadTheirLevel();
		GameControlTB.LoadNextScene();

		Assert.Equal("C1Q2", Key("ActiveQuestNum"));
		Assert.Equal("C1Q2R1", Key("LevelInProgress"));
		Assert.Equal(9, IntKey("CampaignLevelsAvailable"));
		FrameDriver.Run(8);
		Assert.Equal("CampSite", Scene);

		GameObject camp = NewScene();
		CampaignManager map = Camp(camp, 10);
		camp.SetActive(true);
		FrameDriver.Step();
		Assert.True(Unlocked(map, 8));
		Assert.False(Unlocked(map, 9));
		Assert.NotEqual("Mission Locked", map.questTitles[1].text);
		Assert.Equal("Week 2 - Signs of Trouble", Object.FindObjectOfType<QuestManager>().questTitle.text);
		Object.FindObjectOfType<LoadQuestButton>().OnQuestClicked();
		FrameDriver.Run(8);
		Assert.Equal("StoryQ2", Scene);
		Assert.Equal("StoryQ2", Key("LevelInProgress"));
		Assert.Equal("", Key("Override nextScene"));
	}

	// J11 rules: a level before a quest's last hides what shows on the last level only; left for the
	// camp, it keeps the quest in progress at the next level, which the camp's resume button loads; the last level of week 5 goes on to
	// C2Q1 with "StoryQ6" first; a numbered bonus level marks its extra mission done, opens the
	// levels up to the next one, leaves the quest as it was and returns to the PD camp.
	[Fact]
	public void LevelCompletionFollowsQuestLevelAndBonusRules() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetInt("Slot 1 CampaignLevelsAvailable", 12);
		LoadingScenesLoadTheirLevel();
		ProgressManager progress = Battle("C1Q3R2");
		progress.questID = "C1Q3";
		GameObject finale = new GameObject("FinaleBanner");
		finale.AddComponent<ShowOnLastLevel>();
		FrameDriver.Step();
		Assert.False(finale.activeSelf);
		GameControlTB.UpdateCompletionAndReturnToCamp();
		Assert.Equal("C1Q3R2", Key("LevelInProgress"));
		Assert.Equal(13, IntKey("CampaignLevelsAvailable"));
		FrameDriver.Run(8);
		Assert.Equal("CampSite", Scene);
		GameObject camp = NewScene();
		Camp(camp, 1);
		camp.SetActive(true);
		FrameDriver.Step();
		Object.FindObjectOfType<ResumeLastLevel>().OnPlayerClick();
		FrameDriver.Run(3);
		Assert.Equal("C1Q3R2", Scene);

		progress = Battle("");
		progress.isFinalQuestLevel = true;
		progress.questID = "C1Q5";
		GameControlTB.LoadNextScene();
		Assert.Equal("C2Q1", Key("ActiveQuestNum"));
		Assert.Equal("StoryQ6", Key("Override nextScene"));
		Assert.Equal("false", Key("Quest In Progress"));
		FrameDriver.Run(8);

		SceneManager.LoadScene("PD-Bonus4");
		FrameDriver.Step();
		PlayerPrefs.SetInt("Slot 1 CampaignLevelsAvailable", 2);
		progress = Battle("");
		progress.isBonusLevel = true;
		progress.bonusNum = 4;
		GameControlTB.UpdateCompletionAndReturnToCamp();
		Assert.Equal("true", Key("Extra Mission 4 Completed"));
		Assert.Equal(5, IntKey("CampaignLevelsAvailable"));
		Assert.Equal("C2Q1", Key("ActiveQuestNum"));
		FrameDriver.Run(8);
		Assert.Equal("PD-CampSite", Scene);
	}

	// J12: the story scene's pages: "next" shows each page in turn, typed out from its start; past
	// the last page it loads the scene's level through the loading scene ("back" then shows the page
	// before the last).
	[Fact]
	public void StoryPagesPlayInOrderThenTheLevel() {
		StoryTextManager story = Add<StoryTextManager>("Story");
		story.storyTexts = new GameObject[3];
		story.typeWriters = new TypewriterEffect[3];
		for (int i = 0; i < 3; i++) {
			UILabel page = Add<UILabel>("Page" + i, story.gameObject);
			page.text = "Page " + i + " of the journey";
			story.typeWriters[i] = page.gameObject.AddComponent<TypewriterEffect>();
			story.storyTexts[i] = page.gameObject;
			page.gameObject.SetActive(i == 0);
		}
		story.loadSpecLvl = Add<LoadSpecifiedLevel>("Loader");
		story.loadSpecLvl.levelName = "C1Q1R1";
		UILabel second = story.storyTexts[1].GetComponent<UILabel>();
		LoadingScenesLoadTheirLevel();
		Open();
		FrameDriver.RunFor(0.5f);

		story.OnNextStoryButton();
		Assert.Equal(new[] { false, true, false }, story.storyTexts.Select(p => p.activeSelf));
		Assert.Equal("Page 0 of the journey", story.storyTexts[0].GetComponent<UILabel>().text);
		FrameDriver.RunFor(0.5f);
		Assert.StartsWith("Page 1", second.text);
		Assert.NotEqual("Page 1 of the journey", second.text);
		FrameDriver.RunFor(1f);
		Assert.Equal("Page 1 of the journey", second.text);

		story.OnNextStoryButton();
		Assert.Equal("", PlayerPrefs.GetString("LevelToLoad"));
		story.OnNextStoryButton();
		Assert.Equal("C1Q1R1", PlayerPrefs.GetString("LevelToLoad"));
		story.OnPrevStoryButton();
		Assert.True(story.storyTexts[1].activeSelf && !story.storyTexts[2].activeSelf);
		FrameDriver.Run(8);
		Assert.Equal("C1Q1R1", Scene);
	}

	// J12 story panels: dialog windows close and open in turn, then the level loads; the story
	// labels show the texts their flags allow; each warband shows its story (the first at start,
	// others when clicked); a rule button shows its topic.
	[Fact]
	public void StoryDialogsStepThroughWindowsAndPanelsShowTheirTexts() {
		StoryDialogManager dialogs = Add<StoryDialogManager>("Dialogs");
		dialogs.dialogWindows = new System.Collections.Generic.List<UIUpgrades> { Wired<UIUpgrades>("Dialog0"), Wired<UIUpgrades>("Dialog1") };
		dialogs.levelLoad = Add<LoadSpecifiedLevel>("Loader");
		dialogs.levelLoad.levelName = "C1Q2R1";
		StoryManager texts = Wired<StoryManager>("StoryTexts");
		(texts.showStartStory, texts.startStory, texts.endStory) = (true, "The king sends us down.", "The halls are ours.");
		UILabel warbandName = Add<UILabel>("WarbandName"), warbandStory = Add<UILabel>("WarbandStory");
		WarbandStoryUpdater[] warbands = new[] { "Talaren's Swords", "The Black Watch" }.Select((n, i) => {
			WarbandStoryUpdater w = Add<WarbandStoryUpdater>(n);
			(w.warbandNum, w.name, w.story, w.warbandName, w.storyLbl) = (i, n, "Story of " + n, warbandName, warbandStory);
			return w;
		}).ToArray();
		RuleButton rule = Wired<RuleButton>("Rule");
		(rule.myTopicHeader.text, rule.myText) = ("Cover", "Walls halve the hit chance.");
		Open();
		FrameDriver.Step();
		dialogs.dialogWindows[0].OpenUI();
		FrameDriver.RunFor(1f);

		Assert.Equal("The king sends us down.", texts.startStoryLbl.text);
		Assert.Equal("", texts.endStoryLbl.text);
		Assert.Equal("Story of Talaren's Swords", warbandStory.text);
		Click(warbands[1]);
		Assert.Equal("The Black Watch", warbandName.text);
		rule.OnRuleButtonPress();
		Assert.Equal("Cover", rule.ruleHeaderLbl.text);
		Assert.Equal("Walls halve the hit chance.", rule.ruleBodyLbl.text);

		dialogs.OnClickNext();
		FrameDriver.RunFor(1f);
		Assert.False(dialogs.dialogWindows[0].gameObject.activeSelf);
		Assert.True(dialogs.dialogWindows[1].controlsEnabled);
		dialogs.OnClickNext();
		Assert.Equal("C1Q2R1", PlayerPrefs.GetString("LevelToLoad"));
	}

	// J12 one-time explanations: the temple and tavern explanations show on the first visit of each
	// slot only, the chapter story window until read, the tutorial prompt once (in any slot).
	[Fact]
	public void ExplanationsShowOncePerSlot() {
		bool Visit(bool tavern) {
			GameObject scene = NewScene();
			ControlInstructions c = Add<ControlInstructions>("Instructions", scene);
			c.isTavern = tavern;
			c.explanationMenuObj = Obj("Explanation", scene);
			scene.SetActive(true);
			FrameDriver.Step();
			return c.explanationMenuObj.activeSelf;
		}
		ManageStoryWindow StoryWindow() {
			GameObject scene = NewScene();
			ManageStoryWindow w = Wired<ManageStoryWindow>("StoryWindow", scene);
			scene.SetActive(true);
			FrameDriver.Step();
			return w;
		}
		bool TutorialPrompt() {
			GameObject scene = NewScene();
			TutorialWindowMgr t = Add<TutorialWindowMgr>("Tutorial", scene);
			t.tutorialDialogWindow = Wired<UIConfirmDialog>("TutorialDialog", scene);
			scene.SetActive(true);
			FrameDriver.RunFor(3f);
			return t.tutorialDialogWindow.gameObject.activeSelf;
		}
		PlayerPrefs.SetInt("ActiveSlot", 1);
		SetKey("C1 Story Told", "false");
		Assert.Equal(new[] { true, false, true, false }, new[] { Visit(false), Visit(false), Visit(true), Visit(true) });
		ManageStoryWindow window = StoryWindow();
		Assert.True(window.storyWindow.activeSelf);
		window.OnPlayerClick();
		Assert.False(window.storyWindow.activeSelf);
		Assert.False(StoryWindow().storyWindow.activeSelf);
		Assert.True(TutorialPrompt());
		Assert.False(TutorialPrompt());
		PlayerPrefs.SetInt("ActiveSlot", 2);
		Assert.True(Visit(false));
	}
}
