/*
 * Commits the six picked classes to save data for the active slot and moves on. OnNextButton does
 * nothing until numSelected is exactly 6. It then writes each unitChosen string under a "Slot N
 * UnitK Class" key, marks the slot occupied, unloads unused assets and starts loading the
 * camp-site loading scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CompleteTeamSelect : MonoBehaviour {

    public TeamSelectManager tSelect;

    void Start() {

    }

    public void OnNextButton() {
        if (tSelect.numSelected == 6) {
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit0 Class", tSelect.unitChosen0);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit1 Class", tSelect.unitChosen1);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit2 Class", tSelect.unitChosen2);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit3 Class", tSelect.unitChosen3);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit4 Class", tSelect.unitChosen4);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit5 Class", tSelect.unitChosen5);
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Occupy Status", "true");

            Resources.UnloadUnusedAssets();

            SceneManager.LoadSceneAsync("loadingToCampSite");
        }
    }
}
