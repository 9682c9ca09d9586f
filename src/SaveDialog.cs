/*
 * Runs a confirmation dialog for save slots in a Unity scene. ConfirmOverwrite or ConfirmLoad
 * records the chosen slot, locks slot input, swaps in a prompt, and plays the confirm box tweens
 * forward. Each also hides the slot window, shows the details panel and fills it from that slot's
 * PlayerPrefs keys: team gold, plus class sprite, level and hero name for units 0 to 5.
 * OverwriteActiveSlot then saves or loads the recorded slot through the SaveManager, and
 * ReturnToBaseInstructions undoes the dialog state. Start must run first so the original prompt
 * can be restored.
 */
using UnityEngine;

public class SaveDialog : MonoBehaviour {

    public UILabel dialogText;
    public UIStatistics saveSlotDetailsUI;
    public UILeaderboards saveWindowUI;
    public GameObject confirmButton;
    public GameObject rejectButton;
    public TweenAlpha confirmBoxAlpha;
    public TweenPosition confirmBoxTween;
    /// <summary>
    /// Its isLoadMenu flag decides whether confirming saves or loads the active slot.
    /// </summary>
    public SaveManager sManager;


    public GameObject saveInfoBox;
    /// <summary>
    /// The u0 to u5 widgets map to unit indices 0 to 5 in the PlayerPrefs keys read by the two
    /// confirm methods.
    /// </summary>
    public UISprite u0Portrait;
    public UISprite u1Portrait;
    public UISprite u2Portrait;
    public UISprite u3Portrait;
    public UISprite u4Portrait;
    public UISprite u5Portrait;
    public UILabel u0LevelText;
    public UILabel u1LevelText;
    public UILabel u2LevelText;
    public UILabel u3LevelText;
    public UILabel u4LevelText;
    public UILabel u5LevelText;
    public UILabel u0HeroName;
    public UILabel u1HeroName;
    public UILabel u2HeroName;
    public UILabel u3HeroName;
    public UILabel u4HeroName;
    public UILabel u5HeroName;
    /// <summary>
    /// Optional: every use is null-checked, so the dialog works without it.
    /// </summary>
    public GameObject warningLabel;

    public UILabel goldTeamAmtLbl;

    [HideInInspector]
    public string startText;
    [HideInInspector]
    public int activeSlotNum;
    [HideInInspector]
    public bool lockSaveSlotInput;




    private void Start() {

        startText = dialogText.text;


    }


    /// <summary>
    /// Shows the overwrite prompt for slotNum and previews that slot's contents so the player sees
    /// what will be lost.
    /// </summary>
    public void ConfirmOverwrite(int slotNum) {

        // Only the overwrite path raises the warning; ConfirmLoad leaves it alone.
        if (warningLabel != null) {
            warningLabel.SetActive(true);
        }
        lockSaveSlotInput = true;
        activeSlotNum = slotNum;
        dialogText.text = "Are you sure you want to overwrite this existing save?  All data will be lost and CANNOT be recovered!";
        confirmBoxTween.PlayForward();
        confirmBoxAlpha.PlayForward();
        if (saveSlotDetailsUI != null) {
            saveSlotDetailsUI.OpenUI();
        }
        if (saveWindowUI != null) {
            saveWindowUI.CloseUI();
        }


        // PlayerPrefs.GetInt returns 0 for an absent key, so a slot with no saved gold shows "Team
        // Gold: 0".
        goldTeamAmtLbl.text = "Team Gold: " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Gold Total").ToString();


        // Class and hero-name keys have no space before the index, e.g. slot 2, unit 3 reads "Slot
        // 2 Unit3 Class".
        u0Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit0 Class");
        u1Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit1 Class");
        u2Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit2 Class");
        u3Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit3 Class");
        u4Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit4 Class");
        u5Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit5 Class");

        // Level keys do put a space before the index, e.g. "Slot 2 Unit 3 LevelNum", so the two
        // formats must not be merged.
        u0LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 0 LevelNum").ToString();
        u1LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 1 LevelNum").ToString();
        u2LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 2 LevelNum").ToString();
        u3LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 3 LevelNum").ToString();
        u4LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 4 LevelNum").ToString();
        u5LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 5 LevelNum").ToString();

        u0HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit0 Hero Name");
        u1HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit1 Hero Name");
        u2HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit2 Hero Name");
        u3HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit3 Hero Name");
        u4HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit4 Hero Name");
        u5HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit5 Hero Name");

    }

    /// <summary>
    /// Reverses what the confirm methods set up: hides the warning, unlocks input, restores
    /// startText, plays both tweens back and swaps the panels again.
    /// </summary>
    public void ReturnToBaseInstructions() {

        if (warningLabel != null) {
            warningLabel.SetActive(false);
        }
        lockSaveSlotInput = false;
        dialogText.text = startText;
        confirmBoxAlpha.PlayReverse();
        confirmBoxTween.PlayReverse();
        if (saveSlotDetailsUI != null) {
            saveSlotDetailsUI.CloseUI();
        }
        if (saveWindowUI != null) {
            saveWindowUI.OpenUI();
        }
    }

    /// <summary>
    /// Acts on activeSlotNum, so a confirm call must come first; this method neither plays the
    /// tweens back nor clears lockSaveSlotInput.
    /// </summary>
    public void OverwriteActiveSlot() {
        if (warningLabel != null) {
            warningLabel.SetActive(false);
        }

        if (!sManager.isLoadMenu) {
            sManager.SaveNewSlot(activeSlotNum);
        }
        else {
            sManager.LoadDataFromSave(activeSlotNum);
        }
    }


    /// <summary>
    /// Same setup and preview as ConfirmOverwrite with a load prompt and no warning label.
    /// </summary>
    public void ConfirmLoad(int slotNum) {

        lockSaveSlotInput = true;
        activeSlotNum = slotNum;
        dialogText.text = "Are you sure you want to Load this saved game?";
        confirmBoxTween.PlayForward();
        confirmBoxAlpha.PlayForward();
        if (saveSlotDetailsUI != null) {
            saveSlotDetailsUI.OpenUI();
        }
        if (saveWindowUI != null) {
            saveWindowUI.CloseUI();
        }

        goldTeamAmtLbl.text = "Team Gold: " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Gold Total").ToString();

        u0Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit0 Class");
        u1Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit1 Class");
        u2Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit2 Class");
        u3Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit3 Class");
        u4Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit4 Class");
        u5Portrait.spriteName = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit5 Class");

        u0LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 0 LevelNum").ToString();
        u1LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 1 LevelNum").ToString();
        u2LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 2 LevelNum").ToString();
        u3LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 3 LevelNum").ToString();
        u4LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 4 LevelNum").ToString();
        u5LevelText.text = "Level " + PlayerPrefs.GetInt("Slot " + slotNum.ToString() + " Unit 5 LevelNum").ToString();

        u0HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit0 Hero Name");
        u1HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit1 Hero Name");
        u2HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit2 Hero Name");
        u3HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit3 Hero Name");
        u4HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit4 Hero Name");
        u5HeroName.text = PlayerPrefs.GetString("Slot " + slotNum.ToString() + " Unit5 Hero Name");
    }

    /// <summary>
    /// Only changes the prompt text; input lock, tweens and panels stay as they were.
    /// </summary>
    public void InstructUserToLoadExistingSave() {

        dialogText.text = "Selected slot is empty. Choose a slot with a game saved in it.";
    }
}
