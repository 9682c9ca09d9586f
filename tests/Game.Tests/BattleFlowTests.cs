using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// J28-J33 on the battle scene, with the menus the scene's UINGUI also holds.
public class BattleFlowTests : BattleScene {
	readonly UINGUIGameOverMenu gameOver;
	readonly UINGUIPauseMenu pause;
	readonly UINGUIUnitInfo info;

	public BattleFlowTests() {
		GameObject ui = hub.gameObject;
		hub.uiGameOverMenu = gameOver = Wire(Add<UINGUIGameOverMenu>("GameOverMenu", ui));
		gameOver.guiManager = hub;
		hub.uiPauseMenu = pause = Wire(Add<UINGUIPauseMenu>("PauseMenu", ui));
		Fade(pause.alTween, pause.TogglePauseMenu);
		hub.uiUnitInfo = info = Wire(Add<UINGUIUnitInfo>("UnitInfo", ui));
		Fade(info.alTween, info.DisableUnitStatMenu);
		info.effectItems.Add(new EffectItem { rootObj = Add<UISprite>("Icon1", info.effectBoxObj).gameObject });
		for (int i = 0; i < 2; i++) info.abilityItems.Add(new EffectItem { rootObj = Add<UISprite>("Ability" + i, info.gameObject).gameObject });
		inv.gameObject.tag = "InventoryManager";
		PlayerPrefs.SetInt("ActiveSlot", 2);
	}

	// A menu's fade, whose end hides the menu once faded out.
	static void Fade(TweenAlpha tween, EventDelegate.Callback onFaded) {
		tween.from = 0;
		EventDelegate.Add(tween.onFinished, onFaded);
	}

	// The scene built so far is the level of that name, as the engine would have loaded it.
	void InLevel(string name) {
		GameObject holder = new GameObject("Holder");
		Object.DontDestroyOnLoad(holder);
		root.transform.parent = holder.transform;
		SceneManager.LoadScene(name);
		FrameDriver.Step();
		root.transform.parent = null;
		Object.Destroy(holder);
	}

	// The battle starts, and the inventory button equips the party (the player then closes the inventory).
	void BeginBattle() {
		Open();
		FrameDriver.Step();
		FrameDriver.Step();
		Click(equipButton);
		FrameDriver.RunFor(1f);
		Click(equipButton);
	}

	// The player ends the turn; the AI's turn passes a frame later and the next round begins.
	void EndRound() {
		hud.OnEndTurnButton();
		FrameDriver.Step();
	}

	// A menu kit panel, wired.
	T Dialog<T>(string name) where T : Component {
		T panel = Wire(Add<T>(name));
		panel.gameObject.AddComponent<UIPanel>();
		return panel;
	}

	static InvGameItem Knife() {
		InvBaseItem b = InvDatabase.FindByName("Combat Knife");
		return new InvGameItem(b.id16, b) { itemLevel = 3 };
	}

	// Leaving the level: the fade's seconds, then the frames of the async load.
	static void Leave(int seconds = 0) {
		FrameDriver.RunFor(seconds);
		FrameDriver.Run(4);
	}

	static string Pref(string key) { return PlayerPrefs.GetString(key); }

