using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleTests : BattleScene {
	// J22: the inventory button at battle start equips the party: saved level and boosts
	// (LoadStatBoosts), the worn knives' stats (EquipAllInventory, in the scene's load mode too), the
	// hired merc deployed beside the party, the side-switching turret joins the player; pressed again
	// it only closes the menu.
	[Fact]
	public void BattleStartEquipsPartyAndDeploysMerc() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetString("Slot 1 Unit0 Hero Name", "Vex");
		PlayerPrefs.SetString("Slot 1 Unit0 Class", "Rifter");
		PlayerPrefs.SetInt("Slot 1 Unit 0 LevelNum", 2);
		PlayerPrefs.SetInt("Slot 1 Unit 0 FullHP", 5);
		PlayerPrefs.SetInt("Slot 1 Unit 0 DamageReduc", 1);
		PlayerPrefs.SetFloat("Slot 1 Unit 0 Courage", 0.05f);
		PlayerPrefs.SetString("Slot 1 u0WeaponSlotBaseItemID", "Combat Knife");
		PlayerPrefs.SetString("Slot 1 u0WeaponSlotQuality", "Sturdy");
		PlayerPrefs.SetString("Slot 1 u3WeaponSlotBaseItemID", "Combat Knife");
		PlayerPrefs.SetString("Slot 1 u3WeaponSlotQuality", "Sturdy");
		gameControl.loadMode = _LoadMode.UseCurrentData;
		PlayerPrefs.SetString("Slot 1 Has Merc in Employ", "true");
		PlayerPrefs.SetInt("Slot 1 Merc ID in Employ", 0);
		PlayerPrefs.SetInt("Slot 1 Merc Contract Duration", 1);
		merc.mercsList.Add(UnitPrefab("Mercenary"));
		UnitTB[] party = Party();
		Unit("Drone", 1, 4, 5);
		UnitTB turret = Unit("Turret", 1, 7, 5);
		hub.factionSwitcher = Add<FactionSwitcher>("FactionSwitcher");
		hub.factionSwitcher.sideSwitchers.Add(turret);
		Open();
		FrameDriver.Step();

		Click(equipButton);
		FrameDriver.RunFor(1f);

		UnitTB vex = party[0];
		Assert.Equal("Vex", vex.heroName);
		Assert.Equal(2, vex.levelNum);
		Assert.Equal(15f, vex.HP);
		Assert.Equal(1, vex.damageReduc);
		Assert.Equal(0.05f, vex.courage, 3);
		Assert.Equal("3 / 2", inv.minDmgMissileVal0.text);
		Assert.Equal("5 / 2", inv.maxDmgMissileVal0.text);
		Assert.Equal("3 / 0", inv.maxDmgMissileVal3.text);
		Assert.Equal("Rifter", xp.unitPortrait0.spriteName);
		Assert.Equal("2", xp.unit0LevelNumLbl.text);
		UnitTB hired = tiles[0, 1].unit;
		Assert.Equal("Mercenary", hired.unitName);
		Assert.Equal(0, hired.factionID);
		Assert.False(hired.isPartyMember);
		Assert.Equal("false", PlayerPrefs.GetString("Slot 1 Has Merc in Employ"));
		Assert.Equal(0, turret.factionID);
		Assert.True(turret.factionSwitched);
		Assert.True(hub.uiInvMenu.isOn);

		Click(equipButton);
		FrameDriver.Step();
		Assert.Equal("5 / 2", inv.maxDmgMissileVal0.text);
		Assert.Equal(15f, vex.fullHP);
		Assert.False(hub.uiInvMenu.isOn);
	}

	// The toolkit's attack: the attacker and attack type set, Process on the target, seeded rolls.
	static AttackInstance Strike (UnitTB src, UnitTB target, _AttackType type, int seed) {
		AttackInstance attack = new AttackInstance();
		attack.srcUnit = src;
		attack.type = type;
		Random.InitState(seed);
		attack.Process(target);
		return attack;
	}

	UnitTB Fighter (UnitTB unit, int min, int max, float hp) {
		unit.attMelee = 1;
		unit.meleeDamageMin = min;
		unit.meleeDamageMax = max;
		unit.HP = unit.fullHP = hp;
		return unit;
	}

	// J23: a hero's melee strike hits (seed 0: 85% to hit, no crit, roll 11) and kills the drone:
	// the log tells both, the hero earns hit and kill XP, the toolkit removes the dead drone.
	[Fact]
	public void AttackHitsAndKills() {
		UnitTB hero = Fighter(Party()[0], 7, 12, 10);
		UnitTB drone = Fighter(Unit("Drone", 1, 0, 1), 1, 2, 8);
		drone.pointReward = 50;
		Open();
		FrameDriver.Step();
		Click(equipButton);
		FrameDriver.Step();

		AttackInstance attack = Strike(hero, drone, _AttackType.Melee_Normal, 0);
		drone.ApplyAttack(attack);

		Assert.False(attack.missed || attack.critical);
		Assert.Equal(11, attack.damageDone);
		Assert.True(attack.destroyed);
		Assert.Equal("Hero0 attacked Drone for 11.\nHero0 killed Drone.", hub.lbLog.text);
		Assert.Equal(50 / 10 + 50 / 2, xp.unit0ActionXP);
		Assert.DoesNotContain(drone, UnitControl.GetAllUnit());
		Assert.Null(tiles[0, 1].unit);
	}

	// J23 rules: a miss (seed 14) earns 25 XP to the attacker's slot; a critical
	// (seed 1) is max x 1.15-1.5 without reduction; reduction stops at the low end; resistant armour
	// (damage table 0.5) halves the roll; a counter scales the range by the counter modifier and is
	// logged as such; an enemy earns no XP.
	[Fact]
	public void AttackRules() {
		UnitTB hero = Fighter(Party()[2], 7, 12, 10);
		hero.criticalMelee = 0.2f;
		UnitTB drone = Fighter(Unit("Drone", 1, 2, 1), 4, 8, 40);
		drone.pointReward = 50;
		drone.counterDmgModifier = 0.5f;
		Open();
		FrameDriver.Step();
		Click(equipButton);
		FrameDriver.Step();

		Assert.True(Strike(hero, drone, _AttackType.Melee_Normal, 14).missed);
		Assert.Equal("Hero2 attacked Drone and missed.", hub.lbLog.text);
		Assert.Equal(25, xp.unit2ActionXP);

		drone.damageReduc = 3;
		AttackInstance crit = Strike(hero, drone, _AttackType.Melee_Normal, 1);
		Assert.True(crit.critical);
		Assert.Equal(15, crit.damageDone);
		Assert.EndsWith("Hero2 attacked Drone for 15 (critical).", hub.lbLog.text);
		Assert.Equal(11 - 3, Strike(hero, drone, _AttackType.Melee_Normal, 0).damageDone);
		drone.damageReduc = 9;
		Assert.Equal(7, Strike(hero, drone, _AttackType.Melee_Normal, 0).damageDone);

		drone.damageReduc = 0;
		drone.armorType = 1;
		DamageTable.modifiers = new float[][] { new float[0], new float[] { 0.5f } };
		Assert.Equal(5, Strike(hero, drone, _AttackType.Melee_Normal, 0).damageDone);

		int heroXP = xp.unit2ActionXP;
		AttackInstance counter = Strike(drone, hero, _AttackType.Melee_Counter, 0);
		Assert.True(counter.isCounterAttack);
		Assert.Equal(4, counter.damageDone);
		Assert.EndsWith("Drone counter-attack Hero2 for 4.", hub.lbLog.text);
		Assert.Equal(heroXP, xp.unit2ActionXP);
	}

	// J24: winning the battle (the last enemy killed) fills the XP bars from the saved XP: Hero0
	// (level 1, 1500 of 2000, 30 action XP + half the win reward) levels up, Hero1 fills a quarter,
	// Hero2 (level 0) and the dead Hero3 gain nothing, Hero4's miss after Hero3 died counts for
	// Hero4; the Level-Up button then rolls (seed 7) the
	// wizard's gains, shown in their labels and added to the slot's keys that the next battle loads.
	[Fact]
	public void VictoryRewardsXPAndLevelUp() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetInt("Slot 1 Unit 0 LevelNum", 1);
		PlayerPrefs.SetInt("Slot 1 Unit 0 CurrentXP", 1500);
		PlayerPrefs.SetInt("Slot 1 Unit 1 LevelNum", 1);
		PlayerPrefs.SetInt("Slot 1 Unit 3 LevelNum", 1);
		PlayerPrefs.SetInt("Slot 1 Unit 3 CurrentXP", 100);
		PlayerPrefs.SetInt("Slot 1 Unit 4 LevelNum", 1);
		UnitTB[] party = Party();
		UnitTB wizard = Fighter(party[0], 7, 12, 10);
		wizard.isWizard = true;
		UnitTB drone = Fighter(Unit("Drone", 1, 0, 1), 1, 2, 8);
		drone.pointReward = 50;
		gameControl.winPointReward = 1000;
		Open();
		FrameDriver.Step();
		Click(equipButton);
		FrameDriver.Step();
		party[3].HP = 1;
		party[3].ApplyAttack(Strike(drone, party[3], _AttackType.Melee_Normal, 0));
		Assert.True(Strike(party[4], drone, _AttackType.Melee_Normal, 14).missed);

		drone.ApplyAttack(Strike(wizard, drone, _AttackType.Melee_Normal, 0));
		Assert.Equal(0.75f, xp.sliderXP0.value);
		FrameDriver.RunFor(6f);

		Assert.Equal(1f, xp.sliderXP0.value);
		Assert.Equal(0.25f, xp.sliderXP1.value, 2);
		Assert.Equal(0f, xp.sliderXP2.value);
		Assert.Equal(500, PlayerPrefs.GetInt("Slot 1 Unit 1 CurrentXP"));
		Assert.Equal(0, PlayerPrefs.GetInt("Slot 1 Unit 2 CurrentXP"));
		Assert.Equal(100, PlayerPrefs.GetInt("Slot 1 Unit 3 CurrentXP"));
		Assert.Equal(500 + 25, PlayerPrefs.GetInt("Slot 1 Unit 4 CurrentXP"));
		Assert.True(xp.levelUpButton.activeSelf);
		Assert.False(xp.nextButton.activeSelf);

		Random.InitState(7);
		xp.LevelUp();
		Assert.Equal("2", xp.unit0LevelNumLbl.text);
		Assert.Equal("+9 Life", xp.unit0HPGainLbl.text);
		Assert.Equal("+15 Action", xp.unit0APGainLbl.text);
		Assert.Equal("+1 Damage", xp.unit0APGainPerTurnLbl.text);
		Assert.Equal(new[] { "+3 Damage", "+ 5 Morale", "+1 Armour" }, new[] { xp.unit0StatBoost1.text, xp.unit0StatBoost2.text, xp.unit0StatBoost3.text });
		Assert.Equal("", xp.unit1HPGainLbl.text);
		Assert.Equal(19f, wizard.fullHP);
		Assert.Equal(2, PlayerPrefs.GetInt("Slot 1 Unit 0 LevelNum"));
		Assert.Equal(2000, PlayerPrefs.GetInt("Slot 1 Unit 0 CurrentXP"));
		Assert.Equal(9, PlayerPrefs.GetInt("Slot 1 Unit 0 FullHP"));
		Assert.Equal(15, PlayerPrefs.GetInt("Slot 1 Unit 0 FullAP"));
		Assert.Equal(3, PlayerPrefs.GetInt("Slot 1 Unit 0 MeleeDamageMin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Slot 1 Unit 0 DamageReduc"));
		Assert.Equal(0.05f, PlayerPrefs.GetFloat("Slot 1 Unit 0 Courage"), 3);
		Assert.Equal("19", inv.maxLifeVal0.text);
		Assert.True(xp.nextButton.activeSelf);
	}

	// J24 rules: a tutorial battle gives no XP: the portraits hide and only Next is offered.
	[Fact]
	public void TutorialVictoryGivesNoXP() {
		PlayerPrefs.SetInt("Slot 0 Unit 0 LevelNum", 1);
		UnitTB hero = Fighter(Party()[0], 7, 12, 10);
		UnitTB drone = Fighter(Unit("Drone", 1, 0, 1), 1, 2, 8);
		objectives.isTutorial = true;
		gameControl.winPointReward = 1000;
		Open();
		FrameDriver.Step();
		Click(equipButton);
		FrameDriver.Step();

		drone.ApplyAttack(Strike(hero, drone, _AttackType.Melee_Normal, 0));
		FrameDriver.RunFor(6f);
		Assert.False(xp.unitPortraitsObj.activeSelf);
		Assert.True(xp.nextButton.activeSelf);
		Assert.False(xp.levelUpButton.activeSelf);
		Assert.Equal(0f, xp.sliderXP0.value);
		Assert.False(PlayerPrefs.HasKey("Slot 0 Unit 0 CurrentXP"));
	}

	PerkTB Perk (string name, int cost) {
		PerkTB perk = new PerkTB { name = name, desp = name + " for the squad", cost = cost, iconName = name, iconUnlockedName = name + "On", iconUnavailableName = name + "Off" };
		perks.perkList.Add(perk);
		return perk;
	}

	// J25: with 3 command points in the slot, the perk menu opens on the first perk; a 5-point perk
	// is refused with "Insufficient Command Points", one whose prerequisite is locked names it;
	// unlocking the 2-point medkit spends the points (menu and HUD counter) and shows it activated.
	[Fact]
	public void PerkMenuUnlocksPerk() {
		PlayerPrefs.SetInt("ActiveSlot", 1);
		PlayerPrefs.SetInt("Slot 1 Perk Point Total", 3);
		PerkTB medkit = Perk("Medkit", 2);
		Perk("Airstrike", 5);
		Perk("Orbital", 1).prereq.Add(1);
		Party();
		Unit("Drone", 1, 0, 1);
		perkMenu.perkButtons[0].rootObj.GetComponentInChildren<UIAtlas>(true).spriteList.Add("MedkitOn");
		Open();
		FrameDriver.Run(2);
		Assert.Equal("3", hub.perkPointNum.text);

		perkMenu.Show();
		Assert.Equal("Points: 3", perkMenu.lbPlayerPoint.text);
		Assert.Equal("Medkit", perkMenu.lbPerkName.text);
		Assert.Equal("Cost: 2", perkMenu.lbPerkCost.text);
		Assert.True(perkMenu.buttonUnlock.activeSelf);

		Click(perkMenu.perkButtons[1].spriteIcon.transform.parent);
		Assert.Equal("Airstrike - Insufficient Points", perkMenu.lbPerkName.text);
		Assert.Equal("Requires 5", perkMenu.lbRequire.text);
		perkMenu.OnUnlockPerkButton();
		Assert.Equal("Insufficient Command Points", hub.lbMessage.text);

		Click(perkMenu.perkButtons[2].spriteIcon.transform.parent);
		Assert.Equal("Requires: Airstrike", perkMenu.lbRequire.text);
		Assert.False(perkMenu.buttonUnlock.activeSelf);

		Click(perkMenu.perkButtons[0].spriteIcon.transform.parent);
		perkMenu.OnUnlockPerkButton();
		Assert.True(medkit.unlocked);
		Assert.Equal("Points: 1", perkMenu.lbPlayerPoint.text);
		Assert.Equal("Command Skills Earned: 1", perkMenu.lbPerkPoint.text);
		Assert.Equal("1", hub.perkPointNum.text);
		Assert.Equal("Medkit - Activated", perkMenu.lbPerkName.text);
		Assert.Equal("MedkitOn", perkMenu.perkButtons[0].spriteIcon.spriteName);
		Assert.Equal("AirstrikeOff", perkMenu.perkButtons[1].spriteIcon.spriteName);
		Assert.Equal("Medkit Activated", hub.lbMessage.text);
	}

	// J26: the HUD shows at battle start and slides in on the player's turn; End Turn asks first
	// while a hero can still attack (Cancel brings the camera to that hero and selects him); with no
	// AP left the turn ends: the HUD slides out for the enemy turn and back in the next round.
	[Fact]
	public void HudEndTurnConfirmAndTurns() {
		UnitTB[] party = Party();
		Unit("Drone", 1, 4, 5);
		hud.hudTweens[0].delay = 0.3f;
		Open();
		FrameDriver.RunFor(1.5f);
		Assert.True(hud.gameObject.activeSelf);
		Assert.Equal(1f, hud.hudTweens[0].tweenFactor);

		hud.OnNewEndTurnPress();
		FrameDriver.RunFor(0.6f);
		Assert.True(hud.endTurnConfirmUI.controlsEnabled);
		hud.OnCancelEndTurn();
		FrameDriver.RunFor(0.6f);
		Assert.False(hud.endTurnConfirmUI.gameObject.activeSelf);
		Assert.Equal(party[0].transform.position, CameraControl.instance.transform.position);
		Assert.Equal(party[0], UnitControl.selectedUnit);

		foreach (UnitTB hero in party) hero.AP = 0;
		hud.OnNewEndTurnPress();
		Assert.False(hud.endTurnConfirmUI.gameObject.activeSelf);
		Assert.False(GameControlTB.IsPlayerTurn());
		FrameDriver.Step();
		FrameDriver.Step();
		Assert.True(hub.fastForwardButton.activeSelf);
		Assert.True(hud.hudTweens[0].tweenFactor < 1f);
		FrameDriver.RunFor(1.5f);
		Assert.Equal(2, GameControlTB.roundCounter);
		Assert.True(GameControlTB.IsPlayerTurn());
		Assert.Equal(1f, hud.hudTweens[0].tweenFactor);
		Assert.Equal(0f, hud.hudTweens[0].delay);
	}

	// Floating texts (EffectOverlay) on screen now.
	string[] Floating () {
		return System.Array.ConvertAll(overlay.dmgOverlayObject.transform.parent.GetComponentsInChildren<UILabel>(), l => l.text);
	}

	// J26 rules: Guard puts every able hero on guard once (effect, AP paid, animation, green
	// "Guard" text), not a stunned one nor one already guarding; Pause stops time and resumes it.
	[Fact]
	public void HudGuardAndPause() {
		UnitTB[] party = Party();
		Unit("Drone", 1, 4, 5);
		foreach (UnitTB hero in party) hero.unitAbilityList.Add(new UnitAbility { name = "Guard", cost = 3, effectUse = FrameDriver.NewPrefab("GuardEffect") });
		party[1].stun = 1;
		Open();
		FrameDriver.Step();
		party[2].AP = 2;

		hud.MakeP1UnitsOnGuard();
		hud.MakeP1UnitsOnGuard();
		Assert.Equal("Guard", party[0].GetAllActiveEffect()[0].name);
		Assert.Equal(7f, party[0].AP);
		Assert.Equal(new List<int> { 0 }, party[0].GetAnimationTB().mechAbilitiesPlayed);
		Assert.Empty(party[1].GetAllActiveEffect());
		Assert.Empty(party[2].GetAllActiveEffect());
		FrameDriver.Step();
		Assert.Equal(4, System.Array.FindAll(Floating(), t => t == "Guard").Length);
		Assert.Equal(4, System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "GuardEffect(Clone)").Length);

		hud.OnPauseButton();
		Assert.Equal(0f, Time.timeScale);
		hud.OnPauseButton();
		Assert.Equal(1f, Time.timeScale);
	}

	// J27: each unit gets a tag that follows it with its HP; hovering an enemy the selected hero can
	// attack fills the target box (hit, damage through the damage table, crit, counter, AP cost);
	// damage texts float up and go; a killed unit's tag goes with it.
	[Fact]
	public void OverlayTagsTargetBoxAndNumbers() {
		UnitTB hero = Fighter(Party()[0], 7, 12, 10);
		hero.criticalMelee = 0.2f;
		UnitTB drone = Fighter(Unit("Drone", 1, 0, 1), 1, 2, 8);
		drone.armorType = 1;
		DamageTable.modifiers = new float[][] { new float[0], new float[] { 0.5f } };
		gameControl.attackAPCostRule = _AttackAPCostRule.PerAttack;
		Open();
		FrameDriver.Step();
		UnitControl.GetFaction(1).color = Color.red;
		FrameDriver.Step();
		FrameDriver.Step();
		Assert.Equal(7, overlay.unitOverlays.Count);
		UnitOverlay tag = overlay.unitOverlays[6];
		Assert.Equal(drone, tag.unit);
		Assert.Equal(Color.red, tag.spIcon.color);
		Assert.Equal(Camera.main.WorldToScreenPoint(drone.transform.position) + overlay.uoOffset, tag.rootT.localPosition);
		drone.HP = 6;
		FrameDriver.Step();
		Assert.Equal("6", tag.lb.text);
		Assert.Equal(0.75f, tag.hpBar.value);

		hero.SimulateClickOnCharacter();
		tiles[0, 1].attackableToSelected = true;
		tiles[0, 1].SendMessage("OnMouseEnter");
		Assert.Equal("85% chance to hit\n\nDamage: 3 - 6 / Critical Chance: 20%", overlay.lbDesp1.text);
		Assert.Equal("TARGET WILL COUNTERATTACK", overlay.lbDesp2.text);
		Assert.Equal("1AP", overlay.lbCost.text);
		Assert.Equal("Drone", overlay.lbAction.text);
		Assert.Equal("6", overlay.targetHPLbl.text);

		new EffectOverlay(drone.transform.position, "12");
		FrameDriver.Step();
		Assert.Equal(new[] { "12" }, Floating());
		FrameDriver.RunFor(2.1f);
		Assert.Empty(Floating());

		drone.HP = 5;
		drone.ApplyAttack(Strike(hero, drone, _AttackType.Melee_Normal, 0));
		Assert.Equal(6, overlay.unitOverlays.Count);
		Assert.DoesNotContain(overlay.unitOverlays, o => o.unit == drone);
	}

	// J27 rules: hovering a tile the hero can walk to shows the move's AP, the attacks left and the
	// abilities still affordable after it; selecting a hero marks enemies in cover, deselecting
	// clears it; under fog of war an unseen enemy's tag hides.
	[Fact]
	public void OverlayMovePreviewCoverAndFog() {
		UnitTB hero = Party()[0];
		hero.unitAbilityList.Add(new UnitAbility { name = "Guard", cost = 2, iconName = "guard" });
		hero.unitAbilityList.Add(new UnitAbility { name = "Blast", cost = 9, iconName = "blast" });
		UnitTB drone = Unit("Drone", 1, 0, 5);
		tiles[0, 5].coverType = _CoverType.BlockHalf;
		gameControl.movementAPCostRule = _MovementAPCostRule.PerTile;
		gameControl.enableCover = gameControl.enableFogOfWar = true;
		Open();
		FrameDriver.Run(3);

		hero.SimulateClickOnCharacter();
		tiles[0, 3].walkableToSelected = true;
		tiles[0, 3].SendMessage("OnMouseEnter");
		Assert.Equal("3AP", overlay.lbHover.text);
		Assert.Equal("x7", overlay.lbHoverAttacks.text);
		Assert.True(hub.abilIcon0.enabled);
		Assert.Equal("guard", hub.abilIcon0.spriteName);
		Assert.False(hub.abilIcon1.enabled);

		FrameDriver.Step();
		UISprite cover = overlay.unitOverlays[6].spCover;
		Assert.True(cover.enabled);
		Assert.Equal("Shield_Half", cover.spriteName);
		UnitTB.Deselect();
		Assert.False(cover.enabled);

		drone.visibleToPlayer = false;
		FrameDriver.Step();
		Assert.False(overlay.unitOverlays[6].rootObj.activeSelf);
	}
}
