/*
 * Runs the main menu as a panel of ten button containers, a news ticker and a camera, moved
 * together between three layouts: open, minimised and closed. Open positions come from the scene
 * in Awake; closed and minimised positions are hard-coded. OpenUI fades the panel in over 1.2 s
 * while the containers slide in over 0.8 s and the camera dollies back; InitUI, fired at the end
 * of the fade, enables the controls and starts the ticker. CloseUI reverses this and hides the
 * panel through ResetUI. MinimiseUI half-fades the panel and moves each container to its minimised
 * spot without hiding anything.
 */
using UnityEngine;

public class UIMainMenu : UIManager
{
    public UIController interfaceControl;
    public UINewsTicker newsTicker;
    public UISampleData sampleData;
    public GameObject tickerContainer;
    public GameObject statsContainer;
    public GameObject optionsContainer;
    public GameObject storeContainer;
    public GameObject playContainer;
    public GameObject upgradesContainer;
    public GameObject missionsContainer;
    public GameObject creditsContainer;
    public GameObject cheevosContainer;
    public GameObject leaderboardsContainer;
    public GameObject interfaceCamera;
   
    /// <summary>
    /// Each closed spot sits farther from the centre than its minimised spot, mostly along one
    /// axis: the store is at x 2290 when closed and at 1730 when minimised.
    /// </summary>
    private Vector3 posClosedNews = new Vector3(0, 950, 1000);
    private Vector3 posMinNews = new Vector3(0, 890, 300);
    private Vector3 posOpenNews;
    private Vector3 posClosedUpgrades = new Vector3(0, -1040, -1000);
    private Vector3 posMinUpgrades = new Vector3(0, -750, 0);
    private Vector3 posOpenUpgrades;
    private Vector3 posClosedStore = new Vector3(2290, -430, 0);
    private Vector3 posMinStore = new Vector3(1730, -430, 0);
    private Vector3 posOpenStore;
    private Vector3 posClosedCredits = new Vector3(-2290, -430, 0);
    private Vector3 posMinCredits = new Vector3(-1730, -430, 0);
    private Vector3 posOpenCredits;
    private Vector3 posClosedMissions = new Vector3(-2500, -608, 0);
    private Vector3 posMinMissions = new Vector3(-1500, -660, 0);
    private Vector3 posOpenMissions;
    /// <summary>
    /// A two-argument Vector3 constructor, as here and for the cheevos, stats and options closed
    /// spots, leaves z at 0.
    /// </summary>
    private Vector3 posClosedPlay = new Vector3(2500, -608);
    private Vector3 posMinPlay = new Vector3(1500, -660, 0);
    private Vector3 posOpenPlay;
    private Vector3 posClosedBoards = new Vector3(-2220, 758, 0);
    private Vector3 posMinBoards = new Vector3(-1530, 764, 0);
    private Vector3 posOpenBoards;
    private Vector3 posClosedCheevos = new Vector3(-2290, 670);
    private Vector3 posMinCheevos = new Vector3(-1730, 670, 0);
    private Vector3 posOpenCheevos;
    private Vector3 posClosedStats = new Vector3(2220, 758);
    private Vector3 posMinStats = new Vector3(1530, 758, 0);
    private Vector3 posOpenStats;
    private Vector3 posClosedOptions = new Vector3(2290, 670);
    private Vector3 posMinOptions = new Vector3(1730, 670, 0);
    private Vector3 posOpenOptions;
    
    /// <summary>
    /// Opening and minimising both move the camera to z -1837, and only closing uses -1500, so
    /// minimising from a fully open menu leaves the camera where it is.
    /// </summary>
    private Vector3 posOpenCam = new Vector3(0, 0, -1837);
    private Vector3 posClosedCam = new Vector3(0, 0, -1500);
    private Vector3 posMinCam = new Vector3(0, 0, -1837);

    void Awake()
    {
        // Awake runs before ResetUI in Start moves the containers, so these capture the layout
        // placed in the editor as the open layout.
        posOpenNews = tickerContainer.transform.localPosition;
        posOpenBoards = leaderboardsContainer.transform.localPosition;
        posOpenStats = statsContainer.transform.localPosition;
        posOpenOptions = optionsContainer.transform.localPosition;
        posOpenStore = storeContainer.transform.localPosition;
        posOpenPlay = playContainer.transform.localPosition;
        posOpenUpgrades = upgradesContainer.transform.localPosition;
        posOpenMissions = missionsContainer.transform.localPosition;
        posOpenCredits = creditsContainer.transform.localPosition;
        posOpenCheevos = cheevosContainer.transform.localPosition;  
    }

	// Use this for initialization
	void Start ()
    {
        // sampleData builds its lists in its own Awake, which Unity runs before Start for objects
        // present at load, so the ticker data exists here.
        InitSampleData();
        ResetUI();
	}

