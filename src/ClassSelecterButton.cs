using UnityEngine;

public class ClassSelecterButton : MonoBehaviour {

    public string unitClass;
    public GameObject spotLight;
    public TeamSelectManager tSelect;
    public UILabel instructionText;
    public bool pressed;
    public UILabel classDescriptionLabel;
    [TextArea(15, 20)]
    public string classDescription;

    void Start() {

    }

    /// <summary>
    /// Each press alternates this button between Selected and UnSelected.
    /// </summary>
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

    /// <summary>
    /// Fills the next free slot, unitChosen0 to unitChosen5, in selection order; once six are
    /// chosen nothing is stored and a warning is shown.
    /// </summary>
    public void Selected() {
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

            // Incremented after storing, so numSelected is both the count and the index of the
            // next free slot.
            tSelect.numSelected += 1;

            /* Display class description */
            classDescriptionLabel.text = classDescription;


            // Example: after the third pick numSelected is 3, so the text asks for 3 more.
            if ((6 - tSelect.numSelected) > 0) {
                instructionText.text = tSelect.numSelected.ToString() + " character class selected. Choose " + (6 - tSelect.numSelected).ToString() + " more classes and click on the forward arrow.";
            }
            else {
                instructionText.text = tSelect.numSelected.ToString() + " characters selected. If satisfied, click the next arrow to begin your adventure.";
            }
        }
        else {
            instructionText.text = "You cannot select more than 6 characters for your party. Unselect one of your choices first to select this class.";
            classDescriptionLabel.text = " ";
        }
    }

    public void UnSelected() {
        // Only the count drops; the stored class names stay, and the next Selected call writes
        // into slot numSelected.
        if (tSelect.numSelected > 0) {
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
