/*
 * Runs the combination panel. The player picks a target item, and UpdateInfo uses its combine
 * group to fill three things: the resulting item in the upgrade slot, up to five material icons
 * shaded by stock, and the gold price. The slots and the per-icon key, texture and count arrays
 * are shared state, and UpdateInfo blanks them on every call before filling them again. Pressing a
 * material icon shows a popup for that material, and releasing it closes the popup. Processing
 * checks target, gold, materials and equip state in that order, and only then shows the result,
 * sends the combination request and clears the target.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_Combination : MonoBehaviour
{
	/// <summary>
	/// Must match the length of _meterial_names, because Awake, UpdateInfo and the press handlers
	/// index every per-icon array up to this count.
	/// </summary>
	static int				METERIAL_SLOT_COUNT	= 5;

	fcUIM_ItemSlot			_item_taget;
	fcUIM_ItemSlot			_item_upgrade;
	
	public ulong			p_item_taget_uid	{ get { return _item_taget.p_item_info != null ? _item_taget.p_item_info.p_uid : 0; } }

	UILabel					_label_result;
	UILabel					_label_price;

	string					_str_btn_close		= "Btn_Close";
	string					_str_btn_process	= "Btn_Process";
	string					_str_btn_tip		= "Btn_Tip";
	string					_btn_update_item	= "UIM_ItemSlot_Update";
	string[]				_meterial_names		= { "Icon_0", "Icon_1", "Icon_2", "Icon_3", "Icon_4", };
	/// <summary>
	/// Item key for each material icon; 0 marks an empty icon, which Event_Press ignores.
	/// </summary>
	int[]					_meterial_key		= new int[METERIAL_SLOT_COUNT];
	UITexture[]				_meterial_texture	= new UITexture[METERIAL_SLOT_COUNT];
	UILabel[]				_meterial_count		= new UILabel[METERIAL_SLOT_COUNT];

	//=============================================================================
	// MonoBehaviour overrides
	//=============================================================================
	protected void Awake()
	{
		_item_taget = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_Background").transform, "UIM_ItemSlot", true);
		_item_taget._on_click_callback = delegate (fcUIM_ItemSlot slot)
		{
			// Clicking an empty target slot does nothing.
			if (slot.p_item_info == null)
				return;
			// A filled slot toggles the detail popup by item key: it opens for a different key and
			// closes if this item is already shown.
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null, null, false);
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};

		GameObject				obj_upgrade_icon	= fcGameObject.FindChild(gameObject, "UpgradeItem_Background");
		_item_upgrade = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(obj_upgrade_icon.transform, "UIM_ItemSlot", true);
		// Renamed so that the slot's object carries the name registered for press and release
		// events just below.
		_item_upgrade.name = _btn_update_item;
		_item_upgrade._on_click_callback = delegate (fcUIM_ItemSlot slot)
		{
			if (slot.p_item_info == null)
				return;
			// Unlike the target slot, this popup also receives the target item as its second
			// argument, alongside the previewed result.
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, _item_taget.p_item_info, null, false);
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};
		
		fcUIEventButton.EventPressUp(gameObject, _btn_update_item, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _str_btn_close, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent(gameObject, "Label_Result", ref _label_result);
		fcGameObject.FindComponent(gameObject, "Label_Price", ref _label_price);

		for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
		{
			// Each icon's object comes back from the press and release registration. Its texture
			// and count label are found under it and blanked, and key 0 marks the icon as empty.
			GameObject		obj_meterial	= fcUIEventButton.EventPressUp(gameObject, _meterial_names[i], fcE_SOUND_TYPE.Button);

			fcGameObject.FindComponent(obj_meterial, "Icon_Meterial", ref _meterial_texture[i]);
			fcGameObject.FindComponent(obj_meterial, "Label_MeterialCount", ref _meterial_count[i]);

			_meterial_texture[i].mainTexture	= null;
			_meterial_count[i].text				= string.Empty;
			_meterial_key[i]					= 0;
		}
		// The panel starts hidden, and SelectItem, UpdateInfo and UpdateMaker do nothing until it
		// is activated.
		gameObject.SetActive(false);

		ResetUILabel();
	}

	protected void OnEnable()
	{
		// Each showing starts with no target and no preview, and UpdateInfo then sets the price to
		// 0.
		_item_taget.SetItem(null);
		_item_upgrade.SetItem(null);
		UpdateInfo();
	}

	protected void OnDisable()
	{
		_item_taget.SetItem(null);
		_item_upgrade.SetItem(null);
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title",		"GT_ITEM_COMBINATION_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process",	"GT_ITEM_SMITHING_COMBINATION_PROCESS");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Item",		"GT_ITEM_COMBINATION_ITEM");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Upgrade",	"GT_ITEM_COMBINATION_UPGRADE");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Meterial",	"GT_ITEM_COMBINATION_METERIAL");
		// Label_About is set to empty text, and the extra false argument is passed on to
		// SetUILabel as is.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_About",		string.Empty, false);
	}

	//=============================================================================
	// public methods
	//=============================================================================
	public void		SelectItem(fcItemInfo send_item)
	{
		if (!gameObject.activeSelf)
			return;

		// 장비 해제
		if (send_item == null)
			_item_taget.SetItem(null);
		else if (send_item.IsCanCombinationItem(true))
		{
			// Only an item for which IsCanCombinationItem(true) holds becomes the target; any
			// other non-null item keeps the current target and only refreshes.
			send_item._show_equip_effect = true;
			_item_taget.SetItem(send_item);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}

		UpdateInfo();
	}

	void			UpdateInfo()
	{
		if (!gameObject.activeSelf)
			return;

		// All five icons are blanked first, so materials from an earlier target do not linger when
		// the new group lists fewer.
		for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
		{
			_meterial_texture[i].mainTexture	= null;
			_meterial_count[i].text				= string.Empty;
			_meterial_key[i]					= 0;
		}

		if (_item_taget.p_item_info != null)
		{
			if (_item_taget.p_item_info.p_data._is_special_item_upgrade)
			{
				// 특수강화
				fcItemInfo		temp_iteminfo = new fcItemInfo(_item_taget.p_item_info, 0);
				// For a special upgrade, the preview is a copy of the target built with 0 and then
				// changed by SetSpecialUpgrade, so the target's own info is left alone.
				temp_iteminfo.SetSpecialUpgrade();
				_item_upgrade.SetItem(temp_iteminfo);
			}
			else
			{
				// 일반강화
				fcDataInfoItem	new_info = _item_taget.p_item_info.p_data._item_combine_group.GetResultItem(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type);
				// When the group yields no result for the hero's character type, the upgrade slot
				// is emptied.
				fcItemInfo		new_item = (new_info != null) ? new fcItemInfo(new_info._key) : null;
				_item_upgrade.SetItem(new_item);
			}

			fcDataInfoCombineGroup	group	= _item_taget.p_item_info.p_data._item_combine_group;
			int						i		= 0;
			// Materials fill the icons in list order, starting from index 0.
			foreach (fcDataInfoCombine info in group.p_material_list)
			{
				_meterial_key[i] = info._value_key;

				// The warehouse is searched first and the inventory only when nothing is found
				// there, and stock is judged on that one item. For example, needing 3 with 2 in
				// the warehouse and 5 in the inventory shows the icon grey, because the warehouse
				// item is found first.
				fcItemInfo		item	= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(info._value_key);
				if (item == null)
					item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(info._value_key);
				if (item == null || (long)item._stack_count < info._count)
				{
					_meterial_texture[i].color	= Color.grey;
					_meterial_count[i].color	= Color.red;
				}
				else
				{
					_meterial_texture[i].color	= Color.white;
					_meterial_count[i].color	= Color.white;
				}
				fcDataInfoItem	dataInfo	= fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(info._value_key, fcE_DATAINFO_TYPE.Item);
				if (dataInfo != null)
				{
					fcSingleton<fcUIManager>.Instance.CreateTexture(_meterial_texture[i], dataInfo._resouce_icon);
					// Count text appears only when more than one is needed, so a single required
					// material shows just its icon.
					if (info._count > 1)
						_meterial_count[i].text = info._count.ToString();
				}
				++i;
			}

			// The price uses the group's _use_gold and turns red with the colour prefix when gold
			// is below it.
			string			text_cost	= fcSingleton<fcGameText>.Instance.GetNumberComma(group._use_gold);
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < group._use_gold)
				_label_price.text = "[ff0000]" + text_cost;
			else
				_label_price.text = text_cost;
		}
		else
		{
			_label_price.text = "0";
			// With no target, the preview slot is emptied too, so no stale result remains.
			_item_upgrade.SetItem(null);
		}

		UpdateMaker();
	}

	public void		UpdateMaker()
	{
		if (!gameObject.activeSelf)
			return;
		// The null guard covers both the clear call and SetItemMaker.
		if (fcSingleton<fcUIManager>.Instance.p_inven_view != null)
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();
		}

		if (_item_taget.p_item_info != null && fcSingleton<fcUIManager>.Instance.p_inven_view != null)
			fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget.p_item_info, new Color(1f, 0f, 0f));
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
		// Close sets the smithing view to None instead of only hiding this panel.
		if (event_name == _str_btn_close)
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None, null);
		else if (event_name == _str_btn_process)
			Process_Combination();
		else if (event_name == _str_btn_tip)
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Making"), string.Empty);
	}
	void			Event_Press(string event_name)
	{
		for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
		{
			// Skips icons whose key is 0, so pressing an empty icon shows nothing; the popup is
			// built from the material's key alone.
			if (event_name == _meterial_names[i] && _meterial_key[i] != 0)
			{
				fcItemInfo		info		= new fcItemInfo(_meterial_key[i]);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup(info, null);
				break;
			}
		}
	}
	void			Event_Up(string event_name)
	{
		for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
		{
			// Release closes the popup for any material icon name, empty or not.
			if (event_name == _meterial_names[i])
			{
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
				break;
			}
		}
	}

	void			Process_Combination()
	{
		if (_item_taget.p_item_info == null)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}

		fcDataInfoCombineGroup	group	= _item_taget.p_item_info.p_data._item_combine_group;
		
		if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < group._use_gold)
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

		// Every material is checked with the same warehouse-then-inventory lookup as UpdateInfo,
		// and the first one short stops processing with a message.
		foreach (fcDataInfoCombine info in group.p_material_list)
		{
			fcItemInfo		item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(info._value_key);
			if( item == null )
				item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(info._value_key);

			if (item == null || (long)item._stack_count < info._count)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_MATERIAL", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
		}

		// An equipped target is never combined directly. The player is asked to unequip it, and on
		// OK with one free inventory slot an unequip request is sent. Processing stops either way,
		// so the button must be pressed again.
		if (_item_taget.p_item_info.p_list_type == fcItemManager.eListType.equip)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_COMBINATION_ERROR_EQUIP"), fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
			{
				if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
				{
					if (!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1))
					{
						fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK, null);
						return;
					}

					fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOffReq(_item_taget.p_item_info.p_uid);
					_item_taget.p_item_info._show_equip_effect = true;
				}
			});
			return;
		}

		// The result screen gets the target before the request is sent, and the target is cleared
		// last; the final UpdateInfo then finds no target and empties the preview slot.
		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Combination(_item_taget.p_item_info);
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_CombinationItemReq(_item_taget.p_item_info.p_uid);

		_item_taget.SetItem(null);
		fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		UpdateInfo();
	}
}
