using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using Xunit;

// This machine has far more than 1100 MB, so the options' under-1100 MB branches (SaveLoadOptions,
// ResetOptions, DisableOptionsOnLowRAM, FontSwitcher) are not reached; the stand-in reads the real size.
public class OptionsTests : SceneTest {
	SaveLoadOptions opts;
	UIButton save, reset;

	// The options scene: every control wired into SaveLoadOptions and ResetOptions, the Save and
	// Reset buttons, the label scripts and handlers on the controls' change lists.
	void BuildOptions() {
		opts = Add<SaveLoadOptions>("Options");
		foreach (FieldInfo f in typeof(SaveLoadOptions).GetFields())
			f.SetValue(opts, Obj(f.Name).AddComponent(f.FieldType));
		opts.qualityPopUp.items.AddRange(QualitySettings.names);
		ResetOptions r = opts.gameObject.AddComponent<ResetOptions>();
		var alias = new Dictionary<string, string> {
			{ "voiceFreqSlider", "playerSoundFrequnecy" }, { "highPolyCheckbox", "highPolyModelsCheckbox" },
			{ "persistantCorpseChecbox", "persistantCorpses" }, { "zoomSliderLbl", "zoomLbl" },
			{ "panRotateSliderLbl", "panRotateLbl" }, { "saveSliderLbl", "saveLbl" } };
		foreach (FieldInfo f in typeof(ResetOptions).GetFields())
			f.SetValue(r, typeof(SaveLoadOptions).GetField(alias.GetValueOrDefault(f.Name, f.Name)).GetValue(opts));
		save = Add<UIButton>("Save");
		EventDelegate.Add(save.onClick, opts.SaveSettings);
		reset = Add<UIButton>("Reset");
		EventDelegate.Add(reset.onClick, r.ResetToDefault);
		Label(opts.gameplaySlider, opts.gameplayLbl, l => { });
		Label(opts.zoomSlider, opts.zoomLbl, l => l.isZoomLabel = true);
		Label(opts.panRotateSlider, opts.panRotateLbl, l => l.isPanLabel = true);
		Label(opts.saveSlider, opts.saveLbl, l => l.isSaveLabel = true);
		GraphicsLabel g = opts.graphicsSlider.gameObject.AddComponent<GraphicsLabel>();
		g.graphicSlider = opts.graphicsSlider;
		g.graphicLabel = opts.graphicsLbl;
		EventDelegate.Add(opts.graphicsSlider.onChange, g.UpdateLabel);
		SetResolutionOnChange res = opts.screenResPopUp.gameObject.AddComponent<SetResolutionOnChange>();
		res.screenResPopUp = opts.screenResPopUp;
		EventDelegate.Add(opts.screenResPopUp.onChange, res.OnListChange);
		SetQualityOnPopUp q = opts.qualityPopUp.gameObject.AddComponent<SetQualityOnPopUp>();
		q.qualityPopUp = opts.qualityPopUp;
		EventDelegate.Add(opts.qualityPopUp.onChange, q.OnQualityPopChange);
		EventDelegate.Add(opts.lowRAMModeCheckbox.onChange, opts.OnLowRAMModeToggle);
		EventDelegate.Add(opts.highPolyModelsCheckbox.onChange, opts.OnGraphicsOptionsToggle);
	}

	static DifficultyLabel Label(UISlider s, UILabel l, System.Action<DifficultyLabel> set, params UISlider[] more) {
		DifficultyLabel d = s.gameObject.AddComponent<DifficultyLabel>();
		d.diffSlider = new[] { s }.Concat(more).ToArray();
		d.diffLabel = new[] { l }.Concat(more.Select(m => m.gameObject.AddComponent<UILabel>())).ToArray();
		set(d);
		EventDelegate.Add(s.onChange, d.UpdateLabel);
		return d;
	}

