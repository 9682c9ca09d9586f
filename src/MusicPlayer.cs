/*
 * Plays music at the saved volume, and the ambient source at the saved SFX volume, seeding both at
 * 50% on first run. A persistent instance survives scene loads and checks the active scene every
 * frame, destroying itself in listed scenes or when the active save slot has a battle in progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicPlayer : MonoBehaviour
{
	
	public AudioSource musicSource;
    public AudioSource ambientSource;
    public bool bePersistant;
	public float startDelay;
	
	void Awake()
	{		
		if (bePersistant)
		{			
			DontDestroyOnLoad(this);
		}
		
		//set default values if these have not been set
		if(PlayerPrefs.GetString("MusicText")==string.Empty)
		{
			PlayerPrefs.SetFloat("MusicValue", 0.5f);
			PlayerPrefs.SetString("MusicText","50%");
		}
		
		if(PlayerPrefs.GetString("SFXText")==string.Empty)
		{
			PlayerPrefs.SetFloat("SFXValue",0.5f);
			PlayerPrefs.SetString("SFXText","50%");	
		}
        // An ambient source is optional. The music source is always read and must be assigned.
        musicSource.volume = PlayerPrefs.GetFloat("MusicValue");

        if (ambientSource != null)
        {
            ambientSource.volume = PlayerPrefs.GetFloat("SFXValue");
        }

	}

	// Update is called once per frame
	void Update () 
	{

        // Only a persistent instance ever destroys itself. A non-persistent one ends with its
        // scene.
        if (bePersistant)
        {
			// Contains("PD-C") also matches PD-CreateNewParty, PD-ChooseSaveToLoad and
			// PD-CampSite, so the nested checks below exempt those three and the music keeps
			// playing there.
			if ( SceneManager.GetActiveScene().name == "Credits" ||
				SceneManager.GetActiveScene().name == "Options" ||  
				SceneManager.GetActiveScene().name == "PD-Credits" ||
				SceneManager.GetActiveScene().name == "PD-Options" ||
				SceneManager.GetActiveScene().name.Contains("PD-C") ||
				SceneManager.GetActiveScene().name.Contains("PD-Bon") ||
				SceneManager.GetActiveScene().name == "PD-LearnerBattleA" ||
				SceneManager.GetActiveScene().name == "PD-Shop" )
            {
				if (SceneManager.GetActiveScene().name != "PD-CreateNewParty")
				{
					if (SceneManager.GetActiveScene().name != "PD-ChooseSaveToLoad")
					{
						if (SceneManager.GetActiveScene().name != "PD-CampSite")
						{
							Destroy(this.gameObject);
						}
					}
				}
            }
			else
			{
				// Outside menu, loading and party-selection scenes, the music is removed only
				// while the active slot's battle flag is 1. For slot 3 the key is "Slot 3 Is
				// Battle in Progress".
				if (SceneManager.GetActiveScene().name != "Loading Scene" && 
					SceneManager.GetActiveScene().name != "Main Menu" && 
					SceneManager.GetActiveScene().name != "CreateNewParty" && 
					SceneManager.GetActiveScene().name != "LoadMenu" && 
					SceneManager.GetActiveScene().name != "selectInitialPartyLowMem" && 
					SceneManager.GetActiveScene().name != "SaveMenu" && 
					SceneManager.GetActiveScene().name != "ChooseWarband" && 
					SceneManager.GetActiveScene().name != "selectInitialPartyLowMem1" && 
					SceneManager.GetActiveScene().name != "selectInitialPartyLowMem2" && 
					SceneManager.GetActiveScene().name != "selectInitialPartyLowMem3" && 
					SceneManager.GetActiveScene().name != "TeamSelectorFinal" && 
					SceneManager.GetActiveScene().name != "Loading Scene Start Music" && 
					SceneManager.GetActiveScene().name != "ChooseSaveToLoad" && 
					SceneManager.GetActiveScene().name != "PD-Loading Scene" && 
					SceneManager.GetActiveScene().name != "PD-Main Menu" && 
					SceneManager.GetActiveScene().name != "PD-CreateNewParty" && 
					SceneManager.GetActiveScene().name != "PD-LoadMenu" && 
					SceneManager.GetActiveScene().name != "PD-selectInitialPartyLowMem" && 
					SceneManager.GetActiveScene().name != "PD-SaveMenu" && 
					SceneManager.GetActiveScene().name != "PD-ChooseWarband" && 
					SceneManager.GetActiveScene().name != "PD-selectInitialPartyLowMem1" && 
					SceneManager.GetActiveScene().name != "PD-selectInitialPartyLowMem2" && 
					SceneManager.GetActiveScene().name != "PD-selectInitialPartyLowMem3" && 
					SceneManager.GetActiveScene().name != "PD-TeamSelectorFinal" && 
					SceneManager.GetActiveScene().name != "PD-Loading Scene Start Music" && 
					SceneManager.GetActiveScene().name != "PD-ChooseSaveToLoad" &&
					SceneManager.GetActiveScene().name != "PD-StoryB")
				{
					//isbattle is determined by the save slot number
					if(PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot").ToString() + " Is Battle in Progress")==1)
					{
						Destroy(this.gameObject);
					}
				}
			}
        }




    } //end update

} //end class