	// J28: right-clicking a unit's tile opens the unit info panel with its stats, abilities and effects; clicking an icon shows its tooltip.
	[Fact]
	public void RightClickShowsUnitInfo() {
		UnitTB hero = Party()[2];
		hero.attackMode = _AttackMode.Hybrid;
		(hero.meleeDamageMin, hero.meleeDamageMax, hero.rangeDamageMin, hero.rangeDamageMax, hero.attackRangeMax) = (3, 6, 2, 4, 5);
		(hero.attMelee, hero.attRange, hero.criticalMelee, hero.criticalRange) = (0.7f, 0.6f, 0.1f, 0.2f);
		(hero.damageReduc, hero.defend, hero.critDef, hero.APCostMove, hero.APCostAttack) = (2, 0.25f, 0.1f, 2, 4);
		(hero.courage, hero.intimidation, hero.HP, hero.isPartyMember, hero.heroName, hero.desp) = (0.5f, 0.3f, 7, true, "Vex", "Vat-born.");
		hero.unitAbilityList.Add(new UnitAbility { name = "Guard", desp = "Braces for blows.", iconName = "guard" });
		hero.activeUnitAbilityEffectList.Add(new Effect { name = "Guard", iconName = "guard" });
		hero.activeUnitAbilityEffectList.Add(new Effect { name = "Stim", desp = "+2 AP.", iconName = "stim" });
		Open();
		FrameDriver.Step();
		Assert.False(info.gameObject.activeSelf);

		tiles[2, 0].OnRightClick();
		Assert.True(info.gameObject.activeSelf);
		Assert.Equal(("Hero2", "3-6 / 2-4", "70 / 60", "10 / 20", "5"), (info.lbName.text, info.lbDamageVal.text, info.lbHitVal.text, info.lbCritVal.text, info.lbRange.text));
		Assert.Equal(("2", "25", "10", "2", "50", "30", "4", "1 / 1"), (info.lbArmor.text, info.lbDodge.text, info.lbCritImmune.text, info.lbMobility.text,
			info.lbSpeed.text, info.lbIntimidation.text, info.lbAttackNumMelee.text, info.lbCounterAttackNum.text));
		Assert.Equal(("Vex", "Vat-born.", "7", 0.7f), (info.heroNameLbl.text, info.heroBioLbl.text, info.lbUnitLife.text, info.slUnitLife.value));
		Assert.Equal(("guard", true, false), (info.abilityItems[0].spIcon.spriteName, info.abilityItems[0].rootObj.activeSelf, info.abilityItems[1].rootObj.activeSelf));
		Assert.Equal(25, info.effectItems.Count);
		Assert.Equal(("stim", true, false), (info.effectItems[1].spIcon.spriteName, info.effectItems[1].rootObj.activeSelf, info.effectItems[2].rootObj.activeSelf));

		Click(info.effectItems[1].rootObj.transform);
		Assert.Equal(("Stim", "+2 AP.", true), (info.lbSkillNameTooltip.text, info.lbTooltip.text, info.tooltipObj.activeSelf));
		Click(info.abilityItems[0].rootObj.transform);
		Assert.Equal(("Guard", "Braces for blows."), (info.lbSkillNameTooltip.text, info.lbTooltip.text));
	}

	// J28: a ranged unit shows its range as min-max; a unit that cannot move or attack says so; a fearless one shows it
	// instead of courage; a unit not of the party shows no hero text, and one without effects no effect box. Hide fades the panel out.
	[Fact]
	public void UnitInfoShowsEachKindOfUnit() {
		UnitTB hero = Party()[2];
		(hero.isPartyMember, hero.heroName) = (true, "Vex");
		hero.activeUnitAbilityEffectList.Add(new Effect { name = "Guard" });
		UnitTB turret = Unit("Turret", 1, 5, 5);
		(turret.attackMode, turret.rangeDamageMin, turret.rangeDamageMax, turret.attackRangeMin, turret.attackRangeMax) = (_AttackMode.Range, 4, 8, 2, 5);
		(turret.APCostMove, turret.APCostAttack, turret.isFearless, turret.heroName) = (1000, 1000, true, "Mk II");
		Open();
		FrameDriver.Step();
		tiles[2, 0].OnRightClick();
		tiles[5, 5].OnRightClick();
		Assert.Equal(("4-8", "2-5", "Stationary", "No Attacks", "Fearless"), (info.lbDamageVal.text, info.lbRange.text, info.lbMobility.text, info.lbAttackNumMelee.text, info.lbSpeed.text));
		Assert.Equal(("", "", false), (info.heroNameLbl.text, info.heroBioLbl.text, info.effectBoxObj.activeSelf));

		info.Hide();
		FrameDriver.RunFor(1.1f);
		Assert.False(info.gameObject.activeSelf);
	}

