using UnityEngine;
using Xunit;

public class HangarTests : SceneTest {
	// J34: the slide-in dialogs. Start hides each at its close point; OpenUI fades it in and slides
	// the box to the open point, and when the box arrives the buttons and colliders come on.
	// CloseUI fades it out and slides it back, then resets and hides it (the confirm dialog,
	// bonusSpeedOpen 0.2: 0.3 s in, 0.7 s out).
	[Fact]
	public void SlideInDialogsOpenAndClose() {
		UIConfirmDialog confirm = Panel<UIConfirmDialog>("mainDialog");
		confirm.bonusSpeedOpen = 0.2f;
		UIMissions missions = Panel<UIMissions>("dialogBox");
		missions.appearSpeed = 0.3f;
		UILeaderboards boards = Panel<UILeaderboards>("dialogBox");
		boards.theList = Obj("List", boards.gameObject);
		boards.theList.SetActive(false);
		UIManager[] others = { missions, boards, Panel<UIAchievements>("dialogBox"), Panel<UIOptions>("dialogBox") };
		Open();
		FrameDriver.Step();
		Shows(confirm, false, 0f, false, "closePoint");
		foreach (UIManager p in others) Shows(p, false, 0f, false, "closePoint");

		confirm.OpenUI();
		FrameDriver.RunFor(0.25f);
		Assert.False(confirm.controlsEnabled);
		FrameDriver.RunFor(0.1f);
		Shows(confirm, true, 1f, true, "openPoint");
		confirm.CloseUI();
		FrameDriver.RunFor(0.6f);
		Assert.True(confirm.gameObject.activeSelf);
		FrameDriver.RunFor(0.15f);
		Shows(confirm, false, 0f, false, "closePoint");

		foreach (UIManager p in others) Call(p, "OpenUI");
		FrameDriver.RunFor(0.55f);
		Assert.True(missions.controlsEnabled);
		Assert.False(boards.controlsEnabled);
		FrameDriver.RunFor(0.5f);
		foreach (UIManager p in others) Shows(p, true, 1f, true, "openPoint");
		Assert.True(boards.theList.activeSelf);
		foreach (UIManager p in others) Call(p, "CloseUI");
		FrameDriver.RunFor(0.55f);
		foreach (UIManager p in others) Shows(p, false, 0f, false, "closePoint");
	}

	// The split-frame dialogs: when the dialog arrives the frame widens from half to full width
	// (depth kept) and the two side panels show, fade in and turn to -15 and +15 degrees, each from
	// 1 degree on the other side of the centre (makeFlat: to -1 and +1). Closing fades out, then
	// resets and hides all of it.
	[Fact]
	public void SplitFrameDialogsOpenTheirSidePanels() {
		UIUpgrades flat = Panel<UIUpgrades>("mainDialog", "listDialog", "purchaseDialog");
		flat.makeFlat = true;
		UIManager[] all = {
			Panel<UIStatistics>("mainDialog", "windowLeft", "windowRight"),
			Panel<UIStore>("mainDialog", "bundlesLeft", "bundlesRight"),
			Panel<UIUpgrades>("mainDialog", "listDialog", "purchaseDialog"), flat };
		Open();
		FrameDriver.Step();
		foreach (UIManager p in all) Closed(p);

		foreach (UIManager p in all) Call(p, "OpenUI");
		FrameDriver.RunFor(0.45f);
		Assert.False(all[0].controlsEnabled);
		FrameDriver.RunFor(0.1f);
		foreach (UIManager p in all) Assert.True(p.controlsEnabled);
		FrameDriver.RunFor(0.5f);
		foreach (UIManager p in all) {
			Shows(p, true, 1f, true, "openPoint");
			Assert.True(Get(p, "resizeFrame").transform.localScale == Vector3.one);
			float angle = p == flat ? 1f : 15f;
			Side(p, 0, true, 1f, -angle);
			Side(p, 1, true, 1f, angle);
		}

		foreach (UIManager p in all) Call(p, "CloseUI");
		FrameDriver.RunFor(0.55f);
		foreach (UIManager p in all) Closed(p);
	}

