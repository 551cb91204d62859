/*
 * Drives the equipment reinforce panel of the smithing screen: the player picks an equip item, the
 * panel shows its remaining reinforce count, value range, success rate and gold and material cost,
 * and sends reinforce requests through the item packet handler. Once an item reaches its tier's
 * reinforce cap, the panel switches to a list of per-level reinforce values where one level can be
 * re-rolled, by hand or in an automatic loop. Button presses arrive by name through Event_Click,
 * Event_Press and Event_Up, and each path validates with IsCanProcessReinforce or
 * IsCanReinforce_Again before sending a request. State is shared through _item_taget, the 1-based
 * _select_index and the gold discount cached by _SetEvent, which every cost calculation subtracts.
 */
using UnityEngine;
using System.Collections;

public class fcUIM_HeroInfo_View_Smithing_Reinforce : MonoBehaviour
{
	/// <summary>
	/// These names are used twice: Awake passes them to fcUIEventButton to find and register the
	/// child buttons, and Event_Click compares the incoming event name against them, so a rename
	/// must match the prefab child name.
	/// </summary>
	string					_str_btn_close				= "Btn_Close";			// 닫기.
	string					_str_btn_process			= "Btn_Process";		// 강화.
	string					_str_btn_auto_process		= "Btn_AutoProcess";	// 선택 강화.
	string					_str_btn_Icon				= "Icon_Item";			// 아이템 선택 해제.
	string					_str_btn_tip				= "Btn_Tip";			// 도움말.

	// 강화 목록 닫기.
	string					_str_btn_close_list			= "Btn_Close_List";

	// 재료 아이템 보기.
	string					_str_btn_icon_metarial		= "Icon_Meterial";

	// 강화 변경.
	string					_str_btn_reprocess			= "Btn_ReProcess";
	/// <summary>
	/// Registered in Awake and handled in Event_Click; it opens the auto re-roll window for the
	/// selected list entry.
	/// </summary>
	string					_str_btn_auto_reprocess		= "Btn_Auto_ReProcess";


	/// <summary>
	/// Currently selected equip item, or null when nothing is chosen; it is cleared by OnDisable,
	/// by a second click on the same item, and by UpdateInfo when the player no longer owns it.
	/// </summary>
	fcItemInfo				_item_taget;
	/// <summary>
	/// Key of the reinforce material shown in the icon; 0 means nothing to show, and Event_Press
	/// then skips the popup.
	/// </summary>
	int						_meterial_key;
	GameObject				_go_btn_process;			// 강화.
	GameObject				_go_btn_auto_process;		// 선택 강화.
	/// <summary>
	/// Re-roll button; its child label Label_Reinforce_Price is looked up in Awake and shows the
	/// re-roll gold cost.
	/// </summary>
	GameObject				_go_btn_reprocess;			// 강화 변경.
	GameObject				_go_btn_auto_reprocess;		// 자동 강화 변경.

	// 강화.
	fcUIM_ItemSlot					_item_slot;				// 아이템 슬롯.
	UITexture						_icon_meterial;			// 재료 아이콘.
	UILabel							_label_reinforce_count;	// 강화 횟수.
	UILabel							_label_meterial;		// 재료 명.
	UILabel							_label_meterial_count;	// 재료 개수.
	UILabel							_label_reinforce_value;	// 강화 수치.
	UILabel							_label_reinforce_range;	// 강화 범위.
	UILabel							_label_reinforce_rate;	// 강화 확률.
	UILabel							_label_price;			// 강화 가격.
	UILabel							_label_reinforce_price;	// 강화 변경 가격.

	// 강화 목록.
	GameObject						_go_reinforce_list;				// 강화 목록.
	/// <summary>
	/// 1-based index of the chosen reinforce list entry, with 0 meaning none; code subtracts 1 to
	/// get the slot, for example entry button 4 sets 5 and re-rolls slot 4.
	/// </summary>
	int								_select_index;					// 선택 인덱스.
	/// <summary>
	/// These four arrays are indexed in parallel by reinforce slot and are all sized 30 in Awake,
	/// one element per cloned list button.
	/// </summary>
	GameObject[]					_lst_btn_reinforce;				// 강화 목록 버튼들.
	UILabel[]						_lst_label_reinforce_no;		// 강화 No 라벨들.
	UILabel[]						_lst_label_reinforce_value;		// 강화 수치 라벨들.
	GameObject[]					_lst_label_reinforce_select;	// 선택 표시.

	GameObject						_reinforce_sale_label;			// 강화 할인 이벤트.
	int								_reinforce_sale_value;			// 강화 할인 수치.
	/// <summary>
	/// Max reinforce count used on the last full list rebuild; ResetInfoData rebuilds and
	/// repositions the list only when the current max differs, and otherwise just refreshes the
	/// labels.
	/// </summary>
	int								_reinforce_max_count_old;
	/// <summary>
	/// Target success rate for the auto re-roll loop; AutoReReinforce stops with a success result
	/// once the item's rate reaches it.
	/// </summary>
	int								_achieve_value;					// 목표 달성 수치.
	/// <summary>
	/// _auto_count, _use_consumable_count and _use_gold are totals for one auto re-roll run.
	/// SetAutoReReinforce resets them, each automatic Process_ChangeReinforce adds to them, and
	/// they are reported to the auto result window.
	/// </summary>
	int								_auto_count;					// 자동 강화 횟수.
	int								_use_consumable_count;			// 소비된 강화 재료.
	int								_use_gold;						// 소비된 골드.