	// J29: the HUD's pause button opens the pause menu and stops time; with no autosave, Load says so and resumes;
	// once the player's turn end has saved the battle, Load reloads the level.
	[Fact]
	public void PauseMenuResumesAndLoadsTheAutosave() {
		Party();
		Unit("Drone", 1, 5, 5);
		pause.fadeOutScreen = null;
		PlayerPrefs.SetString("SaveFreqModText", "Every Turn");
		PlayerPrefs.SetFloat("SaveFreqMod", 1f);
		InLevel("C1Q3");
		BeginBattle();
		AudioManager.SetMusicVolume(0.3f);
		hud.OnPauseButton();
		Assert.Equal((true, 0f, 0.3f), (pause.gameObject.activeSelf, Time.timeScale, pause.sliderVolumeMusic.value));

		pause.OnLoadAutoSave();
		FrameDriver.RunFor(1.1f);
		Assert.Equal(("No Auto Save to Load", 1f, false), (hub.lbMessage.text, Time.timeScale, pause.gameObject.activeSelf));

		EndRound();
		hud.OnPauseButton();
		pause.OnLoadAutoSave();
		Leave();
		Assert.Equal(("C1Q3", "Loading Scene"), (Pref("LevelToLoad"), SceneManager.GetActiveScene().name));
	}

	// J29: Restart saves the inventory, forgets the autosave and, after the fade, loads the level again.
	[Fact]
	public void PauseRestartSavesTheInventory() {
		Party();
		Unit("Drone", 1, 5, 5);
		InLevel("C1Q3");
		BeginBattle();
		inv.backPackU0.Equip(3, Knife());
		PlayerPrefs.SetInt("Slot 2 Is Battle in Progress", 1);
		hud.OnPauseButton();
		pause.OnRestartButton();
		Leave(2);
		Assert.Equal(("Combat Knife", 0, "CampSite"), (Pref("Slot 2 u0BackPackItem_BaseItemID_3"), PlayerPrefs.GetInt("Slot 2 Is Battle in Progress"), Pref("Slot 2 Battle Level in Progress")));
		Assert.Equal(("C1Q3", "Loading Scene", 1f), (Pref("LevelToLoad"), SceneManager.GetActiveScene().name, Time.timeScale));
	}

	// J29: GameOverHandler's Menu in a PD level goes to the PD camp after the fade.
	[Fact]
	public void GameOverHandlerMenuGoesToThePDCamp() {
		Party();
		Unit("Drone", 1, 5, 5);
		GameOverHandler handler = Add<GameOverHandler>("GameOverHandler");
		handler.fadeOutScreen = Obj("Fade");
		handler.fadeOutScreen.SetActive(false);
		InLevel("PD-Bonus4");
		BeginBattle();
		handler.OnMenuButton();
		Assert.True(handler.fadeOutScreen.activeSelf);
		Leave(2);
		Assert.Equal(("PD-CampSite", "PD-CampSite", "PD-Loading Scene Start Music"), (Pref("LevelToLoad"), Pref("Slot 2 Battle Level in Progress"), SceneManager.GetActiveScene().name));
	}

	// J30: the last enemy falls at the round's end: the game-over screen shows the victory and the score; Next saves
	// the inventory, records the level done and leaves for the next scene.
	[Fact]
	public void VictoryShowsScoreAndNextLeavesWithProgress() {
		Party();
		UnitTB drone = Unit("Drone", 1, 5, 5);
		(gameControl.winPointReward, gameControl.pointGain, gameControl.nextScene, GlobalStatsTB.playerPoint) = (100, 50, "StoryQ2", 1000);
		InLevel("C1Q2R1");
		BeginBattle();
		inv.backPackU0.Equip(0, Knife());
		drone.HP = 0;
		EndRound();
		Assert.Equal(("Victory", "50\n100\n1000", "1150"), (gameOver.lbOutcome.text, gameOver.lbStats.text, gameOver.lbScore.text));
		Assert.False(gameOver.gameLoseItems.activeSelf);

		gameOver.OnNextButton();
		Leave();
		Assert.Equal(("Combat Knife", 0, 2), (Pref("Slot 2 u0BackPackItem_BaseItemID_0"), PlayerPrefs.GetInt("Slot 2 Is Battle in Progress"), PlayerPrefs.GetInt("Slot 2 CampaignLevelsAvailable")));
		Assert.Equal(("StoryQ2", "Loading Scene"), (Pref("LevelToLoad"), SceneManager.GetActiveScene().name));
	}

