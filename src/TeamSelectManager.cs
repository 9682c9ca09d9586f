/*
 * Holds the shared party-selection state: the number of picks and six class slots filled in order.
 * It also keeps the instruction label's initial text, captured in Start, which is later restored
 * from it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TeamSelectManager : MonoBehaviour {

    public int numSelected;
    public string unitChosen0;
    public string unitChosen1;
    public string unitChosen2;
    public string unitChosen3;
    public string unitChosen4;
    public string unitChosen5;
    public UILabel instructionLabel;
    public string originText { get; set; }

    void Start() {
        originText = instructionLabel.text;
    }
}