	// The kit's panels fill from their sample data: the leaderboard gets a row per PlayerScore (40)
	// in its grid with the fifth highlighted (a list of fewer has none); the statistics panel's stats box gets a row per
	// GenericStat in its table, and opening the panel counts each value up over 1 s, "time" stats
	// shown as h:mm:ss.
	[Fact]
	public void LeaderboardAndStatsBoxShowSampleData() {
		UISampleData data = Add<UISampleData>("Data");
		UILeaderboards boards = Panel<UILeaderboards>("dialogBox");
		boards.sampleData = data;
		boards.theList = Obj("List", boards.dialogBox);
		UIGrid grid = boards.theList.AddComponent<UIGrid>();
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = 40f;
		GameObject row = FrameDriver.NewPrefab("Listing");
		UILeaderBoardListing listing = row.AddComponent<UILeaderBoardListing>();
		listing.positionLabel = Label("Position", row);
		listing.nameLabel = Label("Name", row);
		listing.multiplierLabel = Label("Multiplier", row);
		listing.timeLabel = Label("Time", row);
		listing.scoreLabel = Label("Score", row);
		boards.entryPrefab = row;

		UIStatsBox box = Add<UIStatsBox>("Stats");
		box.statsTable = Obj("Table", box.gameObject).AddComponent<UITable>();
		box.statsTable.columns = 1;
		GameObject stat = FrameDriver.NewPrefab("Stat");
		stat.AddComponent<UIWidget>().height = 40;
		UIStatDisplay display = stat.AddComponent<UIStatDisplay>();
		display.nameLabel = Label("Name", stat);
		display.valueLabel = Label("Value", stat).gameObject.AddComponent<UITextStepper>();
		box.statPrefab = stat;
		UIStatistics statistics = Panel<UIStatistics>("mainDialog", "windowLeft", "windowRight");
		statistics.sampleData = data;
		statistics.scoreBox = box;
		Open();
		FrameDriver.Step();
		boards.OpenUI();
		statistics.OpenUI();
		FrameDriver.RunFor(0.98f);
		Assert.Equal(40, boards.theList.transform.childCount);
		UILeaderBoardListing third = boards.entryList[3].GetComponent<UILeaderBoardListing>();
		Assert.Equal(new[] { "3", "PlayerName: 3", "30", "102", "3000" }, new[] { third.positionLabel.text, third.nameLabel.text,
			third.multiplierLabel.text, third.timeLabel.text, third.scoreLabel.text });
		Assert.Equal(-120f, third.transform.localPosition.y);
		Assert.Equal(Color.white, third.scoreLabel.color);
		Assert.Equal(Color.yellow, boards.entryList[4].GetComponent<UILeaderBoardListing>().scoreLabel.color);

		UIStatDisplay[] rows = box.statsTable.GetComponentsInChildren<UIStatDisplay>();
		Assert.Equal(new[] { "BEST SCORE", "BEST MULTIPLIER", "LONGEST RUN", "GAMES PLAYED", "TOTAL TIME PLAYED" },
			System.Array.ConvertAll(rows, r => r.nameLabel.text));
		Assert.Equal(-160f, rows[4].transform.localPosition.y);
		Assert.Equal("36", Value(rows[3]));
		FrameDriver.RunFor(0.55f);
		Assert.Equal(new[] { "250000000", "500", "7:22:22", "72", "70:33:45" }, System.Array.ConvertAll(rows, Value));

		boards.PopulateLeaderBoard(new System.Collections.ArrayList { new PlayerScore { playerName = "Solo" } });
		Assert.Equal("Solo", Assert.Single(boards.entryList).GetComponent<UILeaderBoardListing>().nameLabel.text);
	}

	// The kit's effects: OpenShutters blocks input at once and grows both shutters to 1000 over
	// 1 s, CloseShutters frees input and shrinks them to 0. The radial underlay fills while it
	// fades, 0.25 filled and 0.75 opaque at 5 of 20 s, and starts again after 20 s.
	[Fact]
	public void ShuttersAndRadialUnderlay() {
		UIFXShutters shutters = Add<UIFXShutters>("Shutters");
		shutters.topShutter = Add<UIWidget>("Top", shutters.gameObject);
		shutters.lowerShutter = Add<UIWidget>("Lower", shutters.gameObject);
		shutters.topShutter.height = shutters.lowerShutter.height = 0;
		shutters.screenCollider = shutters.gameObject.AddComponent<BoxCollider>();
		shutters.screenCollider.enabled = false;
		UITexture underlay = Add<UITexture>("Underlay");
		underlay.gameObject.AddComponent<UIFXRadialUnderlay>();
		Open();

		shutters.OpenShutters();
		Assert.True(shutters.screenCollider.enabled);
		FrameDriver.RunFor(0.5f);
		Assert.InRange(shutters.topShutter.height, 400, 600);
		FrameDriver.RunFor(0.55f);
		Assert.Equal(new[] { 1000, 1000 }, new[] { shutters.topShutter.height, shutters.lowerShutter.height });
		shutters.CloseShutters();
		Assert.False(shutters.screenCollider.enabled);
		FrameDriver.RunFor(1.05f);
		Assert.Equal(new[] { 0, 0 }, new[] { shutters.topShutter.height, shutters.lowerShutter.height });

		FrameDriver.RunFor(2.9f);
		Assert.Equal(0.25f, underlay.fillAmount, 2);
		Assert.Equal(0.75f, underlay.alpha, 2);
		FrameDriver.RunFor(15.1f);
		Assert.InRange(underlay.fillAmount, 0f, 0.01f);
	}