	// J30: a campaign level without loot left asks to confirm leaving. On a bonus level, loot drops on free tiles, the
	// reward pack fills with 2 to 3 items (the max reached), the loot screen opens; leaving with loot in the pack asks first, and discarding it returns to
	// camp with the extra mission done.
	[Fact]
	public void LootLeftBehindIsConfirmedBeforeReturningToCamp() {
		Party();
		Unit("Drone", 1, 5, 5).HP = 0;
		ProgressManager progress = Add<ProgressManager>("ProgressManager");
		LootScreen loot = hub.lootScreen = Add<LootScreen>("LootScreen", hub.gameObject);
		RewardManager rewards = Add<RewardManager>("Rewards");
		(rewards.backpack, rewards.minRewardNum, rewards.maxRewardNum) = (Add<UIItemStorage>("RewardPack"), 2, 3);
		EquipBackpack equipRandom = Add<EquipBackpack>("EquipRandomItem");
		DropLootManager dropper = Add<DropLootManager>("DropLoot");
		hub.collectableList.Add(FrameDriver.NewPrefab("Gold").AddComponent<CollectibleTB>());
		hub.collectableList[0].collectibleName = "Gold";
		equipRandom.backPack = rewards.backpack;
		ConfirmGameOver confirm = Wire(Add<ConfirmGameOver>("Leave", gameOver.gameObject));
		(confirm.gameOverMenu, confirm.rewardBackpack) = (gameOver, rewards.backpack);
		UIUpgrades invScreen = confirm.UIInventoryScreen = Dialog<UIUpgrades>("InventoryScreen");
		invScreen.listDialog.AddComponent<UIPanel>();
		invScreen.purchaseDialog.AddComponent<UIPanel>();
		(confirm.gameOverConfirm, confirm.returnItemConfirm) = (Dialog<UIConfirmDialog>("GameOverConfirm"), Dialog<UIConfirmDialog>("ItemConfirm"));
		InLevel("Bonus3");
		BeginBattle();
		Assert.Equal("Victory", gameOver.lbOutcome.text);
		confirm.OnSelectGameOver();
		FrameDriver.RunFor(1f);
		Assert.Equal((true, false), (confirm.gameOverConfirm.gameObject.activeSelf, confirm.returnItemConfirm.gameObject.activeSelf));

		(progress.isBonusLevel, progress.bonusNum) = (true, 3);
		for (int i = 0; i < 10; i++) dropper.DropLoot();
		List<Tile> drops = GridManager.GetAllTiles().FindAll(t => t.collectible != null);
		Assert.NotEmpty(drops);
		Assert.All(drops, t => Assert.True(t.unit == null && t.collectible.collectibleName == "Gold"));
		Click(equipRandom);
		Assert.True(rewards.backpack.items[0] == null && rewards.backpack.items[1] != null);
		for (int i = 0; i < 10; i++) rewards.EquipRewardBackPack();
		Assert.Equal(3, rewards.backpack.items.FindAll(i => i != null).Count);
		gameOver.OnLootButton();
		Assert.Equal((true, true), (hub.uiInvMenu.isOn, loot.gameObject.activeSelf));
		confirm.OnSelectGameOver();
		FrameDriver.RunFor(1f);
		Assert.True(confirm.returnItemConfirm.gameObject.activeSelf);
		Assert.Equal("", Pref("Slot 2 Extra Mission 3 Completed"));

		confirm.ContinueWithDiscard();
		Leave();
		Assert.Equal(("true", 4, "CampSite"), (Pref("Slot 2 Extra Mission 3 Completed"), PlayerPrefs.GetInt("Slot 2 CampaignLevelsAvailable"), Pref("LevelToLoad")));
		Assert.Equal("Loading Scene", SceneManager.GetActiveScene().name);
	}