	// 자동 강화
	fcUIM_HeroInfo_View_Smithing_ReReinforceWindow _rereinforce_auto_window;

#region 프로퍼티.
	/// <summary>
	/// Uid of the selected item, or 0 when none is selected.
	/// </summary>
	public ulong								p_item_taget_uid
	{
		get { return (_item_taget != null) ? _item_taget.p_uid : 0; }
	}

	public fcUIM_HeroInfo_View_Smithing_ReReinforceWindow	p_rereinforce_auto_window
	{
		get { return _rereinforce_auto_window; }
		set { _rereinforce_auto_window = value; }
	}
#endregion 프로퍼티.

	#region 유니티 내부 함수.

	/// <summary>
	/// Builds the panel once: it instantiates the item slot prefab under Item_Background, caches
	/// labels, registers every button, and clones Btn_Select_0 into 30 list buttons. The label text
	/// is set last through ResetUILabel.
	/// </summary>
	void Awake()
	{
		//! 리소스 매니저를 통해서 오브젝트 생성.
		GameObject go_item_slot = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
		_reinforce_sale_label = fcGameObject.FindChild(gameObject, "ReinforceSaleLabel");

		if (go_item_slot)
		{
			_item_slot = go_item_slot.GetComponent<fcUIM_ItemSlot>();
			_item_slot.ReplaceTransform(fcGameObject.FindChild(gameObject, "Item_Background").transform);

			// A click on the slot toggles the result popup: it opens for a different item key and
			// closes when the popup already shows this item.
			_item_slot._on_click_callback = delegate(fcUIM_ItemSlot slot)
			{
				if (slot.p_item_info == null)
					return;
				if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
				{
					fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null);
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
				}
			};
		}

		// 강화.
		fcGameObject.FindComponent<UITexture>(gameObject, "Icon_Meterial", ref _icon_meterial);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReinforceCount", ref _label_reinforce_count);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Meterial", ref _label_meterial);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_MeterialCount", ref _label_meterial_count);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReinforceValue", ref _label_reinforce_value);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReinforceRange", ref _label_reinforce_range);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReinforceRate", ref _label_reinforce_rate);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Price", ref _label_price);

		fcUIEventButton.EventClick(gameObject, _str_btn_close, fcE_SOUND_TYPE.Button);

		_go_btn_process			= fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);
		_go_btn_auto_process	= fcUIEventButton.EventClick(gameObject, _str_btn_auto_process, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<fcUIM_HeroInfo_View_Smithing_ReReinforceWindow>(gameObject, "AutoReinfoceMessageUI", ref _rereinforce_auto_window);

		_go_btn_reprocess		= fcUIEventButton.EventClick(gameObject, _str_btn_reprocess, fcE_SOUND_TYPE.Button);
		_go_btn_auto_reprocess	= fcUIEventButton.EventClick(gameObject, _str_btn_auto_reprocess, fcE_SOUND_TYPE.Button);

		fcUIEventButton.EventClick(gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button);

		fcUIEventButton.EventClick(gameObject, _str_btn_close_list, fcE_SOUND_TYPE.Button);

		_go_reinforce_list = fcGameObject.FindChild(gameObject, "View_ReinforceList");
		// The size 30 fixes how many reinforce slots the list can show; ResetInfoData indexes
		// these arrays by slot.
		_lst_btn_reinforce = new GameObject[30];
		_lst_label_reinforce_no = new UILabel[30];
		_lst_label_reinforce_value = new UILabel[30];
		_lst_label_reinforce_select = new GameObject[30];

		_lst_btn_reinforce[0] = fcUIEventButton.EventClick(gameObject, "Btn_Select_0", fcE_SOUND_TYPE.Button);

		for (int i = 1; i < _lst_btn_reinforce.Length; ++i)
		{
			// Each clone gets a unique name before it is registered, because Event_Click finds the
			// pressed list entry by comparing button names.
			GameObject clone = (GameObject)Object.Instantiate(_lst_btn_reinforce[0]);
			clone.name = "Btn_Select_" + i;
			clone.transform.parent = _lst_btn_reinforce[0].transform.parent;
			// Scale is set back to one after reparenting so the clone matches the template
			// button's size.
			clone.transform.localScale = Vector3.one;

			_lst_btn_reinforce[i] = fcUIEventButton.EventClick(gameObject, clone.name, fcE_SOUND_TYPE.Button);
		}

		fcGameObject.FindComponent<UILabel>(_go_btn_reprocess, "Label_Reinforce_Price", ref _label_reinforce_price);

		// This runs after all clones exist so that each button, template included, gets its own
		// Select marker and labels.
		for (int i = 0; i < _lst_btn_reinforce.Length; ++i)
		{
			_lst_label_reinforce_select[i] = fcGameObject.FindChild(_lst_btn_reinforce[i], "Select");
			fcGameObject.FindComponent<UILabel>(_lst_btn_reinforce[i], "Label_Reinforce_No", ref _lst_label_reinforce_no[i]);
			fcGameObject.FindComponent<UILabel>(_lst_btn_reinforce[i], "Label_Reinforce_Value", ref _lst_label_reinforce_value[i]);
		}

		// 재료 이미지.
		fcUIEventButton.EventPressUp(gameObject, _str_btn_icon_metarial, fcE_SOUND_TYPE.Button);

		ResetUILabel();
	}

	/// <summary>
	/// Each time the panel is shown, the value, range and rate text is cleared and the auto re-roll
	/// window is closed, so stale numbers from an earlier item are not shown.
	/// </summary>
	void OnEnable()
	{
		_label_reinforce_value.text = string.Empty;
		_label_reinforce_range.text = string.Empty;
		_label_reinforce_rate.text = string.Empty;

		_rereinforce_auto_window.Close();
	}

	/// <summary>
	/// Dropping the target on hide means reopening the panel starts with no item selected.
	/// </summary>
	void OnDisable()
	{
		_item_taget = null;
	}
	#endregion 유니티 내부 함수.


