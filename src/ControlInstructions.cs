/*
 * Shows a scene's control explanation only on the first visit per save slot. Start picks the
 * temple or the tavern flag by isTavern. If that slot's flag already reads "true", it hides
 * explanationMenuObj. Otherwise it leaves the menu shown and sets the flag, so later visits skip
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlInstructions : MonoBehaviour {

    public GameObject explanationMenuObj;
    public bool isTavern;

    // Use this for initialization
    void Start() {
        if (isTavern == false) {
            if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Temple Explanation Given") == "true") {
                explanationMenuObj.SetActive(false);
            }
            else {
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Temple Explanation Given", "true");
            }
        }
        else {
            if (PlayerPrefs.GetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Tavern Explanation Given") == "true") {
                explanationMenuObj.SetActive(false);
            }
            else {
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Tavern Explanation Given", "true");
            }
        }
    }
}
