/*
 * Drives the tavern screen. On start it loads the active save slot's gold and the six saved unit
 * class names into the gold label and the portraits. It also offers a message popup and a sound
 * player used by other tavern buttons. PurchaseMerc charges gold for a mercenary contract, records
 * the contract in PlayerPrefs, and moves to a selector scene, either at once or after a fade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class TavernVendor : MonoBehaviour {

	public UILabel goldAmtLbl;
	/// <summary>
	/// In-memory gold. Callers that spend it, such as CharacterSwitchButton, also update goldAmtLbl
	/// and the saved Gold Total themselves.
	/// </summary>
	public int goldAmt;

	public AudioSource audioSrc;
	public AudioClip moneyClip;

	public UISprite heroPortrait0;
	public UISprite heroPortrait1;
	public UISprite heroPortrait2;
	public UISprite heroPortrait3;
	public UISprite heroPortrait4;
	public UISprite heroPortrait5;
	public string heroName0;
	public string heroName1;
	public string heroName2;
	public string heroName3;
	public string heroName4;
	public string heroName5;
	public string mercSelectorLevelName;
	public string MercEmployedText;
	public int mercRatePerBattle;

	public UIPlayTween messageTweenPlayer;
	public UILabel messagelbl;
	public GameObject fadeOutScreen;

	// Use this for initialization
	void Start () {
		goldAmt = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString()+" Gold Total");
		goldAmtLbl.text = goldAmt.ToString();

		//Gets and updates hero icons in left panel
		heroName0 = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() +" Unit0 Class");
		heroName1 = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() +" Unit1 Class");
		heroName2 = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() +" Unit2 Class");
		heroName3 = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() +" Unit3 Class");
		heroName4 = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() +" Unit4 Class");
		heroName5 = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() +" Unit5 Class");

		// Each portrait's sprite name is the saved class string itself.
		heroPortrait0.spriteName = heroName0;
		heroPortrait1.spriteName = heroName1;
		heroPortrait2.spriteName = heroName2;
		heroPortrait3.spriteName = heroName3;
		heroPortrait4.spriteName = heroName4;
		heroPortrait5.spriteName = heroName5;
	}

	public void DisplayMessage(string text)
	{
		messagelbl.text = text; 
		messageTweenPlayer.Play(true);
	}

	public void PlaySound(AudioClip aClip)
	{
		audioSrc.clip = aClip;
		// The clip is always assigned, but Play is only called when the source is idle.
		if (!audioSrc.isPlaying) {
			audioSrc.Play ();
		}
	}

	public void PurchaseMerc(int contractLength)
	{

		// The employ flag is stored as the string "true". While it is set, no gold is taken and
		// only a message is shown, with text that depends on whether the active scene's name
		// contains "Camp".
		if (PlayerPrefs.GetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Has Merc in Employ") == "true") {
			if(!SceneManager.GetActiveScene().name.Contains("Camp"))
			{
				DisplayMessage ("Mercenary Already Employed");
			} else {
				DisplayMessage (MercEmployedText);
			}
		} else if (goldAmt >= contractLength * mercRatePerBattle) {
			// The cost is contractLength times mercRatePerBattle; for example, 5 battles at 40
			// each costs 200, and the purchase needs at least that much gold.
			goldAmt -= contractLength * mercRatePerBattle;
			goldAmtLbl.text = goldAmt.ToString ();
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Gold Total", goldAmt);
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Merc Contract Duration", contractLength); 
			PlayerPrefs.SetString ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Has Merc in Employ", "true");
			PlayerPrefs.SetInt ("Slot " + PlayerPrefs.GetInt ("ActiveSlot").ToString () + " Merc ID in Employ", 0);
			//load Merc selector

			if(!SceneManager.GetActiveScene().name.Contains("Camp"))
			{
				// The "Camp" check on the scene name also picks the selector scene: a fixed name
				// outside camp, or mercSelectorLevelName inside it.
				PlayerPrefs.SetString ("LevelToLoad", "MercSelector");
			} else {
				PlayerPrefs.SetString ("LevelToLoad", mercSelectorLevelName);
			}

			
			// Without a fade screen the load starts at once; otherwise the coroutine shows the
			// fade and waits two seconds first.
			if(fadeOutScreen == null) {
				Resources.UnloadUnusedAssets ();
				SceneManager.LoadSceneAsync ("Loading Scene");
			} else {
				StartCoroutine(WaitForFadeOutAndChangeLevel(2f));
			}
		} else {
			DisplayMessage("Insufficient Gold for Contract");
		}
	}

	IEnumerator WaitForFadeOutAndChangeLevel(float waitTime)
	{
		if (fadeOutScreen != null) {
			fadeOutScreen.SetActive (true);
		}
		yield return new WaitForSeconds (waitTime);
		Resources.UnloadUnusedAssets ();
		SceneManager.LoadSceneAsync ("Loading Scene");
	}
}