	// The boxes, 1 for ticked, in this order: fog, global fog, low RAM, cam controls, dynamic cam,
	// action cam, extra detail, post effects, touch zoom off, corpses, high poly.
	string Boxes() {
		UIToggle[] t = { opts.fogCheckbox, opts.globalFogCheckbox, opts.lowRAMModeCheckbox, opts.camControlCheckbox,
			opts.dynamicCamCheckbox, opts.actionCamCheckbox, opts.extraDetailCheckbox, opts.postEffectsCheckbox,
			opts.zoomRotateCheckbox, opts.persistantCorpses, opts.highPolyModelsCheckbox };
		return string.Concat(t.Select(x => x.value ? "1" : "0"));
	}

	string Sliders() {
		UISlider[] s = { opts.graphicsSlider, opts.zoomSlider, opts.panRotateSlider, opts.musicSlider, opts.sfxSlider,
			opts.gameplaySlider, opts.saveSlider, opts.playerSoundFrequnecy };
		UILabel[] l = { opts.graphicsLbl, opts.zoomLbl, opts.panRotateLbl, opts.musicLbl, opts.sfxLbl, opts.gameplayLbl, opts.saveLbl };
		return string.Join(",", s.Select(x => x.value.ToString(System.Globalization.CultureInfo.InvariantCulture))) + "|" + string.Join(",", l.Select(x => x.text));
	}

	const string DefaultSliders = "0.5,0.5,0.5,0.5,0.5,0.5,0.5,1|Balanced,Normal,Normal,50%,50%,Normal,Every 3rd Turn";

	// J13: first visit: Start shows the first-run defaults and stores the sliders' ones; the player
	// picks Extreme, Unit Per Move and fog off, and Save writes every control and sets quality 4 (high poly).
	[Fact]
	public void OptionsScreenShowsDefaultsAndSaveStoresChoices() {
		BuildOptions();
		Open();
		FrameDriver.Step();
		Assert.Equal(DefaultSliders, Sliders());
		Assert.Equal("10001001011", Boxes());
		Assert.Equal("Faction Per Move", opts.gameModeList.value);
		Assert.Equal("1920x1080", opts.screenResPopUp.value);
		Assert.Equal(4, opts.screenResPopUp.items.Count);
		Assert.Equal("High", opts.qualityPopUp.value);
		Assert.Equal("Every 3rd Turn", PlayerPrefs.GetString("SaveFreqModText"));

		opts.gameplaySlider.value = 1f;
		opts.gameModeList.value = "Unit Per Move";
		opts.fogCheckbox.value = false;
		Click(save);
		Assert.Equal("Extreme", PlayerPrefs.GetString("DifficultyText"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("DifficultyValue"));
		Assert.Equal("Unit", PlayerPrefs.GetString("ActivationMode"));
		string[] keys = { "EnableFog", "EnableGlobalFog", "LowRAMMode", "ShowCamControls", "DynamicCam", "EnableActionCam",
			"EnableExtraDetail", "EnablePostEffects", "DisableTouchZoomRotate", "PersistantCorpses", "EnableHighPoly" };
		Assert.Equal("false,false,false,false,true,false,false,true,false,true,true", string.Join(",", keys.Select(k => PlayerPrefs.GetString(k))));
		Assert.Equal(4, QualitySettings.GetQualityLevel());
	}

	// What an earlier save left: a slider comes back only with its text key (a value alone gives
	// way to the default, written back), high poly is off only for "false" while the other boxes need
	// "true", and a mode other than "Faction" shows Unit Per Move.
	[Fact]
	public void StoredKeysComeBackByTheirRules() {
		PlayerPrefs.SetFloat("DifficultyValue", 0.75f);
		PlayerPrefs.SetString("DifficultyText", "Hard");
		PlayerPrefs.SetFloat("GraphicsValue", 1f);
		PlayerPrefs.SetString("EnableHighPoly", "yes");
		PlayerPrefs.SetString("EnableFog", "yes");
		PlayerPrefs.SetString("DynamicCam", "false");
		PlayerPrefs.SetString("ShowCamControls", "true");
		PlayerPrefs.SetString("ActivationMode", "Unit");
		BuildOptions();
		Open();
		FrameDriver.Step();
		Assert.Equal((0.75f, "Hard"), (opts.gameplaySlider.value, opts.gameplayLbl.text));
		Assert.Equal((0.5f, "Balanced"), (opts.graphicsSlider.value, opts.graphicsLbl.text));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("GraphicsValue"));
		Assert.Equal("00010001011", Boxes());
		Assert.Equal("Unit Per Move", opts.gameModeList.value);
	}

