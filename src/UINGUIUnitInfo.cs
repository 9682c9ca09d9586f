/*
 * Fills and shows the unit stats panel for one unit at a time. Awake builds 25 effect icons from
 * one template and hooks click handlers onto ability and effect icons, then hides the panel. Show
 * stores the unit, fades the panel in and writes the labels, bars and icons from the unit's
 * getters; Hide clears the unit and fades out, and DisableUnitStatMenu deactivates the panel once
 * the tween reaches 0. Click and hover handlers map an icon back to its index and read that
 * ability or active effect from the stored unit into a shared tooltip.
 */
#pragma warning disable 219
#pragma warning disable 618

using UnityEngine;
using System.Collections.Generic;

 

public class UINGUIUnitInfo : MonoBehaviour {
	
	[HideInInspector]
	public bool isOn=false;
	
	public GameObject effectBoxObj;
	public GameObject textBox;
	
	public GameObject tooltipObj;
	public UILabel lbTooltip;
	public UILabel lbSkillNameTooltip;

	public UIUpgrades uIunitInfoNew; //UI to activate when the UnitInfo is opened.

	
	private GameObject thisObj;
	private UnitTB currentUnit;
	
	public UISprite spIcon;
	public UILabel lbName;
	
	public UILabel lbDamage;
	public UILabel lbDamageVal;
	public UILabel lbHit;
	public UILabel lbHitVal;
	public UILabel lbCrit;
	public UILabel lbCritVal;
	public UILabel lbRange;
	public UILabel lbArmor;
	public UILabel lbDodge;
	public UILabel lbCritImmune;
	
	public UILabel lbMobility;
	public UILabel lbSpeed;
	public UILabel lbAttackNumMelee;
	public UILabel lbCounterAttackNum;
	public UILabel lbAttackNumMissile;
	
	public UILabel lbUnitLife;
	public UILabel lbUnitAP;
	
	public UILabel lbIntimidation;
	
	public UISlider slUnitLife;
	public UISlider slUnitAP;
	
	public TweenAlpha alTween;


	public List<EffectItem> effectItems=new List<EffectItem>();
	private List<UISprite> effectBoxBG=new List<UISprite>();
	
	public List<EffectItem> abilityItems=new List<EffectItem>();

	
	public UILabel lbBerserk;
	public UILabel lbPanic;
	
	public UILabel heroNameLbl;
	public UILabel heroBioLbl;
	
	void Awake(){
		thisObj=this.gameObject;
		
		//NGUI node
		transform.localPosition=Vector3.zero;
		UIAnchor[] anchors=thisObj.GetComponentsInChildren<UIAnchor>();
		for(int i=0; i<anchors.Length; i++){
			anchors[i].enabled=true;
		}
		
		
		for(int i=0; i<abilityItems.Count; i++){
			abilityItems[i].Init();
			UIEventListener.Get(abilityItems[i].rootObj).onClick += ShowAbilityEffectToolTip;
		}
			
		// Icon 0 is the template and the other 24 clones sit in five rows of five, 75 units apart:
		// the column is i minus the row's first index and y drops 75 per row, e.g. i=12 lands at
		// (150, -150). Index i stands for active effect i when the list starts with just the
		// template.
		for(int i=0; i<25; i++){
			if(i==0){
				effectItems[i].Init();
			}
			else if(i<=4){
				effectItems.Add( effectItems[0].CloneItem( "Icon"+(i+1).ToString(), new Vector3(i*75, 0, 0) ) );
			}
			else if(i>4 && i<10){
				effectItems.Add( effectItems[0].CloneItem( "Icon"+(i+1).ToString(), new Vector3((i-5)*75, -75, 0) ) );
			}
			else if(i>9 && i<15){
				effectItems.Add( effectItems[0].CloneItem( "Icon"+(i+1).ToString(), new Vector3((i-10)*75, -150, 0) ) );
			}
			else if(i>14 && i<20){
				effectItems.Add( effectItems[0].CloneItem( "Icon"+(i+1).ToString(), new Vector3((i-15)*75, -225, 0) ) );
			}
			else{
				effectItems.Add( effectItems[0].CloneItem( "Icon"+(i+1).ToString(), new Vector3((i-20)*75, -300, 0) ) );
			}
			UIEventListener.Get(effectItems[i].rootObj).onClick += ShowEffectToolTip;
		}
		
		// Collects the box's own sprite plus every child sprite named Background.
		effectBoxBG.Add(effectBoxObj.GetComponent<UISprite>());
		
		UISprite[] sprites=effectBoxObj.GetComponentsInChildren<UISprite>();
		for(int i=0; i<sprites.Length; i++){
			if(sprites[i].name=="Background") effectBoxBG.Add(sprites[i]);
		}
		
		
		Utility.SetActive(thisObj, false);
	}
 	
	
	
