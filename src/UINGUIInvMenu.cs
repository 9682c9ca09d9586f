/*
 * Drives a menu panel: Show and Hide set isOn, switch camera control, fade an optional alpha tween
 * forward or back, and open or close an optional upgrades window along with the shared shutters.
 * In shop mode they also toggle the vendor screen, and Show swaps the HUD for game-over loot
 * controls.
 */
using UnityEngine;
using System.Collections;

public class UINGUIInvMenu : MonoBehaviour
{
	[HideInInspector]
	public bool isOn = false;

	private GameObject thisObj;
	public TweenAlpha alTween;
	public TweenPosition posTween;

	public UIUpgrades newInvenWindow;

	public UIButton closeButton0;
	public UISprite closeButtonSprite0;
	public UIButton closeButton1;
	public UISprite closeButtonSprite1;
	public UIButton closeButton2;
	public UISprite closeButtonSprite2;
	public UIButton closeButton3;
	public UISprite closeButtonSprite3;
	public UIButton closeButton4;
	public UISprite closeButtonSprite4;
	public UIButton closeButton5;
	public UISprite closeButtonSprite5;

	public GameObject hPAPDisplay;
	public UISprite endTurnButton;
	public UILabel endTurnLabel;
	public UISprite inventoryButton;
	public UISprite perkButton;

	public GameObject gameOverLoot;
	public GameObject gameOverContinueButton;
	public GameObject closeInvenButton;

	public GameObject abilityButtons;

	public bool isShopScreen = false;
	public GameObject vendorScreen;

	void Awake()
	{
		thisObj = gameObject;
	}

	void Start ()
	{
		StartCoroutine( DelayStart() );
	}

	IEnumerator DelayStart ()
	{
		yield return null;
	}


	/// <summary>
	/// Changes activation only; isOn, the camera and the tweens stay as they are.
	/// </summary>
	public void JustEnable ()
	{
		Utility.SetActive( thisObj, true );
	}

	public void JustDisable ()
	{
		Utility.SetActive( thisObj, false );
	}


	public void Show ()
	{
		isOn = true;

		// In shop mode the HUD controls are hidden on Show, and Hide does not restore them.
		if( isShopScreen )
		{
			vendorScreen.SetActive( true );
			HideCloseButton();
		}

		if( alTween != null )
		{
			alTween.enabled = true;
			// Resetting value to zero restarts the fade from fully transparent each time.
			alTween.value = 0f;
			alTween.PlayForward();
		}

		if( newInvenWindow != null )
		{
			UINGUI.instance.shutters.OpenShutters();
			newInvenWindow.OpenUI();
		}

		CameraControl.Disable();
	}

	public void Hide ()
	{
		isOn = false;
		CameraControl.Enable();

		if( isShopScreen )
		{
			vendorScreen.SetActive( false );
		}

		if( alTween != null )
		{
			// Enabling first lets the tween run, and reversing fades back toward its start value.
			alTween.enabled = true;
			alTween.PlayReverse();
		}
		
		if( newInvenWindow != null )
		{
			UINGUI.instance.shutters.CloseShutters();
			newInvenWindow.CloseUI();
		}
	}


	public void ToggleInvMenu()
	{
		// The slide plays only while the fade sits at zero, which Show sets; posTween may be null,
		// but alTween must be assigned.
		if( alTween.value == 0f && posTween != null )
		{
			posTween.enabled = true;
			posTween.PlayForward();
		}
	}

	/// <summary>
	/// Disables all six close buttons with their sprites and objects, hides hPAPDisplay and the
	/// end-turn, inventory, perk and ability controls, and activates the game-over loot and
	/// continue buttons.
	/// </summary>
	public void HideCloseButton()
	{
		closeButton0.isEnabled = false;
		closeButtonSprite0.enabled = false;
		closeButton0.gameObject.SetActive( false );
		closeButton1.isEnabled = false;
		closeButtonSprite1.enabled = false;
		closeButton1.gameObject.SetActive( false );
		closeButton2.isEnabled = false;
		closeButtonSprite2.enabled = false;
		closeButton2.gameObject.SetActive( false );
		closeButton3.isEnabled = false;
		closeButtonSprite3.enabled = false;
		closeButton3.gameObject.SetActive( false );
		closeButton4.isEnabled = false;
		closeButtonSprite4.enabled = false;
		closeButton4.gameObject.SetActive( false );
		closeButton5.isEnabled = false;
		closeButtonSprite5.enabled = false;
		closeButton5.gameObject.SetActive( false );

		hPAPDisplay.SetActive( false );

		endTurnButton.enabled = false;
		endTurnLabel.enabled = false;
		inventoryButton.enabled = false;
		perkButton.enabled = false;

		gameOverLoot.SetActive( true );
		gameOverContinueButton.SetActive( true );
		closeInvenButton.SetActive( false );

		abilityButtons.SetActive( false );
	}
}
