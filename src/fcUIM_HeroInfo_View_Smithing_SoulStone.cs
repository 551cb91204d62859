/*
 * Lets the player pick an equipment item with a socket and a gem, then sends the request that sets
 * the gem into it. Inventory picks arrive through SelectItem, which toggles each pick into one of
 * two item slots. UpdateInfo then rewrites the option and hint labels, sets the process button
 * colour and, through UpdateMaker, marks both picks in the inventory. The process button calls
 * Process_SoulStone, which needs both slots filled. Both slots are emptied whenever the view is
 * enabled or disabled, so a selection lasts only one opening of the view.
 */
using ProtocolBuffer;
using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_SoulStone : MonoBehaviour
{
	#region Field
	string		_str_btn_close			= "Btn_Close";
	string		_str_btn_process		= "Btn_Process";
	
	/// <summary>
	/// Kept from the event registration so UpdateInfo can switch its enabled colour.
	/// </summary>
	GameObject	_btn_process			= null;
	
	fcUIM_ItemSlot	_item_taget			= null;
	fcUIM_ItemSlot	_item_soulstone		= null;
	
	UILabel _label_about				= null;
	UILabel _label_current_option		= null;
	UILabel _label_change_option		= null;
	UILabel _label_disable_process		= null;
	#endregion

	#region Access Method
	/// <summary>
	/// Returns 0 when the target slot is empty, so 0 means no item is selected.
	/// </summary>
	public ulong p_item_taget_uid
	{
		get
		{
			return _item_taget.p_item_info != null ? _item_taget.p_item_info.p_uid : 0;
		}
	}

	public ulong p_item_soulstone_uid
	{
		get
		{
			return _item_soulstone.p_item_info != null ? _item_soulstone.p_item_info.p_uid : 0;
		}
	}
	#endregion

	
	#region MonoBehaviour Method
	void Awake()
	{
		_item_taget = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_Background").transform, "UIM_ItemSlot", true);
		// Tapping a slot toggles the shared result popup. If the popup shows another item key, it
		// switches to this item; otherwise it closes.
		_item_taget._on_click_callback = delegate(fcUIM_ItemSlot slot)
		{
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null, null);
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};
		
		
		_item_soulstone = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "SoulStone_Background").transform, "UIM_ItemSlot", true);
		_item_soulstone._on_click_callback = delegate(fcUIM_ItemSlot slot)
		{
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null, null);
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};
		 
		fcUIEventButton.EventClick(gameObject, _str_btn_close, fcE_SOUND_TYPE.Button);
		_btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);
		
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_About", ref _label_about);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Current_Option", ref _label_current_option);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Change_Option", ref _label_change_option);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_DisableProcess", ref _label_disable_process);

		gameObject.SetActive(false);
		ResetUILabel();
	}

	void OnEnable()
	{
		// Empties both slots so every opening starts with no selection, then refreshes the labels
		// and inventory markers.
		_item_taget.SetItem(null);
		_item_soulstone.SetItem(null);
		
		UpdateInfo();
	}

	void OnDisable()
	{
		_item_taget.SetItem(null);
		_item_soulstone.SetItem(null);
	}
	#endregion


	#region UI Method
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title", "GT_ITEM_SOULSTONE_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process", "GT_ITEM_SMITHING_SOULSTONE_PROCESS");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Item", "GT_ITEM_TYPE_Equip");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Meterial", "GT_ITEM_CONSUMABLE_Gem");
	}

	public void SelectItem(fcItemInfo send_item)
	{
		// Picks that arrive while the view is hidden are ignored, so the slots are never filled
		// behind a hidden view.
		if (gameObject.activeSelf == false)
			return;
		
		// A null pick only closes the popup and leaves the slots and labels as they are.
		if (send_item == null)
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
			return;
		}
		
		//소켓 슬롯이 있는 아이템
		if (send_item.isHasSocketSlot())
		{
			// Socket items go to the target slot, and picking the item already there clears the
			// slot, so a second tap undoes the first. The socket check runs before the gem check,
			// so an item that passes both goes to the target slot.
			if (_item_taget.p_item_info == send_item)
					_item_taget.SetItem(null);
			else
			{
				send_item._show_equip_effect	= true;
				_item_taget.SetItem(send_item);
			}
			
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}
		else if (send_item.IsGemItem())
		{
			// Gems toggle the soulstone slot the same way. Items of neither kind change nothing
			// but still reach UpdateInfo.
			if (_item_soulstone.p_item_info == send_item)
				_item_soulstone.SetItem(null);
			else
			{
				send_item._show_equip_effect	= true;
				_item_soulstone.SetItem(send_item);
			}
			
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}
		UpdateInfo();
	}
	
	/// <summary>
	/// 정보를 업데이트 해줍니다.
	/// </summary>
	void UpdateInfo()
	{
		if (gameObject.activeSelf == false)
			return;

		// The label branches run in order, and later ones overwrite _label_about. With both slots
		// empty the gem branch runs last, so the hint reads NAME_02 and the error reads NEED_GEM.
		// With both slots filled, NAME_03 wins.
		if (_item_taget.p_item_info != null)
		{
			// An item without a socket option shows the socket option type text. Options are
			// rendered against the player hero level.
			_label_current_option.text	= _item_taget.p_item_info.GetSocketOption() == null ? fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_Socket") : _item_taget.p_item_info.GetSocketOption().ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
		}
		else
		{ 
			_label_about.text			= fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_SOULSTONE_NAME_01");
			_label_current_option.text	= string.Empty;
			_label_disable_process.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_NEED_ITEM");
		}

		if (_item_soulstone.p_item_info != null)
			_label_change_option.text	= _item_soulstone.p_item_info.GetSocketOption().ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
		else
		{ 
			_label_about.text			= fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_SOULSTONE_NAME_02");
			_label_change_option.text	= string.Empty;
			_label_disable_process.text	= fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_NEED_GEM");
		}
		
		// The process button only looks enabled when both slots hold an item, which matches the
		// check in Process_SoulStone.
		if (_item_taget.p_item_info != null && _item_soulstone.p_item_info != null)
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, true);
			_label_about.text	= fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_SOULSTONE_NAME_03");
		}
		else
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, false); 

		UpdateMaker();
	}

	public void UpdateMaker()
	{
		if (gameObject.activeSelf == false)
			return;

		// Clears all inventory markers before marking the current picks red, so a deselected item
		// loses its marker.
		if (fcSingleton<fcUIManager>.Instance.p_inven_view != null)
			fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();    
		
		if (_item_taget.p_item_info != null)
			fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget.p_item_info, Color.red);
		
		if (_item_soulstone.p_item_info != null)
			fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_soulstone.p_item_info, Color.red);
	}

	public void UpdateView()
	{
		UpdateInfo();
	}
	#endregion
	
	
	#region UI Event Method
	void Event_Click(string event_name)
	{
		if (event_name == _str_btn_close) 
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None);
		else if (event_name == _str_btn_process)
		{	
			Process_SoulStone();
		}
	}
	#endregion


	#region Network Method
	void Process_SoulStone()
	{
		if (_item_taget.p_item_info == null || _item_soulstone.p_item_info == null)
			return;

		// Opens the result view for the target before the request goes out. It then empties only
		// the gem slot, so the same target stays selected, and refreshes the labels.
		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_SoulStone(_item_taget.p_item_info);
		// Sends the target uid, the gem uid and the target's option count cast to a byte.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_GemItemEquipReq(_item_taget.p_item_info.p_uid, _item_soulstone.p_item_info.p_uid, (byte)_item_taget.p_item_info.p_option_count);
		
		_item_soulstone.SetItem(null);
		
		UpdateInfo();
	}
	#endregion
}
