using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TavernTempleTests : SceneTest {
	TavernVendor tavern;

	// Slot 2 as a saved game holds it: gold, the six classes, no mercenary.
	static void Slot(int gold) {
		PlayerPrefs.SetInt("ActiveSlot", 2);
		PlayerPrefs.SetInt("Slot 2 Gold Total", gold);
		PlayerPrefs.SetInt("Slot 2 Perk Point Total", 3);
		PlayerPrefs.SetString("Slot 2 Has Merc in Employ", "false");
		string[] classes = { "Assault Marine", "Command", "Infiltrator", "Incinerator", "Vanguard", "Spectre" };
		for (int n = 0; n < 6; n++) PlayerPrefs.SetString("Slot 2 Unit" + n + " Class", classes[n]);
	}

	// A saved item (or "Empty") under a key family SaveInventoryOnExit writes, e.g. "u2WeaponSlot" or "u2BackPackItem_*_3".
	static string Key(string key, string part) { return "Slot 2 " + (key.Contains("*") ? key.Replace("*", part) : key + part); }

	static void Put(string key, string name, int level, string quality) {
		PlayerPrefs.SetString(Key(key, "BaseItemID"), name);
		PlayerPrefs.SetInt(Key(key, "ItemLevel"), level);
		PlayerPrefs.SetString(Key(key, "Quality"), quality);
	}

	static string Got(string key) { return PlayerPrefs.GetString(Key(key, "BaseItemID")) + " " + PlayerPrefs.GetString(Key(key, "Quality")); }

	// Loads the scene and gives an inactive root to build it under.
	static GameObject Scene(string name) {
		SceneManager.LoadScene(name);
		FrameDriver.Step();
		GameObject s = new GameObject(name);
		s.SetActive(false);
		return s;
	}

	static void RunUntilLoading() {
		for (int i = 0; i < 5; i++) FrameDriver.Step();
		Assert.Equal("Loading Scene", SceneManager.GetActiveScene().name);
	}

	// The tavern scene: the vendor with its gold label, portraits, message label and tween, and a coin sound.
	GameObject BuildTavern(string scene = "Tavern") {
		GameObject s = Scene(scene);
		tavern = Add<TavernVendor>("Tavern", s);
		foreach (FieldInfo f in typeof(TavernVendor).GetFields()) {
			if (f.FieldType == typeof(UILabel) || f.FieldType == typeof(UISprite)) f.SetValue(tavern, Obj(f.Name, s).AddComponent(f.FieldType));
		}
		tavern.messageTweenPlayer = Add<UIPlayTween>("MessageTween", s);
		tavern.audioSrc = Add<AudioSource>("Audio", s);
		tavern.moneyClip = new AudioClip();
		tavern.moneyClip.length = 0.5f;
		tavern.mercRatePerBattle = 100;
		tavern.MercEmployedText = "The camp already has a sellsword";
		return s;
	}

	CharacterSwitchButton SwitchButton(GameObject s, int charNum, int cost) {
		CharacterSwitchButton b = Add<CharacterSwitchButton>("Switch" + charNum, s);
		b.charNum = charNum;
		b.tavVendor = tavern;
		b.switchCost = cost;
		return b;
	}

	// The team select scenes' selection: one unit of this class and its name.
	static TeamSaver Saver(GameObject s, string unitName, string heroName) {
		UINGUIUnitSelection sel = new GameObject("Selection").AddComponent<UINGUIUnitSelection>();
		sel.transform.parent = s.transform;
		UnitTB unit = sel.gameObject.AddComponent<UnitTB>();
		unit.unitName = unitName;
		sel.selectedUnitList.Add(unit);
		sel.heroNames.Add(heroName);
		TeamSaver saver = sel.gameObject.AddComponent<TeamSaver>();
		saver.uiUnitSelection = sel;
		s.SetActive(true);
		return saver;
	}

	// J20: hiring a mercenary: the tavern shows the slot's gold and heroes; the hire button pays the contract and
	// records it, and the loading scene leads to the merc selector, where the pick is saved and the loading
	// scene leads back to the tavern.
	[Fact]
	public void TavernHiresAMercenary() {
		Slot(1500);
		GameObject s = BuildTavern();
		MercHireButton hire = Add<MercHireButton>("Hire", s);
		hire.tVendor = tavern;
		hire.contractTerm = 3;
		s.SetActive(true);
		FrameDriver.Step();
		Assert.Equal("1500", tavern.goldAmtLbl.text);
		Assert.Equal("Incinerator", tavern.heroPortrait3.spriteName);

		hire.OnPressThis();
		Assert.Equal("1200", tavern.goldAmtLbl.text);
		Assert.Equal(1200, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.Equal(3, PlayerPrefs.GetInt("Slot 2 Merc Contract Duration"));
		Assert.Equal("true", PlayerPrefs.GetString("Slot 2 Has Merc in Employ"));
		Assert.Equal("MercSelector", PlayerPrefs.GetString("LevelToLoad"));
		RunUntilLoading();

		TeamSaver saver = Saver(Scene("MercSelector"), "Freeblade", "");
		saver.isMercSelector = true;
		saver.UpdateTeamSaveInfo();
		Assert.Equal(1, PlayerPrefs.GetInt("Slot 2 Merc ID in Employ"));
		Assert.Equal("Tavern", PlayerPrefs.GetString("LevelToLoad"));
		RunUntilLoading();
	}

	// J20: switching a hero: the hand items go into free places of the hero's saved backpack (an item after a
	// gap is kept), the switch is paid once, and after the coin sound the loading scene leads to the team
	// reselector, where the new class and name replace that hero only.
	[Fact]
	public void TavernSwitchesAHero() {
		Slot(1500);
		Put("u2BackPackItem_*_0", "Combat Knife", 5, "Worn");
		Put("u2BackPackItem_*_1", "", -999, "Empty");
		Put("u2BackPackItem_*_2", "Flak Vest", 3, "Sturdy");
		for (int i = 3; i < 15; i++) Put("u2BackPackItem_*_" + i, "", -999, "Empty");
		PlayerPrefs.SetInt("Slot 2 u2BackPackItemQuantity", 15);
		Put("u2WeaponSlot", "Pulse Rifle", 30, "Epic");
		Put("u2ShieldSlot", "Riot Shield", 12, "Polished");
		GameObject s = BuildTavern();
		CharacterSwitchButton button = SwitchButton(s, 2, 500);
		s.SetActive(true);
		FrameDriver.Step();

		button.OnClickCharButton();
		button.OnClickCharButton();
		Assert.Equal("Combat Knife Worn", Got("u2BackPackItem_*_0"));
		Assert.Equal("Riot Shield Polished", Got("u2BackPackItem_*_1"));
		Assert.Equal("Flak Vest Sturdy", Got("u2BackPackItem_*_2"));
		Assert.Equal("Pulse Rifle Epic", Got("u2BackPackItem_*_3"));
		Assert.Equal(30, PlayerPrefs.GetInt("Slot 2 u2BackPackItem_ItemLevel_3"));
		Assert.Equal(" Empty", Got("u2WeaponSlot"));
		Assert.Equal(" Empty", Got("u2ShieldSlot"));
		Assert.Equal("1000", tavern.goldAmtLbl.text);
		Assert.Equal(1000, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.Equal(2, PlayerPrefs.GetInt("Slot 2 Character to Change"));
		Assert.Same(tavern.moneyClip, tavern.audioSrc.clip);

		FrameDriver.RunFor(1.9f);
		Assert.Equal("Tavern", SceneManager.GetActiveScene().name);
		FrameDriver.RunFor(0.2f);
		Assert.Equal("TeamReselector", PlayerPrefs.GetString("LevelToLoad"));
		RunUntilLoading();

		TeamSaver saver = Saver(Scene("TeamReselector"), "Medic", "Kara Voss");
		saver.isReselectHeroScreen = true;
		saver.UpdateTeamSaveInfo();
		Assert.Equal("Medic", PlayerPrefs.GetString("Slot 2 Unit2 Class"));
		Assert.Equal("Kara Voss", PlayerPrefs.GetString("Slot 2 Unit2 Hero Name"));
		Assert.Equal("Command", PlayerPrefs.GetString("Slot 2 Unit1 Class"));
	}

	// J20 rules: a contract or switch the gold does not cover is refused and nothing is paid (the hand items are
	// moved first all the same); a hero whose backpack has no free place keeps the hand item; a second merc is
	// refused, in the camp with its own text.
	[Fact]
	public void TavernRefusesWhatCannotBeDone() {
		Slot(250);
		for (int i = 0; i < 15; i++) Put("u0BackPackItem_*_" + i, "Combat Knife", 5, "Worn");
		PlayerPrefs.SetInt("Slot 2 u0BackPackItemQuantity", 15);
		Put("u0WeaponSlot", "Pulse Rifle", 30, "Epic");
		Put("u0ShieldSlot", "", -999, "Empty");
		for (int i = 0; i < 15; i++) Put("u1BackPackItem_*_" + i, "", -999, "Empty");
		PlayerPrefs.SetInt("Slot 2 u1BackPackItemQuantity", 15);
		Put("u1WeaponSlot", "Arc Pistol", 8, "Worn");
		Put("u1ShieldSlot", "", -999, "Empty");
		GameObject s = BuildTavern("CampSite");
		CharacterSwitchButton full = SwitchButton(s, 0, 100), poor = SwitchButton(s, 1, 500);
		s.SetActive(true);
		FrameDriver.Step();

		tavern.PurchaseMerc(3);
		Assert.Equal("Insufficient Gold for Contract", tavern.messagelbl.text);
		full.OnClickCharButton();
		Assert.Equal("Move Hand Items to Backback First", tavern.messagelbl.text);
		Assert.Equal("Pulse Rifle Epic", Got("u0WeaponSlot"));
		poor.OnClickCharButton();
		Assert.Equal("Insufficient Gold", tavern.messagelbl.text);
		Assert.Equal("Arc Pistol Worn", Got("u1BackPackItem_*_0"));
		Assert.Equal(250, PlayerPrefs.GetInt("Slot 2 Gold Total"));

		PlayerPrefs.SetString("Slot 2 Has Merc in Employ", "true");
		tavern.PurchaseMerc(1);
		Assert.Equal("The camp already has a sellsword", tavern.messagelbl.text);
		FrameDriver.RunFor(3f);
		Assert.Equal("CampSite", SceneManager.GetActiveScene().name);
		Assert.Equal(250, PlayerPrefs.GetInt("Slot 2 Gold Total"));
	}

	// J21: a temple donation takes the gold and adds the favour to "Perk Point Total", both saved, with "Divine
	// Blessing Received"; short of gold it says "Not Enough Gold"; in the next battle the HUD's perk points
	// (PerkManagerTB.GetPoint) include the donation.
	[Fact]
	public void TempleDonationBuysPerkPoints() {
		Slot(1500);
		GameObject s = Scene("Temple");
		TempleVendor temple = Add<TempleVendor>("Temple", s);
		foreach (FieldInfo f in typeof(TempleVendor).GetFields()) {
			if (f.FieldType == typeof(UILabel)) f.SetValue(temple, Add<UILabel>(f.Name, s));
		}
		temple.priestessAnimationObj = Add<Animator>("Priestess", s);
		temple.buySoundASource = Add<AudioSource>("Audio", s);
		temple.messageTweenPlayer = Add<UIPlayTween>("MessageTween", s);
		temple.transactionCompleteClip = new AudioClip[] { new AudioClip() };
		temple.notEnoughGoldClip = new AudioClip[] { new AudioClip() };
		temple.costToBuyFavour = 600;
		temple.favourPerDonation = 1;
		s.SetActive(true);
		FrameDriver.Step();
		Assert.Equal("Donate 600 gold to the temple for 1 favour.", temple.explanationLbl.text);
		Assert.Equal("3", temple.favourAmtLbl.text);

		temple.OnBuyButton();
		temple.OnBuyButton();
		Assert.Equal("Divine Blessing Received", temple.messagelbl.text);
		Assert.Equal("300", temple.playerGoldLbl.text);
		Assert.Equal("5", temple.favourAmtLbl.text);
		Assert.Equal(300, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.Equal(5, PlayerPrefs.GetInt("Slot 2 Perk Point Total"));
		Assert.Equal("Selected", temple.priestessAnimationObj.triggers[1]);
		Assert.Same(temple.transactionCompleteClip[0], temple.buySoundASource.clip);
		temple.OnBuyButton();
		Assert.Equal("Not Enough Gold", temple.messagelbl.text);
		Assert.Equal(300, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.Equal(5, PlayerPrefs.GetInt("Slot 2 Perk Point Total"));

		GameObject battle = Scene("C1Q1");
		Add<GameControlTB>("GameControl", battle);
		Add<UnitControl>("UnitControl", battle);
		Add<UnitTB>("Hero", battle);
		Add<PerkManagerTB>("Perks", battle);
		UINGUI ui = Add<UINGUI>("UINGUI", battle);
		ui.perkPointNum = Add<UILabel>("PerkPoints", battle);
		ui.uiHUD = Add<UINGUIHUD>("HUD", battle);
		battle.SetActive(true);
		FrameDriver.Step();
		Assert.Equal("5", ui.perkPointNum.text);
	}
}
