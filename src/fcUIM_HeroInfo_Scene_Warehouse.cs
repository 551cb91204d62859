/*
 * Builds the warehouse screen from three loaded prefabs: a base view, an inventory view and a
 * warehouse view. The inventory and warehouse views are the same component type, told apart by
 * SetViewType, and each has its own slot-click handler. Clicking an inventory slot asks the server
 * to move the item into the warehouse. Clicking a warehouse slot either opens an info popup or
 * asks to move the item back to the hero. _ChangeScene registers the views on the UI manager
 * singleton and refreshes item slots, _CloseScene clears them, and OnBack lets the popup take the
 * back action before the scene does.
 */
using USN;
using UnityEngine;
public class fcUIM_HeroInfo_Scene_Warehouse : fcUIScene
{
	private fcUIM_HeroInfo_View_Base _base_view;

	private fcUIM_HeroInfo_View_Inven _inven_view;

	private fcUIM_HeroInfo_View_Inven _warehouse_view;

	private fcUIM_Popup_ItemInfo _popup_inven;

	public fcUIM_HeroInfo_View_Inven p_inven_view
	{
		get
		{
			return this._inven_view;
		}
	}

	public fcUIM_HeroInfo_View_Inven p_warehouse_view
	{
		get
		{
			return this._warehouse_view;
		}
	}

	private void Awake()
	{
		GameObject gameObject = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(base.gameObject, "UIM_HeroInfo_View_Base");
		this._base_view = gameObject.GetComponent<fcUIM_HeroInfo_View_Base>();
		// Reuses the same local variable to hold the "Center_View" child of this scene, which the
		// base view takes as its centre anchor.
		gameObject = fcGameObject.FindChild(base.gameObject, "Center_View");
		this._base_view.SetCenterPos(gameObject);
		// The warehouse view is built from the two prefab names passed here and exposes the same
		// fcUIM_HeroInfo_View_Inven component as the inventory view.
		gameObject = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(base.gameObject, "UIM_HeroInfo_View_Warehouse", "UIM_HeroInfo_View_Inven");
		this._warehouse_view = gameObject.GetComponent<fcUIM_HeroInfo_View_Inven>();
		gameObject = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(base.gameObject, "UIM_HeroInfo_View_Inven");
		this._inven_view = gameObject.GetComponent<fcUIM_HeroInfo_View_Inven>();
		this._inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Warehouse_Inven);
		this._inven_view.SetItemType(65535);
		this._warehouse_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Warehouse);
		this._warehouse_view.SetItemType(65535);
		// Both views share the empty UpdateViewCallback but get different slot handlers, so the
		// view a slot belongs to decides whether its click stores or retrieves the item.
		this._inven_view.SetClickCallback(new fcUIM_HeroInfo_View_Inven.UpdateCallback(this.UpdateViewCallback), new fcUIM_ItemSlot.OnClickCallback(this.Inven_ClickCallback));
		this._warehouse_view.SetClickCallback(new fcUIM_HeroInfo_View_Inven.UpdateCallback(this.UpdateViewCallback), new fcUIM_ItemSlot.OnClickCallback(this.Warehouse_ClickCallback));
		// The item popup is attached under the inventory view's object, so the inventory view must
		// exist before this line.
		gameObject = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(this._inven_view.gameObject, "UIM_Popup_ItemInfo");
		this._popup_inven = gameObject.GetComponent<fcUIM_Popup_ItemInfo>();
		this._popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Inven);
		this.ResetUILabel();
	}

	public void ResetUILabel()
	{
	}

	public override void _ChangeScene(int iPartType)
	{
		// The views are registered before UpdateItemSlot(true) runs, so at that point the
		// manager's view properties hold this scene's views.
		fcSingleton<fcUIManager>.Instance.p_inven_view = this._inven_view;
		fcSingleton<fcUIManager>.Instance.p_warehouse_view = this._warehouse_view;
		fcSingleton<fcUIManager>.Instance.p_base_view = this._base_view;
		// Any popup left open from an earlier visit is closed before the slots are refreshed.
		this._popup_inven.ClosePopup();
		fcSingleton<fcUIManager>.Instance.UpdateItemSlot(true);
		this._base_view.UpdateSelect(4);
		this._base_view.SceneChange();
	}

	public override void _CloseScene()
	{
		// Clears the manager's view references so they no longer point at this scene's views after
		// it closes.
		fcSingleton<fcUIManager>.Instance.p_equip_view = null;
		fcSingleton<fcUIManager>.Instance.p_inven_view = null;
		fcSingleton<fcUIManager>.Instance.p_warehouse_view = null;
	}

	private void Event_Click(string event_name)
	{
	}

	private void Inven_ClickCallback(fcUIM_ItemSlot slot)
	{
		// Ignores clicks on empty slots or slots without an item.
		if (slot == null || slot.p_item_info == null)
		{
			return;
		}
		// Only items whose data allows warehouse moves react; other inventory clicks do nothing.
		if (slot.p_item_info.p_data.p_can_move_warehouse)
		{
			if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsWarehouseFull())
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_WAREHOUSE_SLOT_FULL_MESSAGE", true), fcE_MESSAGE_BOX_TYPE.OK, null);
			}
			else
			{
				// A destination of 0 is the value sent for a move into the warehouse; the reverse
				// move in Warehouse_ClickCallback sends the hero's uid instead.
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_MoveItemPositionReq(slot.p_item_info.p_uid, 0uL);
			}
		}
	}

	private void Warehouse_ClickCallback(fcUIM_ItemSlot slot)
	{
		if (slot == null || slot.p_item_info == null)
		{
			return;
		}
		// The popup is closed on every warehouse click, so it shows at most one item at a time.
		this._popup_inven.ClosePopup();
		// Warehouse-only items just show their info. Movable items go back to the inventory unless
		// the inventory is full. Items with neither flag only close the popup.
		if (slot.p_item_info.p_data.p_is_warehouse_item)
		{
			this._popup_inven.ShowPopup(slot.p_item_info, null, null, false);
		}
		else if (slot.p_item_info.p_data.p_can_move_warehouse)
		{
			if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsInvneFull())
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE", true), fcE_MESSAGE_BOX_TYPE.OK, null);
			}
			else
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_MoveItemPositionReq(slot.p_item_info.p_uid, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid);
			}
		}
	}

	private void UpdateViewCallback()
	{
	}

	public override bool OnBack()
	{
		// Returns true when it handled the back action: an open popup is closed first, and the
		// scene exits only when the current UI type equals 39. Otherwise it returns false and
		// leaves the back action to the caller.
		if (this._popup_inven.gameObject.activeSelf)
		{
			this._popup_inven.ClosePopup();
			return true;
		}
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 39)
		{
			this._base_view.OnClick_Exit();
			return true;
		}
		return false;
	}
}