	public void HideAbilityEffectToolTip(){
		Utility.SetActive(tooltipObj, false);
	}
	
	public void ShowAbilityEffectToolTip(GameObject butObj){
		// Hide clears the unit while the panel fades out; its icons show nothing then.
		if(currentUnit==null) return;
		int bid=0;
		// The last icon whose rootObj matches wins and an unmatched object reads as 0; Show
		// activates only icons below the unit's ability count.
		for(int i=0; i<abilityItems.Count; i++){
			if(abilityItems[i].rootObj==butObj) bid=i;
		}
		
		UnitAbility ability=currentUnit.unitAbilityList[bid];
		
		lbTooltip.text=ability.desp;
		lbSkillNameTooltip.text=ability.name;
		
		Utility.SetActive(tooltipObj, true);
	}
	
	
	public void ShowEffectToolTip(GameObject butObj){
		if(currentUnit==null) return;
		int bid=0;
		for(int i=0; i<effectItems.Count; i++){
			if(effectItems[i].rootObj==butObj) bid=i;
		}
		
		List<Effect> activeEffects=currentUnit.GetAllActiveEffect();
		// The bound check keeps an icon index beyond the unit's current effect list from opening a
		// tooltip.
		if(bid<activeEffects.Count){
			Effect effect=activeEffects[bid];
			
			lbTooltip.text=effect.desp;
			lbSkillNameTooltip.text=effect.name;
			
			Utility.SetActive(tooltipObj, true);
		}
	}



	//Hovered is an event used by NGUI
	public void OnHoverAbilityItem(GameObject butObj, bool state){
		// Hovering in with a unit set shows the tooltip and stops touch pan, rotate and zoom; a
		// hover out, or a hover with no unit, hides it and turns all three back on.
		if(state && currentUnit!=null){
			int bid=0;
			for(int i=0; i<abilityItems.Count; i++){
				if(abilityItems[i].rootObj==butObj) bid=i;
			}
			
			UnitAbility ability=currentUnit.unitAbilityList[bid];
			
			lbTooltip.text=ability.desp;
			lbSkillNameTooltip.text=ability.name;
			
			Utility.SetActive(tooltipObj, true);
			
			CameraControl.instance.enableTouchPan=false;
			CameraControl.instance.enableTouchRotate=false;
			CameraControl.instance.enableTouchZoom=false;
		}
		else{
			Utility.SetActive(tooltipObj, false);
			
			CameraControl.instance.enableTouchPan=true;
			CameraControl.instance.enableTouchRotate=true;
			CameraControl.instance.enableTouchZoom=true;
		}
	}
	
