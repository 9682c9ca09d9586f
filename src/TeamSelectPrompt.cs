/*
 * Opens the screen shutters at start. A coroutine then waits startDelay seconds before opening the
 * team prompt dialog, and it skips that step if no dialog is assigned.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TeamSelectPrompt : MonoBehaviour {

    public UIConfirmDialog teamPrompt;
    public UIFXShutters shutters;
    public float startDelay;

    // Use this for initialization
    void Start() {
        shutters.OpenShutters();

        StartCoroutine(StartPromptAfterDelay(startDelay));
    }

    IEnumerator StartPromptAfterDelay(float startDelay) {
        yield return new WaitForSeconds(startDelay);
        if (teamPrompt != null) {
            teamPrompt.OpenUI();
        }
    }

}
