/*
 * Runs a temple shop where gold buys favour. Start reads the active slot's gold and perk point
 * totals from PlayerPrefs into fields and labels, and sets the sound volume from SFXValue.
 * OnBuyButton works on those fields and writes each change back to PlayerPrefs at once. On both
 * success and failure it plays the priestess animation, a random clip and a tweened message.
 */
using UnityEngine;

public class TempleVendor : MonoBehaviour {

    public Animator priestessAnimationObj;
    public UILabel favourAmtLbl;
    public UILabel playerGoldLbl;
    public int playerGold;
    public int playerFavour;
    public int costToBuyFavour;
    public int favourPerDonation;
    public UILabel explanationLbl;
    public AudioSource buySoundASource;
    public AudioClip[] transactionCompleteClip;
    public AudioClip[] notEnoughGoldClip;

    public UILabel messagelbl;
    public UIPlayTween messageTweenPlayer;

    // Use this for initialization
    void Start() {

        explanationLbl.text = "Donate " + costToBuyFavour.ToString() + " gold to the temple for " + favourPerDonation.ToString() + " favour.";

        buySoundASource.volume = PlayerPrefs.GetFloat("SFXValue");

        favourAmtLbl.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Perk Point Total").ToString();
        playerFavour = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Perk Point Total");

        playerGoldLbl.text = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total").ToString();
        playerGold = PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total");
    }

    public void OnBuyButton() {

        // Spending the exact cost is allowed. For example, with gold 100, cost 100 and 5 favour
        // per donation, gold becomes 0 and favour rises by 5.
        if (playerGold >= costToBuyFavour) {

            playerGold = playerGold - costToBuyFavour;
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Gold Total", playerGold);
            playerGoldLbl.text = playerGold.ToString();

            playerFavour = playerFavour + favourPerDonation;
            favourAmtLbl.text = playerFavour.ToString();
            PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Perk Point Total", playerFavour);

            priestessAnimationObj.SetTrigger("Selected");
            // Random.Range with int arguments excludes the upper bound, so any index from 0 to
            // Length-1 can be picked. Both clip arrays must be non-empty for the lookup to
            // succeed.
            buySoundASource.clip = transactionCompleteClip[Random.Range(0, transactionCompleteClip.Length)];
            buySoundASource.Play();

            DisplayMessage("Divine Blessing Received");
        }
        else {
            DisplayMessage("Not Enough Gold");

            priestessAnimationObj.SetTrigger("Selected");
            buySoundASource.clip = notEnoughGoldClip[Random.Range(0, notEnoughGoldClip.Length)];
            buySoundASource.Play();
        }
    }

    public void DisplayMessage(string text) {
        messagelbl.text = text;
        messageTweenPlayer.Play(true); //Forward play tween
    }
}
