/*
 * Shows this warband's name and story on the shared labels when clicked. The warband with
 * warbandNum 0 also fills them at start as the default.
 */
using UnityEngine;

public class WarbandStoryUpdater : MonoBehaviour {

    public int warbandNum;
    [TextArea]
    public string story;
    public string name;


    public UILabel warbandName;
    public UILabel storyLbl;

    // Use this for initialization
    void Start() {
        if (warbandNum == 0) {
            warbandName.text = name;
            storyLbl.text = story;
        }
    }

    void OnClick() {
        warbandName.text = name;
        storyLbl.text = story;
    }
}
