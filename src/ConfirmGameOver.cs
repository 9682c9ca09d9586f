/*
 * Decides what happens when the player confirms the end of a level. If the reward backpack still
 * holds items, or an inventory info box is open, it asks for confirmation first. After
 * ContinueWithDiscard, it closes the inventory and slides it away, then either returns to camp or
 * opens the game-over dialog.
 */
using UnityEngine;

public class ConfirmGameOver : MonoBehaviour {

	private ProgressManager pManager;
	public UIConfirmDialog gameOverConfirm;
	public UINGUIGameOverMenu gameOverMenu;
	public UIUpgrades UIInventoryScreen;
	public TweenPosition invenTweenPos;
	public UIItemStorage rewardBackpack;
	public UIConfirmDialog returnItemConfirm;
	public bool discardItems;
	public bool itemLeftBehind;
	
	// Use this for initialization
	void Start () {
		GameObject pObj = GameObject.Find("ProgressManager");
		if (pObj) pManager = (ProgressManager) pObj.GetComponent("ProgressManager");
	}
	
	public void ContinueWithDiscard()
	{
		discardItems = true;
		OnSelectGameOver();
	}

	public void OnSelectGameOver()
	{
		// This is recomputed on each call, so a backpack that has been emptied no longer triggers
		// the warning.
		itemLeftBehind = false;

		if ( rewardBackpack != null)
		{
			for ( int i = 0; i < rewardBackpack.items.Count; i++)
			{
				if ( rewardBackpack.items[i] != null)
				{
					itemLeftBehind = true;
				}			
			}
			// An open info box counts as an item left behind, but this is only checked when a
			// backpack is assigned.
			if ( UINGUI.instance.invManager.infoBox.activeSelf == true)
			{
				itemLeftBehind = true;
			}
		}

		if (itemLeftBehind == true && discardItems == false)
		{
			returnItemConfirm.OpenUI();
			
		}
		
		else if (pManager != null)
		{

			if (UIInventoryScreen != null && invenTweenPos != null)
			{
				// Bonus levels skip the game-over dialog and go straight back to camp.
				if (pManager.isBonusLevel == true)
				{
					UIInventoryScreen.CloseUI();
					invenTweenPos.PlayForward();
					gameOverMenu.OnLevelCompleteReturnToCamp();
				}
				else 
				{
					UIInventoryScreen.CloseUI();
					invenTweenPos.PlayForward();
					gameOverConfirm.OpenUI();
				}
			}
			
		}
		
		
		else if (gameOverConfirm != null)
		{
			UIInventoryScreen.CloseUI();
			invenTweenPos.PlayForward();
			gameOverConfirm.OpenUI();
		}
	}
}
