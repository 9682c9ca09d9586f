/*
 * Drives a paged tutorial panel. On start it stores the label's scene-set text as page 0 and shows
 * the tutorial anchor only in the scene named "LearnerBattle". OnNext and OnPrev step the progress
 * counter by one and then call UpdateText, which picks the label text for that page from a fixed
 * chain of checks. OnClose only deactivates the window; progress and the label text are left as
 * they are. tutLbl must be assigned before Start runs, because its text is read there.
 */
using System;
using UnityEngine;

public class TutorialManager: MonoBehaviour
{
    public bool showTutorial = false;
    public GameObject tutorialAnchor;
    public GameObject tutorialWindow;
    /// <summary>
    /// Captured once in Start. UpdateText writes it back for page 0, so Start must run before any
    /// page change.
    /// </summary>
    public string origText;
    public UILabel tutLbl;
    /// <summary>
    /// Page index, starting at 0 by default. OnNext and OnPrev keep it between 0 and 15.
    /// </summary>
    public int progress { get; set; }

    void Start()
    {
        // If a page change came before this line, returning to page 0 would write back whatever
        // origText held instead of the scene text.
        origText = tutLbl.text;
        // The scene name must match exactly. Any other scene deactivates the anchor object.
        if(Application.loadedLevelName == "LearnerBattle")
        {
            tutorialAnchor.SetActive(true);
        }
        else
        {
            tutorialAnchor.SetActive(false);
        }
    }

    /// <summary>
    /// Does not reset progress, so the last page's text stays on the label.
    /// </summary>
    public void OnClose()
    {
        tutorialWindow.SetActive(false);
    }

    /// <summary>
    /// Sets the label text for the current progress value. Page 0 restores the captured original
    /// text, and pages 1 to 15 each set a fixed string. Any other value matches no branch and
    /// leaves the label unchanged. For example, progress set to 16 through the public setter keeps
    /// showing the last page drawn.
    /// </summary>
    public void UpdateText()
    {
        if(progress == 0)
        {
            // Page 0 reuses the scene-authored text rather than a literal, so editing the label in
            // the scene changes the first page.
            tutLbl.text = origText;
        }
        else if(progress == 1)
        {
            tutLbl.text = "Select a hero and the tiles they can move to will be highlighted in green. Click one of these tiles and it will show cover available in that tile. Also, any enemies within attack range from that position will be highlighted in red. Click on the tile again to perform the move.";
        }
        else if (progress == 2)
        {
            tutLbl.text = "The currently selected unit's status is shown on the bottom left of the screen. The red circle denotes its life total and the blue denotes its action point total. A unit is knocked out for the duration of the level if its life reaches 0. Action points are used for skills.";
        }
        else if (progress == 3)
        {
            tutLbl.text = "Having a unit occupy a tile next to fortifications provides a cover bonus to that unit. A tile that provides such protection is denoted by either a full or half shield symbol. Try to move your units to cover positions when they are within reach.";
        }
        else if (progress == 4)
        {
            tutLbl.text = "You may see more details information on a unit by clicking it and then clicking the ? Button on the top right of the screen for an enemy unit or in the HUD for a freindly unit.";
        }
        else if (progress == 5)
        {
            tutLbl.text = "When making an attack on a hostile unit, the odds of hitting that unit as well as details on that unit are shown in the top left of the screen.";
        }
        else if (progress == 6)
        {
            tutLbl.text = "When you have finished making your attacks, press the End Turn button on the bottom right of the screen to allow the computer to play its turn.";
        }
        else if (progress == 7)
        {
            tutLbl.text = "Your units can use action points to perform skills. Select one of your units and click on one of its skills at the bottom of the screen. A skill icon with an X on it is not available. New skills become available as your characters level up and increase their action point total.";
        }
        else if(progress==8)
        {
            tutLbl.text = "At the start of each new round, any warriors adjacent to a hostile has a chance of failing a morale test. If they do, they lose all action points and gain no extra action points this turn. They also either go berserk or panic and suffer hit % penalties. Try to keep your warriors together to reduce the chance of failing morale.";
        }
        else if(progress==9)
        {
            tutLbl.text = "At the start of your game, your warriors are fairly inexperienced and do not have sufficient action points to perform more powerful abiltiies. However, as you play the game, they will get more powerful and eventaully be able to use all of their abilities.";
        }
        else if (progress == 10)
        {
            tutLbl.text = "Be mindful of doors and other entry points to a level. Enemy patrols can emerge from these doors during the battle. Once your party defeats all enemies, the level will end and you will be rewarded with experience points and magical items that you can equip to your characters.";
        }
        else if (progress == 11)
        {
            tutLbl.text = "Keep an eye for collectables such as gold, potions or scrolls. They can only be picked up if your character ends his turn on them. Some enemies and treasure chests will drop collectables when destroyed. Scroll collectables have a powerful but random effect and can sometimes harm you.";
        }
        else if(progress==12)
        {
            tutLbl.text = "If you see a locked gate, there is likely a lever nearby to open it. Activate a lever by having a character end his or her turn next to the lever (shown in yellow on this map). The gate will open at the start of the next round.";
        }
        else if(progress==13)
        {
            tutLbl.text = "Once you have destroyed the practice dummies with your attacks and skills, open the prison gate by moving a hero onto the yellow marker tile and then kill the two Ratkin prisoners within. Careful as they will fight back.";
        }
        else if(progress==14)
        {
            tutLbl.text = "If an enemy has a red hex under it when you select one of your units, that unit may attack that enemy. Click on such an enemy to attack it.";
        }
        else if(progress==15)
        {
            tutLbl.text = "You have learned the basics of gameplay. Play Quest levels to advance the storyline. Quest levels can only be played once. Patrol levels are random encounters that can played repeatedly. Patrol levels are often more complex battles that include unique enemies and allow you to control new allies.";
        }
    }

    /// <summary>
    /// Moves forward one page and redraws. Calls at the top end are ignored, so progress never goes
    /// past 15.
    /// </summary>
    public void OnNext()
    {
        // The check comes before the increment, so at 15 neither progress nor the label changes.
        // The highest value reached this way is 14 + 1 = 15.
        if (progress < 15)
        {
            progress++;
            UpdateText();
        }
    }
    /// <summary>
    /// Moves back one page and redraws. At page 0 the call does nothing, so this method never takes
    /// progress below 0.
    /// </summary>
    public void OnPrev()
    {
        if (progress > 0)
        {
            progress--;
            UpdateText();
        }
    }
}