#region Label 재설정.
	/// <summary>
	/// Fills the static labels from game text keys; it is public so it can be called again to
	/// refresh the text.
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_About",											"GT_ITEM_REINFORCE_ABOUT");		// 강화 설명.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title",											"GT_ITEM_REINFORCE_TITLE");		// 강화.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Reset",											"GT_ITEM_REINFORCE_SELECTRESET");// 강화 되돌리기.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process",										"GT_ITEM_SMITHING_REINFORCE");	// 강화.

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_ReinforceListTitle",							"GT_ITEM_REINFORCE_LIST_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Reinforce_Process",								"GT_ITEM_SMITHING_REINFORCE");

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_auto_process,							"GT_Auto_Reinforce");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_auto_reprocess,							"GT_Auto_Reinforce");
	}
#endregion Label 재설정.


#region UI 갱신.
	// 아이템 선택. 강화용 선택.
	public void SelectItem(fcItemInfo send_item)
	{
		// Ignored while the panel is hidden. Non-equip items are rejected, but null passes through
		// and clears the selection.
		if (gameObject.activeSelf == false)
		{
			return ;
		}

		if (send_item != null && send_item.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
		{
			return ;
		}

		// Selecting the item that is already selected deselects it, so clicking the same inventory
		// item twice toggles it.
		if (_item_taget == send_item)
		{
			_item_taget = null;
		}
		else
		{
			if (send_item != null)
			{
				send_item._show_equip_effect = true;
			}

			_item_taget = send_item;
			// A new item starts with no list entry chosen and all Select markers hidden.
			_select_index = 0;

			for (int i = 0; i < _lst_btn_reinforce.Length; ++i)
			{
				_lst_label_reinforce_select[i].SetActive(false);
			}
		}

		UpdateInfo();
	}

	// 강화 UI 갱신.
	void UpdateInfo()
	{
		// Refreshes the whole panel from _item_taget and then the inventory markers; the ownership
		// check first drops an item that has left the inventory, for example after it was used or
		// sold.
		if (gameObject.activeSelf == false)
		{
			return ;
		}

		// 강화 아이템 확인.
		if (_item_taget != null && fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_taget.p_uid) == null)
		{
			_item_taget = null;
		}

		_label_reinforce_value.text = string.Empty;
		_label_reinforce_range.text = string.Empty;
		_label_reinforce_rate.text = string.Empty;

		// 아이템 있는지 없는지.
		if (_item_taget != null)
		{
			_item_slot.SetItem(_item_taget);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

			// The discount must be read before ResetInfoData, because the cost labels subtract
			// _reinforce_sale_value.
			_SetEvent();
			ResetInfoData();
		}
		else
		{
			// With no item, the list is hidden, both reinforce buttons are shown disabled and the
			// material info is blanked.
			_go_reinforce_list.SetActive(false);

			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, false);			// 강화.
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_auto_process, false);		// 선택 강화.

			_item_slot.SetItem(null);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

			_label_reinforce_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_SELECT");				// 선택된 아이템이 없습니다.
			_label_price.text = "0";

			// 재료 정보.
			_icon_meterial.mainTexture = null;
			_label_meterial.text = string.Empty;
			_label_meterial_count.text = string.Empty;

			_meterial_key = 0;
		}

			_SetEvent();

		// 강화 가능 아이템 갱신.
		UpdateMaker();
	}

	/// <summary>
	/// Clears every inventory item marker and then marks only the current target in red, so at most
	/// one item is marked.
	/// </summary>
	public void UpdateMaker()
	{
		// 아이템 강화 가능 여부.
		if (gameObject.activeSelf == false)
		{
			return ;
		}

		fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

		if (_item_taget != null)
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget, Color.red);
		}
	}

	public void UpdateView()
	{
		UpdateInfo();
	}
#endregion UI 갱신.

