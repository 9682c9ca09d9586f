/*
 * Hides three options and sets the LowRAMMode preference when the device reports under 1100 MB of
 * memory or low-RAM mode was already on. The preference then keeps later calls hiding the options.
 */
using UnityEngine;

public class DisableOptionsOnLowRAM : MonoBehaviour {
    public GameObject option1;
    public GameObject option2;
    public GameObject option3;

    // Use this for initialization
    void Start () {
	
	}
	
	public void DisableAllLowRAMOptions () {

        if (SystemInfo.systemMemorySize < 1100 || PlayerPrefs.GetString("LowRAMMode") == "true")
        {
            option1.SetActive(false);
            option2.SetActive(false);
            option3.SetActive(false);

			PlayerPrefs.SetString("LowRAMMode", "true");
        }
    }
} //end class
