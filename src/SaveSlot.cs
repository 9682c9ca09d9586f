/*
 * Labels one save slot and handles its selection. Start reads the slot's occupied flag from
 * PlayerPrefs; selectSlot, unless the dialog has locked slot input, saves straight into an empty
 * slot, asks to overwrite or load an occupied one, or tells the user to pick an existing save,
 * depending on the save manager's load-menu mode.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class SaveSlot : MonoBehaviour {
	public int slotNum;
	public SaveManager sManager;

	public UILabel slotText;
	public BackButtonHandlerSaveLoad backButtonMgr;
	public SaveDialog sDialog;
	[HideInInspector]
	public string inUseStatus;

	// Use this for initialization
	void Start () {
		inUseStatus = PlayerPrefs.GetString("Slot "+slotNum.ToString()+" Occupy Status");

		// Only the exact string "true" marks the slot in use; any other stored value shows EMPTY.
		if(inUseStatus == "true")
		{
			slotText.text = "IN USE";
		}
		else
		{
			slotText.text = "EMPTY";
		}
	}


	public void selectSlot()
	{
		if(sDialog.lockSaveSlotInput == false)
		{
			if(sManager.isLoadMenu == false)
			{
				if(inUseStatus == "true")
				{
					sDialog.ConfirmOverwrite(slotNum);

					if( backButtonMgr != null ){
						backButtonMgr.EnableTeamWindowFlag();
					}
 
				}
				else
				{
					slotText.text = "Saving...";
					sManager.SaveNewSlot(slotNum);
				}
				
			}
			else if(sManager.isLoadMenu == true)
			{
				if(inUseStatus == "true")
				{
					sDialog.ConfirmLoad(slotNum);

					if( backButtonMgr != null ){
						backButtonMgr.EnableTeamWindowFlag();
					}

				}
				else
				{
					sDialog.InstructUserToLoadExistingSave();

					if( backButtonMgr != null ){
						backButtonMgr.EnableTeamWindowFlag();
					}
				}
			}
		}
	}






}
