using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Q = InvGameItem.Quality;

public class ShopInventoryTests : SceneTest {
	InventoryManager inv;
	UnitTB[] units = new UnitTB[6];
	UINGUI ui;
	ShopManager shop;
	ToggleVendorPacks[] tabs = new ToggleVendorPacks[3];

	static InvGameItem Item(string name, Q quality, int level) {
		InvBaseItem b = InvDatabase.FindByName(name);
		InvGameItem item = new InvGameItem(b.id16, b);
		item.quality = quality;
		item.itemLevel = level;
		return item;
	}

	static string Desc(InvGameItem i) { return i == null ? "-" : i.quality + " " + i.baseItem.name + " " + i.itemLevel; }

	// The inventory screen as its scene holds it: GameControlTB, the party (six, faction 0), the UINGUI hub
	// with its message label and the units' usable highlights, and the InventoryManager with every label,
	// portrait, backpack and worn slot wired (one InvEquipment per unit, a highlight for each slot).
	void BuildInventory(GameObject scene, int party = 6) {
		PlayerPrefs.SetInt("ActiveSlot", 2);
		PlayerPrefs.SetInt("Slot 2 Gold Total", 1500);
		Add<GameControlTB>("GameControl", scene);
		UnitControl uc = Add<UnitControl>("UnitControl", scene);
		for (int n = 0; n < party; n++) {
			units[n] = Add<UnitTB>("Unit" + n, scene);
			units[n].unitName = "Class" + n;
			units[n].iconName = "icon" + n;
			uc.allUnits.Add(units[n]);
		}
		ui = Add<UINGUI>("UINGUI", scene);
		ui.lbMessage = Add<UILabel>("Message", scene);
		for (int n = 0; n < 6; n++) {
			ui.usableHighlights[n] = Obj("Usable" + n, scene);
			ui.usableHighlights[n].SetActive(false);
		}
		inv = ui.invManager = Add<InventoryManager>("Inventory", scene);
		InvEquipment[] worn = new InvEquipment[6];
		foreach (FieldInfo f in typeof(InventoryManager).GetFields()) {
			if (f.GetValue(inv) != null) continue;
			if (f.FieldType == typeof(UIEquipmentSlot)) {
				int n = f.Name[1] - '0';
				if (worn[n] == null) worn[n] = Add<InvEquipment>("Worn" + n, scene);
				UIEquipmentSlot s = Add<UIEquipmentSlot>(f.Name, worn[n].gameObject);
				s.equipment = worn[n];
				s.slot = (InvBaseItem.Slot)Enum.Parse(typeof(InvBaseItem.Slot), f.Name.Substring(2, f.Name.Length - 6).Replace("Trinkit", "Trinket"));
				s.owningUnitNum = n;
				s.highlight = Obj("Lit", s.gameObject);
				s.highlight.SetActive(false);
				f.SetValue(inv, s);
			} else if (f.FieldType == typeof(GameObject)) {
				f.SetValue(inv, Obj(f.Name, scene));
			} else if (typeof(Component).IsAssignableFrom(f.FieldType)) {
				f.SetValue(inv, Obj(f.Name, scene).AddComponent(f.FieldType));
			}
		}
	}

	// One place of a pack, as the screen lays them out (the vendor packs have 27: 22-26 stocked, the last free).
	UIStorageSlot Place(UIItemStorage pack, int i) {
		UIStorageSlot s = Add<UIStorageSlot>("Place" + i, pack.gameObject);
		s.storage = pack;
		s.slot = i;
		s.icon = Add<UISprite>("Icon", s.gameObject);
		return s;
	}

	UIItemStorage Pack(string name) {
		UIItemStorage pack = Add<UIItemStorage>(name);
		pack.maxItemCount = 27;
		for (int i = 0; i < 27; i++) Place(pack, i);
		return pack;
	}