	// The low-RAM rule: ticking Low RAM clears the heavy options and ticking high poly clears Low RAM;
	// Save sets quality 0 with Low RAM, 4 with high poly, 1 with neither; DisableOptionsOnLowRAM hides
	// its options once LowRAMMode is "true".
	[Fact]
	public void LowRamModeClearsHeavyOptionsAndSetsQuality() {
		BuildOptions();
		DisableOptionsOnLowRAM d = Add<DisableOptionsOnLowRAM>("LowRAMOptions");
		d.option1 = Obj("Opt1");
		d.option2 = Obj("Opt2");
		d.option3 = Obj("Opt3");
		Open();
		FrameDriver.Step();
		d.DisableAllLowRAMOptions();
		Assert.True(d.option1.activeSelf && d.option2.activeSelf && d.option3.activeSelf);

		opts.lowRAMModeCheckbox.value = true;
		Assert.Equal("00101000010", Boxes());
		Click(save);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		d.DisableAllLowRAMOptions();
		Assert.False(d.option1.activeSelf || d.option2.activeSelf || d.option3.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("LowRAMMode"));

		opts.highPolyModelsCheckbox.value = true;
		Assert.False(opts.lowRAMModeCheckbox.value);
		Click(save);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		opts.highPolyModelsCheckbox.value = false;
		Click(save);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal("false", PlayerPrefs.GetString("LowRAMMode"));
	}

	// The controls' own scripts: the label scripts name the slider steps (the difficulty one also
	// copies its slider into the others), the popups set the resolution (keeping windowed mode) and
	// the quality level, and the tab buttons show one panel each.
	[Fact]
	public void SliderLabelsPopupsAndTabs() {
		BuildOptions();
		UISlider campaign = Add<UISlider>("CampaignDifficulty");
		DifficultyLabel both = Label(Add<UISlider>("Difficulty"), Add<UILabel>("DifficultyLbl"), l => { }, campaign);
		OptionToggle tab = Add<OptionToggle>("GraphicsTab");
		tab.thisTab = "graphics";
		tab.audioTab = Add<UIToggle>("AudioTab");
		tab.graphicsTab = Add<UIToggle>("GfxTab");
		tab.gameplayTab = Add<UIToggle>("PlayTab");
		tab.audioSettings = Obj("Audio");
		tab.graphicsSettings = Obj("Graphics");
		tab.gameplaySettings = Obj("Gameplay");
		tab.graphicsSettings.SetActive(false);
		OptionsButtons button = Add<OptionsButtons>("Other");
		button.thisObj = "skills";
		button.graphicsObj = tab.graphicsSettings;
		button.audioObj = tab.audioSettings;
		button.gameplayObj = tab.gameplaySettings;
		Screen.fullScreen = false;
		Open();
		FrameDriver.Step();

		both.diffSlider[0].value = 0.25f;
		Assert.Equal((0.25f, "Easy", "Easy"), (campaign.value, both.diffLabel[0].text, both.diffLabel[1].text));
		opts.zoomSlider.value = 0f;
		opts.saveSlider.value = 0.75f;
		opts.graphicsSlider.value = 1f;
		Assert.Equal("Very Slow,Every 2nd Turn,Max Graphics", opts.zoomLbl.text + "," + opts.saveLbl.text + "," + opts.graphicsLbl.text);

		opts.screenResPopUp.value = "1366x768";
		Assert.Equal((1366, 768, false), (Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreen));
		opts.qualityPopUp.value = "Low";
		Assert.Equal(1, QualitySettings.GetQualityLevel());

		tab.selectTab();
		Assert.Equal((true, false, false), (tab.graphicsTab.value, tab.audioTab.value, tab.gameplayTab.value));
		Assert.Equal((true, false, false), (tab.graphicsSettings.activeSelf, tab.audioSettings.activeSelf, tab.gameplaySettings.activeSelf));
		button.OnButtonPress();
		Assert.Equal((false, false, true), (tab.graphicsSettings.activeSelf, tab.audioSettings.activeSelf, tab.gameplaySettings.activeSelf));
	}

