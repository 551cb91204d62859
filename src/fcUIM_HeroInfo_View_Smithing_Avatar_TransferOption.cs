/*
 * Runs a two-slot panel that moves avatar options from a material item onto a target item. The
 * player picks a target through SelectItem and a material through SelectMaterial. Each change
 * flows into UpdateInfo, which sets the price and the process button, and then into UpdateMaker,
 * which highlights both picks in the inventory view. The two slots are the shared state: OnEnable
 * and OnDisable empty them, and the select and update methods return early while the object is
 * inactive. The process button re-checks both slots and the gold, then shows the result screen,
 * sends the relocation request and clears the slots.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_Avatar_TransferOption : MonoBehaviour
{
	fcUIM_HeroInfo_Scene_Smithing.eSmithingView		_mode;
	fcUIM_ItemSlot									_item_taget;
	fcUIM_ItemSlot									_item_material;

	/// <summary>
	/// Yields 0 when the target slot is empty, so callers need no null check; the slot object
	/// itself must already exist, which Awake arranges.
	/// </summary>
	public ulong			p_item_taget_uid			{ get { return _item_taget.p_item_info != null ? _item_taget.p_item_info.p_uid : 0; } }
	public ulong			p_item_material_uid			{ get { return _item_material.p_item_info != null ? _item_material.p_item_info.p_uid : 0; } } 

	UILabel					_label_title;
	UILabel					_label_process;
	UILabel					_label_price;
	UILabel					_label_info;

	GameObject				_go_btn_process;

	string					_str_btn_process			= "Btn_Process";
	string					_str_btn_tip				= "Btn_Tip";

	//=============================================================================
	// MonoBehaviour overrides
	//=============================================================================
	protected void Awake()
	{
		_item_taget = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_Background").transform, "UIM_ItemSlot", true);
		// Clicking a filled target toggles the detail popup: it opens when the popup holds a
		// different item key and closes when it already shows this one.
		_item_taget._on_click_callback = delegate (fcUIM_ItemSlot slot)
		{
			if (slot.p_item_info == null)
				return;

			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null, null, false);
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};

		_item_material = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Icon_Meterial").transform, "UIM_ItemSlot", true);
		// Clicking the material slot always empties it, even when it is already empty, then closes
		// the popup and refreshes price, button and markers.
		_item_material._on_click_callback = delegate (fcUIM_ItemSlot slot)
		{
			_item_material.SetItem(null);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
			UpdateInfo();
		};

		fcUIEventButton.EventClick(gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button);
		// Only the process button's object is kept, because UpdateInfo recolours it; the tip
		// button needs no reference.
		_go_btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent(gameObject, "Label_Title", ref _label_title);
		fcGameObject.FindComponent(gameObject, "Label_Process", ref _label_process);
		fcGameObject.FindComponent(gameObject, "Label_Price", ref _label_price);
		fcGameObject.FindComponent(gameObject, "Label_Info", ref _label_info);
		// The panel starts hidden, and the select and update methods do nothing until it is
		// activated.
		gameObject.SetActive(false);

		ResetUILabel();
	}

	protected void OnEnable()
	{
		// Each showing starts from empty slots, so UpdateInfo then sets the price to 0 and
		// disables the button.
		_item_taget.SetItem(null);
		_item_material.SetItem(null);
		UpdateInfo();
	}

	protected void OnDisable()
	{
		_item_taget.SetItem(null);
		_item_material.SetItem(null);
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title",			"GT_Avatar_Option_Transfer");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process",		"GT_Option_Transfer");
		// Label_ReoptionInfo has no cached field and is only set here by name.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_ReoptionInfo",	"GT_Avatar_Transfer_Value");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Info",			"GT_Avatar_Optioin_Transfer_Desc");
	}

	//=============================================================================
	// public methods
	//=============================================================================
	public void		SelectItem(fcItemInfo item)
	{
		if (!gameObject.activeSelf)
			return;

		// 장비 해제
		if (item == null)
		{
			_item_taget.SetItem(null);
			_item_material.SetItem(null);
		}
		else if (fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem(item) != null || fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.FindItem(item) != null)
		{
			// Only an item found in the inventory or the warehouse reaches here; any other
			// non-null item leaves the target unchanged and only refreshes the display. Choosing a
			// target does not clear the material slot.
			item._show_equip_effect = true;
			_item_taget.SetItem(item);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}

		UpdateInfo();
	}

	public void		SelectMaterial(fcItemInfo item)
	{
		// Does nothing while hidden. After that, a null item, a locked item or an empty target
		// slot all empty the material slot instead of filling it.
		if (!gameObject.activeSelf)
			return;

		// 장비 해제
		if (item == null || _item_taget.p_item_info == null || item.p_is_lock)
			_item_material.SetItem(null);
		else
		{
			// Picking the material already in the slot toggles it off, and picking a different one
			// replaces it. For example, with uid 42 shown, selecting uid 42 again empties the
			// slot.
			if (_item_material.p_item_info == null || _item_material.p_item_info.p_uid != item.p_uid)
			{
				// An equipped item is never placed in the slot. The player is asked to unequip it,
				// and on OK with one free inventory slot an unequip request is sent. The early
				// return skips UpdateInfo and the popup close, so the slot is left as it was.
				if (item.p_list_type == fcItemManager.eListType.equip)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_AVATAR_REINFORCE_TRANSFER_ERROR_EQUIP"), fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
					{
						if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
						{
							if (!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1))
							{
								fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK, null);
								return;
							}

							fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOffReq(item.p_uid);
							item._show_equip_effect = true;
						}
					});
					return;
				}
				else
				{
					item._show_equip_effect = true;
					_item_material.SetItem(item);
				}
			}
			else
				_item_material.SetItem(null);

			// Reached both when the slot is filled and when it is toggled off, so the popup closes
			// whenever the material slot changes.
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}

		UpdateInfo();
	}

	void		UpdateInfo()
	{
		if (!gameObject.activeSelf)
			return;
		// The price label always follows the current target, and the button is enabled only with
		// both slots filled.
		if (_item_taget.p_item_info != null)
		{
			// The cost depends only on the target's grade, so the chosen material never changes
			// the price.
			int				cost	= fcSingleton<fcDataManager>.Instance._other_data.GetAvatarTransferOptionCost(_item_taget.p_item_info.p_data.p_item_grade);
			string			str_cost	= fcSingleton<fcGameText>.Instance.GetNumberComma(cost);

			// When gold is below the cost, the formatted number gets the red colour prefix; for
			// example, holding 1000 gold against a cost of 1500 shows it in red.
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
				_label_price.text = "[ff0000]" + str_cost;
			else
				_label_price.text = str_cost;

			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, _item_material.p_item_info != null);
		}
		else
		{
			_label_price.text = "0";
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, false);
		}

		UpdateMaker();
	}

	public void		UpdateMaker()
	{
		if (!gameObject.activeSelf)
			return;
		if (fcSingleton<fcUIManager>.Instance.p_inven_view != null)
		{
			// Markers are cleared first so an item dropped from a slot loses its highlight; then
			// the target is marked green and the material red.
			fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

			if (_item_taget.p_item_info != null)
				fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget.p_item_info, new Color(0f, 1f, 0f));

			if (_item_material.p_item_info != null)
				fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_material.p_item_info, new Color(1f, 0f, 0f));

			// Called even when the target is null; the target is passed through as it stands.
			fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_AvatarTransferOption(_item_taget.p_item_info);
		}
	}

	public void		UpdateView()
	{
		UpdateInfo();
	}

	//=============================================================================
	// Private methods
	//=============================================================================
	void			Event_Click(string event_name)
	{
		// The event names are the button names registered in Awake.
		if (event_name == _str_btn_process)
			Process_TransferOption();
		  
		else if (event_name == _str_btn_tip)
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_OptionTransfer_Tip"), string.Empty);
	}

	void			Process_TransferOption()
	{
		// Both slots are checked again here instead of relying on the button's state.
		if (_item_taget.p_item_info == null || _item_material.p_item_info == null)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}

		int		cost = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarTransferOptionCost(_item_taget.p_item_info.p_data.p_item_grade);

		// Without enough gold, the player is offered the gold shop. On OK, the current UI type and
		// part are passed to SetReservationScene before the scene changes to the shop.
		if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
			{
				if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					return;

				fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
				fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
			});
			return;
		}

		// The result screen and the request both read the slot items, so the slots are cleared
		// only after both calls.
		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Avatar_TransferOption(_item_taget.p_item_info);
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_AvatarOptionRelocationReq(_item_taget.p_item_info.p_uid, _item_material.p_item_info.p_uid);

		_item_taget.SetItem(null);
		_item_material.SetItem(null);
		fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		UpdateInfo();
	}
}
