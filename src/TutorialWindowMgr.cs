/*
 * About 2.5 seconds after start, opens the tutorial dialog only if the TutorialWindowShown1
 * preference is empty. It then records the preference, so later runs skip the dialog. The key has
 * no slot prefix, so it applies across all save slots.
 */
using System.Collections;
using UnityEngine;

public class TutorialWindowMgr : MonoBehaviour {

    public UIConfirmDialog tutorialDialogWindow;
    public bool checkedTutorial;

    // Use this for initialization
    void Start() {
        StartCoroutine(CheckForTutorialPrompt());
    }

    IEnumerator CheckForTutorialPrompt() {
        yield return new WaitForSeconds(2.5f);

        if (PlayerPrefs.GetString("TutorialWindowShown1") == string.Empty) {
            tutorialDialogWindow.OpenUI();
            PlayerPrefs.SetString("TutorialWindowShown1", "Shown");
        }
    }
}
