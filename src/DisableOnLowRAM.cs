using UnityEngine;

public class DisableOnLowRAM : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // Hides this object when low RAM mode is on.
        if (PlayerPrefs.GetString("LowRAMMode") == "true")
        {
            this.gameObject.SetActive(false);
        }
    }
	
} //end class
