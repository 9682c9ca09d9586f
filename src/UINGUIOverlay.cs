/*
 * Drives the in-battle NGUI overlay: name tags that follow units on screen, a target box and a
 * move-cost popup that react to the hovered tile, cover shields over hostile units, and floating
 * damage numbers. Static game events are subscribed in OnEnable and removed in OnDisable, so
 * almost all updates arrive as callbacks; Update only moves the tags and refreshes their bars each
 * frame. The unitOverlays list is shared state: entry 0 is a template placed in the scene, and
 * later entries are clones made from it at battle start or when a unit spawns. Destruction,
 * faction change and cover display each find a unit's entry by linear search. Building the tags at
 * battle start waits one frame after the anchors are re-enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// The script that create all the dynamic UI elements in-game, ie: the unit tag and the damage overlay
public class UINGUIOverlay : MonoBehaviour {
	/// <summary>
	/// Gates the whole Update loop. When false, tags stop following their units and their bars stop
	/// refreshing, but they stay where they were last placed.
	/// </summary>
	public bool showUnitOverlay=true;
	/// <summary>
	/// Entry 0 must exist before Start runs, because Start, InitUnitOverlay and OnNewUnit all read
	/// it directly as the template. An empty list throws there.
	/// </summary>
	public List<UnitOverlay> unitOverlays=new List<UnitOverlay>();
	/// <summary>
	/// Added to each unit's projected screen position in Update. The default puts the tag 15 units
	/// below that point.
	/// </summary>
	public Vector3 uoOffset=new Vector3(0, -15, 0);
    public bool tempOverlaySetting;
	
	
	/// <summary>
	/// Cached in Awake. StartBattle searches its children for the anchors to re-enable.
	/// </summary>
	private GameObject thisObj;

	/// <summary>
	/// Played forward to show the target box and reversed to hide it. Every use checks for null, so
	/// a scene can leave it unassigned.
	/// </summary>
	public TweenPosition targetBoxTween;
	/// <summary>
	/// Last tile the cursor entered, set on every enter even when the tile is empty or not
	/// attackable, and not cleared on exit. It is null until the first hover, and
	/// RefreshTargetBoxInfo and ShowTargetStats both read it.
	/// </summary>
	private Tile targetTile;
	public UILabel targetHPLbl;
	public UILabel targetAPlbl;
	public UISprite targetHPFill;
	public UISprite targetAPFill;
	public UISprite targetPortrait;

	/// <summary>
	/// Activated in OnHoverTileEnter when an attackable unit is hovered. Hiding the box on exit is
	/// left to targetBoxTween.
	/// </summary>
	public GameObject infoBoxObject;
	public UILabel lbAction;
	public UILabel lbDesp1;
	public UILabel lbDesp2;
	public UILabel lbCost;
	
	/// <summary>
	/// Move-cost popup, placed in screen space next to the hovered tile.
	/// </summary>
	public GameObject hoverObject;
	public UILabel lbHover;
	public UILabel lbHoverAttacks;
	/// <summary>
	/// Holds the popup's root sprite and its children named "Background". Their widths are set
	/// together so the whole frame grows with the label text.
	/// </summary>
	private List<UISprite> hoverBG=new List<UISprite>();

	/// <summary>
	/// Inactive template label. Each damage popup is an Instantiate copy under the same parent, and
	/// the template's colour serves as the default colour.
	/// </summary>
	public GameObject dmgOverlayObject;
	
	/// <summary>
	/// Child local positions are later set straight from screen coordinates, so this object is kept
	/// at its parent's origin.
	/// </summary>
	void Awake(){
		thisObj=gameObject;
		transform.localPosition=Vector3.zero;
	}

	void Start () {
		if(GameControlTB.EnableCover()) uoOffset+=new Vector3(0, 0, 0);
		
		// GetComponentsInChildren also returns the root, so a root named "Background" is added
		// twice. The only result is that the same width gets written twice.
		hoverBG.Add(hoverObject.GetComponent<UISprite>());
		UISprite[] sprites=hoverObject.GetComponentsInChildren<UISprite>();
		for(int i=0; i<sprites.Length; i++){
			if(sprites[i].name=="Background") hoverBG.Add(sprites[i]);
		}
		
		// Everything starts hidden: the target box is tweened out and both popups are deactivated
		// until hover or effect events arrive.
		if(targetBoxTween!=null) targetBoxTween.PlayReverse();
		Utility.SetActive(hoverObject, false);
		Utility.SetActive(dmgOverlayObject, false);
		
		unitOverlays[0].rootObj.transform.localPosition = new Vector3(0, 5000, 0);//out of screen position
	}
	
	/// <summary>
	/// Each handler added here has a matching removal in OnDisable. Without it, the static events
	/// would keep calling this component after it is disabled or destroyed.
	/// </summary>
	void OnEnable () {
		GameControlTB.onBattleStartE += OnBattleStart;
		
		UnitTB.onUnitSelectedE += OnUnitSelected;
		UnitTB.onUnitDeselectedE += OnUnitDeselected;
		UnitTB.onUnitDestroyedE += OnUnitDestroyed;

		GridManager.onHoverTileEnterE += OnHoverTileEnter;
		GridManager.onHoverTileExitE += OnHoverTileExit;
		
		UnitControl.onNewUnitInRuntimeE += OnNewUnit;
		UnitControl.onUnitFactionChangedE += OnUnitFactionChanged;

		EffectOverlay.onEffectOverlayE += OnEffectOverlay;
    }

	void OnDisable () {
		GameControlTB.onBattleStartE -= OnBattleStart;
		UnitTB.onUnitSelectedE -= OnUnitSelected;
		UnitTB.onUnitDeselectedE -= OnUnitDeselected;
		UnitTB.onUnitDestroyedE -= OnUnitDestroyed;
		GridManager.onHoverTileEnterE -= OnHoverTileEnter;
		GridManager.onHoverTileExitE -= OnHoverTileExit;
		UnitControl.onNewUnitInRuntimeE -= OnNewUnit;
		UnitControl.onUnitFactionChangedE -= OnUnitFactionChanged;

		EffectOverlay.onEffectOverlayE -= OnEffectOverlay;
	}
	
	/// <summary>
	/// When cover is on, shields are shown on every unit hostile to the selected unit's faction.
	/// When cover is off, the handler removes itself, so later selections skip it until OnEnable
	/// subscribes it again.
	/// </summary>
	public void OnUnitSelected(UnitTB sUnit){
		if(GameControlTB.EnableCover()){ 
			ShowCover(UnitControl.GetAllHostile(sUnit.factionID));
		}
		else{ 
			UnitTB.onUnitSelectedE -= OnUnitSelected;
		}
	}
	
	
	/// <summary>
	/// Turns off the cover icon on every tag. This pairs with _ShowCover, which only ever turns
	/// icons on.
	/// </summary>
	public void OnUnitDeselected(){
		for(int i=0; i<unitOverlays.Count; i++) unitOverlays[i].spCover.enabled=false;
	}

	
	/// <summary>
	/// There are two branches. A hovered unit fills the target box, but only when it is attackable
	/// and a unit is selected. An empty walkable tile under the per-tile movement rule shows the AP
	/// popup and ability icons. Any other tile only updates targetTile.
	/// </summary>
	void OnHoverTileEnter(Tile tile){
		UnitTB unit=tile.unit;
		UnitTB sUnit=UnitControl.selectedUnit;
		
		targetTile=tile;
		
		if(unit!=null){
			if(tile.attackableToSelected && sUnit!=null){
				targetHPLbl.text=unit.HP.ToString();
				targetAPlbl.text=unit.AP.ToString();
				// The float casts avoid integer division, which would give 0 for any HP below
				// full. For example, 30 HP of 40 fills 0.75 of the bar.
				targetHPFill.fillAmount=(float)unit.HP/(float)unit.GetUnitFullHP();
				targetAPFill.fillAmount=(float)unit.AP/(float)unit.GetFullAP();;
				targetPortrait.spriteName=unit.iconName;
				
				
				int minDmg=0;
				int maxDmg=0;
				string hitChance="";
				string critChance="";
				
				// Grid distance from the attacker's tile to the hovered tile. It decides both the
				// melee-or-ranged choice and the counterattack prediction below.
				int dist=GridManager.Distance(tile, sUnit.occupiedTile);
				int armorType=unit.armorType;
				int damageType=sUnit.damageType;

				// Multiplier looked up from the target's armor type and the attacker's damage
				// type. The int cast truncates each product: a min of 10 with mod 1.5 gives 15,
				// and a max of 7 with mod 0.5 gives 3.
				float mod=DamageTable.GetModifier(armorType, damageType);
				
				
				// Melee figures are used when the target is within melee range and the attacker is
				// not range-only. Every other case shows the ranged figures.
				if(dist<=sUnit.attackRangeMelee && sUnit.attackMode!=_AttackMode.Range){
					minDmg=(int)(sUnit.GetMeleeDamageMin() * mod);
					maxDmg=(int)(sUnit.GetMeleeDamageMax() * mod);
					// The chance is scaled by 100 and formatted with no decimals, which rounds, so
					// 0.756 shows as "76%".
					hitChance= (sUnit.GetTotalHitChanceMelee(unit) *100).ToString("f0")+"%";
					critChance=(sUnit.GetTotalCritChanceMelee(unit)*100).ToString("f0")+"%";
				}
				else{
					minDmg=(int)(sUnit.GetRangeDamageMin() * mod);
					maxDmg=(int)(sUnit.GetRangeDamageMax() * mod);
					hitChance=(sUnit.GetTotalHitChanceRange(unit) *100).ToString("f0")+"%";
					critChance=(sUnit.GetTotalCritChanceRange(unit)*100).ToString("f0")+"%";
				}
				
				
				string str="";
				
				str+=hitChance+" chance to hit\n\n";
				
				str+="Damage: "+minDmg+" - "+maxDmg+" / ";
				str+="Critical Chance: "+critChance;
				
				lbDesp1.text=str;
				// The second line starts hidden and is only re-enabled by the checks below. The
				// reprogram check runs last, so its text replaces the counterattack warning when
				// both apply.
				lbDesp2.enabled=false;

				// A stunned target never shows the warning. With ranged counters allowed, the
				// distance must fall within the target's min..max attack range; otherwise it must
				// be within the target's melee range. Both cases also need at least one
				// counterattack remaining.
				if(GameControlTB.IsCounterAttackEnabled() && !unit.IsStunned()){
					if(GameControlTB.instance.allowRangedCounterAttacks){
						if(dist>=unit.GetAttackRangeMin() && dist<=unit.GetAttackRangeMax() && unit.counterAttackRemain>0){
							lbDesp2.enabled=true;
							lbDesp2.text="TARGET WILL COUNTERATTACK";
						}
					}
					else{
						if(dist<=unit.attackRangeMelee && unit.counterAttackRemain>0){
							lbDesp2.enabled=true;
							lbDesp2.text="TARGET WILL COUNTERATTACK";
						}
					}
				}

				if(unit.isReprogramable && unit.stunIfNotPlayerFaction) {
					lbDesp2.enabled=true;
					lbDesp2.text="TARGET CAN BE REPROGRAMMED";
				}
				
				// The AP cost is shown only under the per-attack cost rule, and the label is
				// cleared otherwise.
				if(GameControlTB.AttackAPCostRule()==_AttackAPCostRule.PerAttack) lbCost.text= sUnit.APCostAttack+"AP";
				else lbCost.text="";
				
				lbAction.text=unit.unitName;
				
				Utility.SetActive(infoBoxObject, true);
				if(targetBoxTween!=null) targetBoxTween.PlayForward();
				
			}
		}
		else if(tile.walkableToSelected && sUnit!=null && GameControlTB.MovementAPCostRule()==_MovementAPCostRule.PerTile){

			//show ability icons
			
			Camera cam=Camera.main;
			if(cam!=null){
				// WorldToScreenPoint returns pixels. The offset of (-120, 80) places the popup up
				// and to the left of the tile.
				Vector3 screenPos=cam.WorldToScreenPoint(tile.pos);
				hoverObject.transform.localPosition=screenPos+new Vector3(-120, 80, 0);
				
				// The number of path points counts as the tiles moved. A 4-point path with
				// APCostMove 2 shows "8AP".
				List<Vector3> path=AStar.SearchWalkablePos(tile, sUnit.occupiedTile);
				
				int mvPathLength=path.Count;
				
				lbHover.text=mvPathLength*sUnit.APCostMove+"AP";
				
				
				// A unit with 10 AP moving for 8 AP keeps 2. With an attack cost of 2 that allows
				// "x1". A remainder of zero or less shows "x0" without dividing.
				int APremaining = (int)sUnit.AP-mvPathLength*sUnit.APCostMove;
				if(APremaining>0){
					
					int attackCount=APremaining/sUnit.GetAPCostAttack();
					lbHoverAttacks.text="x"+attackCount;
				
				}
				else lbHoverAttacks.text="x0";
				
				// The backgrounds are made 128 pixels wider than the printed text, so a 40-pixel
				// label gives 168.
				for(int i=0; i<hoverBG.Count; i++) hoverBG[i].width=(int)(lbHover.printedSize.x+128);
				
				Utility.SetActive(hoverObject, true);





				// The ability strip runs only if all nine icons, both tweens and the screen object
				// on UINGUI.instance are assigned. Otherwise the AP popup still shows, just
				// without icons.
				if(sUnit!=null &&tile.walkableToSelected &&UINGUI.instance.abilMoveEffectTweenAL!=null && UINGUI.instance.abilMoveEffectTweenPos!=null
				&&UINGUI.instance.abilIcon0!=null && UINGUI.instance.abilIcon1!=null && UINGUI.instance.abilIcon2!=null &&UINGUI.instance.abilIcon3!=null && UINGUI.instance.abilIcon4!=null && UINGUI.instance.abilIcon5!=null && UINGUI.instance.abilIcon6!=null && UINGUI.instance.abilIcon7!=null && UINGUI.instance.abilIcon8!=null
				&&UINGUI.instance.abilMoveScreenObj!=null){

					// All nine icons are hidden first, so each branch below only has to enable the
					// icons whose checks pass.
					UINGUI.instance.abilIcon0.enabled = false;
					UINGUI.instance.abilIcon1.enabled = false;
					UINGUI.instance.abilIcon2.enabled = false;
					UINGUI.instance.abilIcon3.enabled = false;
					UINGUI.instance.abilIcon4.enabled = false;
					UINGUI.instance.abilIcon5.enabled = false;
					UINGUI.instance.abilIcon6.enabled = false;
					UINGUI.instance.abilIcon7.enabled = false;
					UINGUI.instance.abilIcon8.enabled = false;


				    // The branches cover 0 to 9 abilities. Ten or more match no branch, which
				    // leaves every icon hidden and both tweens where they were.
				    if(sUnit.unitAbilityList.Count==0){

				    	UINGUI.instance.abilIcon0.enabled = false;
						UINGUI.instance.abilIcon1.enabled = false;
						UINGUI.instance.abilIcon2.enabled = false;
						UINGUI.instance.abilIcon3.enabled = false;
						UINGUI.instance.abilIcon4.enabled = false;
						UINGUI.instance.abilIcon5.enabled = false;
						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						// With no abilities, the strip is tweened out rather than deactivated.
						UINGUI.instance.abilMoveEffectTweenAL.PlayReverse();
						UINGUI.instance.abilMoveEffectTweenPos.PlayReverse();

					}
					else if(sUnit.unitAbilityList.Count==1){

						// The screen object is activated here, and OnHoverTileExit only reverses
						// the tweens, so it stays active afterwards.
						UINGUI.instance.abilMoveScreenObj.SetActive(true);

						// List slot i maps to abilIcon i. An icon shows only when its cost fits in
						// the AP left after moving and IsAbilityAvailable returns 0, so with 3 AP
						// left a 4-cost ability stays hidden. Sprite names are set whether or not
						// the icon shows.
						if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }

						UINGUI.instance.abilIcon1.enabled = false;
						UINGUI.instance.abilIcon2.enabled = false;
						UINGUI.instance.abilIcon3.enabled = false;
						UINGUI.instance.abilIcon4.enabled = false;
						UINGUI.instance.abilIcon5.enabled = false;
						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;


						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==2){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }

						UINGUI.instance.abilIcon2.enabled = false;
						UINGUI.instance.abilIcon3.enabled = false;
						UINGUI.instance.abilIcon4.enabled = false;
						UINGUI.instance.abilIcon5.enabled = false;
						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==3){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }

						UINGUI.instance.abilIcon3.enabled = false;
						UINGUI.instance.abilIcon4.enabled = false;
						UINGUI.instance.abilIcon5.enabled = false;
						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==4){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[3].cost  && sUnit.IsAbilityAvailable(3) == 0){ UINGUI.instance.abilIcon3.enabled = true; }

						UINGUI.instance.abilIcon4.enabled = false;
						UINGUI.instance.abilIcon5.enabled = false;
						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilIcon3.spriteName = sUnit.unitAbilityList[3].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==5){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[3].cost  && sUnit.IsAbilityAvailable(3) == 0){ UINGUI.instance.abilIcon3.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[4].cost  && sUnit.IsAbilityAvailable(4) == 0){ UINGUI.instance.abilIcon4.enabled = true; }

						UINGUI.instance.abilIcon5.enabled = false;
						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilIcon3.spriteName = sUnit.unitAbilityList[3].iconName;
						UINGUI.instance.abilIcon4.spriteName = sUnit.unitAbilityList[4].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==6){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[3].cost  && sUnit.IsAbilityAvailable(3) == 0){ UINGUI.instance.abilIcon3.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[4].cost  && sUnit.IsAbilityAvailable(4) == 0){ UINGUI.instance.abilIcon4.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[5].cost  && sUnit.IsAbilityAvailable(5) == 0){ UINGUI.instance.abilIcon5.enabled = true; }

						UINGUI.instance.abilIcon6.enabled = false;
						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilIcon3.spriteName = sUnit.unitAbilityList[3].iconName;
						UINGUI.instance.abilIcon4.spriteName = sUnit.unitAbilityList[4].iconName;
						UINGUI.instance.abilIcon5.spriteName = sUnit.unitAbilityList[5].iconName;
					    UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==7){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[3].cost  && sUnit.IsAbilityAvailable(3) == 0){ UINGUI.instance.abilIcon3.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[4].cost  && sUnit.IsAbilityAvailable(4) == 0){ UINGUI.instance.abilIcon4.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[5].cost  && sUnit.IsAbilityAvailable(5) == 0){ UINGUI.instance.abilIcon5.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[6].cost  && sUnit.IsAbilityAvailable(6) == 0){ UINGUI.instance.abilIcon6.enabled = true; }

						UINGUI.instance.abilIcon7.enabled = false;
						UINGUI.instance.abilIcon8.enabled = false;

						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilIcon3.spriteName = sUnit.unitAbilityList[3].iconName;
						UINGUI.instance.abilIcon4.spriteName = sUnit.unitAbilityList[4].iconName;
						UINGUI.instance.abilIcon5.spriteName = sUnit.unitAbilityList[5].iconName;
						UINGUI.instance.abilIcon6.spriteName = sUnit.unitAbilityList[6].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==8){

						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[3].cost  && sUnit.IsAbilityAvailable(3) == 0){ UINGUI.instance.abilIcon3.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[4].cost  && sUnit.IsAbilityAvailable(4) == 0){ UINGUI.instance.abilIcon4.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[5].cost  && sUnit.IsAbilityAvailable(5) == 0){ UINGUI.instance.abilIcon5.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[6].cost  && sUnit.IsAbilityAvailable(6) == 0){ UINGUI.instance.abilIcon6.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[7].cost  && sUnit.IsAbilityAvailable(7) == 0){ UINGUI.instance.abilIcon7.enabled = true; }

						UINGUI.instance.abilIcon8.enabled = false;
	
						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilIcon3.spriteName = sUnit.unitAbilityList[3].iconName;
						UINGUI.instance.abilIcon4.spriteName = sUnit.unitAbilityList[4].iconName;
						UINGUI.instance.abilIcon5.spriteName = sUnit.unitAbilityList[5].iconName;
						UINGUI.instance.abilIcon6.spriteName = sUnit.unitAbilityList[6].iconName;
						UINGUI.instance.abilIcon7.spriteName = sUnit.unitAbilityList[7].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}
					else if(sUnit.unitAbilityList.Count==9){

						// With nine abilities every slot is filled, so no icon needs hiding beyond
						// the shared reset.
						UINGUI.instance.abilMoveScreenObj.SetActive(true);

							if(APremaining >= sUnit.unitAbilityList[0].cost  && sUnit.IsAbilityAvailable(0) == 0){ UINGUI.instance.abilIcon0.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[1].cost  && sUnit.IsAbilityAvailable(1) == 0){ UINGUI.instance.abilIcon1.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[2].cost  && sUnit.IsAbilityAvailable(2) == 0){ UINGUI.instance.abilIcon2.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[3].cost  && sUnit.IsAbilityAvailable(3) == 0){ UINGUI.instance.abilIcon3.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[4].cost  && sUnit.IsAbilityAvailable(4) == 0){ UINGUI.instance.abilIcon4.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[5].cost  && sUnit.IsAbilityAvailable(5) == 0){ UINGUI.instance.abilIcon5.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[6].cost  && sUnit.IsAbilityAvailable(6) == 0){ UINGUI.instance.abilIcon6.enabled = true; }
							if(APremaining >= sUnit.unitAbilityList[7].cost  && sUnit.IsAbilityAvailable(7) == 0){ UINGUI.instance.abilIcon7.enabled = true; }	
							if(APremaining >= sUnit.unitAbilityList[8].cost  && sUnit.IsAbilityAvailable(8) == 0){ UINGUI.instance.abilIcon8.enabled = true; }


						UINGUI.instance.abilIcon0.spriteName = sUnit.unitAbilityList[0].iconName;
						UINGUI.instance.abilIcon1.spriteName = sUnit.unitAbilityList[1].iconName;
						UINGUI.instance.abilIcon2.spriteName = sUnit.unitAbilityList[2].iconName;
						UINGUI.instance.abilIcon3.spriteName = sUnit.unitAbilityList[3].iconName;
						UINGUI.instance.abilIcon4.spriteName = sUnit.unitAbilityList[4].iconName;
						UINGUI.instance.abilIcon5.spriteName = sUnit.unitAbilityList[5].iconName;
						UINGUI.instance.abilIcon6.spriteName = sUnit.unitAbilityList[6].iconName;
						UINGUI.instance.abilIcon7.spriteName = sUnit.unitAbilityList[7].iconName;
						UINGUI.instance.abilIcon8.spriteName = sUnit.unitAbilityList[8].iconName;
						UINGUI.instance.abilMoveEffectTweenAL.PlayForward();
						UINGUI.instance.abilMoveEffectTweenPos.PlayForward();

					}

				


				}


			}
		}
	}
	
	/// <summary>
	/// Hides the target box by tween only, deactivates the move popup and reverses the ability
	/// strip tweens. The info box and the ability screen object stay active.
	/// </summary>
	public void OnHoverTileExit(){
		if(targetBoxTween!=null) targetBoxTween.PlayReverse();
		Utility.SetActive(hoverObject, false);

		if(UINGUI.instance.abilMoveEffectTweenAL!=null && UINGUI.instance.abilMoveEffectTweenPos!=null){
				UINGUI.instance.abilMoveEffectTweenAL.PlayReverse();
				UINGUI.instance.abilMoveEffectTweenPos.PlayReverse();
			}

	}



	/// <summary>
	/// Public entry that runs the same path as the battle-start event, for callers outside that
	/// event.
	/// </summary>
	public void SoldavikInitiateUnitOverlays(){
		OnBattleStart();
	}

	void OnBattleStart(){
		
		// Run as a coroutine so that building the tags can wait a frame.
		StartCoroutine(StartBattle());
	}
	
	/// <summary>
	/// The parent of dmgOverlayObject must carry a UIAnchor, because the GetComponent result is
	/// used without a null check.
	/// </summary>
	IEnumerator StartBattle(){	
		//to refresh all tag, so rotation will rotate the tags too
		UIAnchor[] uianchor=thisObj.GetComponentsInChildren<UIAnchor>();
		for(int i=0; i<uianchor.Length; i++) uianchor[i].enabled=true;

        Transform parentObj = dmgOverlayObject.transform.parent;
        parentObj.GetComponent<UIAnchor>().enabled=true;

		// The tags are built on the frame after the anchors are enabled.
		yield return null;
		
		
		InitUnitOverlay();
	}
	

	void InitUnitOverlay(){
		
		
		// Order matters here: the unit at index 0 is bound to the template itself, and each later
		// unit gets a clone.
		List<UnitTB> units=UnitControl.GetAllUnit();
		
		
		// The first unit reuses the template overlay, and every later unit gets a clone. Calling it
		// again (a resumed battle) appends more clones, so the faction icon goes on the overlay
		// just reused or cloned.
		for(int i=0; i<units.Count; i++){
			if(i==0){

			// The key is built from the saved ActiveSlot number, so slot 2 reads "Slot 2 Is Battle
			// in Progress". A value of 1 sets the tag root to the fixed scale 0.1249664 on every
			// axis.
			if(PlayerPrefs.GetInt("Slot "+PlayerPrefs.GetInt("ActiveSlot").ToString()+" Is Battle in Progress") == 1){
			 unitOverlays[i].rootObj.transform.localScale = new Vector3(0.1249664f, 0.1249664f, 0.1249664f); }
				unitOverlays[i].Init(units[i]);

				}
			else{
				// Clones are named by position, so the second unit's tag is "UnitOverlay2".
				unitOverlays.Add(unitOverlays[0].CloneItem("UnitOverlay"+(i+1), units[i]));

			if(PlayerPrefs.GetInt("Slot "+PlayerPrefs.GetInt("ActiveSlot").ToString()+" Is Battle in Progress") == 1){
			 unitOverlays[unitOverlays.Count-1].rootObj.transform.localScale = new Vector3(0.1249664f, 0.1249664f, 0.1249664f); }

			}

			
			Texture icon=UnitControl.GetFactionIcon(units[i].factionID);
			if(icon!=null){
				// The faction texture's name is used as the sprite name, so the atlas needs a
				// sprite with that same name. Without a texture, the faction colour tints the
				// sprite instead.
				unitOverlays[i==0 ? 0 : unitOverlays.Count-1].spIcon.spriteName=icon.name;
			}
			else{
				unitOverlays[i==0 ? 0 : unitOverlays.Count-1].spIcon.color=UnitControl.GetFactionColor(units[i].factionID);
			}
			unitOverlays[i==0 ? 0 : unitOverlays.Count-1].spCover.enabled=false;
		}
	}


	/// <summary>
	/// Shrinks every tag root to a near-zero scale instead of destroying it. The entries stay in
	/// the list, and Update keeps positioning them.
	/// </summary>
	public void SoldavikRemoveUnitOverlay()
	{
		foreach (UnitOverlay unitOverlay in unitOverlays){

		unitOverlay.rootObj.transform.localScale = new Vector3(0.0000000000000001f, 0.00000000000001f, 0.0000000000001f); }
	}

	
	
	/// <summary>
	/// Destroys and removes the first overlay bound to the unit. The break stops the loop from
	/// running over indices shifted by RemoveAt. If the removed entry was index 0, the next entry
	/// becomes the template for later clones.
	/// </summary>
	void OnUnitDestroyed(UnitTB unit){
		for(int i=0; i<unitOverlays.Count; i++){
			if(unit==unitOverlays[i].unit){
				Destroy(unitOverlays[i].rootObj);
				unitOverlays.RemoveAt(i);
				break;
			}
		}
	}
	
	
	public void HideUnitOverlay(){
	}
	
	public void ShowUnitOverlay(){
	}
	
	/// <summary>
	/// Every runtime unit's clone gets the same name, "UnitOverlayN". The icon and cover set-up
	/// mirrors InitUnitOverlay.
	/// </summary>
	void OnNewUnit(UnitTB unit){
		unitOverlays.Add(unitOverlays[0].CloneItem("UnitOverlayN", unit));
		
		UnitOverlay item=unitOverlays[unitOverlays.Count-1];
		
		Texture icon=UnitControl.GetFactionIcon(unit.factionID);
		if(icon!=null){
			item.spIcon.spriteName=icon.name;
		}
		else{
			item.spIcon.color=UnitControl.GetFactionColor(unit.factionID);
		}
		item.spCover.enabled=false;
	}
	
	/// <summary>
	/// Re-applies the faction icon or colour for the first overlay bound to the unit. Units with no
	/// overlay are ignored.
	/// </summary>
	void OnUnitFactionChanged(UnitTB unit){
		for(int i=0; i<unitOverlays.Count; i++){
			if(unit==unitOverlays[i].unit){
				Texture icon=UnitControl.GetFactionIcon(unit.factionID);
				if(icon!=null){
					unitOverlays[i].spIcon.spriteName=icon.name;
				}
				else{
					unitOverlays[i].spIcon.color=UnitControl.GetFactionColor(unit.factionID);
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Effects without their own colour use the template label's colour.
	/// </summary>
	public void OnEffectOverlay(EffectOverlay eff){
		if(!eff.useColor){
		Color col=dmgOverlayObject.GetComponent<UILabel>().color;
			StartCoroutine(DamageOverlayRoutine(eff.pos, eff.msg, col));
		}
		else{
			StartCoroutine(DamageOverlayRoutine(eff.pos, eff.msg, eff.color));
		}
	}
	
	IEnumerator DamageOverlayRoutine(Vector3 pos, string msg, Color color){
		// Jitters the start point by up to 0.3 on each axis, so several hits at one spot do not
		// stack exactly.
		pos+=new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f));
		
		GameObject obj=Instantiate(dmgOverlayObject);
		obj.transform.parent=dmgOverlayObject.transform.parent;
		// The copy starts at zero scale, so the first tween grows it from nothing to 1.2.
		obj.transform.localScale=Vector3.zero;
		Utility.SetActive(obj, true);
		
		UILabel lb=obj.GetComponent<UILabel>();
		lb.text=msg;
		// Depth 75 draws the number above widgets with a lower depth in the same panel.
		lb.depth=75;
		lb.color=color;
		// Alpha is zeroed only after the label takes the colour. This copy is then the fade target
		// for TweenColor: the same hue, fully transparent.
		color.a=0;
		
		TweenScale.Begin(obj, 0.2f, new Vector3(1.2f, 1.2f, 1.2f));

		float duration=0;
		bool settling=false, fading=false;
		// Each number lives for about two seconds while drifting up one world unit per second. It
		// pops to 1.2 scale, settles back to 1 after 0.2 seconds and fades out after 0.8 seconds.
		// Each tween is begun once, when its time passes.
		while(duration<2){
			Camera cam=CameraControl.GetActiveCamera();
			// The active camera is fetched every frame, so the number stays in place on screen
			// across camera switches.
			Vector3 screenPos=cam.WorldToScreenPoint(pos);
			
			obj.transform.localPosition=screenPos;
			
			// The drift is applied in world space and reprojected each frame, so over two seconds
			// the point rises about two units.
			pos+=new Vector3(0, 1f*Time.deltaTime, 0);
			
			if(duration>0.2f && !settling){ settling=true; TweenScale.Begin(obj, 0.1f, new Vector3(1, 1, 1)); }
			if(duration>0.8f && !fading){ fading=true; TweenColor.Begin(obj, 0.5f, color); }
			
			duration+=Time.deltaTime;
			yield return null;
		}
		
		Destroy(obj);
	}

	/// <summary>
	/// Refreshes the target box only when the given unit is the one standing on the last hovered
	/// tile. Any other unit, or no hover yet, leaves the box untouched.
	/// </summary>
	public void RefreshTargetBoxInfo(UnitTB targetUnit){
		if(targetUnit!=null && targetTile!=null && targetTile.unit!=null && targetTile.unit==targetUnit){
			targetHPLbl.text=targetUnit.HP.ToString();
			targetAPlbl.text=targetUnit.AP.ToString();
			targetHPFill.fillAmount=(float)targetUnit.HP/(float)targetUnit.GetUnitFullHP();
			targetAPFill.fillAmount=(float)targetUnit.AP/(float)targetUnit.GetFullAP();;
			targetPortrait.spriteName=targetUnit.iconName;
		}
	}
	
	/// <summary>
	/// Each frame every tag with a live unit is moved to its unit's screen position, and its HP and
	/// AP bars are refreshed.
	/// </summary>
	void Update(){

		if(showUnitOverlay){
		for(int i=0; i<unitOverlays.Count; i++){
			UnitOverlay item=unitOverlays[i];
			UnitTB unit=item.unit;
			
			if(unit!=null){
				// Under fog of war, a tag is deactivated while its unit is hidden from the player
				// but is still repositioned. Without fog, its active state is left alone.
				if(GameControlTB.instance.enableFogOfWar){
					if(!unit.IsVisibleToPlayer()) Utility.SetActive(item.rootObj, false);
					else Utility.SetActive(item.rootObj, true);
				}



					Camera cam=Camera.main;
					if(cam!=null){
						// A unit projected to (400, 300) with the default offset gets its tag at
						// (400, 285).
						Vector3 screenPos = Camera.main.WorldToScreenPoint(item.unit.thisT.position);
						item.rootT.localPosition=screenPos+uoOffset;
					}
					
					// The bar value is a 0..1 ratio, so 25 HP of 50 gives 0.5.
					float ratio=(float)unit.HP/(float)unit.GetFullHP();
					item.hpBar.value=ratio;
					item.apBar.value=(float)unit.AP/(float)unit.GetFullAP();

					item.lb.text=unit.HP.ToString();


			}
		}
		}
	}
	
	/// <summary>
	/// Forwards to the last hovered tile's right-click handler. That tile is null until the first
	/// hover.
	/// </summary>
	public void ShowTargetStats(){
		targetTile.OnRightClick();
	}
	
	
	public void ShowCover(List<UnitTB> units){
		StartCoroutine(_ShowCover(units));
	}
	
	IEnumerator _ShowCover(List<UnitTB> units){
		// Waits one frame, then reads UnitControl.selectedUnit rather than the unit that triggered
		// the selection.
		yield return null;
		
		if(UnitControl.selectedUnit!=null && UnitControl.selectedUnit.occupiedTile!=null){
			Tile tile=UnitControl.selectedUnit.occupiedTile;
			
			// Each hostile unit is matched to its overlay by a nested search. Hostiles with no
			// overlay or no tile are skipped.
			for(int i=0; i<units.Count; i++){
				for(int n=0; n<unitOverlays.Count; n++){
					if(units[i]==unitOverlays[n].unit){
						
						UnitOverlay item=unitOverlays[n];
						
						if(units[i].occupiedTile!=null){
							// The cover is taken from the hostile's tile as seen from the selected
							// unit's tile. Half and full cover pick different sprites, and any
							// other type leaves the icon as it was.
							_CoverType coverType=units[i].occupiedTile.GetCoverType(tile.pos);
							
							
							if(coverType==_CoverType.BlockHalf){
								item.spCover.spriteName="Shield_Half";
								item.spCover.enabled=true;
							}
							else if(coverType==_CoverType.BlockFull){
								item.spCover.spriteName="Shield_Full";
								item.spCover.enabled=true;
							}
							
							
							
						}
						
					}
				}
			}
		}
	}


}
