/*
 * Toggles one character class in or out of a six-member party held on a shared TeamSelectManager.
 * Each press flips pressed and calls Selected or UnSelected. Selected writes the class into the
 * slot indexed by numSelected and raises the count. UnSelected removes the class, shifts later
 * picks down and lowers the count. Both rewrite the instruction label from the new count, so
 * tSelect and the labels must be assigned before any press.
 */
using UnityEngine;

public class ClassSelecterButton : MonoBehaviour {

    public string unitClass;
    public GameObject spotLight;
    public TeamSelectManager tSelect;
    public UILabel instructionText;
    /// <summary>
    /// pressed mirrors whether this class is in the party. Selected resets it to false when the
    /// party is already full, so the next press tries to select again instead of unselecting.
    /// </summary>
    public bool pressed;
    public UILabel classDescriptionLabel;
    [TextArea(15, 20)]
    public string classDescription;

    void Start() {

    }

    public void OnPlayerInput() {
        if (pressed) {
            pressed = false;
            UnSelected();
        }
        else {
            pressed = true;
            Selected();
        }
    }

    public void Selected() {
        // With six already chosen, the else branch rejects the pick and changes nothing on the
        // manager. For example, numSelected 2 writes unitChosen2, becomes 3, and the label asks
        // for 3 more.
        if (tSelect.numSelected < 6) {
            spotLight.SetActive(true);

            if (tSelect.numSelected == 0) {
                tSelect.unitChosen0 = unitClass;
            }
            else if (tSelect.numSelected == 1) {
                tSelect.unitChosen1 = unitClass;
            }
            else if (tSelect.numSelected == 2) {
                tSelect.unitChosen2 = unitClass;
            }
            else if (tSelect.numSelected == 3) {
                tSelect.unitChosen3 = unitClass;
            }
            else if (tSelect.numSelected == 4) {
                tSelect.unitChosen4 = unitClass;
            }
            else if (tSelect.numSelected == 5) {
                tSelect.unitChosen5 = unitClass;
            }

            tSelect.numSelected += 1;

            /* Display class description */
            classDescriptionLabel.text = classDescription;


            // The remaining count 6 - numSelected picks the message. At 0 the party is full and
            // the player is told to go on with the next arrow.
            if ((6 - tSelect.numSelected) > 0) {
                instructionText.text = tSelect.numSelected.ToString() + " character class selected. Choose " + (6 - tSelect.numSelected).ToString() + " more classes and click on the forward arrow.";
            }
            else {
                instructionText.text = tSelect.numSelected.ToString() + " characters selected. If satisfied, click the next arrow to begin your adventure.";
            }
        }
        else {
            pressed = false;
            instructionText.text = "You cannot select more than 6 characters for your party. Unselect one of your choices first to select this class.";
            classDescriptionLabel.text = " ";
        }
    }

    public void UnSelected() {
        // This class leaves its slot and the later picks move up one, so the picks fill slots 0 to
        // numSelected-1 and the next Selected call writes after them.
        if (tSelect.numSelected > 0) {
            System.Collections.Generic.List<string> chosen = new System.Collections.Generic.List<string> { tSelect.unitChosen0, tSelect.unitChosen1, tSelect.unitChosen2, tSelect.unitChosen3, tSelect.unitChosen4, tSelect.unitChosen5 };
            // Remove drops only the first matching entry. Appending null keeps the list at six
            // entries, so indexes 0 to 5 stay valid when copied back.
            chosen.Remove(unitClass);
            chosen.Add(null);
            tSelect.unitChosen0 = chosen[0]; tSelect.unitChosen1 = chosen[1]; tSelect.unitChosen2 = chosen[2];
            tSelect.unitChosen3 = chosen[3]; tSelect.unitChosen4 = chosen[4]; tSelect.unitChosen5 = chosen[5];
            spotLight.SetActive(false);
            tSelect.numSelected -= 1;
            if ((6 - tSelect.numSelected) > 0) {
                instructionText.text = tSelect.numSelected.ToString() + " character class selected. Choose " + (6 - tSelect.numSelected).ToString() + " more classes and click on the forward arrow.";
            }
            else {
                instructionText.text = tSelect.originText;
            }
        }
    }
}
