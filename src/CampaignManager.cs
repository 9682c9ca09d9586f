/*
 * Sets up the campaign screen at scene start from the active save slot. It locks campaign entries
 * past the number of unlocked levels and places the slider and blanks quest entries according to
 * that number. It also loads or seeds the shared difficulty setting onto every difficulty slider
 * and label.
 */
using UnityEngine;

public class CampaignManager : MonoBehaviour {

	public UISlider campaignSlider=null;
	
	public string latestCampaign=null;
	
	public UISlider[] diffSliders = new UISlider[0];
	public UILabel[] diffLabels = new UILabel[0];
	
	public int campaignLevelsAvailable = 1;
	public UILabel[] campaignLabels = new UILabel[0];
	public UIButton[] campaignButtons = new UIButton[0];
	
	
	public UILabel[] questTitles = new UILabel[0];
	public UILabel[] questText = new UILabel[0];
	
	
	// Use this for initialization
	void Start() {
	
		// The key is built from the active slot, so slot 2 reads "Slot 2 CampaignLevelsAvailable";
		// an unset key returns 0.
		campaignLevelsAvailable = PlayerPrefs.GetInt("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " CampaignLevelsAvailable");
		
		if (campaignLevelsAvailable == 0)
		// For a brand new game, set it to 1
		{
			campaignLevelsAvailable = 1;
		}
		
		// campaignButtons is indexed alongside campaignLabels, so it needs at least as many
		// entries. With 3 levels available, entries 3 and up show "x" and lose both the button and
		// its collider.
		for (int i=0; i < campaignLabels.Length; i++)
		{
			if (i >= campaignLevelsAvailable)
			{
				campaignLabels[i].text="x";
				campaignButtons[i].enabled=false;
				campaignButtons[i].GetComponent<Collider>().enabled = false;
			}
		}
		

		// The bands are checked from the lowest up. With 10 levels the test < 9 fails and < 14
		// passes, so the slider gets the second value and quests 2 to 4 are locked while indexes 0
		// and 1 stay as authored.
		if (campaignLevelsAvailable < 9)
		{
			campaignSlider.value=0.0f;
			questTitles[1].text="Mission Locked";
			questTitles[2].text="Mission Locked";
			questTitles[3].text="Mission Locked";
			questTitles[4].text="Mission Locked";
			
			questText[1].text=string.Empty;
			questText[2].text=string.Empty;
			questText[3].text=string.Empty;
			questText[4].text=string.Empty;
			
		}
		else if (campaignLevelsAvailable < 14)
		{
			campaignSlider.value=0.2589964f;
			questTitles[2].text="Mission Locked";
			questTitles[3].text="Mission Locked";
			questTitles[4].text="Mission Locked";
			
			questText[2].text=string.Empty;
			questText[3].text=string.Empty;
			questText[4].text=string.Empty;
		}
		else if (campaignLevelsAvailable < 19)
		{
			campaignSlider.value=0.5066029f;
			questTitles[3].text="Mission Locked";
			questTitles[4].text="Mission Locked";
	
			questText[3].text=string.Empty;
			questText[4].text=string.Empty;
		}
		else if (campaignLevelsAvailable < 24)
		{
			campaignSlider.value=0.7542093f;
			questTitles[4].text="Mission Locked";
			
			questText[4].text=string.Empty;
		}	
		else
		{
			campaignSlider.value=1.0f;
		}
		
		
		// An empty DifficultyText means no difficulty was saved, so Normal at 0.5 is written first
		// and then read back like a saved one.
		if (PlayerPrefs.GetString("DifficultyText")!=string.Empty)
		{
			for (int i = 0; i < diffSliders.Length; i++)
			{
				diffSliders[i].value= PlayerPrefs.GetFloat("DifficultyValue");
			}
			for (int i = 0; i < diffLabels.Length; i++)
			{
				diffLabels[i].text= PlayerPrefs.GetString("DifficultyText");
			}
		}
		else
		{
			PlayerPrefs.SetFloat("DifficultyValue", 0.50f);
			PlayerPrefs.SetString ("DifficultyText", "Normal");
			
			for (int i = 0; i < diffSliders.Length; i++)
			{
				diffSliders[i].value= PlayerPrefs.GetFloat("DifficultyValue");
			}
			for (int i = 0; i < diffLabels.Length; i++)
			{
				diffLabels[i].text= PlayerPrefs.GetString("DifficultyText");
			}
		}
	}
}