    /// <summary>
    /// Snaps the camera and every container to the closed layout without tweening, then hides the
    /// panel and turns the controls off; it is also the end of the close fade in CloseUI.
    /// </summary>
    public void ResetUI()
    {
        interfaceCamera.transform.localPosition = posClosedCam;
        tickerContainer.transform.localPosition = posClosedNews;
        statsContainer.transform.localPosition = posClosedStats;
        optionsContainer.transform.localPosition = posClosedOptions;
        storeContainer.transform.localPosition = posClosedStore;
        playContainer.transform.localPosition = posClosedPlay;
        upgradesContainer.transform.localPosition = posClosedUpgrades;
        missionsContainer.transform.localPosition = posClosedMissions;
        creditsContainer.transform.localPosition = posClosedCredits;
        cheevosContainer.transform.localPosition = posClosedCheevos;
        leaderboardsContainer.transform.localPosition = posClosedBoards;

        GetComponent<UIPanel>().alpha = 0;
        controlsEnabled = false;
        NGUITools.SetActive(gameObject, false);
    }

    public void OpenUI()
    {
        // The containers arrive 0.4 s before the panel finishes fading, and the controls stay off
        // until the fade ends.
        float animDurPanel = 1.2f;
        float animDurButtons = 0.8f;

        // ResetUI left the panel inactive, so it must be switched on before the tweens can be
        // seen.
        NGUITools.SetActive(gameObject, true);

        TweenAlpha openAlpha = TweenAlpha.Begin(gameObject, animDurPanel, 1.0f);
        // InitUI is reached by name from the end of the fade, not from any container tween.
        openAlpha.eventReceiver = gameObject;
        openAlpha.callWhenFinished = "InitUI";
        TweenPosition tweenCamera = TweenPosition.Begin(interfaceCamera,  animDurPanel, posOpenCam);
        tweenCamera.method = UITweener.Method.EaseInOut;

        TweenPosition tweenNews = TweenPosition.Begin(tickerContainer, animDurButtons, posOpenNews);
        tweenNews.method = UITweener.Method.EaseOut;
        TweenPosition tweenUpgrades = TweenPosition.Begin(upgradesContainer, animDurButtons, posOpenUpgrades);
        tweenUpgrades.method = UITweener.Method.EaseOut;
        TweenPosition tweenPlay = TweenPosition.Begin(playContainer, animDurButtons, posOpenPlay);
        tweenPlay.method = UITweener.Method.EaseOut;
        TweenPosition tweenMissions = TweenPosition.Begin(missionsContainer, animDurButtons, posOpenMissions);
        tweenMissions.method = UITweener.Method.EaseOut;
        TweenPosition tweenCredits = TweenPosition.Begin(creditsContainer, animDurButtons, posOpenCredits);
        tweenCredits.method = UITweener.Method.EaseOut;
        TweenPosition tweenStore = TweenPosition.Begin(storeContainer, animDurButtons, posOpenStore);
        tweenStore.method = UITweener.Method.EaseOut;
        TweenPosition tweenStats = TweenPosition.Begin(statsContainer, animDurButtons, posOpenStats);
        tweenStats.method = UITweener.Method.EaseOut;
        TweenPosition tweenOptions = TweenPosition.Begin(optionsContainer, animDurButtons, posOpenOptions);
        tweenOptions.method = UITweener.Method.EaseOut;
        TweenPosition tweenBoards = TweenPosition.Begin(leaderboardsContainer, animDurButtons, posOpenBoards);
        tweenBoards.method = UITweener.Method.EaseOut;
        TweenPosition tweenCheevos = TweenPosition.Begin(cheevosContainer, animDurButtons, posOpenCheevos);
        tweenCheevos.method = UITweener.Method.EaseOut;
    }

    /// <summary>
    /// Enabling the controls switches on every listed button and collider through UIManager; only
    /// after that does the ticker start.
    /// </summary>
    public void InitUI()
    {
        controlsEnabled = true;
        StartTicker();
    }

