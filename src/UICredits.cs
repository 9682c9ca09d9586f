/*
 * Plays a credits crawl behind a sliding button bar. OpenUI fades the panel in and slides the bar
 * to its editor position; when the bar lands, InitUI enables the controls and starts the crawl.
 * Each credit flies in from far along z and fades up. SuppressCredit then fades it out toward
 * negative z, and NextCredit destroys it and either publishes the next credit or, after the last
 * one, clicks the first interface button. ResetUI clears the crawl state and hides the panel.
 */
using System.Collections;
using UnityEngine;

public class UICredits : UIManager
{
    public GameObject buttonBar;
    public GameObject creditsContainer;
    public GameObject entryPrefab;
    public GameObject currentEntry;

    /// <summary>
    /// Hard-coded hidden spot for the bar; the open spot is read from the scene in Awake.
    /// </summary>
    private Vector3 barPointClosed = new Vector3(0, -1050, 0);
    private Vector3 barPointOpen;
    private Vector3 creditPosStart = new Vector3(0, 0, 2000);
    private Vector3 creditPosEnd = new Vector3(0, 0, -2000);

    public UISampleData dataSource;
    private ArrayList creditsData;
    private int currentCredit = 0;
    private bool crawlComplete = false;

    void Awake()
    {
        // Runs before ResetUI in Start moves the bar, so the position placed in the editor becomes
        // the open target.
        barPointOpen = buttonBar.transform.localPosition;
    }

    void Start()
    {
        // dataSource fills this list in its own Awake, which Unity runs before Start for objects
        // present at load.
        creditsData = dataSource.creditsData;
        ResetUI();   
    }

    public void StartCrawl()
    {
        PublishCredit();
    }

    void PublishCredit()
    {
        GameObject newCredit = Instantiate(entryPrefab);
        currentEntry = newCredit;

        newCredit.transform.parent = creditsContainer.transform;
        newCredit.GetComponent<UIWidget>().alpha = 0;
        newCredit.transform.localPosition = creditPosStart;
        newCredit.transform.localScale = new Vector3(1, 1, 1);
        CreditEntry entry = creditsData[currentCredit] as CreditEntry;
        newCredit.GetComponent<UICreditsEntry>().UpdateEntry(entry.CreditTitle, entry.CreditName);

        // With nine credits, indices 0 to 7 advance the counter; showing index 8 leaves it there
        // and marks the crawl complete, so NextCredit stops after that entry.
        if (currentCredit < creditsData.Count - 1)
        {
            currentCredit++;
        }
        else
        {
            crawlComplete = true;
        }

        TweenAlpha.Begin(newCredit, 1.0f, 1.0f, 0);

        TweenPosition myTween = TweenPosition.Begin(newCredit, 5.0f, Vector3.zero);
        myTween.method = UITweener.Method.EaseOut;
        // One-shot, so each entry leads into a single SuppressCredit when its 5 s flight ends.
        EventDelegate.Add(myTween.onFinished, SuppressCredit, true);
    }

    void SuppressCredit()
    { 
        TweenAlpha newAlphaTween = TweenAlpha.Begin(currentEntry, 1, 0, 0);
        TweenPosition myTween = TweenPosition.Begin(currentEntry, 1, creditPosEnd);
        myTween.method = UITweener.Method.EaseIn;
        EventDelegate.Add(newAlphaTween.onFinished, NextCredit, true);
    }

    void NextCredit()
    {
        Destroy(currentEntry);
   
        if (crawlComplete)
        {
            // Simulates a click on the first button, so whatever that button is wired to runs once
            // the last credit has gone.
            interfaceButtons[0].GetComponent<UIButton>().SendMessage("OnClick");
        }
        else
        {
            PublishCredit();
        }
    }

    void DestroyCredit()
    {
        Destroy(currentEntry);
    }

    public void OpenUI()
    {
        NGUITools.SetActive(gameObject, true);
        TweenAlpha.Begin(gameObject, 1.0f, 1.0f);

        TweenPosition newTween = TweenPosition.Begin(buttonBar, 1.0f, barPointOpen);
        newTween.method = UITweener.Method.EaseOut;
        EventDelegate.Add(newTween.onFinished, InitUI, true);
    }

    void InitUI()
    {
        controlsEnabled = true;
        StartCrawl();
    }

    public void ResetUI()
    {
        crawlComplete = false;
        currentCredit = 0;

        // Removes any entry still on screen, so a reopened crawl starts again from index 0.
        if (currentEntry != null)
        {
            DestroyCredit();
        }

        controlsEnabled = false;
        GetComponent<UIPanel>().alpha = 0;
        buttonBar.transform.localPosition = barPointClosed;
        NGUITools.SetActive(gameObject, false);
    }

    public void CloseUI()
    {
        // Starts the current entry's exit; its NextCredit callback can still fire while the panel
        // is closing. Before the first entry (the bar still sliding in) there is none to start.
        if (currentEntry != null)
        {
            SuppressCredit();
        }
        controlsEnabled = false;
        TweenAlpha.Begin(gameObject, 0.5f, 0);

        TweenPosition newTween = TweenPosition.Begin(buttonBar, 0.5f, barPointClosed);
        newTween.method = UITweener.Method.EaseIn;
        EventDelegate.Add(newTween.onFinished, ResetUI, true);
    }
}
