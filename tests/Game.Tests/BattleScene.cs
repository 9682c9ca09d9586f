using System;
using System.Reflection;
using UnityEngine;

// A battle scene for the battle tests (J22-J33): a test class derives from BattleScene, whose
// constructor builds under the inactive root, wired as the scene is:
// - "Grid": GridManager with Width x Depth tiles at (x, 0, z), one unit apart (tiles[x, z]);
// - UnitControl (collects the units placed before Open), GameControlTB (no unit placement, so the
//   battle starts on the first frame), PerkManagerTB (no perks), AbilityManagerTB;
// - the main camera (tag "MainCamera") with CameraControl;
// - the UINGUI hub (hub) with its managers: XPManager (xp), InventoryManager (inv), ObjectiveManager
//   (objectives, no special objective), InGameSaveManager (saveMgr), MercManager (merc); and its
//   menus: UINGUIHUD (hud, two slide tweens, the end-turn confirm), UINGUIOverlay (overlay: tag
//   template, hover box, floating-number label), UINGUIPerkMenu (perkMenu, one template button),
//   UINGUIInvMenu, UINGUIUnitPlacement, UIFXShutters;
// - EquipmentManager (equipMgr, the real one) and the LoadInvenOnClick button (equipButton).
// Every UI field left empty (labels, sprites, sliders, toggles, tweens, GameObjects, transforms,
// backpacks, equipment slots) gets a child object of its own (Wire); tweens start disabled; empty
// arrays, as the editor saves them.
// Then: Unit(...) places a unit on a tile, Party() the six heroes InventoryManager's Start needs,
// UnitPrefab(...) registers a unit prefab under "Units/<name>"; Open() runs Awake/OnEnable, the
// first FrameDriver.Step() starts the battle (the player's turn), and Click(equipButton) equips the
// party as the player does. Wire(Add<T>(...)) adds more wired parts (menus, managers).
// Statics the program starts with are reset: no damage table, no player points.
public abstract class BattleScene : SceneTest {
	protected const int Width = 8, Depth = 6;
	protected readonly Tile[,] tiles = new Tile[Width, Depth];
	protected readonly GridManager grid;
	protected readonly UnitControl unitControl;
	protected readonly GameControlTB gameControl;
	protected readonly PerkManagerTB perks;
	protected readonly UINGUI hub;
	protected readonly XPManager xp;
	protected readonly InventoryManager inv;
	protected readonly ObjectiveManager objectives;
	protected readonly InGameSaveManager saveMgr;
	protected readonly MercManager merc;
	protected readonly UINGUIHUD hud;
	protected readonly UINGUIOverlay overlay;
	protected readonly UINGUIPerkMenu perkMenu;
	protected readonly EquipmentManager equipMgr;
	protected readonly LoadInvenOnClick equipButton;

	protected BattleScene() {
		DamageTable.modifiers = new float[0][];
		GlobalStatsTB.playerPoint = 0;
		grid = Add<GridManager>("Grid");
		for (int x = 0; x < Width; x++) {
			for (int z = 0; z < Depth; z++) {
				tiles[x, z] = Add<Tile>("Tile " + x + "," + z, grid.gameObject);
				tiles[x, z].transform.position = new Vector3(x, 0, z);
			}
		}
		unitControl = Add<UnitControl>("UnitControl");
		gameControl = Add<GameControlTB>("GameControl");
		perks = Add<PerkManagerTB>("PerkManager");
		Add<AbilityManagerTB>("AbilityManager");
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraControl>();

		hub = Wire(Add<UINGUI>("UINGUI"));
		GameObject ui = hub.gameObject;
		hub.xpManager = xp = Wire(Add<XPManager>("XPManager", ui));
		hub.invManager = xp.iManager = inv = Wire(Add<InventoryManager>("InventoryManager", ui));
		hub.objectMgr = objectives = Add<ObjectiveManager>("ObjectiveManager", ui);
		hub.saveMgr = saveMgr = Add<InGameSaveManager>("InGameSaveManager", ui);
		hub.mercMgr = merc = Add<MercManager>("MercManager", ui);
		hub.shutters = Wire(Add<UIFXShutters>("Shutters", ui));
		hub.uiInvMenu = Wire(Add<UINGUIInvMenu>("InvMenu", ui));
		hub.uiUnitPlacement = Add<UINGUIUnitPlacement>("UnitPlacement", ui);

		hub.uiHUD = hud = Wire(Add<UINGUIHUD>("HUD", ui));
		hud.hudTweens = new TweenPosition[] { Wire(Add<TweenPosition>("BottomBar", hud.gameObject)), Wire(Add<TweenPosition>("TopBar", hud.gameObject)) };
		hud.endTurnConfirmUI = Wire(Add<UIConfirmDialog>("EndTurnConfirm", ui));
		hud.endTurnConfirmUI.gameObject.AddComponent<UIPanel>();

		hub.overlay = overlay = Add<UINGUIOverlay>("Overlay", ui);
		GameObject numbers = Obj("DamageOverlays", overlay.gameObject);
		numbers.AddComponent<UIAnchor>();
		overlay.dmgOverlayObject = Add<UILabel>("DamageOverlay", numbers).gameObject;
		Wire(overlay).hoverObject.AddComponent<UISprite>();
		GameObject tag = Obj("UnitOverlay", overlay.gameObject);
		Add<UISprite>("Icon", tag);
		Add<UISprite>("Cover", tag);
		Add<UISlider>("BarHP", tag);
		Add<UISlider>("BarAP", tag);
		Add<UILabel>("LabelHP", tag);
		overlay.unitOverlays.Add(new UnitOverlay { rootObj = tag });

		hub.uiPerkMenu = perkMenu = Wire(Add<UINGUIPerkMenu>("PerkMenu", ui));
		GameObject perkButton = Obj("ButtonAbility1", perkMenu.gameObject);
		Add<UISprite>("Icon", perkButton).atlas = Add<UIAtlas>("Atlas", perkButton);
		perkMenu.perkButtons.Add(new NGUIButton { rootObj = perkButton });

		equipMgr = Add<EquipmentManager>("EquipmentManager");
		equipMgr.isRealEquipMgr = true;
		equipMgr.iManager = inv;
		equipMgr.invMenu = hub.uiInvMenu;
		equipButton = Add<LoadInvenOnClick>("InventoryButton");
		equipButton.equipMgr = equipMgr;
	}

