/*
 * Fills the camp's quest panel at scene start in one of two modes chosen by isPD. Without isPD it
 * reads the active slot's quest code and writes a matching title and story text into the two
 * labels. With isPD set it instead enables the quick battle buttons' colliders according to how
 * many campaign levels the slot has unlocked.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour {
	

	public UILabel questTitle = null;

	public UILabel questText = null;
	
	string currentQuest;
	
	public bool isPD = false;
	/// <summary>
	/// Both quick battle objects need a Collider component, because their colliders are fetched
	/// directly.
	/// </summary>
	public GameObject quickBattlePD1=null;
	public GameObject quickBattlePD2=null;
	public UILabel quickBattlePD2Text=null;
	
	// Use this for initialization
	void Start() {
		
		if (isPD == false)
		{
			// The code is kept as a string such as "C1Q3" under a key built from the active slot
			// number.
			currentQuest = PlayerPrefs.GetString("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " ActiveQuestNum");

			// Only the five codes C1Q1 to C1Q5 are matched exactly, and each one picks a fixed
			// title and paragraph.
			if (currentQuest == "C1Q1")
			{
				questTitle.text = "Week 1 - A Journey Begins...";
				questText.text = "We have enlisted with a dwarf army aiming to reclaim the ancient ruins of Angor. It is an underground city built by dwarves and elves that was a bastion against the demonic armies of old. Many dwarf kings and elven lords have tried and failed to retake it with King Adrun being the latest. He has commanded we search the area around the main gate.";
			}
			else if (currentQuest == "C1Q2")
			{
				questTitle.text = "Week 2 - Signs of Trouble";
				questText.text = "While news of Ratmen infesting these halls was of no suprise to the Dwarves, the news of your battle with the demonic spider is troubling. The idea that Demons have despoilled this once great Dwarfen city infuriates the king. He orders you to continue searching the upper halls to see what else you can find.";
			}
			else if (currentQuest == "C1Q3")
			{
				questTitle.text = "Week 3 - Into the Catacombs";
				questText.text = "News of the Goblins and their state of war with the Ratmen pleases the Dwarf king, who seems sure that he can use their mutual emnity to his benefit. However, other dwarf scouts have reported battles with undead in the upper catacombs. King Adrun has ordered us to invesitage.";
			}
			else if (currentQuest == "C1Q4")
			{
				questTitle.text = "Week 4 - An Enemy United";
				questText.text = "An expedition by the dwarf army to reclaim the upper living areas has met with defeat. Expecting to face separate factions of ratmen and goblins, they instead were ambusehd by a combined force. They fought a large force of ratmen, goblins, undead and other foul monsters that were coordinated by some kind of malign intelligence. Not many of the expedition force fought their way out of the trap. The King has ordered us to go back into the upper chambers and try to recover any survivors and find out what kind of enemy can unite such a wide array of chaotic creatures.";
			}
			else if (currentQuest == "C1Q5")
			{
				questTitle.text = "Week 5 - Assassination";
				questText.text = "With the Greater Demon slain, its hold on the Ratkin, Undead and Goblins has broken. Consequently, their tenuous alliance is no more and they have turned on each other. Dwarven scouts report many battles throughout the upper levels of the ruins with scores dead already. The King is unwilling to enter in force yet for fear of uniting the enemies with a common foe. Instead, he has sent out small teams of his best fighters to attack the leaders of each faction. He has tasked us with finding and killing the Ratmen leader.";
			}
			else
			{
				// Any other code, including an unset key that reads as empty, falls through to the
				// week 6 text.
				questTitle.text = "Week 6 - Consolidation";
				questText.text = "The death of the Ratmen general has led to the remaining Ratmen fleeing into the deeper caverns. Similarly, the goblin tribes have fled most of the upper upper sections of the ruins. King Adrun has ordered we consolidate the position while we wait for re-inforcements from other dwarf clans. Therefore, we spend our days building fortifications patrolling the upper sections to clear out any remaining enemies.";
			}
		}
		else
		{
			// This is read only in the isPD mode, which leaves the two labels untouched.
			int missionsAvailable = PlayerPrefs.GetInt("Slot "+ PlayerPrefs.GetInt("ActiveSlot").ToString() + " CampaignLevelsAvailable");
			// With 10 levels available, only the first button gets a clickable collider and the
			// second shows "Levels Locked". From 11 upward both colliders are enabled, since the
			// two remaining branches do the same.
			if (missionsAvailable < 11)
			{
				quickBattlePD1.GetComponent<Collider>().enabled=true;
				quickBattlePD2.GetComponent<Collider>().enabled=false;
				// This label is written only in the locked case; otherwise it keeps the text it
				// was authored with.
				quickBattlePD2Text.text="Levels Locked";
			}
			else if (missionsAvailable < 31)
			{
				quickBattlePD1.GetComponent<Collider>().enabled=true;
				quickBattlePD2.GetComponent<Collider>().enabled=true;
			}
			else
			{
				quickBattlePD1.GetComponent<Collider>().enabled=true;
				quickBattlePD2.GetComponent<Collider>().enabled=true;
			}					
		}
	}
}
