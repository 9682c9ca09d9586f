/*
 * Writes the party chosen in UINGUIUnitSelection into PlayerPrefs, under keys prefixed with the
 * active slot number. QuickTeamSelect stores a fixed six-unit party with hero names.
 * UpdateTeamSaveInfo branches on two flags: a full party save, a single-hero replacement, or
 * hiring a mercenary followed by a scene load. With both flags set, only the reselect branch runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TeamSaver : MonoBehaviour {

    public UINGUIUnitSelection uiUnitSelection;
    public bool isReselectHeroScreen;
    public bool isMercSelector;

    public void QuickTeamSelect() {
        // count follows the unit index, so only as many slots as selectedUnitList holds are reset
        // to "None". The fixed six are then written over indexes 0 to 5, and any reset entries
        // past index 5 keep "None".
        var count = 0;

        /*Cleanup*/
        foreach (var chosenUnitTB in uiUnitSelection.selectedUnitList) {
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + count + " Class", "None");
            count++;
        }

        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit0 Class", "Assault Marine");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit1 Class", "Command");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit2 Class", "Infiltrator");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit3 Class", "Incinerator");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit4 Class", "Vanguard");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit5 Class", "Spectre");

        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit0 Hero Name", "Ajani Reid");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit1 Hero Name", "Sephie Clarkson");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit2 Hero Name", "Becca Rogers");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit3 Hero Name", "Saydon Phong");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit4 Hero Name", "Talos Richards");
        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit5 Hero Name", "Eirhart Schram");

        PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Occupy Status", "true"); //this occupies the selected file
    }


    public void UpdateTeamSaveInfo() {
        if (isReselectHeroScreen == false && isMercSelector == false) {
            var count = 0;

            // Save Unit Classes to clear save: all six, so a smaller party leaves none of the old one
            for (count = 0; count < 6; count++) {
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + count + " Class", "None");
            }

            // Reset so that classes and hero names are written from index 0. heroNames is read
            // with the same index, so it needs at least as many entries as selectedUnitList.
            count = 0;

            // Save Unit Classes to new save
            foreach (var chosenUnitTB in uiUnitSelection.selectedUnitList) {
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + count + " Class", chosenUnitTB.unitName);
                PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + count + " Hero Name", uiUnitSelection.heroNames[count]);

                count++;
            }

            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Occupy Status", "true"); //this occupies the selected file
        }

        else if (isReselectHeroScreen == true) {
            //Save Characters
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Character to Change") + " Class", uiUnitSelection.selectedUnitList[0].unitName);
            // Both writes target the unit index stored under the slot's "Character to Change" key.
            // They replace that one party member with the first selected unit and the first hero
            // name.
            PlayerPrefs.SetString("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Unit" + PlayerPrefs.GetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Character to Change") + " Hero Name", uiUnitSelection.heroNames[0]);
        }

        else if (isMercSelector == true) {
            // Maps the hired unit to a merc id: Rogue Mage is 0, Freeblade is 1, and any other
            // name is 2.
            if (uiUnitSelection.selectedUnitList[0].unitName == "Rogue Mage") {
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Merc ID in Employ", 0);
            }
            else if (uiUnitSelection.selectedUnitList[0].unitName == "Freeblade") {
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Merc ID in Employ", 1);
            }
            else {
                PlayerPrefs.SetInt("Slot " + PlayerPrefs.GetInt("ActiveSlot") + " Merc ID in Employ", 2);
            }

            // LevelToLoad is saved before the loading scene starts. Scenes whose name contains
            // "Ritual" lead to PD-CampSite, and all others lead to Tavern.
            if (!SceneManager.GetActiveScene().name.Contains("Ritual")) {
                PlayerPrefs.SetString("LevelToLoad", "Tavern");
            }
            else {
                PlayerPrefs.SetString("LevelToLoad", "PD-CampSite");
            }

            Resources.UnloadUnusedAssets();

            SceneManager.LoadSceneAsync("Loading Scene");
        }

    }
}