	//Hovered is an event used by NGUI
	public void OnHoverEffectItem(GameObject butObj, bool state){
		if(state && currentUnit!=null){
			int bid=0;
			for(int i=0; i<effectItems.Count; i++){
				if(effectItems[i].rootObj==butObj) bid=i;
			}
			
			List<Effect> activeEffects=currentUnit.GetAllActiveEffect();
			// An icon past the current effect count does nothing on hover-in, leaving the tooltip
			// and camera settings as they were.
			if(bid<activeEffects.Count){
				Effect effect=activeEffects[bid];
				
				lbTooltip.text=effect.desp;
				lbSkillNameTooltip.text=effect.name;
				
				Utility.SetActive(tooltipObj, true);
				
				CameraControl.instance.enableTouchPan=false;
				CameraControl.instance.enableTouchRotate=false;
				CameraControl.instance.enableTouchZoom=false;
			}
		}
		else{
			Utility.SetActive(tooltipObj, false);
			
			CameraControl.instance.enableTouchPan=true;
			CameraControl.instance.enableTouchRotate=true;
			CameraControl.instance.enableTouchZoom=true;
		}
	}
	
	void Start(){
		
	}
	
	public void Show(UnitTB unit){
		isOn=true;
		Utility.SetActive(thisObj, true);
		
		if(alTween!=null){
			alTween.enabled=true;
			alTween.PlayForward();
		}
		
		if(uIunitInfoNew!=null){
			uIunitInfoNew.OpenUI();
			
			UnityEngine.Debug.Log("Shutter Open Command Sent");
			
			UINGUI.instance.shutters.OpenShutters();
		}
		
		currentUnit=unit;
		
		spIcon.spriteName=unit.iconName;
		lbName.text=unit.unitName;
		
		
		
		// Hybrid units that are not pure melee show melee and ranged values side by side, e.g.
		// attack 0.65 and 0.4 give "65 / 40". The branches below overwrite these: Melee mode or
		// isPureMelee shows melee values only, and Range shows ranged values only.
		if(unit.attackMode==_AttackMode.Hybrid && !unit.isPureMelee){
			
			lbDamage.text="Damage";
			lbHit.text="Attack Skill";
			lbCrit.text="Critical Chance";

			lbDamageVal.text = unit.GetMeleeDamageMin () + "-" + unit.GetMeleeDamageMax () + " / " + unit.GetRangeDamageMin () + "-" + unit.GetRangeDamageMax ();
			lbHitVal.text = (unit.GetMeleeAttack () * 100).ToString ("f0") + " / " + (unit.GetRangeAttack () * 100).ToString ("f0");
			lbCritVal.text = (unit.GetMeleeCritical () * 100).ToString ("f0") + " / " + (unit.GetRangeCritical () * 100).ToString ("f0");
			lbRange.text = unit.GetAttackRangeMax ().ToString ("f0");

		}else{
			lbDamage.text="Damage";
			lbHit.text="Attack Skill";
			lbCrit.text="Critical Chance";
		}


		
		if(unit.attackMode==_AttackMode.Melee || unit.isPureMelee){
			lbDamageVal.text=unit.GetMeleeDamageMin()+"-"+unit.GetMeleeDamageMax();
			lbHitVal.text=(unit.GetMeleeAttack()*100).ToString("f0");
			lbCritVal.text=(unit.GetMeleeCritical()*100).ToString("f0");
			lbRange.text=unit.GetAttackRangeMax().ToString("f0");
			
		}
		else if(unit.attackMode==_AttackMode.Range){
			lbDamageVal.text=unit.GetRangeDamageMin()+"-"+unit.GetRangeDamageMax();
			lbHitVal.text=(unit.GetRangeAttack()*100).ToString("f0");
			lbCritVal.text=(unit.GetRangeCritical()*100).ToString("f0");
			
			int min=unit.GetAttackRangeMin();
			// A minimum of 0 or less shows just the maximum, otherwise a span such as "2-5".
			if(min<=0){
				lbRange.text=unit.GetAttackRangeMax().ToString("f0");
			}else{
				lbRange.text=unit.GetAttackRangeMin()+"-"+unit.GetAttackRangeMax();
			}
			
		}
		
		
	
		lbArmor.text=unit.GetDmgReduc().ToString();
		lbDodge.text=(unit.GetDefend()*100).ToString("f0");
		lbCritImmune.text=(unit.GetCritDef()*100).ToString("f0");
		
		// A move cost of 1000 or more is shown as Stationary instead of a number; the attack cost
		// below uses the same threshold for No Attacks.
		if(unit.GetAPCostMove() >= 1000) lbMobility.text="Stationary";
		else lbMobility.text=unit.GetAPCostMove().ToString("f0");
 
		
		lbSpeed.text=(unit.courage*100).ToString("f0");
		
		lbIntimidation.text=(unit.intimidation*100).ToString("f0");
		
		if(unit.GetAPCostAttack() >= 1000){
			lbAttackNumMelee.text="No Attacks";
		}else{
			lbAttackNumMelee.text=Mathf.Max(0, unit.GetAPCostAttack() ).ToString();
		}

		// Both sides are clamped at 0, e.g. remain -1 with 2 per turn shows "0 / 2".
		lbCounterAttackNum.text=Mathf.Max( 0, unit.counterAttackRemain ).ToString() +" / "+Mathf.Max(0, unit.GetCounterPerTurn());
		

		lbPanic.text=string.Empty;
		lbBerserk.text=string.Empty;
		// Fearless units show Fearless in place of the courage percentage written above.
		if(unit.isFearless){
			lbSpeed.text = "Fearless";
			lbBerserk.text=string.Empty;
		}
		
		// Hero name and bio appear only for faction 0 party members and are blanked otherwise, so
		// text from a previous unit does not remain.
		if (unit.factionID == 0 && unit.isPartyMember){
			heroNameLbl.text = unit.heroName;
			heroBioLbl.text = unit.desp;
		}else{
			heroNameLbl.text = string.Empty;
			heroBioLbl.text = string.Empty;
		}
		
 		
		


		lbUnitAP.text=unit.GetUnitAP().ToString();
		lbUnitLife.text=unit.GetUnitHP().ToString(); 
		// Float division gives the bar fill, e.g. 3 of 6 AP sets 0.5; a full value of 0 yields
		// infinity or NaN rather than an exception.
		slUnitAP.value=(float)unit.GetUnitAP()/ (float)unit.GetUnitFullAP();
		slUnitLife.value=(float)unit.GetUnitHP()/ (float)unit.GetUnitFullHP();
		
		List<UnitAbility> abilities=unit.unitAbilityList;
		for(int i=0; i<abilityItems.Count; i++){
			if(i<abilities.Count){
				Utility.SetActive( abilityItems[i].rootObj, true);
				abilityItems[i].spIcon.spriteName=abilities[i].iconName;
			}
			else{
				Utility.SetActive( abilityItems[i].rootObj, false);
			}
		}
		
		
		List<Effect> effects=unit.GetAllActiveEffect();
		
		// With no effects the whole box is hidden; otherwise the first effects.Count icons show
		// and the rest are switched off, so a unit with more than 25 effects shows only the first
		// 25.
		if(effects.Count==0){
			effectBoxObj.SetActive(false);
			Debug.Log("Switching off active effect box");
		}
		else{
			effectBoxObj.SetActive(true);
			for(int i=0; i<effectItems.Count; i++){
				if(i<effects.Count){
					Utility.SetActive( effectItems[i].rootObj, true);
					effectItems[i].spIcon.spriteName=effects[i].iconName;
				}
				else{
					effectItems[i].rootObj.SetActive(false);
				}
			}
 		}
		
		// Hiding the tooltip here drops one left open from a previously shown unit.
		Utility.SetActive(tooltipObj, false);
	}
	
	public void Hide(){
		isOn=false;
		currentUnit=null;
		
		if(alTween!=null){
			alTween.enabled=true;
			alTween.PlayReverse();
		}
		else Utility.SetActive(thisObj, false);
	}
	
	public void DisableUnitStatMenu()
	{
		//Turn off the unit info UI after the swych animation is finished
		//Failure to do so will prevent the UI from being activiated if the player rapidly press unit stats and switch
		if(alTween.value==0) Utility.SetActive(thisObj, false);
	}
	
}