	// A kit panel as a scene holds it, under parent: the panel root (UIPanel and the script) with a
	// button and a collider, the dialog box (in field boxField), the close point (lowered and
	// tilted) and the open point; with sides, a resize frame in the box holding the two side panels.
	internal static T Panel<T>(GameObject parent, string boxField, params string[] sides) where T : UIManager {
		GameObject go = Child(typeof(T).Name, parent);
		go.AddComponent<UIPanel>();
		T p = go.AddComponent<T>();
		p.interfaceButtons = new[] { Child("Button", go) };
		p.interfaceButtons[0].AddComponent<UIButton>();
		p.interfaceColliders = new[] { Child("Blocker", go).AddComponent<BoxCollider>() };
		Transform close = Child("Close", go).transform;
		close.localPosition = new Vector3(0, -900, 0);
		close.localRotation = Quaternion.Euler(60, 0, 0);
		Set(p, "closePoint", close);
		Set(p, "openPoint", Child("Open", go).transform);
		Set(p, boxField, Child("Box", go));
		if (sides.Length > 0) Set(p, "resizeFrame", Child("Frame", Get(p, boxField)));
		foreach (string side in sides) Set(p, side, Child(side, Get(p, "resizeFrame")).AddComponent<UIPanel>().gameObject);
		return p;
	}

	T Panel<T>(string boxField, params string[] sides) where T : UIManager {
		return Panel<T>(root, boxField, sides);
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static void Shows(UIManager p, bool active, float alpha, bool controls, string point) {
		Assert.Equal(active, p.gameObject.activeSelf);
		Assert.Equal(alpha, p.GetComponent<UIPanel>().alpha);
		Assert.Equal(controls, p.interfaceButtons[0].GetComponent<UIButton>().isEnabled);
		Assert.Equal(controls, p.interfaceColliders[0].enabled);
		Transform box = Get(p, p.GetType().GetField("mainDialog") != null ? "mainDialog" : "dialogBox").transform;
		Transform to = (Transform)p.GetType().GetField(point).GetValue(p);
		Assert.True(box.localPosition == to.localPosition && box.localRotation == to.localRotation, p.name + " box not at " + point);
	}

	// A split-frame dialog closed: hidden at its close point, the frame at half width, the side
	// panels hidden at 1 degree on the other side of their open angle.
	static void Closed(UIManager p) {
		Shows(p, false, 0f, false, "closePoint");
		Assert.True(Get(p, "resizeFrame").transform.localScale == new Vector3(0.5f, 1, 1));
		Side(p, 0, false, 0f, 1f);
		Side(p, 1, false, 0f, -1f);
	}

	static void Side(UIManager p, int i, bool active, float alpha, float angle) {
		GameObject side = Get(p, "resizeFrame").transform.GetChild(i).gameObject;
		Assert.Equal(active, side.activeSelf);
		Assert.Equal(alpha, side.GetComponent<UIPanel>().alpha);
		Assert.True(side.transform.localRotation == Quaternion.Euler(0, angle, 0), p.name + "/" + side.name + " not at " + angle);
	}

	UILabel Label(string name, GameObject parent) {
		return Add<UILabel>(name, parent);
	}

	static string Value(UIStatDisplay row) {
		return row.valueLabel.GetComponent<UILabel>().text;
	}

	static void Set(object o, string field, object value) {
		o.GetType().GetField(field).SetValue(o, value);
	}

	static GameObject Get(object o, string field) {
		return (GameObject)o.GetType().GetField(field).GetValue(o);
	}

	static void Call(object o, string method) {
		o.GetType().GetMethod(method).Invoke(o, null);
	}
}
