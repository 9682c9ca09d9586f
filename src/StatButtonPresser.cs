/*
 * On start, calls the switch button handler of the linked unit info panel once, if one is
 * assigned.
 */
using UnityEngine;

public class StatButtonPresser : MonoBehaviour {

    public UINGUIUnitSelectInfo uSelect;

    // Use this for initialization
    void Start() {
        if (uSelect != null) {
            uSelect.OnSwitchButton();
        }
    }

}
