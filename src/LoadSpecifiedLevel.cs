/*
 * Turns a click, or scene start with autoLoad, into a scene change chosen by flags. Most click
 * paths write the target into PlayerPrefs under LevelToLoad or BonusLevelToLoad and then load a
 * separate loading scene. When fadeOutScreen is set, a coroutine turns it on, waits, saves prefs,
 * unloads unused assets and then loads. OnClick checks its flags in sequence, so the bonus and
 * main-menu blocks each run on their own whenever their flag is set.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadSpecifiedLevel : MonoBehaviour
{

	/// <summary>
	/// With autoLoad on and a non-empty levelName, Start loads levelName itself rather than going
	/// through a loading scene.
	/// </summary>
	public bool autoLoad = false;
	public string levelName;
	public bool isLoadToCharSelect = false;
    public bool isLoadToWarbandReview = false;
	public UILabel warbandName;
    public bool isLoadToMainMenu = false;
    public GameObject PatrolInfoWindow;
    public GameObject fadeOutScreen;
    public bool isBetaTestForBugFix = false;
    public bool isLoadToBonus = false;
    public bool isLoadToTutorial = false;
    public Animator anim;
	public AudioSource avatarAudioSrc;
	public bool isNewGameLoad = false;
	public bool isLoadGameLoad = false;
	public bool isCreditsLoad = false;
	public bool isOptionsLoad = false;
	public AudioClip newGameAClip;
	public AudioClip loadGameAClip;
	public AudioClip creditsAClip;
	public AudioClip optionsAClip;
	/// <summary>
	/// Makes OnClick copy the difficulty slider value and label text into PlayerPrefs before any
	/// navigation.
	/// </summary>
	public bool isLoadFromCampaign=false;
	public UISlider diffSlider;
	public UILabel diffSliderLabel;
	/// <summary>
	/// Read once in Start and then zeroed. The coroutines take their wait as a parameter instead of
	/// reading this field.
	/// </summary>
	public float timeToWait=0f;
	/// <summary>
	/// Picks the PD-prefixed main-menu loading scene instead of the plain one.
	/// </summary>
	public bool isPD=false;
	/// <summary>
	/// Only read inside the bonus block, so these have no effect unless isLoadToBonus is also set.
	/// They overwrite the bonus level chosen before them.
	/// </summary>
	public bool isPDQuickBattle1 = false;
	public bool isPDQuickBattle2 = false;
	//new beta version of game
	public UIConfirmDialog confirmTutorialPlay;	
	
	void Start () 
	{

        if (anim != null)
        {
            // Starts the animator at a random point between its blend endpoints.
            anim.SetFloat("Blend", Random.Range(0f, 1f));
        }

		if (autoLoad && levelName != string.Empty)
        {
            // A zero wait loads at once. Any other value is handed to the coroutine.
            if (timeToWait == 0f) 
            {
                Resources.UnloadUnusedAssets();
                SceneManager.LoadSceneAsync(levelName);
            }
            else
            {
                StartCoroutine(WaitForSomeTimeAndLoadToLogo(timeToWait));
            }
        }

		//set timeToWait to zero here for safety. All coroutines use a local variable for the wait time.
		timeToWait=0f;
    }


	/// <summary>
	/// Saves prefs before loading levelName directly, so anything set earlier is written out before
	/// the scene changes.
	/// </summary>
	IEnumerator WaitForSomeTimeAndLoadToLogo(float waitTime)
	{	
		yield return new WaitForSeconds(waitTime);
		PlayerPrefs.Save();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadSceneAsync(levelName);
	}

	/// <summary>
	/// The new-game path. It writes LevelToLoad only after the wait, then goes through "Loading
	/// Scene" as the generic click path does.
	/// </summary>
	IEnumerator WaitForAvatarAnimationAndChangeScreen(float waitTime)
	{
        if (fadeOutScreen != null)
        {
            fadeOutScreen.SetActive(true);
        }        

        yield return new WaitForSeconds(waitTime);
        PlayerPrefs.SetString("LevelToLoad", levelName);
		PlayerPrefs.Save();
        Resources.UnloadUnusedAssets();
		SceneManager.LoadSceneAsync("Loading Scene");
	}

    /// <summary>
    /// Same fade-and-wait pattern. isPD picks which music loading scene follows.
    /// </summary>
    IEnumerator WaitForFadeOutAndChangeScreenMainMenu(float waitTime)
    {
        if (fadeOutScreen != null)
        {
            fadeOutScreen.SetActive(true);
        }

        yield return new WaitForSeconds(waitTime);
        PlayerPrefs.Save();

        if (!isPD) 
		{
            Resources.UnloadUnusedAssets();
            SceneManager.LoadSceneAsync("Loading Scene Start Music");
        }
		else
		{
            Resources.UnloadUnusedAssets();
            SceneManager.LoadSceneAsync("PD-Loading Scene Start Music");
        }
    }

    /// <summary>
    /// Loads "Loading Scene Bonus" after the wait. BonusLevelToLoad has already been written by
    /// OnClick.
    /// </summary>
    IEnumerator WaitForFadeOutAndChangeScreenBonus(float waitTime)
    {
        if (fadeOutScreen != null)
        {
            fadeOutScreen.SetActive(true);
        }

        yield return new WaitForSeconds(waitTime);
        PlayerPrefs.Save();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadSceneAsync("Loading Scene Bonus");
    }

    /// <summary>
    /// Generic delayed path. OnClick has already stored LevelToLoad before starting it.
    /// </summary>
    IEnumerator WaitForFadeOutAndChangeLevel(float waitTime)
    {
        if (fadeOutScreen != null)
        {
            fadeOutScreen.SetActive(true);
        }

        yield return new WaitForSeconds(waitTime);
        PlayerPrefs.Save();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadSceneAsync("Loading Scene");
    }
    /// <summary>
    /// OnClick is private, so this public method lets other components trigger the same logic.
    /// </summary>
    public void CallClickButton()
    {
      
        OnClick();
     }

    void OnClick()
    {
		// Each value is stored only if its widget is assigned, so a missing label leaves the old
		// DifficultyText in place.
		if(isLoadFromCampaign)
		{
			if(diffSlider!=null)
			{
				PlayerPrefs.SetFloat("DifficultyValue",diffSlider.value);
			}

			if(diffSliderLabel!=null)
			{
				PlayerPrefs.SetString("DifficultyText",diffSliderLabel.text);
			}
		}

        // Overrides any levelName set in the inspector, and later branches use the overridden
        // name.
        if (isLoadToCharSelect)
        {
            levelName = "ChooseWarband";
        }

        // Maps the displayed warband name to a party scene, and any unmatched name goes to
        // TeamSelectorFinal. isBetaTestForBugFix replaces that result even when warbandName is
        // unassigned.
        if (isLoadToWarbandReview)
        {
            if (warbandName != null)
            {
				if (warbandName.text == "Talaren's Swords")
				{
					levelName = "selectInitialPartyLowMem";
				}
				else if (warbandName.text == "The Shadow Walkers")
				{
					levelName = "selectInitialPartyLowMem1";
				}
				else if (warbandName.text == "The Black Watch")
				{
					levelName = "selectInitialPartyLowMem2";
				}
				else if (warbandName.text == "Ashara's Chosen")
				{
					levelName = "selectInitialPartyLowMem3";
				}
				else
				{
					levelName = "TeamSelectorFinal";
				}

            }

            if (isBetaTestForBugFix)
            {
                levelName = "BUGTEST2";
            }
        }

        // On a new game the tutorial question is asked only once. The first click with a dialog
        // assigned opens it and records that the player was asked, without loading anything. Later
        // clicks, or any click when no dialog is assigned, start the 3-second transition.
        if (isNewGameLoad)
        {
            

                    //new beta version of game
            if (confirmTutorialPlay != null)
            {
                if(PlayerPrefs.GetString("AskedPlayerForTutorial") != "true")
                {
                    confirmTutorialPlay.OpenUI();
                    PlayerPrefs.SetString("AskedPlayerForTutorial","true");
                }
                else
                {
                    StartCoroutine(WaitForAvatarAnimationAndChangeScreen(3f));

                }
            }
            else
            {
                StartCoroutine(WaitForAvatarAnimationAndChangeScreen(3f));

            }
        }
        //if fade screen is set, wait for fade to finish then load level, otherwise load immediately
        else if (levelName != string.Empty && !isLoadToBonus && !isLoadToMainMenu && anim == null )
        {
            PlayerPrefs.SetString("LevelToLoad", levelName);
            if (fadeOutScreen == null)
            {
                Resources.UnloadUnusedAssets();
                SceneManager.LoadSceneAsync("Loading Scene");
            }
            else
            {
                StartCoroutine(WaitForFadeOutAndChangeLevel(2f));
            }
        }

        if (isLoadToBonus)
        {
            // Reads the active slot's quest key. For slot 2 the key is "Slot 2 ActiveQuestNum",
            // and an empty value is treated as the first quest.
            string lastQuestNum = PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum");
            int bonusLevelNum = 1;

            if (lastQuestNum == string.Empty)
                lastQuestNum = "C1Q1";

            // The integer Random.Range excludes its upper bound, so C1Q1 draws 1 to 7, C1Q3 draws
            // 5 to 27, and any unlisted quest draws 20 to 51. The ranges widen as the quest
            // advances.
            if (lastQuestNum == "C1Q1")
                bonusLevelNum = Random.Range(1, 8);
            else if (lastQuestNum == "C1Q2")
                bonusLevelNum = Random.Range(1, 19);
            else if (lastQuestNum == "C1Q3")
                bonusLevelNum = Random.Range(5, 28);
            else if (lastQuestNum == "C1Q4")
                bonusLevelNum = Random.Range(10, 37);
            else if (lastQuestNum == "C1Q5")
                bonusLevelNum = Random.Range(15, 41);
            else if (lastQuestNum == "C2Q1")
                bonusLevelNum = Random.Range(20, 52);
            else
                bonusLevelNum = Random.Range(20, 52);

            // Caps the number at 52. Given the exclusive upper bounds above, the largest value
            // drawn is 51.
            bonusLevelNum = Mathf.Min(bonusLevelNum, 52);

            //if the bonus level is a training level dont allow the player to play the same one twice... retroactivly fixes a previous obvious goof.
            
            PlayerPrefs.SetString("BonusLevelToLoad", "Bonus" + bonusLevelNum.ToString());
            // During the first quest, training levels A to D replace the random pick in order,
            // once each per slot. After all four are flagged, the random "BonusN" choice stays.
            // The training keys have no space after the slot number, for example "Slot 2Training
            // Level A Played".
            if (lastQuestNum == "C1Q1")
            {
                if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level A Played") != "true")
                {
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level A Played", "true");
                    PlayerPrefs.SetString("BonusLevelToLoad", "BonusA");
                }
                else if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level B Played") != "true")
                {
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level B Played", "true");
                    PlayerPrefs.SetString("BonusLevelToLoad", "BonusB");
                }
                else if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level C Played") != "true")
                {
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level C Played", "true");
                    PlayerPrefs.SetString("BonusLevelToLoad", "BonusC");
                }
                else if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level D Played") != "true")
                {
                    PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level D Played", "true");
                    PlayerPrefs.SetString("BonusLevelToLoad", "BonusD");
                }
            }



			// Runs after the block above and overwrites BonusLevelToLoad. It serves PD training
			// levels A to C, then a random PD-Bonus1 to PD-Bonus15. It shares the same per-slot
			// training flags.
			if(isPDQuickBattle1)
			{
				if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level A Played") != "true")
				{
					PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level A Played", "true");
					PlayerPrefs.SetString("BonusLevelToLoad", "PD-BonusA");
				}
				else if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level B Played") != "true")
				{
					PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level B Played", "true");
					PlayerPrefs.SetString("BonusLevelToLoad", "PD-BonusB");
				}
				else if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level C Played") != "true")
				{
					PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + "Training Level C Played", "true");
					PlayerPrefs.SetString("BonusLevelToLoad", "PD-BonusC");
				}
				else 
				{
					PlayerPrefs.SetString("BonusLevelToLoad", "PD-Bonus" + Random.Range(1,16).ToString());
				}

			}


			// Draws PD-Bonus16 to PD-Bonus30 and overwrites any earlier choice.
			if(isPDQuickBattle2)
			{
				PlayerPrefs.SetString("BonusLevelToLoad", "PD-Bonus" + Random.Range(16,31).ToString());
			}



            //if fade screen is set, wait for fade to finish then load level, otherwise load immediately
            if (fadeOutScreen == null)
            {
                Resources.UnloadUnusedAssets();
                SceneManager.LoadSceneAsync("Loading Scene Bonus");
            }
            else
            {
                StartCoroutine(WaitForFadeOutAndChangeScreenBonus(2f));
            }

        }

        // Stores levelName as LevelToLoad, then loads the music loading scene rather than
        // levelName.
        if (isLoadToMainMenu)
        {
            PlayerPrefs.SetString("LevelToLoad", levelName);

            if (fadeOutScreen == null)
            {
				if(!isPD)
				{
					Resources.UnloadUnusedAssets();
					SceneManager.LoadSceneAsync("Loading Scene Start Music");
				}
				else
				{
					Resources.UnloadUnusedAssets();
					SceneManager.LoadSceneAsync("PD-Loading Scene Start Music");
				}

			}
            else
            {
                StartCoroutine(WaitForFadeOutAndChangeScreenMainMenu(2f));
            }

        }
    }

   
    /// <summary>
    /// Stops every legacy Animation component that FindObjectsOfType returns, which covers active
    /// objects only, and strips all of its clips.
    /// </summary>
    public void DoManualAnimationCleanup()
    {
        Animation[] animations = (Animation[])FindObjectsOfType(typeof(Animation));

        foreach (Animation anim in animations)
        {
            anim.Stop();

            // Create a list of animations and add each animation's name to the list
            List<string> animationNames = new List<string>();
            // Clip names are gathered first so that the removals happen outside the loop that
            // enumerates the component's states.
            foreach (AnimationState state in anim)
            {
                animationNames.Add(state.clip.name);
            }

            // Remove each animation in the list
            foreach (string animationName in animationNames)
            {
                if (anim.GetClip(animationName) != null)
                {
                    anim.RemoveClip(animationName);
                }
            }
        }
    }
} //end class
