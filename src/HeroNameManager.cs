/*
 * Stores the typed name as the hero name of the unit currently selected in teamSelecter and shows
 * it on the current-name label. It then resets the input text to "CHANGE NAME".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroNameManager : MonoBehaviour {
    public UIInput nameInput;
    public UINGUIUnitSelection teamSelecter;
    public UILabel heroNameLbl;

    // Use this for initialization
    void Start() {

    }

    public void SaveHeroName() {

        teamSelecter.heroNames[teamSelecter.currentSelectedUnitIndex] = nameInput.value;
        teamSelecter.currentHeroName.text = nameInput.value;

        nameInput.value = "CHANGE NAME";
    }


}
