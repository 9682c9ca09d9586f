using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest {
	// J1: the start's main menu scene: UIController.Start opens UIMainMenu, the panel fades in, the
	// containers slide to their open positions, controls enable and the ticker plays the sample data.
	[Fact]
	public void MainMenuOpensAndTickerBroadcastsSampleData() {
		Program.BuildMainMenu();
		UIMainMenu menu = (UIMainMenu)Object.FindObjectOfType(typeof(UIMainMenu));
		Vector3 open = menu.statsContainer.transform.localPosition;

		FrameDriver.Step();
		Assert.Equal(new Vector3(2220, 758, 0), menu.statsContainer.transform.localPosition);
		Assert.False(menu.controlsEnabled);

		FrameDriver.RunFor(1.3f);
		Assert.Equal(1f, menu.GetComponent<UIPanel>().alpha);
		Assert.True(menu.controlsEnabled);
		Assert.Equal(open, menu.statsContainer.transform.localPosition);

		UILabel ticker = menu.newsTicker.tickerLabel;
		FrameDriver.RunFor(3.2f);
		Assert.Equal("STRIKE TEAM", ticker.text);
		FrameDriver.RunFor(9f);
		Assert.Equal("HYDRA", ticker.text);

		menu.MinimiseUI();
		FrameDriver.RunFor(0.6f);
		Assert.Equal(0.5f, menu.GetComponent<UIPanel>().alpha);
		Assert.False(menu.controlsEnabled);
		Assert.Equal(0f, ticker.alpha);

		menu.CloseUI();
		FrameDriver.RunFor(1.3f);
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal(new Vector3(2220, 758, 0), menu.statsContainer.transform.localPosition);
	}
}