	// J30: when the party is wiped out the screen shows the defeat; Menu goes back to camp through the pause menu.
	[Fact]
	public void DefeatMenuGoesBackToCamp() {
		foreach (UnitTB hero in Party()) hero.HP = 0;
		Unit("Drone", 1, 5, 5);
		InLevel("C1Q3");
		BeginBattle();
		Assert.Equal(("Defeat", true), (gameOver.lbOutcome.text, gameOver.gameLoseItems.activeSelf));
		gameOver.OnMenuButton();
		Leave(2);
		Assert.Equal(("CampSite", "CampSite", "PD-Loading Scene Start Music"), (Pref("LevelToLoad"), Pref("Slot 2 Battle Level in Progress"), SceneManager.GetActiveScene().name));
	}

	// J30: Restart on the game-over screen loads the level again.
	[Fact]
	public void GameOverRestartReloadsTheLevel() {
		Party();
		Unit("Drone", 1, 5, 5).HP = 0;
		InLevel("C1Q3");
		BeginBattle();
		PlayerPrefs.SetInt("Slot 2 Is Battle in Progress", 1);
		gameOver.OnRestartButton();
		Leave();
		Assert.Equal(("C1Q3", 0), (SceneManager.GetActiveScene().name, PlayerPrefs.GetInt("Slot 2 Is Battle in Progress")));
	}

	// J31: a met objective is found when the round's turns are over: the battle ends and the game-over screen shows the victory.
	[Fact]
	public void ObjectiveMetAtRoundEndShowsVictory() {
		UnitTB[] party = Party();
		Unit("Drone", 1, 5, 5);
		objectives.hasSpecialObjective = true;
		objectives.winObj = ObjectiveManager._winObjective.getToTile;
		objectives.exitTile = tiles[7, 5];
		BeginBattle();
		Assert.Equal("Reach the exit safely.", hub.objWinLbl.text);
		EndRound();
		Assert.False(gameOver.gameObject.activeSelf);

		(tiles[0, 0].unit, tiles[7, 5].unit, party[0].occupiedTile) = (null, party[0], tiles[7, 5]);
		EndRound();
		Assert.Equal((true, "Victory", true, 3), (gameOver.gameObject.activeSelf, gameOver.lbOutcome.text, hub.objWinToggle.value, GameControlTB.roundCounter));
	}

	// J31: each new round a patrol may arrive on its entry tile and a hero on the lever opens the gate; the door's
	// particle starts hidden; a time limit reached loses the battle.
	[Fact]
	public void PatrolsLeversAndTimeLimitEachRound() {
		UnitTB[] party = Party();
		Unit("Drone", 1, 5, 5);
		PatrolManager patrol = gameControl.patrolManager = Add<PatrolManager>("Patrol");
		patrol.patrolMembers.AddRange(new[] { UnitPrefab("Ratkin"), UnitPrefab("Ghoul") });
		(patrol.entryTile1, patrol.entryTile2, patrol.chanceOfPatrol, patrol.maxPatrolsToAppear) = (tiles[7, 5], tiles[7, 4], 10, 1);
		LeverManager lever = Add<LeverManager>("Lever");
		lever.openTiles.Add(tiles[3, 3]);
		(lever.doorTile, lever.doorAnimation, lever.leverAnimation) = (tiles[4, 4], Add<Animation>("Gate"), Add<Animation>("LeverArm"));
		tiles[4, 4].walkable = false;
		DoorManager door = Add<DoorManager>("Door");
		door.doorParticle = Obj("Sparks", door.gameObject);
		(objectives.hasSpecialObjective, objectives.lossObj, objectives.timeLimit) = (true, ObjectiveManager._lossCondition.winWithinTimeLimit, 3);
		BeginBattle();
		Assert.Equal(("Finish within 3 turns.", false), (hub.objLossLbl.text, door.doorParticle.activeSelf));

		(tiles[0, 0].unit, tiles[3, 3].unit, party[0].occupiedTile) = (null, party[0], tiles[3, 3]);
		EndRound();
		FrameDriver.RunFor(0.6f);
		Assert.Equal(("Enemies Have Appeared!", "Ratkin", true, 1), (hub.lbHUDMessage.text, tiles[7, 5].unit.unitName, tiles[7, 5].unit.GetSpawnInGameFlag(), tiles[7, 5].unit.factionID));
		Assert.Equal("Ghoul", tiles[7, 4].unit.unitName);
		Assert.Equal((true, "leverPull", "open"), (tiles[4, 4].walkable, lever.leverAnimation.played[0], lever.doorAnimation.played[0]));

		EndRound();
		Assert.Equal(("Defeat", "FAILED - Finish within 3 turns."), (gameOver.lbOutcome.text, hub.objLossLbl.text));
	}

