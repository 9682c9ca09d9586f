using UnityEngine;

/// <summary>
/// A place on the inventory or vendor screen that shows one item and lets the player move it.
/// Clicking a filled slot, or starting to drag it, picks its item up "on the cursor"; clicking or
/// dropping (NGUI's OnDrop) on a slot puts the held item there, and whatever was there is now held.
/// While an item is held the tooltip shows it and the places it fits are lit. An item carried
/// between a vendor pack and the player's side is added to the vendor screen's tally.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour {

	public UISprite icon;
	public UIWidget background;
	public UILabel label;

	/// <summary>
	/// Index of the unit (InventoryManager.p1Units) whose item this is.
	/// </summary>
	public int owningUnitNum;

	// The item on the cursor, and whether it was taken from a vendor pack.
	static InvGameItem mDraggedItem;
	static bool mDraggedFromVendor;

	InvGameItem mItem;
	InventoryManager mManager;

	/// <summary>
	/// The item in this slot. Setting it places the item and nothing more (no stats, no tally).
	/// </summary>
	public abstract InvGameItem gameItem { get; set; }

	/// <summary>
	/// The player puts this item here (null takes the item out). Returns the item that was here,
	/// or the item itself when it does not fit here.
	/// </summary>
	protected abstract InvGameItem Replace (InvGameItem item);

	protected virtual bool isVendor { get { return false; } }

	protected InventoryManager manager {
		get {
			if (mManager == null) mManager = FindObjectOfType<InventoryManager>();
			return mManager;
		}
	}

	/// <summary>
	/// The item held on the cursor, or null.
	/// </summary>
	public InvGameItem getDraggedItem () {
		return mDraggedItem;
	}

	protected void Start () {
		Show(gameItem);
	}

	protected void Update () {
		InvGameItem item = gameItem;
		if (item != mItem) Show(item);
	}

	// The icon is updated when the item changes (at once when the player moves it), so a vendor
	// icon hidden as too dear (ShopManager.RefreshBackBackHighlights) stays hidden till then.
	void Show (InvGameItem item) {
		mItem = item;
		if (icon != null) {
			icon.enabled = item != null;
			if (item != null) icon.spriteName = item.baseItem.iconName;
		}
		if (background != null) background.color = item != null ? item.color : Color.white;
		if (label != null) label.text = item != null ? item.name : "";
	}

	protected void OnClick () {
		if (mDraggedItem != null) OnDrop(null);
		else PickUp();
	}

	protected void OnDrag (Vector2 delta) {
		if (mDraggedItem == null) PickUp();
	}

	protected void OnDrop (GameObject go) {
		if (mDraggedItem == null) return;
		InvGameItem held = mDraggedItem;
		InvGameItem prev = Replace(held);
		if (prev == held) return;
		Show(gameItem);
		Tally(held, mDraggedFromVendor, isVendor);
		mDraggedItem = prev;
		mDraggedFromVendor = isVendor;
		ShowHeld();
	}

	protected void OnHover (bool isOver) {
		InventoryManager im = manager;
		if (mDraggedItem != null || im == null) return;
		if (isOver && gameItem != null) im.UpdateInfoBox(gameItem);
		else im.ClearInfoBox();
	}

	// Leaving the scene drops whatever is held, so it does not follow the player elsewhere.
	protected void OnDestroy () {
		mDraggedItem = null;
	}

	void PickUp () {
		if (gameItem == null) return;
		mDraggedItem = Replace(null);
		Show(gameItem);
		mDraggedFromVendor = isVendor;
		ShowHeld();
	}

	void ShowHeld () {
		InventoryManager im = manager;
		if (im == null) return;
		if (mDraggedItem != null) {
			im.UpdateInfoBox(mDraggedItem);
			if (UINGUI.instance != null) im.ShowEquipableSlot(mDraggedItem);
		} else {
			im.ClearInfoBox();
			if (UINGUI.instance != null) im.HideSlotHighlights();
		}
	}

	// Buying is carrying a vendor's item to the player's side, selling the other way round; an
	// item bought and then given back is counted both ways, so the total comes out even.
	void Tally (InvGameItem item, bool fromVendor, bool toVendor) {
		if (fromVendor == toVendor) return;
		ShopManager shop = FindObjectOfType<ShopManager>();
		InventoryManager im = manager;
		if (shop == null || im == null) return;
		int value = im.CalculateValue(item);
		if (fromVendor) shop.AddSpendAmount(value);
		else shop.AddSoldAmount(value);
		shop.UpdateTotalAmount();
	}
}
