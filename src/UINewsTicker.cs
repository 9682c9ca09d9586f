/*
 * Shows queued text messages one at a time in a sliding label. StartBroadcast puts the label back
 * at its starting position and arms a timer. Once Update sees waitTime elapse, BroadcastMessage
 * shows the next message and tweens it in to posPause. PerishMessage then tweens it out to posEnd,
 * and NextBroadcast starts the cycle again. Messages are taken in order and wrap back to the first
 * after the last.
 */
using UnityEngine;
using System.Collections;

public class UINewsTicker : MonoBehaviour {
	
	public UILabel tickerLabel;
	public UIPanel tickerPanel;
	
	private Vector3 posEnd = new Vector3(-1270.0f, -0.0f, 0.0f);
	private Vector3 posStart;
	private Vector3 posPause = new Vector3(0.0f, 0.0f, 0.0f);
	
	public float timer;
	private bool timerActive;
	
	/// <summary>
	/// Starts at -1 so that the first broadcast advances to index 0.
	/// </summary>
	private int currentMessage = -1;
	
	public ArrayList tickerData;
	public bool loopMessages = true;
	public float waitTime;
	public float pauseTime = 2.0f;
	
	void Awake() {
		tickerData = new ArrayList();
		// Awake captures the label's position before any tween moves it, and ResetTicker returns
		// the label to this position each cycle.
		posStart = tickerLabel.transform.localPosition;
	}
	
	void Update() {
		if (timerActive) {
			timer += Time.deltaTime;
			if (timer >= waitTime) {
				timer = 0.0f;
				timerActive = false;
				BroadcastMessage();
			}
		}
	}
	
	void SyncLabelWidth() {
		tickerLabel.width = (int)tickerPanel.width;
	}
	
	void ResetTicker() {
		tickerLabel.gameObject.transform.localPosition = posStart;
	}
	
	void BroadcastMessage() {
		//Cycle to the next message
		if (currentMessage < tickerData.Count -1) {
			currentMessage += 1;
		} else {
			currentMessage = 0;
		}
		
		SyncLabelWidth();
		tickerLabel.text = (string)tickerData[currentMessage];
        TweenPosition twPosition = TweenPosition.Begin(tickerLabel.gameObject, 0.5f, posPause);
		twPosition.method = UITweener.Method.EaseOut;
		// The slide-in also waits waitTime, after the timer has already waited waitTime, so each
		// message appears about two waitTimes after StartBroadcast.
		twPosition.delay = waitTime;
		twPosition.eventReceiver = this.gameObject;
		// The one-shot flag removes PerishMessage after it fires, so handlers don't pile up on the
		// reused tween component.
		EventDelegate.Add(twPosition.onFinished, PerishMessage, true);		
	}
	
	void PerishMessage() {
        TweenPosition twPosition = TweenPosition.Begin(tickerLabel.gameObject, 0.5f, posEnd);
		twPosition.method = UITweener.Method.EaseIn;
		twPosition.delay = pauseTime;
		EventDelegate.Add(twPosition.onFinished, NextBroadcast, true);
	}
	
	public void AddMessage(string _message) {
		tickerData.Add(_message);
	}
	
	void NextBroadcast() {
		StartBroadcast();
	}
	
	public void StartBroadcast() {
		ResetTicker();
		timerActive = true;
		tickerLabel.alpha = 1.0f;
	}
	
	public void StopBroadcast() {
		ResetTicker();
		timerActive = false;
		tickerLabel.alpha = 0.0f;
		// Removes the label's tween so that a pending slide and its finish callback no longer
		// drive the cycle.
		Destroy(tickerLabel.gameObject.GetComponent<TweenPosition>());
	}
}
