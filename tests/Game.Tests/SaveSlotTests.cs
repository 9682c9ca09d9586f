using System.Linq;
using UnityEngine;
using Xunit;

public class SaveSlotTests : MenuSceneTest {
	SaveManager manager;
	SaveDialog dialog;
	BackButtonHandlerSaveLoad back;
	SaveSlot[] slots = new SaveSlot[3];

	// The save or load menu: the manager, the confirm box with the slot details and the slot window, the
	// Escape handler (back to the main menu) and three slots, the slot window shown.
	void BuildMenu(bool isLoadMenu) {
		manager = Add<SaveManager>("SaveManager");
		manager.isLoadMenu = isLoadMenu;
		manager.levelToLoad = "ChooseWarband";
		dialog = Wired<SaveDialog>("SaveDialog");
		dialog.sManager = manager;
		dialog.dialogText.text = "Choose a slot";
		dialog.warningLabel.SetActive(false);
		dialog.confirmBoxAlpha.from = 0f;
		dialog.saveSlotDetailsUI = Wired<UIStatistics>("SlotDetails");
		dialog.saveWindowUI = Wired<UILeaderboards>("SlotWindow");
		back = Add<BackButtonHandlerSaveLoad>("BackHandler");
		back.instructionsMgr = dialog;
		back.backLoader = Add<LoadSpecifiedLevel>("Back");
		back.backLoader.isLoadToMainMenu = true;
		back.backLoader.levelName = "Main Menu";
		for (int i = 0; i < 3; i++) {
			slots[i] = Wired<SaveSlot>("Slot" + (i + 1));
			slots[i].slotNum = i + 1;
			slots[i].sManager = manager;
			slots[i].sDialog = dialog;
			slots[i].backButtonMgr = back;
		}
		Open();
		FrameDriver.Step();
		dialog.saveWindowUI.OpenUI();
		FrameDriver.RunFor(1f);
	}

	// A played game in the slot: its party of six (classes, levels, names) and its gold.
	static void PlayedGame(int slot, int gold, string[] classes) {
		string s = "Slot " + slot;
		PlayerPrefs.SetString(s + " Occupy Status", "true");
		PlayerPrefs.SetInt(s + " Gold Total", gold);
		for (int i = 0; i < 6; i++) {
			PlayerPrefs.SetString(s + " Unit" + i + " Class", classes[i]);
			PlayerPrefs.SetInt(s + " Unit " + i + " LevelNum", i + 2);
			PlayerPrefs.SetString(s + " Unit" + i + " Hero Name", "Hero" + i);
		}
	}

	string[] Shown(string field) {
		return Enumerable.Range(0, 6).Select(i => {
			object w = typeof(SaveDialog).GetField("u" + i + field).GetValue(dialog);
			return w is UISprite ? ((UISprite)w).spriteName : ((UILabel)w).text;
		}).ToArray();
	}

	// J6: in the save menu an empty slot starts a new game at once: "Saving...", the slot's keys set up
	// for a new party, LevelToLoad, then the loading scene.
	[Fact]
	public void NewGameInAnEmptySlot() {
		BuildMenu(false);
		slots[2].selectSlot();

		Assert.Equal("Saving...", slots[2].slotText.text);
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal("ChooseWarband", PlayerPrefs.GetString("LevelToLoad"));
		Assert.Equal(3, PlayerPrefs.GetInt("ActiveSlot"));
		Assert.Equal(1500, PlayerPrefs.GetInt("Slot 3 Gold Total"));
		Assert.Equal("C1Q1", PlayerPrefs.GetString("Slot 3 ActiveQuestNum"));
		Assert.Equal("StoryQ1", PlayerPrefs.GetString("Slot 3 LevelInProgress"));
		Assert.Equal(1, PlayerPrefs.GetInt("Slot 3 CampaignLevelsAvailable"));
		Assert.Equal(3, PlayerPrefs.GetInt("Slot 3 Perk Point Total"));
		Assert.Equal("None", PlayerPrefs.GetString("Slot 3 Unit5 Class"));
		Assert.Equal(1, PlayerPrefs.GetInt("Slot 3 Unit 5 LevelNum"));
		Assert.Equal("Empty", PlayerPrefs.GetString("Slot 3 u5BackPackItem_Quality_19"));
		Assert.Equal(-999, PlayerPrefs.GetInt("Slot 3 u5TrinkitSlotBaseItemID"));
	}