#region 이벤트 처리.
	/// <summary>
	/// Dispatches button events by name; any name that matches no fixed button is checked against
	/// the cloned reinforce list buttons.
	/// </summary>
	void Event_Click( string event_name)
	{
		if (event_name == _str_btn_close)	// 닫기.
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None);
		}
		else if (event_name == _str_btn_process)		// 강화.
		{
			Process_Reinforce();
		}
		else if (event_name == _str_btn_auto_process)	// 선택강화.
		{
			#region 선택 강화.
			// The reinforce-to-max path first simulates how many levels in a row the player can
			// afford and then asks for confirmation of the reached level.
			int required_meterial = 0;
			int required_gold = 0;

			int now_reinforce_level = _item_taget.p_reinforce_level;
			// Number of levels left up to the base cap. For example, with a base cap of 10 and
			// level 7, up to 3 levels are tried.
			int max_reinforce_level = fcSingleton<fcDataManager>.Instance._other_data._max_item_reinforce - now_reinforce_level;

			bool tierup = false;

			// At or beyond the base cap, the limit becomes the tier-based cap instead, and the
			// tierup flag picks the tier-up confirmation text.
			if (fcSingleton<fcDataManager>.Instance._other_data._max_item_reinforce <= now_reinforce_level)
			{
				int max_tierup_count = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_taget.p_data._item_tier_rating);

				if (now_reinforce_level >= max_tierup_count)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Auto_Reinforce_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
					return ;
				}

				max_reinforce_level = max_tierup_count - now_reinforce_level;
				tierup = true;
			}

			// Each level is priced on its own with the discount applied, and the costs are summed.
			// The loop stops at the first level whose running total of material or gold exceeds
			// what the player holds.
			for (int i = 0; i < max_reinforce_level; ++i)
			{
				int meterial = 0;
				int gold = 0;

				fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, false, ref meterial, ref gold, now_reinforce_level + 1);

				if (_reinforce_sale_value != 0)
				{
					// Discount in percent with truncation; for example, 20 on 999 gold removes
					// (int)199.8 = 199, leaving 800.
					gold -= (int)(_reinforce_sale_value / 100.0f * gold);
				}

				if (fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce) < required_meterial + meterial)
				{
					break;
				}

				if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < required_gold + gold)
				{
					break;
				}

				++now_reinforce_level;
				required_meterial += meterial;
				required_gold += gold;
			}

			// Levels the player can afford. For example, from level 7 with two affordable steps it
			// is 2, and the message shows Level 9.
			int reinforce = now_reinforce_level - _item_taget.p_reinforce_level;

			if (reinforce <= 0)
			{
				// Nothing is affordable, so the check runs with messages on to tell the player
				// why.
				if (IsCanProcessReinforce(true) == true)
				{
					return ;
				}

				return ;
			}
			else
			{
				if (tierup == false)
				{
					fcGameText.SetText("GT_Auto_Reinforce_Contents");
				}
				else
				{
					fcGameText.SetText("GT_Auto_Add_Reinforce_Contents");
				}

				fcGameText.Replace("{Level}", now_reinforce_level.ToString());

				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL
				, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
				{
					if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						// The confirmed count is stored on the result window before the first
						// request; Process_Reinforce reads it to know that an automatic run is in
						// progress.
						fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_max_reinforce_count = reinforce;
						Process_Reinforce();
					}
				});
			}
			#endregion 선택 강화.
		}
		else if (event_name == _str_btn_auto_reprocess)	// 자동 강화 변경
		{
			// Both re-roll paths need a list entry to be chosen first.
			if (_select_index <= 0)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_REINFORCE_SELECT_Index", fcE_MESSAGE_BOX_TYPE.OK);
				return ;
			}

			if (_rereinforce_auto_window != null)
			{
				// With rating 0 this gives the base reinforce cap, so the window's flag tells
				// whether the selected entry lies past the base slots in the tier-up range.
				int max_tierup_count = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);

				_rereinforce_auto_window.Show(_item_taget, _select_index > max_tierup_count,
				SetAutoReReinforce);
			}
		}
		else if (event_name == _str_btn_Icon)			// 아이템 슬롯.
		{
			// Clearing the item slot and closing the list both go through SelectItem(null), which
			// clears the target and refreshes the panel.
			SelectItem(null);
		}
		else if (event_name == _str_btn_close_list)		// 강화 목록 닫기.
		{
			SelectItem(null);
		}
		else if (event_name == _str_btn_tip)			// 도움말.
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Reinforce"));
		}
		else if (event_name == _str_btn_reprocess)		// 강화 변경.
		{
			if (_select_index > 0)
			{
				// The 1-based selection is turned into a 0-based slot; Process_ChangeReinforce
				// validates it.
				Process_ChangeReinforce(_select_index - 1);
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_REINFORCE_SELECT_Index", fcE_MESSAGE_BOX_TYPE.OK);
			}
		}
		else
		{
			// A list button press moves the single Select marker to that entry, stores the 1-based
			// index and redraws the info for that slot.
			for (int i = 0; i < _lst_btn_reinforce.Length; ++i)
			{
				if (event_name == _lst_btn_reinforce[i].name)
				{
					for (int j = 0; j < _lst_btn_reinforce.Length; ++j)
					{
						_lst_label_reinforce_select[j].SetActive(false);
					}

					_lst_label_reinforce_select[i].SetActive(true);

					_select_index = i + 1;

					ResetInfoData(_select_index - 1);
					break;
				}
			}
		}
	}

	/// <summary>
	/// While the material icon is held, a popup for a temporary item built from _meterial_key is
	/// shown; Event_Up closes it on release.
	/// </summary>
	void Event_Press(string event_name)
	{
		if (event_name == _str_btn_icon_metarial)
		{
			if (_meterial_key != 0)
			{
				fcItemInfo meterial_item = new fcItemInfo(_meterial_key);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup(meterial_item, null);
			}
		}
	}

	void Event_Up(string event_name)
	{
		if (event_name == _str_btn_icon_metarial)
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}
	}

	#endregion 이벤트 처리.