	// A unit of the faction on tile (x, z).
	protected UnitTB Unit(string name, int faction, int x, int z) {
		UnitTB unit = Add<UnitTB>(name);
		unit.unitName = name;
		unit.factionID = faction;
		unit.transform.position = tiles[x, z].pos;
		unit.occupiedTile = tiles[x, z];
		tiles[x, z].unit = unit;
		return unit;
	}

	// The six heroes of the party (faction 0), "Hero0".."Hero5" on tiles (0..5, 0).
	protected UnitTB[] Party() {
		UnitTB[] party = new UnitTB[6];
		for (int i = 0; i < 6; i++) party[i] = Unit("Hero" + i, 0, i, 0);
		return party;
	}

	// A unit prefab (an asset, as Resources.Load("Units/<name>") and the managers' lists hold them).
	protected static UnitTB UnitPrefab(string name) {
		GameObject go = FrameDriver.NewPrefab(name);
		UnitTB unit = go.AddComponent<UnitTB>();
		unit.unitName = name;
		Resources.Register("Units/" + name, go);
		return unit;
	}

	// Gives every empty UI field of c an object of its own under c, as the editor wiring does.
	// Equipment slot fields "u<N><Slot>Slot" get their unit and slot; tweens start disabled.
	protected static T Wire<T>(T c) where T : Component {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType;
			object v = f.GetValue(c);
			if (v is UnityEngine.Object ? (UnityEngine.Object)v != null : v != null) continue;
			if (t.IsArray) { f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0)); continue; }
			if (t == typeof(GameObject)) { f.SetValue(c, Child(c, f.Name)); continue; }
			bool ui = t == typeof(Transform) || typeof(UIWidget).IsAssignableFrom(t) || typeof(UITweener).IsAssignableFrom(t) || t == typeof(UISlider)
				|| t == typeof(UIToggle) || t == typeof(UIButton) || t == typeof(UIItemStorage) || t == typeof(UIEquipmentSlot) || t == typeof(Collider);
			if (!ui) continue;
			GameObject go = Child(c, f.Name);
			if (t == typeof(Transform)) { f.SetValue(c, go.transform); continue; }
			Component part = go.AddComponent(t == typeof(UITweener) ? typeof(TweenAlpha) : t);
			if (part is UITweener) ((UITweener)part).enabled = false;
			if (part is UIEquipmentSlot) {
				UIEquipmentSlot slot = (UIEquipmentSlot)part;
				slot.owningUnitNum = f.Name[1] - '0';
				slot.slot = (InvBaseItem.Slot)Enum.Parse(typeof(InvBaseItem.Slot), f.Name.Substring(2, f.Name.Length - 6).Replace("Trinkit", "Trinket"));
			}
			f.SetValue(c, part);
		}
		return c;
	}

	static GameObject Child(Component c, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = c.transform;
		return go;
	}
}