	// The vendor screen: the inventory screen, the ShopManager with its labels, the three vendor packs, and the three tab buttons (cheap, regular, premium).
	void BuildShop() {
		BuildInventory(root);
		shop = Add<ShopManager>("Shop");
		foreach (FieldInfo f in typeof(ShopManager).GetFields()) {
			if (f.FieldType == typeof(UILabel)) f.SetValue(shop, Add<UILabel>(f.Name));
		}
		shop.iManager = inv;
		shop.GUIManager = ui;
		shop.equipSlot = inv.u0WeaponSlot;
		shop.vendorBackPack = Pack("PackMed");
		shop.BPCheapObj = (shop.vendorBackPackCheap = Pack("PackCheap")).gameObject;
		shop.BPPremObj = (shop.vendorBackPackPrem = Pack("PackPrem")).gameObject;
		for (int v = 0; v < 3; v++) {
			tabs[v] = Add<ToggleVendorPacks>("Tab" + v);
			tabs[v].valueID = v;
			tabs[v].packCheap = shop.BPCheapObj;
			tabs[v].packMed = shop.vendorBackPack.gameObject;
			tabs[v].packPrem = shop.BPPremObj;
		}
	}

	UIStorageSlot PlaceOf(UIItemStorage pack, int i) { return pack.GetComponentsInChildren<UIStorageSlot>(true)[i]; }

	int Cheapest(UIItemStorage pack) {
		int best = 0;
		for (int i = 1; i < shop.itemsInBackPack; i++) if (inv.CalculateValue(pack.items[i]) < inv.CalculateValue(pack.items[best])) best = i;
		return best;
	}