#region 강화.
	/// <summary>
	/// Checks in order: an item is chosen, it is equipment, it is under its tier cap, a cost exists
	/// for the next level, and the player has enough material and discounted gold. show_message
	/// makes each failure raise its message box.
	/// </summary>
	bool IsCanProcessReinforce(bool show_message = false)
	{
		// 선택된 아이템이 없을시 처리하지 않는다.
		if (_item_taget == null)
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
			}

			return false;
		}

		// 장비가 아닐시.
		if (_item_taget.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
			}

			return false;
		}

		// 최대 강화시에 처리하지 않는다.
		if (_item_taget.p_reinforce_level >= fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_taget.p_data._item_tier_rating))
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_REINFORCE_LIMIT", fcE_MESSAGE_BOX_TYPE.OK);
			}

			return false;
		}

		int need_gold = 0;
		int need_item = 0;

		// A failed cost lookup returns false with no message, even when show_message is true.
		if (fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, false, ref need_item, ref need_gold, _item_taget.p_reinforce_level + 1) == false)
		{
			return false;
		}

		// 이벤트에 따라서 필요 비용 수정.
		if (_reinforce_sale_value != 0)
		{
			need_gold -= (int)(_reinforce_sale_value / 100.0f * need_gold);
		}

		// 요구 재료가 부족합니다.
		if (fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce) < need_item)
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_REINFORCE_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
			}

			return false;
		}

		// 골드 부족.
		if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < need_gold)
		{
			if (show_message == true)
			{
				// On not enough gold, confirming saves the current screen as the return target and
				// opens the gold section of the shop.
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL
				, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
				{
					if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						return ;
					}

					fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
					fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
					fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
				});
			}

			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Sends one reinforce request for the next level. It is used both for a single press and for
	/// each step of a confirmed reinforce-to-max run, which is told apart by the result window
	/// being open with a positive max count.
	/// </summary>
	public void Process_Reinforce()
	{
		if (IsCanProcessReinforce(true) == false)
		{
			// If a step cannot be paid for while the result window is open, the window is told to
			// quit, which ends a running sequence.
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.gameObject.activeSelf)
			{
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Quit();
			}

			return ;
		}

		// 자동 모드일 경우 X.
		if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.gameObject.activeSelf)
		{
			// An open result window with no remaining count means a result is being shown and no
			// run is in progress, so a further request is refused.
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_max_reinforce_count <= 0)
			{
				return ;
			}
		}

		// After the check above, this opens the result window only when it is not already showing.
		if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.gameObject.activeSelf == false
		|| fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_max_reinforce_count <= 0)
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Reinforce(_item_taget);
		}

		int need_gold = 0;
		int need_item = 0;

		// The discounted gold is computed again here because it goes into the request packet.
		fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, false, ref need_item, ref need_gold, _item_taget.p_reinforce_level + 1);

		// 이벤트에 따라서 필요 비용 수정.
		if (_reinforce_sale_value != 0)
		{
			need_gold -= (int)(_reinforce_sale_value / 100.0f * need_gold);
		}

		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ReinforceReq(_item_taget.p_uid, need_gold);
	}
#endregion 강화.


#region 강화 변경.
	/// <summary>
	/// Re-roll check for one 0-based slot. It only passes when the item is at its tier cap, the
	/// slot's value is below its maximum, and the player can pay the re-roll cost. Slots at or
	/// beyond the base cap use the tier-up maximum value.
	/// </summary>
	bool IsCanReinforce_Again(int index, bool show_message = false)
	{
		// 강화할 아이템 예외 처리.
		if (_item_taget == null)
		{
			return false;
		}

		// 장비가 아닐시.
		if (_item_taget.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
		{
			return false;
		}

		// 강화레벨이 최대 아닐시 예외 처리.
		if (_item_taget.p_reinforce_level < fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_taget.p_data._item_tier_rating))
		{
			return false;
		}

		int max_reinforce_value = 0;

		if (index >= fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0))
		{
			max_reinforce_value = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValueTierup(_item_taget.p_data.p_item_equip_type, _item_taget.p_ability_value);
		}
		else
		{
			max_reinforce_value = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValue(_item_taget.p_data.p_item_equip_type, _item_taget.p_ability_value);
		}

		// 이미 최대 강화 수치치일때
		if (_item_taget.p_lst_item_reinforce_value[index] >= max_reinforce_value)
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_REINFORCE_LIMIT", fcE_MESSAGE_BOX_TYPE.OK);
			}

			return false;
		}

		int need_gold = 0;
		int need_item = 0;

		// The true flag selects the re-roll price, and the level passed is the 1-based slot
		// number.
		if (fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, true, ref need_item, ref need_gold, index + 1) == false)
		{
			return false;
		}

		// 이벤트에 따라서 필요 비용 수정.
		if (_reinforce_sale_value != 0)
		{
			need_gold -= (int)(_reinforce_sale_value / 100.0f * need_gold);
		}

		// 요구 재료가 부족합니다.
		if (fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce) < need_item)
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_REINFORCE_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
			}

			return false;
		}

		// 골드 부족.
		if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < need_gold)
		{
			if (show_message == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL
				, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
				{
					if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						return ;
					}

					fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
					fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
					fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
				});
			}

			return false;
		}

		return true;
	}

	/// <summary>
	/// Sends a re-roll request for one slot. The manual path validates with messages and refuses
	/// while the result window is open; the auto path skips both, since AutoReReinforce has already
	/// checked.
	/// </summary>
	void Process_ChangeReinforce(int index, bool is_auto = false)
	{
		if (is_auto == false)
		{
			if (IsCanReinforce_Again(index, true) == false)
			{
				return ;
			}

			// 자동 모드일 경우 X.
			if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.gameObject.activeSelf == true)
			{
				return ;
			}
		}

		if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.gameObject.activeSelf == false)
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Reinforce(_item_taget);
			// The auto flag is set only when this call opens the result window, so later steps of
			// a run keep the flag set by the first.
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_auto_playing = is_auto;
		}

		int need_gold = 0;
		int need_item = 0;

		fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, true, ref need_item, ref need_gold, index + 1);

		// 이벤트에 따라서 필요 비용 수정.
		if (_reinforce_sale_value != 0)
		{
			need_gold -= (int)(_reinforce_sale_value / 100.0f * need_gold);
		}

		// Only automatic steps are added to the totals shown in the auto result summary.
		if (is_auto == true)
		{
			_use_consumable_count += need_item;
			_use_gold += need_gold;
			_auto_count += 1;
		}

		// The slot goes out as a 1-based byte, matching the cost lookup that uses index + 1.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ReinforceChangeReq(_item_taget.p_uid, (byte)(index + 1), need_gold);
	}
