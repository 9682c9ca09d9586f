/*
 * On click, asks the shared UINGUI instance to show the selected player unit's info.
 */
using UnityEngine;

public class UpdatePortraitOnClick : MonoBehaviour {

    void OnClick()
    {
        UINGUI.instance.ShowSelectedPlayerUnitInfo();
    }
}