	// J14: the screen shows what an earlier save left; Reset puts every control back to its defaults
	// (for this machine) without writing the keys; Save then stores them, quality 1 as Reset leaves
	// high poly off.
	[Fact]
	public void ResetPutsControlsBackToDefaults() {
		PlayerPrefs.SetFloat("DifficultyValue", 1f);
		PlayerPrefs.SetString("DifficultyText", "Extreme");
		PlayerPrefs.SetFloat("MusicValue", 0.2f);
		PlayerPrefs.SetString("MusicText", "20%");
		PlayerPrefs.SetString("ActivationMode", "Unit");
		PlayerPrefs.SetString("EnableFog", "false");
		PlayerPrefs.SetString("ShowCamControls", "true");
		PlayerPrefs.SetString("EnableActionCam", "true");
		BuildOptions();
		Open();
		FrameDriver.Step();
		Assert.Equal("0.5,0.5,0.5,0.2,0.5,1,0.5,1|Balanced,Normal,Normal,20%,50%,Extreme,Every 3rd Turn", Sliders());
		Assert.Equal("00011101011", Boxes());
		Click(reset);
		Assert.Equal(DefaultSliders, Sliders());
		Assert.Equal("11001001010", Boxes());
		Assert.Equal("Faction Per Move", opts.gameModeList.value);
		Assert.Equal("Extreme", PlayerPrefs.GetString("DifficultyText"));
		Click(save);
		Assert.Equal(("Normal", "50%", "Faction"), (PlayerPrefs.GetString("DifficultyText"), PlayerPrefs.GetString("MusicText"), PlayerPrefs.GetString("ActivationMode")));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	// J15: a battle scene after the player saved post effects on, fog off, Low RAM on, touch zoom off
	// and cam controls shown: the camera gets the desktop profile with HDR off, the fog and the heavy
	// object are hidden, the zoom slider stays, the cam controls' anchor shows and their update stays off.
	[Fact]
	public void StoredSettingsApplyInABattleScene() {
		foreach (string k in "EnablePostEffects LowRAMMode DisableTouchZoomRotate ShowCamControls".Split(' '))
			PlayerPrefs.SetString(k, "true");
		PlayerPrefs.SetString("EnableFog", "false");
		ApplyPostEffects post = Add<ApplyPostEffects>("Main Camera");
		post.mainCam = post.gameObject.AddComponent<Camera>();
		post.mainCam.allowHDR = true;
		post.postProcessProfileMobile = ScriptableObject.CreateInstance<PostProcessingProfile>();
		post.postProcessProfileDesktop = ScriptableObject.CreateInstance<PostProcessingProfile>();
		GameObject fog = Add<ToggleParticleEffect>("Fog").gameObject;
		GameObject heavy = Add<DisableOnLowRAM>("Decals").gameObject;
		GameObject zoom = Add<ToggleZoomSlider>("ZoomSlider").gameObject;
		GameObject camControls = Add<DisableCamControls>("CamControls").gameObject;
		ToggleCamControls toggle = Add<ToggleCamControls>("CamToggle");
		toggle.controlAnchor = Obj("ControlAnchor");
		Open();
		FrameDriver.Step();
		PostProcessingBehaviour pp = post.GetComponent<PostProcessingBehaviour>();
		Assert.Same(post.postProcessProfileDesktop, pp.profile);
		Assert.False(post.mainCam.allowHDR);
		Assert.False(fog.activeSelf || heavy.activeSelf || camControls.activeSelf);
		Assert.True(zoom.activeSelf && toggle.controlAnchor.activeSelf);
	}

	// First run in a battle scene (no option saved): post effects are stored "false" and not applied,
	// fog is stored "true" and shown, and the zoom slider goes.
	[Fact]
	public void UnsetSettingsTakeTheSceneDefaults() {
		ApplyPostEffects post = Add<ApplyPostEffects>("Main Camera");
		post.mainCam = post.gameObject.AddComponent<Camera>();
		post.postProcessProfileMobile = ScriptableObject.CreateInstance<PostProcessingProfile>();
		post.postProcessProfileDesktop = ScriptableObject.CreateInstance<PostProcessingProfile>();
		GameObject fog = Add<ToggleParticleEffect>("Fog").gameObject;
		GameObject zoom = Add<ToggleZoomSlider>("ZoomSlider").gameObject;
		Open();
		FrameDriver.Step();
		Assert.Null(post.GetComponent<PostProcessingBehaviour>());
		Assert.Equal(("false", "true"), (PlayerPrefs.GetString("EnablePostEffects"), PlayerPrefs.GetString("EnableFog")));
		Assert.True(fog.activeSelf);
		Assert.False(zoom.activeSelf);
	}

	// The desktop build: DisableOnStandalone hides its object and the mobile ones keep theirs; the
	// UI scalers scale and shift once (ScaleMEGUI also its slide-in tween's end, where the window
	// stops); the fonts stay (memory is ample).
	[Fact]
	public void StandaloneBuildHidesAndScales() {
		GameObject standalone = Add<DisableOnStandalone>("PCOnlyHidden").gameObject;
		GameObject mobile = Obj("MobileOnlyHidden");
		mobile.AddComponent<DisableOnAndroid>();
		mobile.AddComponent<DisableOnIOS>();
		mobile.AddComponent<DisableOnMobile>();
		ScaleForStandalone pc = Add<ScaleForStandalone>("Panel");
		pc.transform.localScale = new Vector3(2, 2, 2);
		pc.scaleValueStandalone = 0.5f;
		pc.xOffset = 10f;
		ScaleMEGUI me = Add<ScaleMEGUI>("Window");
		me.scaleValue = 2f;
		me.yOffset = -20f;
		me.posTween = me.gameObject.AddComponent<TweenPosition>();
		me.posTween.to = new Vector3(0, 100, 0);
		FontSwitcher fonts = Add<FontSwitcher>("Labels");
		fonts.uiLabelFont = new Font();
		UILabel label = Add<UILabel>("Label", fonts.gameObject);
		Open();
		FrameDriver.Step();
		Assert.False(standalone.activeSelf);
		Assert.True(mobile.activeSelf);
		Assert.Equal((Vector3.one, new Vector3(10, 0, 0)), (pc.transform.localScale, pc.transform.localPosition));
		FrameDriver.RunFor(1.5f);
		Assert.Equal((new Vector3(2, 2, 2), new Vector3(0, 80, 0)), (me.transform.localScale, me.transform.localPosition));
		Assert.Null(label.trueTypeFont);
	}

	static void Load(string scene) {
		SceneManager.LoadScene(scene);
		FrameDriver.Step();
	}

	static MusicPlayer Music() {
		GameObject go = new GameObject("Music");
		go.SetActive(false);
		MusicPlayer m = go.AddComponent<MusicPlayer>();
		m.bePersistant = true;
		m.musicSource = go.AddComponent<AudioSource>();
		m.ambientSource = go.AddComponent<AudioSource>();
		go.SetActive(true);
		return m;
	}

	// Menu music (J15): it takes the stored volumes (defaults written when unset), lives on through the
	// menu scenes (and a battle-free camp or battle), and goes in a battle scene once a battle is in
	// progress, and in Options.
	[Fact]
	public void MenuMusicKeptAcrossMenuScenesAndRemovedElsewhere() {
		PlayerPrefs.SetFloat("MusicValue", 0.3f);
		PlayerPrefs.SetString("MusicText", "30%");
		PlayerPrefs.SetInt("ActiveSlot", 2);
		Load("Main Menu");
		MusicPlayer m = Music();
		Assert.Equal((0.3f, 0.5f, "50%"), (m.musicSource.volume, m.ambientSource.volume, PlayerPrefs.GetString("SFXText")));
		foreach (string scene in new[] { "Loading Scene", "ChooseWarband", "PD-CampSite", "C1Q1" })
			Load(scene);
		Assert.True(m);
		PlayerPrefs.SetInt("Slot 2 Is Battle in Progress", 1);
		Load("selectInitialPartyLowMem2");
		Assert.True(m);
		Load("C1Q2");
		Assert.False(m);
		m = Music();
		Load("Options");
		Assert.False(m);
	}

	// Camp (J15): the settings button opens the pause menu, its sliders set the volumes (kept under the
	// option keys), a sound then plays at the stored SFX volume through the HUD's mixer group and a
	// source set to just take the volume takes it; Resume hides the menu and Menu loads the menu scene.
	[Fact]
	public void CampPauseMenuSetsVolumesForSounds() {
		SettingsButton settings = Add<SettingsButton>("Settings");
		settings.pauseMenu = Obj("PauseMenu");
		settings.pauseMenu.SetActive(false);
		CampPauseMenu camp = Add<CampPauseMenu>("PauseHandlers", settings.pauseMenu);
		camp.pauseMenu = settings.pauseMenu;
		camp.levelToLoadOnMenu = "Main Menu";
		camp.sliderVolumeSFX = Add<UISlider>("SFX", settings.pauseMenu);
		camp.sliderVolumeMusic = Add<UISlider>("Music", settings.pauseMenu);
		EventDelegate.Add(camp.sliderVolumeSFX.onChange, camp.OnSFXVolume);
		EventDelegate.Add(camp.sliderVolumeMusic.onChange, camp.OnMusicVolume);
		UINGUI hud = Add<UINGUI>("HUD");
		hud.aMixMgr = hud.gameObject.AddComponent<AudioMixerManager>();
		hud.aMixMgr.sfxGrp = new UnityEngine.Audio.AudioMixerGroup();
		GameObject popup = Obj("Popup");
		popup.SetActive(false);
		SoldavikPlaySound chime = popup.AddComponent<SoldavikPlaySound>();
		chime.aSource = popup.AddComponent<AudioSource>();
		chime.aClip = new AudioClip();
		chime.playOnStart = true;
		SoldavikPlaySound ambient = Add<SoldavikPlaySound>("Ambient", popup);
		ambient.aSource = ambient.gameObject.AddComponent<AudioSource>();
		ambient.justSetVolume = true;
		Open();
		FrameDriver.Step();

		settings.OnPlayerClick();
		Assert.True(settings.pauseMenu.activeInHierarchy);
		camp.sliderVolumeSFX.value = 0.8f;
		camp.sliderVolumeMusic.value = 0.4f;
		Assert.Equal((0.8f, 0.4f), (PlayerPrefs.GetFloat("SFXValue"), PlayerPrefs.GetFloat("MusicValue")));
		popup.SetActive(true);
		FrameDriver.Step();
		Assert.Equal((chime.aClip, 0.8f), (chime.aSource.lastOneShot, chime.aSource.lastOneShotVolume));
		Assert.Same(hud.aMixMgr.sfxGrp, chime.aSource.outputAudioMixerGroup);
		Assert.Equal(0.8f, ambient.aSource.volume);
		Assert.Null(ambient.aSource.lastOneShot);

		camp.OnResumeButton();
		Assert.False(settings.pauseMenu.activeSelf);
		camp.OnMenuButton();
		FrameDriver.Run(4);
		Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
	}
}
