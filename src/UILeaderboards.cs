/*
 * Builds a leaderboard list from score rows and shows it in a dialog that tweens between two
 * transforms. Start fills the list from sample data when there is any, then hides the panel.
 * OpenUI fades in and moves the dialog; once it lands, InitUI activates the list, drops the tween
 * and enables the controls. CloseUI fades out over 0.5 s and calls ResetUI at the end.
 */
using System.Collections;
using UnityEngine;

public class UILeaderboards : UIManager
{
    public Transform closePoint;
    public Transform openPoint;
    public GameObject dialogBox;
    public UISampleData sampleData;
    public GameObject theList;
    public GameObject entryPrefab;
    public GameObject[] entryList;

    void Start()
    {
        // Filled once, here; a panel reused without sample data (the save menu's slot window) keeps
        // its own contents.
        if (sampleData != null)
            PopulateLeaderBoard(sampleData.leaderboardsData);
        ResetUI();
    }

    /// <summary>
    /// Every item of scoreData must be a PlayerScore: the as-cast yields null otherwise, and
    /// reading its fields throws. Builds one prefab row per item in order, names each by its index,
    /// and replaces entryList with the new rows.
    /// </summary>
    public void PopulateLeaderBoard(ArrayList scoreData)
    {
        entryList = new GameObject[scoreData.Count];

        for (int i = 0; i < scoreData.Count; i++)
        {
            GameObject newEntry = Instantiate(entryPrefab);
            newEntry.transform.parent = theList.transform;
            newEntry.transform.localScale = new Vector3(1, 1, 1);
            // These positions are provisional; the UIGrid repositioning requested below lays out
            // the rows.
            newEntry.transform.localPosition = new Vector3(1, 1, 1);
            newEntry.transform.localRotation = Quaternion.identity;
            newEntry.name = "LeaderboardListing " + i.ToString();

            PlayerScore data = scoreData[i] as PlayerScore;
            newEntry.GetComponent<UILeaderBoardListing>().UpdateListing(data.playerPosition, data.playerName, data.playerMultiplier, data.playerTime, data.playerScore);
            entryList[i] = newEntry;
        }
        // An empty scoreData creates no rows and skips the highlight.
        theList.GetComponent<UIGrid>().repositionNow = true;
        // Highlights the fifth row, when there is one.
        if (entryList.Length > 4)
            entryList[4].GetComponent<UILeaderBoardListing>().HighlightEntry();
    }

    public void OpenUI()
    {
        NGUITools.SetActive(gameObject, true);
        TweenAlpha.Begin(gameObject, 1.0f, 1.0f);

        TweenTransform newTween = TweenTransform.Begin(dialogBox, 0.8f, openPoint);
        newTween.eventReceiver = gameObject;
        newTween.callWhenFinished = "InitUI";
        newTween.method = UITweener.Method.EaseOut;
    }

    void InitUI()
    {
        // The list is switched on only after the dialog has arrived.
        NGUITools.SetActive(theList,true);
        DestroyTween();
        controlsEnabled = true;
    }

    public void ResetUI()
    {
        controlsEnabled = false;
        GetComponent<UIPanel>().alpha = 0;
        NGUITools.SetActive(gameObject, false);
        dialogBox.transform.localPosition = closePoint.transform.localPosition;
        dialogBox.transform.localRotation = closePoint.transform.localRotation;
    }

    public void CloseUI()
    {
        // Runs ResetUI once when the fade ends, which disables the controls and hides the panel.
        TweenAlpha newAlphaTween = TweenAlpha.Begin(gameObject, 0.5f, 0);
        EventDelegate.Add(newAlphaTween.onFinished, ResetUI, true);
        TweenTransform newTween = TweenTransform.Begin(dialogBox, 0.5f, closePoint);
        newTween.eventReceiver = gameObject;
        newTween.callWhenFinished = "DestroyTween";
        newTween.method = UITweener.Method.EaseIn;
    }

    /// <summary>
    /// Called by name from the close tween, and from InitUI after the open.
    /// </summary>
    void DestroyTween()
    {
        TweenTransform currentTween = dialogBox.GetComponent<TweenTransform>();
        Destroy(currentTween);
    }
}