	// J6/J7: an in-use slot asks first: the warning and the slot's team in the details window, other slots
	// locked meanwhile; Escape takes the question back (BackButtonHandlerSaveLoad); confirming resets every
	// key the old game left, so nothing of it reaches the new one.
	[Fact]
	public void InUseSlotAsksFirstAndOverwriteResetsTheOldGame() {
		PlayedGame(2, 9000, new string[] { "Medic", "Rifter", "Spectre", "Cyborg", "Vanguard", "Command" });
		PlayerPrefs.SetInt("Slot 2 Unit 0 CounterAttack", 2);
		PlayerPrefs.SetInt("Slot 2 Unit 0 RangeDamageMax", 3);
		PlayerPrefs.SetFloat("Slot 2 Unit 0 Courage", 0.2f);
		PlayerPrefs.SetString("Slot 2 u0WeaponSlotQuality", "Legendary");
		PlayerPrefs.SetString("Slot 2 Tavern Explanation Given", "true");
		PlayerPrefs.SetString("Slot 2 Override nextScene", "StoryQ4");
		PlayerPrefs.SetString("Slot 2Training Level A Played", "true");
		PlayerPrefs.SetInt("Slot 2 Is Battle in Progress", 1);
		BuildMenu(false);
		UIButton confirm = Button("Confirm", dialog.OverwriteActiveSlot);

		slots[1].selectSlot();
		FrameDriver.RunFor(1f);
		Assert.True(dialog.warningLabel.activeSelf);
		Assert.StartsWith("Are you sure you want to overwrite", dialog.dialogText.text);
		Assert.Equal("Team Gold: 9000", dialog.goldTeamAmtLbl.text);
		Assert.True(dialog.saveSlotDetailsUI.controlsEnabled);
		Assert.Equal(1f, dialog.confirmBoxAlpha.value);
		slots[0].selectSlot();
		Assert.Equal("EMPTY", slots[0].slotText.text);

		Escape();
		FrameDriver.RunFor(1f);
		Assert.Equal("Choose a slot", dialog.dialogText.text);
		Assert.False(dialog.warningLabel.activeSelf);
		Assert.False(dialog.saveSlotDetailsUI.gameObject.activeSelf);
		Assert.Equal(0f, dialog.confirmBoxAlpha.value);
		Assert.Equal(1f, dialog.saveWindowUI.GetComponent<UIPanel>().alpha);

		slots[1].selectSlot();
		Click(confirm);
		Assert.Equal("Loading Scene", LoadsAfter(0.1f));
		Assert.Equal(1500, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.Equal("None", PlayerPrefs.GetString("Slot 2 Unit0 Class"));
		Assert.Equal("", PlayerPrefs.GetString("Slot 2 Unit0 Hero Name"));
		Assert.Equal(1, PlayerPrefs.GetInt("Slot 2 Unit 0 LevelNum"));
		Assert.Equal(0, PlayerPrefs.GetInt("Slot 2 Unit 0 CounterAttack"));
		Assert.Equal(0, PlayerPrefs.GetInt("Slot 2 Unit 0 RangeDamageMax"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("Slot 2 Unit 0 Courage"));
		Assert.Equal("Empty", PlayerPrefs.GetString("Slot 2 u0WeaponSlotQuality"));
		Assert.Equal("", PlayerPrefs.GetString("Slot 2 Tavern Explanation Given"));
		Assert.Equal("", PlayerPrefs.GetString("Slot 2 Override nextScene"));
		Assert.Equal("", PlayerPrefs.GetString("Slot 2Training Level A Played"));
		Assert.Equal(0, PlayerPrefs.GetInt("Slot 2 Is Battle in Progress"));
		Assert.Equal("false", PlayerPrefs.GetString("Slot 2 Occupy Status"));
	}

	// J7: the load menu lists each slot as IN USE or EMPTY; an empty one only says to pick a saved game
	// (Escape takes the hint back); one in use then shows its team gold and each hero's portrait, level and name; with no window open
	// Escape goes back to the main menu.
	[Fact]
	public void LoadMenuListsSlotsAndShowsTheChosenTeam() {
		string[] classes = { "Medic", "Rifter", "Spectre", "Cyborg", "Vanguard", "Command" };
		PlayedGame(2, 2340, classes);
		BuildMenu(true);
		Assert.Equal(new string[] { "EMPTY", "IN USE", "EMPTY" }, slots.Select(s => s.slotText.text).ToArray());

		slots[0].selectSlot();
		Assert.Equal("Selected slot is empty. Choose a slot with a game saved in it.", dialog.dialogText.text);
		Assert.False(dialog.lockSaveSlotInput);
		Escape();
		FrameDriver.RunFor(1f);
		Assert.Equal("Choose a slot", dialog.dialogText.text);

		slots[1].selectSlot();
		FrameDriver.RunFor(1f);
		Assert.Equal("Are you sure you want to Load this saved game?", dialog.dialogText.text);
		Assert.Equal("Team Gold: 2340", dialog.goldTeamAmtLbl.text);
		Assert.Equal(classes, Shown("Portrait"));
		Assert.Equal(new string[] { "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Level 7" }, Shown("LevelText"));
		Assert.Equal(new string[] { "Hero0", "Hero1", "Hero2", "Hero3", "Hero4", "Hero5" }, Shown("HeroName"));
		Assert.True(dialog.saveSlotDetailsUI.controlsEnabled);
		Assert.Equal(0f, dialog.saveWindowUI.GetComponent<UIPanel>().alpha);

		Escape();
		FrameDriver.RunFor(1f);
		Escape();
		Assert.Equal("Loading Scene Start Music", LoadsAfter(0.1f));
		Assert.Equal("Main Menu", PlayerPrefs.GetString("LevelToLoad"));
	}
}
