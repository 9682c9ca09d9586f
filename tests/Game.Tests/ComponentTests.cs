using GalvaNix.DynamicFootsteps;
using TransitionalObjects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : SceneTest {
	// J35: footsteps. Awake gives each footstep type its own sound source with the clips loaded
	// from Resources; from Start, at the step rate (2 a second), every type whose volume is above
	// zero plays a clip other than its last at master x type volume (less up to its volume
	// randomisation) and pitch 1 +- its pitch randomisation. A volume set by name joins the next
	// step; unknown names and ids change nothing; Stop ends the steps.
	[Fact]
	public void FootstepsPlayEachAudibleTypeAtTheStepRate() {
		DynamicFootsteps steps = Add<DynamicFootsteps>("Hero");
		steps.footstepTypes = new[] { Footstep("Grass", "Grass1", "Grass2"), Footstep("Stone", "Stone1") };
		steps.volumes = new[] { 0.5f, 0f };   // as the scene holds them: one per type
		steps.masterVolume = 0.8f;
		steps.stepsPerSecond = 2f;
		Open();
		AudioSource grass = steps.transform.Find("Grass").GetComponent<AudioSource>();
		AudioSource stone = steps.transform.Find("Stone").GetComponent<AudioSource>();

		FrameDriver.Step();
		Assert.True(grass.isPlaying);
		Assert.False(stone.isPlaying);
		Assert.InRange(grass.volume, 0.32f, 0.4f);
		Assert.InRange(grass.pitch, 0.9f, 1.1f);
		string first = grass.clip.name;
		Assert.StartsWith("Grass", first);
		FrameDriver.RunFor(0.45f);
		Assert.Equal(first, grass.clip.name);
		steps.SetVolume("Stone", 1f);
		FrameDriver.RunFor(0.1f);
		Assert.NotEqual(first, grass.clip.name);
		Assert.Equal("Stone1", stone.clip.name);
		Assert.InRange(stone.volume, 0.64f, 0.8f);

		steps.SetVolume("Mud", 1f);
		steps.SetVolume(2, 1f);
		Assert.Equal(new[] { 0.5f, 1f, 0f }, new[] { steps.GetVolume(0), steps.GetVolume("Stone"), steps.GetVolume("Mud") });
		steps.Stop();
		string last = grass.clip.name;
		FrameDriver.RunFor(1f);
		Assert.Equal(last, grass.clip.name);
	}

	// J36: the alpha transition fades its parent's image, canvas group and renderer between 0 and
	// each one's own stored maximum, colours kept: started faded all are hidden, halfway in each is
	// at half its maximum, fully in at it, and out again at 0.
	[Fact]
	public void AlphaTransitionFadesFromTheStoredMaximums() {
		GameObject sign = Obj("Sign");
		TransitionalObject parent = sign.AddComponent<TransitionalObject>();
		sign.AddComponent<AlphaTransition>().startFaded = true;
		Image image = Add<Image>("Image", sign);
		image.color = new Color(1, 0, 0, 0.8f);
		CanvasGroup group = Add<CanvasGroup>("Group", sign);
		group.alpha = 0.6f;
		Renderer mesh = Add<Renderer>("Mesh", sign);
		mesh.material.color = new Color(0, 0, 1, 0.5f);
		parent.affectedImages = new[] { image };
		parent.affectedCanvasGroups = new[] { group };
		parent.affectedRenderers = new[] { mesh };
		Open();
		Assert.Equal(new[] { 0f, 0f, 0f }, new[] { image.color.a, group.alpha, mesh.material.color.a });

		parent.TransitionIn();
		FrameDriver.RunFor(0.25f);
		Assert.Equal(0.4f, image.color.a, 2);
		Assert.Equal(0.3f, group.alpha, 2);
		Assert.Equal(0.25f, mesh.material.color.a, 2);
		FrameDriver.RunFor(0.3f);
		Assert.Equal(new Color(1, 0, 0, 0.8f), image.color);
		Assert.Equal(0.6f, group.alpha);
		Assert.Equal(new Color(0, 0, 1, 0.5f), mesh.material.color);
		parent.TransitionOut();
		FrameDriver.RunFor(0.55f);
		Assert.Equal(new[] { 0f, 0f, 0f }, new[] { image.color.a, group.alpha, mesh.material.color.a });
	}

	// J37 (units on screen): at Start one random skin and one random weapon show and the others
	// hide, the skin holder rises by modYposition, the animators get a random "Blend" (0 or 1 when
	// binary), the teleport plays its three particle systems (none unless all three are set);
	// the legacy selection animator keeps idling without queueing it again, the banner keeps its X
	// and Z tilt and the demo camera faces its agent; selecting plays the select clip then idle, or
	// the "Selected" trigger.
	[Fact]
	public void UnitVisualsRandomiseAnimateAndFace() {
		RandomlyEnableItem skins = Add<RandomlyEnableItem>("Unit");
		skins.transform.position = new Vector3(3, 0, 4);
		skins.enableRandomRotate = true;
		skins.modYposition = 0.5f;
		for (int i = 0; i < 3; i++) skins.itemsToRandomize.Add(Obj("Skin" + i, skins.gameObject));
		WeaponRandomizer weapons = skins.gameObject.AddComponent<WeaponRandomizer>();
		weapons.items = new[] { Obj("Sword", skins.gameObject), Obj("Axe", skins.gameObject), Obj("Mace", skins.gameObject) };
		RandomizeStartAnim blend = Add<RandomizeStartAnim>("Idle");
		blend.animBody = blend.gameObject.AddComponent<Animator>();
		RandomizeStartAnim binary = Add<RandomizeStartAnim>("Idle2");
		binary.animBody = binary.gameObject.AddComponent<Animator>();
		binary.makeBinary = true;
		PlayTeleportParticle teleport = Teleport(true), partial = Teleport(false);
		SelectionAnimator legacy = Add<SelectionAnimator>("Knight");
		legacy.aniBody = legacy.gameObject.AddComponent<Animation>();
		legacy.idleClip = new AnimationClip { name = "idle" };
		legacy.selectClip = new AnimationClip { name = "select" };
		legacy.aniBody.AddClip(legacy.idleClip, "idle");
		legacy.aniBody.AddClip(legacy.selectClip, "select");
		SelectionAnimator mecanim = Add<SelectionAnimator>("Archer");
		mecanim.isMechanim = true;
		mecanim.aniMatorMech = mecanim.gameObject.AddComponent<Animator>();
		MaintainYRotation banner = Add<MaintainYRotation>("Banner");
		banner.transform.rotation = Quaternion.Euler(10, 0, 5);
		STW_demo_FollowAgent cam = Add<Camera>("Camera").gameObject.AddComponent<STW_demo_FollowAgent>();
		cam.agent = Obj("Agent").transform;
		cam.agent.position = new Vector3(10, 0, 10);
		Open();
		banner.transform.rotation = Quaternion.Euler(30, 90, 0);

		FrameDriver.Step();
		Assert.Single(skins.itemsToRandomize, s => s.activeSelf);
		Assert.Single(weapons.items, w => w.activeSelf);
		Assert.True(skins.transform.position == new Vector3(3, 0.5f, 4));
		Assert.InRange(blend.animBody.GetFloat("Blend"), 0f, 1f);
		Assert.Contains(binary.animBody.GetFloat("Blend"), new[] { 0f, 1f });
		Assert.True(teleport.spark.isPlaying && teleport.smoke.isPlaying && teleport.teleport.isPlaying);
		Assert.False(partial.spark.isPlaying);
		Assert.Equal("idle", legacy.aniBody.playing);
		FrameDriver.Run(3);
		Assert.Empty(legacy.aniBody.queued);
		Assert.True(banner.transform.rotation == Quaternion.Euler(10, 90, 5));
		Assert.True(cam.transform.forward == new Vector3(1, 0, 1).normalized);
		legacy.PlaySelectionAnimation();
		mecanim.PlaySelectionAnimation();
		Assert.Equal("select", legacy.aniBody.playing);
		Assert.Equal("idle", legacy.aniBody.queued[legacy.aniBody.queued.Count - 1]);
		Assert.Equal(new[] { "Selected" }, mecanim.aniMatorMech.triggers);
	}

	// J37 (effects): a decal goes after its life time (5 s); ToggleMe hides at Start and each
	// toggle flips it; the particle switches turn theirs on and off; the character viewer shows
	// only the chosen character and spawns its switch effect at the effect point.
	[Fact]
	public void EffectsComeAndGo() {
		DecalDestroyer decal = Add<DecalDestroyer>("Blood");
		ToggleMe panel = Add<ToggleMe>("Panel");
		GameObject fire = Obj("Fire");
		TurnOnParticle on = Add<TurnOnParticle>("Light");
		TurnOffParticle off = Add<TurnOffParticle>("Douse");
		on.particle = off.particle = fire;
		CharacterViewer viewer = Add<CharacterViewer>("Viewer");
		viewer.characters = new[] { Obj("Knight"), Obj("Archer"), Obj("Mage") };
		viewer.switchEffect = FrameDriver.NewPrefab("Flash");
		viewer.switchEffectPosition = Obj("Pad").transform;
		viewer.switchEffectPosition.position = new Vector3(0, 0, 7);
		Open();

		FrameDriver.Step();
		Assert.False(panel.gameObject.activeSelf);
		panel.toggleThis();
		Assert.True(panel.gameObject.activeSelf);
		panel.toggleThis();
		Assert.False(panel.gameObject.activeSelf);
		off.turnOff();
		Assert.False(fire.activeSelf);
		on.turnOn();
		Assert.True(fire.activeSelf);
		viewer.SwitchCharacter(1);
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(viewer.characters, c => c.activeSelf));
		Assert.True(GameObject.Find("Flash(Clone)").transform.position == new Vector3(0, 0, 7));
		FrameDriver.RunFor(4.9f);
		Assert.False(decal == null);
		FrameDriver.RunFor(0.2f);
		Assert.True(decal == null);
	}

	// J37 (menus): GUILoader opens its menus after startDelay; the stat button presser shows the
	// unit's stats instead of its description at Start; a unit selecter's click moves its tween's
	// start to its x and y (z kept); DeletePrefs' click clears every saved value.
	[Fact]
	public void MenuComponentsOpenSwitchAndClear() {
		GUILoader loader = Add<GUILoader>("Loader");
		loader.startDelay = 1f;
		loader.dialogGO = Obj("Dialog");
		loader.dialogGO.SetActive(false);
		loader.dialogMenu = HangarTests.Panel<UIConfirmDialog>(root, "mainDialog");
		loader.saveMenu = HangarTests.Panel<UILeaderboards>(root, "dialogBox");
		loader.messageWindow = HangarTests.Panel<UIUpgrades>(root, "mainDialog", "listDialog", "purchaseDialog");
		loader.statWindow = HangarTests.Panel<UIMissions>(root, "dialogBox");
		loader.messageWindow2 = HangarTests.Panel<UIStatistics>(root, "mainDialog", "windowLeft", "windowRight");
		UIManager[] menus = { loader.dialogMenu, loader.saveMenu, loader.messageWindow, loader.statWindow, loader.messageWindow2 };
		StatButtonPresser presser = Add<StatButtonPresser>("StatButton");
		presser.uSelect = Add<UINGUIUnitSelectInfo>("SelectInfo");
		presser.uSelect.statsObj = Obj("Stats", presser.uSelect.gameObject);
		presser.uSelect.despObj = Obj("Description", presser.uSelect.gameObject);
		presser.uSelect.statsObj.SetActive(false);
		TweenPosition slide = Add<TweenPosition>("Portrait");
		slide.enabled = false;
		slide.from = new Vector3(0, 0, 5);
		InventoryUnitSelecter selecter = Add<InventoryUnitSelecter>("Unit2");
		selecter.updater = slide.gameObject.AddComponent<TweenPositionUpdater>();
		selecter.updater.posUnit = slide;
		selecter.xCoord = -300f;
		selecter.yCoord = 40f;
		DeletePrefs wipe = Add<DeletePrefs>("Wipe");
		PlayerPrefs.SetInt("ActiveSlot", 2);
		Open();

		FrameDriver.RunFor(0.9f);
		Assert.False(loader.dialogGO.activeSelf);
		foreach (UIManager m in menus) Assert.False(m.gameObject.activeSelf);
		Assert.True(presser.uSelect.statsObj.activeSelf);
		Assert.False(presser.uSelect.despObj.activeSelf);
		FrameDriver.RunFor(1.2f);
		Assert.True(loader.dialogGO.activeSelf);
		foreach (UIManager m in menus) Assert.True(m.gameObject.activeSelf && m.controlsEnabled, m.name);

		Click(selecter);
		Assert.Equal(new Vector3(-300, 40, 5), slide.from);
		Click(wipe);
		Assert.False(PlayerPrefs.HasKey("ActiveSlot"));
	}

	FootstepType Footstep(string name, params string[] clips) {
		FootstepType type = ScriptableObject.CreateInstance<FootstepType>();
		type.name = name;
		type.audioFilePaths = System.Array.ConvertAll(clips, c => "Assets/Resources/Footsteps/" + c + ".wav");
		return type;
	}

	PlayTeleportParticle Teleport(bool complete) {
		PlayTeleportParticle p = Add<PlayTeleportParticle>("Teleport");
		p.spark = p.gameObject.AddComponent<ParticleSystem>();
		p.smoke = Add<ParticleSystem>("Smoke", p.gameObject);
		if (complete) p.teleport = Add<ParticleSystem>("Ring", p.gameObject);
		return p;
	}
}

public class UnitInfoButtonTests : BattleScene {
	// J37 (battle buttons): with a unit selected, ShowUnitInfo right-clicks its tile and
	// UpdatePortraitOnClick's click shows the selected player unit: the unit info panel shows it.
	[Fact]
	public void UnitInfoButtonsShowTheSelectedUnit() {
		UINGUIUnitInfo info = hub.uiUnitInfo = Wire(Add<UINGUIUnitInfo>("UnitInfo", hub.gameObject));
		info.effectItems.Add(new EffectItem { rootObj = Add<UISprite>("Icon1", info.effectBoxObj).gameObject });
		Party();
		ShowUnitInfo infoButton = Add<ShowUnitInfo>("InfoButton");
		UpdatePortraitOnClick portrait = Add<UpdatePortraitOnClick>("Portrait");
		Open();
		FrameDriver.Run(2);

		tiles[2, 0].ManualSelect();
		infoButton.DisplayUnitInfo();
		Assert.True(info.gameObject.activeSelf);
		Assert.Equal("Hero2", info.lbName.text);
		tiles[4, 0].ManualSelect();
		Click(portrait);
		Assert.Equal("Hero4", info.lbName.text);
	}
}