	// The level C1Q3 of the save test: the party, two drones (the second is the objective's target), a perk, an
	// ability, a patrol due from the second round, autosaves every turn.
	UnitTB[] SaveLevel() {
		List<UnitTB> units = new List<UnitTB>(Party()) { Unit("Drone", 1, 5, 5), Unit("Drone", 1, 6, 5) };
		foreach (UnitTB unit in units) UnitPrefab(unit.unitName);
		unitControl.allFactionList.AddRange(new[] { new Faction { factionID = 0, color = Color.green }, new Faction { factionID = 1, color = Color.red } });
		perks.perkList.Add(new PerkTB { name = "Rally", cost = 1, HPBonus = 2 });
		root.GetComponentInChildren<AbilityManagerTB>(true).unitAbilityList.Add(new UnitAbility { ID = 7, name = "Guard", effectAttrs = { new EffectAttr { duration = 3 } } });
		(objectives.hasSpecialObjective, objectives.winObj, objectives.enemyToKill) = (true, ObjectiveManager._winObjective.killSpecificEnemy, units[7]);
		PatrolManager patrol = gameControl.patrolManager = Add<PatrolManager>("Patrol");
		patrol.patrolMembers.Add(UnitPrefab("Ratkin"));
		(patrol.entryTile1, patrol.delayArrival, patrol.arrivalTurn, patrol.chanceOfPatrol, patrol.maxPatrolsToAppear) = (tiles[7, 0], true, 1, 10, 2);
		PlayerPrefs.SetString("SaveFreqModText", "Every Turn");
		PlayerPrefs.SetFloat("SaveFreqMod", 1f);
		PlayerPrefs.SetInt("Slot 2 Perk Point Total", 3);
		InLevel("C1Q3");
		return units.ToArray();
	}

	// J32: the player's turn end autosaves the battle under the active slot and marks the slot's battle in progress;
	// ChooseSaveToLoad goes back to that level, where the inventory button rebuilds the battle as saved: units in
	// place with their HP (the perk's +2 kept), AP and effects, the fallen gone, the objective's target, the perk, the
	// next round, the patrols still to come.
	[Fact]
	public void BattleSavedAtTurnEndResumesFromTheSlot() {
		UnitTB[] units = SaveLevel();
		BeginBattle();
		// Round 2: the patrol comes and falls; the turn's doings; the player's turn end saves.
		EndRound();
		FrameDriver.Step();
		tiles[7, 0].unit.ApplyAttack(new AttackInstance { damageDone = 99 });
		(tiles[0, 0].unit, tiles[3, 3].unit, units[0].occupiedTile) = (null, units[0], tiles[3, 3]);
		(units[1].HP, units[2].AP) = (4, 3);
		units[1].ApplyAbility(AbilityManagerTB.GetUnitAbility(7));
		units[1].activeUnitAbilityEffectList[0].effectAttrs[0].duration = 2;
		units[6].ApplyAttack(new AttackInstance { damageDone = 99 });
		PerkManagerTB.UnlockPerk(0);
		EndRound();
		Assert.Equal((1, "C1Q3", 3), (PlayerPrefs.GetInt("Slot 2 Is Battle in Progress"), Pref("Slot 2 Battle Level in Progress"), PreviewLabs.PlayerPrefs.GetInt("Slot 2 Round Counter")));

		string prefsFile = PlayerPrefs.FilePath, battleFile = PreviewLabs.PlayerPrefs.FilePath;
		SceneManager.LoadScene("ChooseSaveToLoad");
		FrameDriver.Step();
		new GameObject("Resume").AddComponent<ChooseSaveToLoad>().LoadAutoSave();
		Leave(2);
		Assert.Equal(("C1Q3", "Loading Scene"), (Pref("LevelToLoad"), SceneManager.GetActiveScene().name));

		// The level loads afresh (the reset forgets the errors so far: checked first); both stores are read back from their files.
		Assert.Empty(FrameDriver.Errors);
		BattleFlowTests level = new BattleFlowTests();
		PlayerPrefs.FilePath = prefsFile;
		PreviewLabs.PlayerPrefs.ResetForTests(battleFile);
		level.SaveLevel();
		level.BeginBattle();
		Tile[,] t = level.tiles;
		Assert.Equal((null, "Hero0", 6f, 3f), (t[0, 0].unit, t[3, 3].unit.unitName, t[1, 0].unit.HP, t[2, 0].unit.AP));
		Assert.Equal(("Guard", 2), (t[1, 0].unit.activeUnitAbilityEffectList[0].name, t[1, 0].unit.activeUnitAbilityEffectList[0].effectAttrs[0].duration));
		Assert.Null(t[5, 5].unit);
		Assert.Same(t[6, 5].unit, level.objectives.enemyToKill);
		Assert.Equal((Color.green, Color.red), (level.overlay.unitOverlays.Find(o => o.unit == t[2, 0].unit).spIcon.color, level.overlay.unitOverlays.Find(o => o.unit == t[6, 5].unit).spIcon.color));
		Assert.Equal((true, 3, 7), (level.perks.perkList[0].unlocked, GameControlTB.roundCounter, UnitControl.GetAllUnit().Count));
		level.EndRound();
		FrameDriver.Step();
		Assert.Equal("Ratkin", t[7, 0].unit.unitName);
	}