    public void CloseUI()
    {
        // The ticker stops at once, before any animation; only InitUI starts it again.
        newsTicker.StopBroadcast();
        controlsEnabled = false;
        float animDurPanel = 1.2f;
        float animDurButtons = 0.8f;

        TweenAlpha closeAlpha = TweenAlpha.Begin(gameObject, animDurPanel, 0);
        // One-shot, so ResetUI runs a single time, after the 1.2 s fade, by which point the 0.8 s
        // container tweens have finished.
        EventDelegate.Add(closeAlpha.onFinished, ResetUI, true);
        TweenPosition tweenCamera = TweenPosition.Begin(interfaceCamera, animDurPanel, posClosedCam);
        tweenCamera.method = UITweener.Method.EaseInOut;

        // The containers leave with EaseIn, mirroring the EaseOut they use when arriving.
        TweenPosition tweenNews = TweenPosition.Begin(tickerContainer, animDurButtons, posClosedNews);
        tweenNews.method = UITweener.Method.EaseIn;
        TweenPosition tweenUpgrades = TweenPosition.Begin(upgradesContainer, animDurButtons, posClosedUpgrades);
        tweenUpgrades.method = UITweener.Method.EaseIn;
        TweenPosition tweenPlay = TweenPosition.Begin(playContainer, animDurButtons, posClosedPlay);
        tweenPlay.method = UITweener.Method.EaseIn;
        TweenPosition tweenMissions = TweenPosition.Begin(missionsContainer, animDurButtons, posClosedMissions);
        tweenMissions.method = UITweener.Method.EaseIn;
        TweenPosition tweenCredits = TweenPosition.Begin(creditsContainer, animDurButtons, posClosedCredits);
        tweenCredits.method = UITweener.Method.EaseIn;
        TweenPosition tweenStore = TweenPosition.Begin(storeContainer, animDurButtons, posClosedStore);
        tweenStore.method = UITweener.Method.EaseIn;
        TweenPosition tweenStats = TweenPosition.Begin(statsContainer, animDurButtons, posClosedStats);
        tweenStats.method = UITweener.Method.EaseIn;
        TweenPosition tweenOptions = TweenPosition.Begin(optionsContainer, animDurButtons, posClosedOptions);
        tweenOptions.method = UITweener.Method.EaseIn;
        TweenPosition tweenBoards = TweenPosition.Begin(leaderboardsContainer, animDurButtons, posClosedBoards);
        tweenBoards.method = UITweener.Method.EaseIn;
        TweenPosition tweenCheevos = TweenPosition.Begin(cheevosContainer, animDurButtons, posClosedCheevos);
        tweenCheevos.method = UITweener.Method.EaseIn;
    }

    /// <summary>
    /// Leaves the panel active at half alpha, with the controls off and the ticker stopped. Nothing
    /// here hides the panel or schedules a callback; a later OpenUI tweens everything back and
    /// re-enables the controls through InitUI.
    /// </summary>
    public void MinimiseUI()
    {
        newsTicker.StopBroadcast();
        controlsEnabled = false;
        // Faster than opening or closing: 0.5 s for the panel and camera and 0.2 s for the
        // containers, with the camera moving linearly.
        float animDurPanel = 0.5f;
        float animDurButtons = 0.2f;

        TweenAlpha.Begin(gameObject, animDurPanel, 0.5f);        
        TweenPosition tweenCamera = TweenPosition.Begin(interfaceCamera, animDurPanel, posMinCam);
        tweenCamera.method = UITweener.Method.Linear;

        TweenPosition tweenNews = TweenPosition.Begin(tickerContainer, animDurButtons, posMinNews);
        tweenNews.method = UITweener.Method.EaseOut;
        TweenPosition tweenUpgrades = TweenPosition.Begin(upgradesContainer, animDurButtons, posMinUpgrades);
        tweenUpgrades.method = UITweener.Method.EaseOut;
        TweenPosition tweenPlay = TweenPosition.Begin(playContainer, animDurButtons, posMinPlay);
        tweenPlay.method = UITweener.Method.EaseOut;
        TweenPosition tweenMissions = TweenPosition.Begin(missionsContainer, animDurButtons, posMinMissions);
        tweenMissions.method = UITweener.Method.EaseOut;
        TweenPosition tweenCredits = TweenPosition.Begin(creditsContainer, animDurButtons, posMinCredits);
        tweenCredits.method = UITweener.Method.EaseOut;
        TweenPosition tweenStore = TweenPosition.Begin(storeContainer, animDurButtons, posMinStore);
        tweenStore.method = UITweener.Method.EaseOut;
        TweenPosition tweenStats = TweenPosition.Begin(statsContainer, animDurButtons, posMinStats);
        tweenStats.method = UITweener.Method.EaseOut;
        TweenPosition tweenOptions = TweenPosition.Begin(optionsContainer, animDurButtons, posMinOptions);
        tweenOptions.method = UITweener.Method.EaseOut;
        TweenPosition tweenBoards = TweenPosition.Begin(leaderboardsContainer, animDurButtons, posMinBoards);
        tweenBoards.method = UITweener.Method.EaseOut;
        TweenPosition tweenCheevos = TweenPosition.Begin(cheevosContainer, animDurButtons, posMinCheevos);
        tweenCheevos.method = UITweener.Method.EaseOut;
    }

    /// <summary>
    /// Adds each ticker entry to the ticker in list order, converted with ToString.
    /// </summary>
    void InitSampleData()
    {
        for (int i = 0; i < sampleData.tickerData.Count; i++)
        {
            newsTicker.AddMessage(sampleData.tickerData[i].ToString());
        }
    }

    /// <summary>
    /// Starts the ticker broadcast; InitUI calls it once the opening fade ends.
    /// </summary>
    public void StartTicker()
    {
        newsTicker.StartBroadcast();
    }
}