	// J16: the vendor: its window opens with the camera held; Start stocks three packs with the same count and
	// shows the regular one; the tabs switch packs; carrying a vendor item to the player's backpack tallies
	// "You Pay:" its price; finalizing pays, saves the gold and the backpack and says "Sale Completed".
	[Fact]
	public void VendorSellsAnItemAndSavesGoldAndBackpack() {
		BuildShop();
		UIStorageSlot bag = Place(inv.backPackU0, 0);
		ShopInventory window = Add<ShopInventory>("VendorWindow");
		CameraControl cam = Add<CameraControl>("Camera");
		Open();
		window.Show();
		Assert.False(cam.enabled);
		FrameDriver.Step();

		Assert.InRange(shop.itemsInBackPack, 22, 26);
		UIItemStorage[] packs = { shop.vendorBackPackCheap, shop.vendorBackPack, shop.vendorBackPackPrem };
		int[] lowest = { 3, 6, 8 }, highest = { 7, 8, 12 };
		for (int v = 0; v < 3; v++) {
			Assert.Equal(shop.itemsInBackPack, packs[v].items.FindAll(i => i != null).Count);
			Assert.All(packs[v].items.GetRange(0, shop.itemsInBackPack), i => Assert.InRange((int)i.quality, lowest[v], highest[v]));
		}
		Assert.False(shop.BPCheapObj.activeSelf);
		Assert.False(shop.BPPremObj.activeSelf);

		tabs[0].OnButtonPress();
		Assert.True(shop.BPCheapObj.activeSelf);
		Assert.False(shop.vendorBackPack.gameObject.activeSelf);

		int k = Cheapest(shop.vendorBackPackCheap);
		InvGameItem bought = shop.vendorBackPackCheap.items[k];
		int price = inv.CalculateValue(bought);
		Assert.InRange(price, 1, 1500);
		Click(PlaceOf(shop.vendorBackPackCheap, k));
		Click(bag);
		Assert.Same(bought, inv.backPackU0.items[0]);
		Assert.Null(shop.vendorBackPackCheap.items[k]);
		Assert.Equal(price.ToString(), shop.spendAmountLb.text);
		Assert.Equal("You Pay:", shop.totalDescriptionLb.text);
		Assert.Equal("BUY", shop.transactButtonLbl.text);
		Assert.Equal(price.ToString(), shop.totalAmountLb.text);

		shop.FinalizeTransaction();
		Assert.Equal(1500 - price, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.Equal((1500 - price).ToString(), shop.goldAmountLbl5.text);
		Assert.Equal(bought.baseItem.name, PlayerPrefs.GetString("Slot 2 u0BackPackItem_BaseItemID_0"));
		Assert.Equal(bought.quality.ToString(), PlayerPrefs.GetString("Slot 2 u0BackPackItem_Quality_0"));
		Assert.Equal("Sale Completed", ui.lbMessage.text);
		Assert.Equal("0", shop.totalAmountLb.text);
		Assert.Equal("You Get:", shop.totalDescriptionLb.text);
		window.Hide();
		Assert.False(window.gameObject.activeSelf);
		Assert.True(cam.enabled);
	}

	// J16 rules: selling tallies "You Get:"; a total above the gold is red and refused with "Insufficient Funds"
	// (nothing saved); finalizing while an item is held, or restocking with a pending total, is refused; giving
	// a bought item back evens the total, and then leaving without a sale saves the backpack.
	[Fact]
	public void VendorRefusesWhatThePlayerCannotPay() {
		BuildShop();
		inv.backPackU0.Equip(0, Item("Combat Knife", Q.Worn, 10));
		UIStorageSlot bag0 = Place(inv.backPackU0, 0), bag1 = Place(inv.backPackU0, 1);
		Open();
		FrameDriver.Step();

		Click(bag0);
		Click(PlaceOf(shop.vendorBackPack, 26));
		Assert.Equal("700", shop.soldAmountLb.text);
		Assert.Equal("You Get:", shop.totalDescriptionLb.text);
		Assert.Equal("SELL", shop.transactButtonLbl.text);

		tabs[2].OnButtonPress();
		InvGameItem dear = shop.vendorBackPackPrem.items[0];
		Click(PlaceOf(shop.vendorBackPackPrem, 0));
		shop.FinalizeTransaction();
		Assert.Equal("Return Selected Item to Vendor or Your Backpack", ui.lbMessage.text);
		Click(bag1);
		Assert.Equal(Color.red, shop.totalAmountLb.color);
		Assert.Equal("You Pay:", shop.totalDescriptionLb.text);

		shop.FinalizeTransaction();
		Assert.Equal("Insufficient Funds", ui.lbMessage.text);
		Assert.StartsWith("Insufficient Funds.", shop.message.text);
		Assert.Equal(1500, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		Assert.False(PlayerPrefs.HasKey("Slot 2 u0BackPackItemQuantity"));

		InvGameItem[] stock = shop.vendorBackPack.items.ToArray();
		shop.ReStockVendorBackpack();
		Assert.Equal("Finalize Current Sale Before Restocking Items", ui.lbMessage.text);
		Assert.Equal(stock, shop.vendorBackPack.items.ToArray());
		shop.SaveInventoryAfterNoSale();
		Assert.False(PlayerPrefs.HasKey("Slot 2 u0BackPackItemQuantity"));

		// Both carried back: the tally evens out.
		Click(bag1);
		Click(PlaceOf(shop.vendorBackPackPrem, 0));
		tabs[1].OnButtonPress();
		Click(PlaceOf(shop.vendorBackPack, 26));
		Click(bag0);
		Assert.Same(dear, shop.vendorBackPackPrem.items[0]);
		Assert.Equal(0, shop.totalAmt);
		shop.SaveInventoryAfterNoSale();
		Assert.Equal("Worn", PlayerPrefs.GetString("Slot 2 u0BackPackItem_Quality_0"));
		Assert.Equal(1500, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		shop.ReStockVendorBackpack();
		Assert.NotEqual(stock, shop.vendorBackPack.items.ToArray());
	}

	// J16 rules: RefreshBackBackHighlights hides the icons of the shown pack's items dearer than the gold, and
	// shows them again once a sale has brought the gold to pay for them.
	[Fact]
	public void VendorHidesWhatThePlayerCannotAfford() {
		BuildShop();
		inv.backPackU0.Equip(0, Item("Scanner Drone", Q.Legendary, 60));
		UIStorageSlot bag = Place(inv.backPackU0, 0);
		Open();
		FrameDriver.Step();
		UIItemStorage pack = shop.vendorBackPackCheap;
		tabs[0].OnButtonPress();
		FrameDriver.Step();
		shop.RefreshBackBackHighlights();
		for (int i = 0; i < shop.itemsInBackPack; i++) Assert.Equal(inv.CalculateValue(pack.items[i]) <= 1500, PlaceOf(pack, i).icon.enabled);
		Assert.Contains(false, Array.ConvertAll(pack.GetComponentsInChildren<UIStorageSlot>(), s => s.icon.enabled));

		Click(bag);
		Click(PlaceOf(pack, 26));
		shop.FinalizeTransaction();
		Assert.Equal(1500 + 28350, PlayerPrefs.GetInt("Slot 2 Gold Total"));
		shop.RefreshBackBackHighlights();
		for (int i = 0; i < shop.itemsInBackPack; i++) Assert.True(PlaceOf(pack, i).icon.enabled);
	}

	// J17: the inventory screen: Start shows the party and the gold; picking an item up from a backpack shows
	// its tooltip and lights the slots it fits; it does not go into a slot of another kind; dropped on the
	// unit's helmet slot it raises the unit's stats by the item's stats and the labels show them.
	[Fact]
	public void InventoryScreenEquipsAnItem() {
		BuildInventory(root);
		InvGameItem helmet = Item("Combat Helmet", Q.Superior, 20);
		inv.backPackU0.Equip(0, helmet);
		UIStorageSlot bag = Place(inv.backPackU0, 0);
		Open();
		FrameDriver.Step();
		Assert.Equal("Class3", inv.lbU3UnitType.text);
		Assert.Equal("icon5", inv.portraitU5.spriteName);
		Assert.Equal("1500", inv.playerGold0.text);
		Assert.Equal("0", inv.dmgAbsorbVal0.text);
		Assert.False(inv.infoBox.activeSelf);

		Click(bag);
		Assert.True(inv.infoBox.activeSelf);
		Assert.Contains("Superior Combat Helmet[-]\n\n[AFAFAF]Level 20 Helmet\n[00FF00]+2 ", inv.infoBoxDesc.text);
		Assert.True(inv.u3HelmetSlot.highlight.activeSelf);
		Assert.False(inv.u0WeaponSlot.highlight.activeSelf);
		Assert.True(ui.usableHighlights[5].activeSelf);

		Click(inv.u0WeaponSlot);
		Assert.Null(inv.u0WeaponSlot.gameItem);
		Click(inv.u0HelmetSlot);
		Assert.Same(helmet, inv.u0HelmetSlot.gameItem);
		Assert.Null(inv.backPackU0.items[0]);
		Assert.Equal(2, units[0].damageReduc);
		Assert.Equal("2", inv.dmgAbsorbVal0.text);
		Assert.Equal("9", inv.critResistVal0.text);
		Assert.Equal("0", inv.dmgAbsorbVal1.text);
		Assert.False(inv.infoBox.activeSelf);
		Assert.False(inv.u3HelmetSlot.highlight.activeSelf);
		Assert.False(ui.usableHighlights[5].activeSelf);
	}

	// J17 with a party of four: the screen shows the party and the gold all the same.
	[Fact]
	public void InventoryScreenOfASmallerParty() {
		BuildInventory(root, 4);
		Open();
		FrameDriver.Step();
		Assert.Equal(("Class3", "1500"), (inv.lbU3UnitType.text, inv.playerGold5.text));
	}

	// J17 rules: swapping worn items takes the old item's stats off, current HP included; taking an item off
	// puts the unit back as it was; hovering an item shows its tooltip.
	[Fact]
	public void InventorySwapAndUnequipTakeStatsOff() {
		BuildInventory(root);
		inv.backPackU0.Equip(0, Item("Flak Vest", Q.Sturdy, 0));
		inv.backPackU0.Equip(1, Item("Stealth Suit", Q.Sturdy, 0));
		UIStorageSlot bag0 = Place(inv.backPackU0, 0), bag1 = Place(inv.backPackU0, 1);
		Open();
		FrameDriver.Step();

		Click(bag0);
		Click(inv.u0TorsoSlot);
		Assert.Equal("15", inv.maxLifeVal0.text);
		Click(bag1);
		Click(inv.u0TorsoSlot);
		Assert.Equal("Stealth Suit", inv.u0TorsoSlot.gameItem.baseItem.name);
		Click(bag1);
		Assert.Equal("Flak Vest", inv.backPackU0.items[1].baseItem.name);
		Assert.Equal("12", inv.maxLifeVal0.text);
		Assert.Equal(12f, units[0].HP);
		Assert.Equal("8", inv.dodgeChanceVal0.text);
		Assert.Equal("0", inv.dmgAbsorbVal0.text);

		Click(inv.u0TorsoSlot);
		Click(bag0);
		Assert.Null(inv.u0TorsoSlot.gameItem);
		Assert.Equal("10", inv.maxLifeVal0.text);
		Assert.Equal(10f, units[0].HP);
		Assert.Equal("0", inv.dodgeChanceVal0.text);

		bag1.SendMessage("OnHover", true);
		Assert.True(inv.infoBox.activeSelf);
		Assert.StartsWith("[" + NGUIText.EncodeColor(Color.white) + "]Sturdy Flak Vest[-]", inv.infoBoxDesc.text);
		bag1.SendMessage("OnHover", false);
		Assert.False(inv.infoBox.activeSelf);
	}

	// J18: the inventory saved on leaving and rebuilt in the next scene: the same items come back at the same
	// backpack places (gaps kept) and in the same worn slots, every quality name read back, and rebuilding
	// changes no stats (those are applied by the equip step).
	[Fact]
	public void InventorySavedOnExitComesBackOnEntry() {
		BuildInventory(root);
		InvGameItem[] bag = { Item("Combat Knife", Q.Cursed, 3), null, Item("Lucky Coin", Q.Legendary, 40), Item("Exo Legs", Q.Worn, 12) };
		for (int i = 0; i < bag.Length; i++) inv.backPackU0.Equip(i, bag[i]);
		Q[] qualities = (Q[])Enum.GetValues(typeof(Q));
		for (int i = 0; i < qualities.Length; i++) inv.backPackU3.Equip(i, Item("Mag Boots", qualities[i], i));
		inv.u0WeaponSlot.gameItem = Item("Pulse Rifle", Q.Epic, 30);
		inv.u4CloakSlot.gameItem = Item("Camo Cloak", Q.Damaged, 7);
		Open();
		FrameDriver.Step();
		string[] before = Array.ConvertAll(inv.backPackU0.items.ToArray(), Desc), before3 = Array.ConvertAll(inv.backPackU3.items.ToArray(), Desc);
		inv.SaveInventoryOnExit();
		Assert.Equal(15, PlayerPrefs.GetInt("Slot 2 u0BackPackItemQuantity"));
		Assert.Equal("Pulse Rifle", PlayerPrefs.GetString("Slot 2 u0WeaponSlotBaseItemID"));

		SceneManager.LoadScene("Battle");
		FrameDriver.Step();
		GameObject next = new GameObject("Battle");
		next.SetActive(false);
		BuildInventory(next);
		next.SetActive(true);
		FrameDriver.Step();
		inv.LoadInventoryOnEnter();

		Assert.Equal(before, Array.ConvertAll(inv.backPackU0.items.ToArray(), Desc));
		Assert.Equal(before3, Array.ConvertAll(inv.backPackU3.items.ToArray(), Desc));
		Assert.Equal("Epic Pulse Rifle 30", Desc(inv.u0WeaponSlot.gameItem));
		Assert.Equal("Damaged Camo Cloak 7", Desc(inv.u4CloakSlot.gameItem));
		Assert.Null(inv.u0ShieldSlot.gameItem);
		Assert.Equal(0, units[0].rangeDamageMax);
		Assert.Equal(0f, units[4].defend);
	}

	// J19: an item's price, as the tooltip shows it: quality value x level x (1 + positive - negative stats,
	// at least 1) x 0.35.
	[Fact]
	public void ItemPriceFollowsQualityLevelAndStats() {
		BuildInventory(root);
		Open();
		FrameDriver.Step();
		inv.UpdateInfoBox(Item("Carapace Armour", Q.Superior, 4));
		Assert.EndsWith("]840 Credits", inv.infoBoxDesc.text);
		Assert.Equal(7, inv.CalculateValue(Item("Carapace Armour", Q.Cursed, 4)));
		Assert.Equal(14, inv.CalculateValue(Item("Carapace Armour", Q.Broken, 4)));
		Assert.Equal(0, inv.CalculateValue(Item("Carapace Armour", Q.Legendary, 0)));
	}
}
