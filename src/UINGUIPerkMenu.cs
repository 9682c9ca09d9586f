/*
 * Drives the perk menu: one frame after Start it clones one template button per perk into a
 * five-column grid, then hides itself. Button index i stands for perk i of
 * PerkManagerTB.GetAllPerks(), and selection, icon refresh and unlocking all rely on that match.
 * Selecting a button stores the perk and its index, UpdatePerkInfo turns the perk's IsAvailable
 * code into labels and the unlock button's visibility, and OnUnlockPerkButton checks points,
 * unlocks through PerkManagerTB and refreshes the icons and point labels.
 */
#pragma warning disable 219
#pragma warning disable 618

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UINGUIPerkMenu : MonoBehaviour {
	
	[HideInInspector]
	public bool isOn=false;
	
	private GameObject thisObj;
	private bool showPlayerPoint = true;
	
	public List<NGUIButton> perkButtons=new List<NGUIButton>();
	
	
	public UIStatistics perkUINew; //UI to activate when the Perk Menu is opened.
	public TweenAlpha alTween;
	public GameObject box1;
	
	public UILabel lbPlayerPoint;
	public UILabel lbPerkPoint;
	
	public Transform selectedHighlight;
	
	public UISprite lbNameUnderline;
	public UILabel lbPerkName;
	public UILabel lbPerkDesp;
	public UILabel lbPerkCost;
	public UILabel lbRequire;
	
	public GameObject buttonUnlock;
	
	public PerkTB selectedPerk;
	public int selectedPerkID;
	public static UINGUIPerkMenu instance;
	
	
	public void SetShowPlayerPoint(bool show){
		showPlayerPoint=show;
		UpdatePoint();
	}
 
	
	void Awake(){
		instance=this;
		thisObj=this.gameObject;
	}
	
	/// <summary>
	/// Without a PerkManagerTB in the scene DelayStart never runs, so no buttons are built and the
	/// panel is not hidden here.
	/// </summary>
	void Start(){   
		PerkManagerTB perkManager = (PerkManagerTB)FindObjectOfType(typeof(PerkManagerTB));
			
			if (perkManager == null){  
				return;
			}
		
		StartCoroutine(DelayStart());

	}
	
	/// <summary>
	/// Resuming a frame later means the perk list is read after the Start calls of the first frame
	/// have run.
	/// </summary>
	IEnumerator DelayStart(){
		yield return null;
		
		InitPerkButton();
		
		//NGUI node
		transform.localPosition=Vector3.zero;
		UIAnchor[] anchors=thisObj.GetComponentsInChildren<UIAnchor>();
		for(int i=0; i<anchors.Length; i++){
			anchors[i].enabled=true;
		}
		
		Utility.SetActive(thisObj, false);
	}
	
	void InitPerkButton(){
		
		List<PerkTB> perks = PerkManagerTB.GetAllPerks();
 		
		// count is the column and row the row, five buttons per row spaced 100 units apart; e.g.
		// perk 7 lands at (200, -100), the third slot of the second row. The template at index 0
		// is initialised rather than cloned and clones are appended in order, so indices match
		// perks when the list starts with only the template.
		int count=0;
		int row=0;
		for(int i=0; i<perks.Count; i++){
 			if(i==0) perkButtons[i].Init();
			else{
				Vector3 pos=new Vector3(count*100, -row*100, 0);
 
				perkButtons.Add(perkButtons[0].CloneItem("ButtonAbility"+(i+1), pos));
			}
			
			UIEventListener.Get(perkButtons[i].rootObj).onClick += OnPerkButton;
			
			count+=1;
			if(count==5){
				count=0;
				row+=1;
			}
		}
		
		UpdateAllPerkButtons();
	}
	
	
	public void UpdateAllPerkButtons(){
		List<PerkTB> perks=PerkManagerTB.GetAllPerks();
		for(int i=0; i<perks.Count; i++){
			PerkTB perk=perks[i];
			
			// Either flag shows the unlocked icon, and any non-zero IsAvailable code shows the
			// unavailable one.
			if(perk.unlocked || perk.evoked){
				perkButtons[i].spriteIcon.spriteName=perk.iconUnlockedName;
			}
			else if(perk.IsAvailable()!=0){
				perkButtons[i].spriteIcon.spriteName=perk.iconUnavailableName;
 			}
			else{
				perkButtons[i].spriteIcon.spriteName=perk.iconName;
			}
 
		}
	}
	
	
	/// <summary>
	/// Setup scenes keep their own pool in UINGUISetup; elsewhere the persistence setting picks
	/// between PerkManagerTB and GlobalStatsTB.
	/// </summary>
	private int GetPlayerPoint(){
		if(UINGUISetup.IsSetupScene()){
			return UINGUISetup.playerPoint;
		}
		
		if(!PerkManagerTB.UsePersistentData()){
			return PerkManagerTB.GetPoint();
		}else{
			return GlobalStatsTB.GetPlayerPoint();
		}
		
	}
	
	public void OnUnlockPerkButton(){
		
		// A battle loaded from a save skips this point check, as well as the point update and
		// messages further down.
		if(!GameControlTB.instance.battleLoadedFromSave){
			if(selectedPerk.cost> GetPlayerPoint()){
				
				UINGUI.DisplayMessage("Insufficient Command Points");
				UINGUISetup.DisplayMessage("Insufficient Command Points");
				
				return;
			}
		}
		
		
		//Unlock perk
		if(PerkManagerTB.UnlockPerk(selectedPerkID)){
			Utility.SetActive(buttonUnlock, false);

			//Update Perk Button
			NGUIButton button=perkButtons[selectedPerkID];
			if(button.spriteIcon.atlas.GetSprite(selectedPerk.iconUnlockedName)!=null){
				button.spriteIcon.spriteName=selectedPerk.iconUnlockedName;
			}
			
			//Update Perk Info
			selectedPerk.evoked=true;
			UpdatePerkInfo();
			UpdateAllPerkButtons();
			
			//Update Player's Point
			if(!GameControlTB.instance.battleLoadedFromSave){
				UpdatePoint();
			}
			
			
			//Display Message
			if(!GameControlTB.instance.battleLoadedFromSave){
				selectedPerk.evoked=true;
				
				if(UINGUISetup.IsSetupScene()){
					// In a setup scene the cost is taken from the setup pool too, e.g. a cost of 3
					// passes -3.
					UINGUISetup.UpdatePoints(- selectedPerk.cost);
					UINGUISetup.DisplayMessage(selectedPerk.name+" Activated");
					
				}else{
					UINGUI.DisplayMessage(selectedPerk.name+" Activated");
				}
				
				//Turn off Undo Button
				UINGUI.instance.HideUndoMoveButton();
			}
		}
	}
	
	//Update perk point display
	public void UpdatePoint(){
		int point=0;
		
		
		if(!PerkManagerTB.UsePersistentData()){
			point = PerkManagerTB.GetPoint();
		}else{
			point = GlobalStatsTB.GetPlayerPoint();
		}
		
		lbPlayerPoint.text=showPlayerPoint ? "Points: "+ point.ToString() : string.Empty;
		lbPerkPoint.text="Command Skills Earned: "+ PerkManagerTB.perkPoint.ToString();
 
		// The shared perk point label on UINGUI is written only in scenes whose names contain none
		// of "Team", "elect" or "Ritual".
		if(!SceneManager.GetActiveScene().name.Contains("Team")){
			if(!SceneManager.GetActiveScene().name.Contains("elect")){
				if(!SceneManager.GetActiveScene().name.Contains("Ritual")){
					if(UINGUI.instance.perkPointNum != null){
						UINGUI.instance.perkPointNum.text = PerkManagerTB.GetPoint().ToString();
					}
				}
			}
		}
	}
	
	
	
	public void OnPerkButton(GameObject butObj){
		int butID=GetButtonID(butObj);
		selectedHighlight.localPosition=perkButtons[butID].rootT.localPosition;
		
		selectedPerk=PerkManagerTB.GetAllPerks()[butID];
		selectedPerkID=butID;
		
		UpdatePerkInfo();
	}
	
	/// <summary>
	/// A GameObject that matches no button falls back to index 0, the first perk.
	/// </summary>
	private int GetButtonID(GameObject butObj){
		for(int i=0; i<perkButtons.Count; i++){
			if(butObj==perkButtons[i].rootObj) return i;
		}
		return 0;
	}
	
	public void UpdatePerkInfo(){
		// IsAvailable codes as read here: 0 can be unlocked, 1 lacks points, 2 lacks the pointReq
		// count of activated perks, 3 lacks prerequisite perks.
		int state=selectedPerk.IsAvailable();
		
		string statusText=string.Empty;
		if(selectedPerk.unlocked){statusText=" - Activated"; }
		else if(state==1){statusText=" - Insufficient Points"; }
		
		lbPerkName.text=selectedPerk.name;
		lbPerkName.text+=statusText;
		
		lbPerkDesp.text=selectedPerk.desp;
		lbPerkCost.text="Cost: "+selectedPerk.cost;
		
		lbRequire.text=string.Empty;
		if(state==1){
			lbRequire.text="Requires "+selectedPerk.cost;
		}
		else if(state==2){
			lbRequire.text="Requires "+selectedPerk.pointReq+" Command Perks Activated";
		}
		else if(state==3){
			// Prerequisite IDs index GetAllPerks() and their names are joined with commas, e.g.
			// prereq [2, 4] gives "Requires: " followed by the names of perks 2 and 4.
			string requireStr="Requires: ";

			List<int> prereq = selectedPerk.prereq;
			int count=0;
			foreach(int reqID in prereq){
				if(count >0) requireStr+=", ";
				requireStr+=PerkManagerTB.GetAllPerks()[reqID].name;
 
				count+=1;
			}
			lbRequire.text=requireStr;
		}
		
		if(!selectedPerk.unlocked && state==0){
			lbRequire.text=string.Empty;
			Utility.SetActive(buttonUnlock, true);
		}else{
			Utility.SetActive(buttonUnlock, false);
		}
		
	}
	

	
	
	public void Show(){
		isOn=true; 
		// Each opening resets the selection to perk 0, so at least one perk must exist; the tween
		// is rewound to 0 so the fade starts from transparent.
		selectedPerkID=0;
		selectedPerk=PerkManagerTB.GetAllPerks()[selectedPerkID];
		selectedHighlight.localPosition=perkButtons[selectedPerkID].rootT.localPosition;
 		
		UpdatePoint();
		UpdatePerkInfo();
		
		Utility.SetActive(thisObj, true);
		
		if(alTween!=null){
			alTween.enabled=true;
			alTween.value = 0;
 			alTween.PlayForward();
		}
		
		if(perkUINew!=null){
			perkUINew.OpenUI();
			
 			UINGUI.instance.shutters.OpenShutters();
		}
		
		CameraControl.Disable();
		
	}
	
	public void TogglePerkMenu(){
		//Turn off the menu after the hide animation is finished
		//Failure to do so will prevent the menu from being re-opened when the hide animation is finished after it is re-open (in the case where player click close and re-open menu rapidly )
		if(alTween.value==0) Utility.SetActive(thisObj, false);
		
		// Switching box1 off and back on makes Unity run its components' OnDisable and OnEnable
		// again.
		if(box1!=null){
			box1.SetActive(false);
			box1.SetActive(true);
		}
		
	}
	public void Hide(){ 
		isOn=false;
		CameraControl.Enable();

		if(alTween!=null){
			
			alTween.enabled=true;
			alTween.PlayReverse();
		}
		else Utility.SetActive(thisObj, false);
 
	}
}