	// J33: in the training battle the tutorial's marker groups show one after the other, and the help window pages
	// through its texts, from the scene's own text to the last page and back.
	[Fact]
	public void TutorialStepsThroughMarkersAndPages() {
		Party();
		Unit("Dummy", 1, 5, 5);
		TutorialMgr markers = Add<TutorialMgr>("TutorialPoints");
		GameObject[] points = new GameObject[7];
		for (int i = 0; i < 7; i++) (points[i] = Obj("Point" + (i + 1), markers.gameObject)).SetActive(false);
		(markers.tutorialPoints1, markers.tutorialPoints2, markers.tutorialPoints3, markers.tutorialPoints4) = (new[] { points[0] }, new[] { points[1] }, new[] { points[2] }, new[] { points[3] });
		(markers.tutorialPoints5, markers.tutorialPoints6, markers.tutorialPoints7) = (new[] { points[4] }, new[] { points[5] }, new[] { points[6] });
		TutorialManager help = Add<TutorialManager>("Help");
		(help.tutorialAnchor, help.tutorialWindow, help.tutLbl) = (Obj("Anchor"), Obj("Window"), Add<UILabel>("HelpText"));
		help.tutorialAnchor.SetActive(false);
		help.tutLbl.text = "Welcome, recruit.";
		InLevel("LearnerBattle");
		Open();
		FrameDriver.Step();
		Assert.True(help.tutorialAnchor.activeSelf);

		markers.ShowTutorialPoints1();
		markers.ShowTutorialPoints2();
		markers.ShowTutorialPoints3();
		Assert.Equal((false, false, true, false), (points[0].activeSelf, points[1].activeSelf, points[2].activeSelf, points[3].activeSelf));
		markers.ShowTutorialPoints4();
		markers.ShowTutorialPoints5();
		markers.ShowTutorialPoints6();
		markers.ShowTutorialPoints7();
		Assert.Equal((false, true), (points[5].activeSelf, points[6].activeSelf));
		markers.CloseTutorialPoints();
		Assert.False(points[6].activeSelf);

		help.OnNext();
		Assert.StartsWith("Select a hero", help.tutLbl.text);
		help.OnPrev();
		help.OnPrev();
		Assert.Equal("Welcome, recruit.", help.tutLbl.text);
		for (int i = 0; i < 16; i++) help.OnNext();
		Assert.StartsWith("You have learned the basics", help.tutLbl.text);
		help.OnPrev();
		Assert.StartsWith("If an enemy has a red hex", help.tutLbl.text);
		help.OnClose();
		Assert.False(help.tutorialWindow.activeSelf);
	}
}