#endregion 강화변경.

	/// <summary>
	/// Checks whether a reinforce reset could apply, based on the target, equipment type, base cap
	/// and current success rate.
	/// </summary>
	bool IsCanResetCount()
	{
		// 강화할 아이템 예외 처리.
		if (_item_taget == null)
		{
			return false;
		}

		// 장비가 아닐시.
		if (_item_taget.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
		{
			return false;
		}

		// 강화레벨이 최대 아닐시 예외 처리.
		if (_item_taget.p_reinforce_level < fcSingleton<fcDataManager>.Instance._other_data._max_item_reinforce)
		{
			return false;
		}

		// 강화 성공 확률이 100 일때 되돌릴 이유 없다.
		if (_item_taget.GetUIReinforceRate() >= 100)
		{
			return false;
		}

		return false;
	}

	/// <summary>
	/// The list view is shown only for an equip item that has reached its tier's reinforce cap.
	/// </summary>
	bool IsCanViewReinforceList()
	{
		// 강화할 아이템 예외 처리.
		if (_item_taget == null)
		{
			return false;
		}

		// 장비가 아닐시.
		if (_item_taget.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
		{
			return false;
		}

		// 강화레벨이 최대 아닐시 예외 처리.
		if (_item_taget.p_reinforce_level < fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_taget.p_data._item_tier_rating))
		{
			return false;
		}

		return true;
	}

	#region 닫기 연출.
	/// <summary>
	/// Called when the closing alpha tween finishes, so the panel hides after the fade.
	/// </summary>
	void OnTweenAlpahaFinished_Close()
	{
		gameObject.SetActive(false);
	}
	#endregion 닫기 연출.

	#region 재설정.
	/// <summary>
	/// Lets other code trigger a single reinforce press through the same event path as the button.
	/// </summary>
	public void Process()
	{
		Event_Click(_str_btn_process);
	}
	#endregion 재설정.

	/// <summary>
	/// Reads the reinforce discount event only while the reinforce button object is active. The
	/// value is reset to 0 first, so an inactive event leaves no old discount behind. The percent
	/// label is shown only when an event is active.
	/// </summary>
	void _SetEvent()
	{
		if (_go_btn_process.activeSelf == true)
		{
			// 강화 할인 아이템 라벨 표시.
			_reinforce_sale_value = 0;
			_reinforce_sale_label.SetActive(fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ReinforcementDiscount, ref _reinforce_sale_value));

			if (_reinforce_sale_value != 0)
			{
				fcSingleton<fcUIManager>.Instance.SetUILabel(_reinforce_sale_label, "Label", _reinforce_sale_value.ToString() + "%", false);
			}
		}
	}

	/// <summary>
	/// Starts a grid reposition now and finishes the layout a frame later in ItemPivot; it returns
	/// early when the list has no scroll view or grid.
	/// </summary>
	public void ReinforceListReposition()
	{
		UIScrollView scroll_view = _go_reinforce_list.GetComponentInChildren<UIScrollView>();

		if (scroll_view == null)
		{
			return ;
		}

		UIGrid grid = _go_reinforce_list.GetComponentInChildren<UIGrid>();

		if (grid == null)
		{
			return ;
		}

		grid.repositionNow = true;

		StartCoroutine(ItemPivot(scroll_view, grid));
	}

	IEnumerator ItemPivot(UIScrollView scroll_view, UIGrid grid)
	{
		// The frame wait lets the grid pick up the buttons that were just shown or hidden before
		// the scroll view is reset to the top.
		yield return null;

		scroll_view.contentPivot = UIWidget.Pivot.Top;

		if (grid != null)
		{
			grid.Reposition();
		}

		scroll_view.ResetPosition();

		// Both re-roll buttons are set to the enabled look once the list layout is done.
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_reprocess, true, false);
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_auto_reprocess, true, false);
	}

	#region 강화 정보 갱신.
	/// <summary>
	/// Picks the slot to display. At the tier cap it is the chosen list entry, which is -1 when
	/// nothing is chosen; below the cap it is the current level, which is also the 0-based slot of
	/// the next reinforce.
	/// </summary>
	void ResetInfoData()
	{
		// 선택 강화 버튼 인덱스.
		if (_item_taget.p_reinforce_level >= fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_taget.p_data._item_tier_rating))
		{
			ResetInfoData(_select_index - 1);
		}
		else
		{
			ResetInfoData(_item_taget.p_reinforce_level);
		}
	}

	/// <summary>
	/// Redraws the info area for one 0-based slot. This covers the remaining-count text, the
	/// ability value and rate, the value range, the material icon and count, and either the re-roll
	/// list with its price or the regular reinforce price.
	/// </summary>
	void ResetInfoData(int index)
	{
		// 강화 횟수를 보여줌.
		_label_reinforce_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_COUNT");

		int max_reinforce_count = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_taget.p_data._item_tier_rating);
		int max_only_reinforce_count = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);
		int view_reinforce_count = index + 1;

		// Shows remaining reinforces against the cap; for example, a cap of 15 at level 12 reads 3
		// of 15.
		_label_reinforce_count.text = _label_reinforce_count.text.Replace("{cur_value}", (max_reinforce_count - _item_taget.p_reinforce_level).ToString());
		_label_reinforce_count.text = _label_reinforce_count.text.Replace("{max_value}", max_reinforce_count.ToString());

		// 능력치 강화 요동치는 값.
		int max_reinforce_value = ((view_reinforce_count > max_only_reinforce_count) ? _item_taget.p_data.p_max_reinforce_value_tierup : _item_taget.p_data.p_max_reinforce_value);
		int min_reinforce_value = _item_taget.p_data.p_min_reinforce_value;
		string color_sentence = ((view_reinforce_count > max_only_reinforce_count) ? "[8500ff]" : "[ffff00]");

		// 현재 강화 레벨 기준으로 보여질 강화 수치.
		if (_item_taget.p_data._ability_type > 0)	// 강화되는 능력치가 있으면.
		{
			// 특성이 무슨 특성인지.
			_label_reinforce_value.text = string.Format("{0}: {1}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + _item_taget.p_data._ability_type.ToString()), _item_taget.p_ability_reinforce.ToString());
			_label_reinforce_rate.text = string.Format("[00ff00]{0} {1}%", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_BATTINGAVERAGE"), _item_taget.GetUIReinforceRate());

			// 확률 문자열에 승급 강화 확률을 추가.
			if (_item_taget.p_data._item_tier_rating >= 3 && _item_taget.GetReinforceTierupAddValue() > 0)
			{
				_label_reinforce_rate.text += " [8500ff](" + _item_taget.GetUIReinforceRate(true) + "%)";
			}

			// 강화 범위.
			if (_item_taget.p_reinforce_level >= max_reinforce_count)
			{
				// 최대 강화시.
				_label_reinforce_count.text = "[ff0000]" + _label_reinforce_count.text;
				_label_reinforce_range.text = color_sentence + string.Format("{0} +({1} ~ {2})", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_MINMAX"), min_reinforce_value, max_reinforce_value);
			}
			else
			{
				// 강화 가능시.
				_label_reinforce_range.text = color_sentence + string.Format("▶ {0} ~ {1} +({2} ~ {3})",
					_item_taget.p_ability_reinforce + min_reinforce_value,
					_item_taget.p_ability_reinforce + max_reinforce_value,
					min_reinforce_value, max_reinforce_value);
			}
		}

		// 강화에 필요한 재료 정보 (강화재료 필요)
		fcDataInfoItem info_meterial = fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.Reinforce);
		fcSingleton<fcUIManager>.Instance.CreateTexture(_icon_meterial, info_meterial._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		_label_meterial.text = info_meterial._name;
		_meterial_key = info_meterial._key;

		int required_gold = 0;
		int required_meterial = 0;

		if (IsCanViewReinforceList())
		{
			_go_reinforce_list.SetActive(true);

			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, false);			// 강화.
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_auto_process, false);		// 선택 강화.

			// A full rebuild sets every button's visibility against the cap and re-lays out the
			// list; otherwise only the first max_reinforce_count entries get fresh labels and
			// enabled state.
			if (_reinforce_max_count_old != max_reinforce_count)
			{
				for (int i = 0; i < _item_taget.p_lst_item_reinforce_value.Length; ++i)
				{
					GameObject btn_item_state = _lst_btn_reinforce[i];

					if (i < max_reinforce_count)
					{
						btn_item_state.SetActive(true);

						string color_sentence_2 = (i >= max_only_reinforce_count) ? "[8500ff]" : "[bda76a]";
						_lst_label_reinforce_no[i].text = color_sentence_2 + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_NO").Replace("{no}", (i + 1).ToString());

						// 능력치
						_lst_label_reinforce_value[i].text = string.Format("{0}: [ffff00]+{1}",
							fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + _item_taget.p_data._ability_type.ToString()),
							_item_taget.p_lst_item_reinforce_value[i].ToString());

						// 강화 변경 버튼 활성 여부.
						fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_lst_btn_reinforce[i], IsCanReinforce_Again(i, false), false);
					}
					else
					{
						btn_item_state.SetActive(false);
					}
				}

				ReinforceListReposition();

				_reinforce_max_count_old = max_reinforce_count;
			}
			else
			{
				for (int i = 0; i < max_reinforce_count; ++i)
				{
					string color_sentence_2 = (i >= max_only_reinforce_count) ? "[8500ff]" : "[bda76a]";
					_lst_label_reinforce_no[i].text = color_sentence_2 + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_NO").Replace("{no}", (i + 1).ToString());

					// 능력치
					_lst_label_reinforce_value[i].text = string.Format("{0}: [ffff00]+{1}",
						fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + _item_taget.p_data._ability_type.ToString()),
						_item_taget.p_lst_item_reinforce_value[i].ToString());

					// 강화 변경 버튼 활성 여부.
					fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_lst_btn_reinforce[i], IsCanReinforce_Again(i, false), false);
				}
			}

			// 비용
			fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, true, ref required_meterial, ref required_gold, view_reinforce_count);

			// 이벤트에 따라서 필요 비용 수정.
			if (_reinforce_sale_value != 0)
			{
				required_gold -= (int)(_reinforce_sale_value / 100.0f * required_gold);
			}

			// 강화 아래 파란색 강화 가격.
			_label_reinforce_price.text = (required_gold > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold ? "[ff0000]" : "") + fcSingleton<fcGameText>.Instance.GetNumberComma(required_gold); // 강화변경 필요 골드.
			_label_price.text = "0";
		}
		else
		{
			_go_reinforce_list.SetActive(false);

			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, true);			// 강화.
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_auto_process, true);		// 선택 강화.

			// 강화 필요한 비용
			fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(_item_taget.p_data, false, ref required_meterial, ref required_gold, view_reinforce_count);

			// 이벤트에 따라서 필요 비용 수정.
			if (_reinforce_sale_value != 0)
			{
				required_gold -= (int)(_reinforce_sale_value / 100.0f * required_gold);
			}

			_label_price.text = (required_gold > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold ? "[ff0000]" : "") + fcSingleton<fcGameText>.Instance.GetNumberComma(required_gold);
		}

		// 강화 필요 재료 정보.
		if (required_meterial > fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce))
		{
			_icon_meterial.color = Color.gray;
			_label_meterial_count.text = string.Format("[ff0000]{0}", required_meterial);
		}
		else
		{
			_icon_meterial.color = Color.white;
			_label_meterial_count.text = string.Format("[ffffff]{0}", required_meterial);
		}
	}
	#endregion 강화 정보 갱신.

	// 자동 강화 세팅.
	public void SetAutoReReinforce(int achieve_value)
	{
		// 목표 달성 수치.
		_achieve_value = achieve_value;

		// 자동 강화 횟수.
		_auto_count = 0;

		// 소비된 강화 재료.
		_use_consumable_count = 0;

		// 소비된 골드.
		_use_gold = 0;

		AutoReReinforce(false);
	}

	/// <summary>
	/// Runs one step of the auto re-roll loop and returns true only when a request was sent. It
	/// returns false when cancelled, when the target rate is reached, or when the chosen slot
	/// cannot be re-rolled; in those cases, during a run, it reports to the result window with
	/// end_call.
	/// </summary>
	public bool AutoReReinforce(bool auto_playing, bool cancel = false, Callback end_call = null)
	{
		// During a run, the panel is refreshed first so the rate and slot values reflect the last
		// result.
		if (auto_playing)
		{
			UpdateInfo();
		}

		if (cancel == true)
		{
			if (auto_playing)
			{
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_auto_reinforce_result.ReReinforceResult(false, _auto_count, _use_gold, _use_consumable_count, end_call);
			}

			return false;
		}

		int tierup_rank = _item_taget.p_data._item_tier_rating;
		int max_tierup_count = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(tierup_rank);
		int max_only_reinforce_count = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);
		int start_reinforce_level = 0;
		int end_reinforce_level = 0;

		float achieve_rate = 0;

		// The selected entry decides the slot group. For example, with a base cap of 10, a tier
		// cap of 15 and selection 12, slots 10 to 14 and the tier-up rate are used.
		if (_select_index <= max_only_reinforce_count)
		{
			start_reinforce_level = 0;
			end_reinforce_level = max_only_reinforce_count - 1;

			achieve_rate = _item_taget.GetUIReinforceRate();
		}
		else
		{
			start_reinforce_level = max_only_reinforce_count;
			end_reinforce_level = max_tierup_count - 1;

			achieve_rate = _item_taget.GetUIReinforceRate(true);
		}

		if (achieve_rate >= _achieve_value)
		{
			if (auto_playing)
			{
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_auto_reinforce_result.ReReinforceResult(true, _auto_count, _use_gold, _use_consumable_count, end_call);
			}

			return false;
		}

		int best_reinforce_value = 0;
		int best_reinforce_value_index = 0;

		// The scan runs from the last slot down and keeps the lowest value seen, and on equal
		// values the earlier slot. For example, values 5, 3, 3 pick slot 1. A stored best of 0 is
		// treated as no pick yet.
		for (int i = end_reinforce_level; i >= start_reinforce_level;  --i)
		{
			int reinforce_value = _item_taget.p_lst_item_reinforce_value[i];

			if (best_reinforce_value == 0 || reinforce_value <= best_reinforce_value)
			{
				best_reinforce_value = reinforce_value;
				best_reinforce_value_index = i;
			}
		}

		// The first step, started from SetAutoReReinforce, shows failure messages; steps during a
		// run fail silently and report to the result window instead.
		if (IsCanReinforce_Again(best_reinforce_value_index, (auto_playing ? false : true)) == false)
		{
			if (auto_playing)
			{
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_auto_reinforce_result.ReReinforceResult(false, _auto_count, _use_gold, _use_consumable_count, end_call);
			}

			return false;
		}

		Process_ChangeReinforce(best_reinforce_value_index, true);
		return true;
	}
}
