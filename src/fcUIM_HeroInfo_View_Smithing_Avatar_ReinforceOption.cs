/*
 * Runs the avatar option-reinforce panel. A target and a material item are picked into two slots,
 * and the panel shows the cost, the target's current options, a list of possible options and an
 * exp bar, then sends the reinforce request. Awake caches every child widget. OnEnable, SelectItem
 * and SelectMaterial refresh the panel through UpdateInfo or UpdateInfo_meterial. The shared
 * counters _current_level, _current_exp and _apply_exp hold a pending exp change that Update
 * drains frame by frame to animate the bar, level label and option list. SelectOption and
 * ConfirmSelectOption then take the old and new option sets and send the player's choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_HeroInfo_View_Smithing_Avatar_ReinforceOption : MonoBehaviour
{
	/// <summary>
	/// Sizes all three reset-option arrays, so the scene must hold children Btn_Reset_Option0
	/// through Btn_Reset_Option14.
	/// </summary>
	static int _MAX_RESET_OPTION_ = 15;

	string	_str_btn_process		= "Btn_Process";
	string	_str_btn_tip			= "Btn_Tip";
	string	_str_btn_close_list		= "Btn_Close_List";

	/// <summary>
	/// The length of this array sets how many current-option rows Awake looks up. With four names,
	/// UpdateInfo can show at most four target options.
	/// </summary>
	string[]		_str_current_option			= new string[] { "Btn_Option01", "Btn_Option02", "Btn_Option03", "Btn_Option04" };
	GameObject[]	_lst_btn_reoptions			= new GameObject[_MAX_RESET_OPTION_];
	GameObject[]	_lst_select_reoptions		= new GameObject[_MAX_RESET_OPTION_];
	UILabel[]		_lst_label_reoptions		= new UILabel[_MAX_RESET_OPTION_];

	fcUIM_HeroInfo_Scene_Smithing.eSmithingView		_mode;
	fcUIM_ItemSlot		_item_taget;
	fcUIM_ItemSlot		_item_material;
	UILabel				_label_title;
	UILabel				_label_process;
	UILabel				_label_price;
	UILabel				_label_info;
	UILabel				_label_reoption_count;
	UISlider			_slider_reinforce_exp;

	/// <summary>
	/// Animated level shown by the label and bar, which Update moves toward the target's level
	/// after a material is added.
	/// </summary>
	int					_current_level				= 0;
	/// <summary>
	/// Animated exp within _current_level. Update lowers the level when it goes below zero and
	/// raises it once it reaches the level's requirement.
	/// </summary>
	int					_current_exp				= 0;
	/// <summary>
	/// Signed exp still waiting to be animated. Update moves it toward zero and does nothing while
	/// it is zero.
	/// </summary>
	int					_apply_exp					= 0;
	/// <summary>
	/// Exp the material currently adds, so UpdateInfo_meterial can queue only the difference when
	/// the material changes.
	/// </summary>
	int					_total_exp					= 0;

	GameObject	_go_btn_process;
	GameObject	_go_option_list;
	UIScrollView						_scroll_view;
	GameObject[]						_go_current_option;
	UILabel[]							_label_current_options;

	/// <summary>
	/// UID of the target slot's item, or 0 when the slot is empty. The slot is created in Awake, so
	/// this must not be read earlier.
	/// </summary>
	public ulong p_item_taget_uid
	{
		get
		{
			if( _item_taget.p_item_info != null )
				return _item_taget.p_item_info.p_uid;

			return 0;
		}
	}

	/// <summary>
	/// UID of the material slot's item, or 0 when the slot is empty.
	/// </summary>
	public ulong p_item_material_uid
	{
		get
		{
			if( _item_material.p_item_info != null )
				return _item_material.p_item_info.p_uid;

			return 0;
		}
	}

	// Use this for initialization
	void Awake()
	{
		_go_option_list = fcGameObject.FindChild( gameObject, "View_OptionList" );
		fcGameObject.FindComponent<UIScrollView>( _go_option_list, "ScrollView_OptionInfo", ref _scroll_view );
		// The option list stays hidden until a material is chosen (see UpdateInfo_meterial).
		_go_option_list.SetActive( false );

		_item_taget = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>( fcGameObject.FindChild( gameObject, "Item_Background" ).transform, "UIM_ItemSlot" );
		// Clicking the target toggles its detail popup: a different item opens the popup and hides
		// the option list, and the item already shown closes it.
		_item_taget._on_click_callback = delegate( fcUIM_ItemSlot slot ){
			if( slot.p_item_info == null )
				return;

			if( fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key ){
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup( slot.p_item_info );
				_go_option_list.SetActive( false );
			}
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};
		
		_item_material = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>( fcGameObject.FindChild( gameObject, "Icon_Meterial" ).transform, "UIM_ItemSlot" );
		// Clicking the material slot removes the material, which also queues negative exp so the
		// bar animates back down.
		_item_material._on_click_callback = delegate( fcUIM_ItemSlot slot ){
			SelectMaterial( null );
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};

		_go_current_option = new GameObject[_str_current_option.Length];
		_label_current_options = new UILabel[_str_current_option.Length];
		for( int i = 0; i < _str_current_option.Length; ++i ){
			_go_current_option[i] = fcGameObject.FindChild( gameObject, _str_current_option[i] );
			fcGameObject.FindComponent<UILabel>( _go_current_option[i], "Label", ref _label_current_options[i] );
		}

		// Each reset-option button starts hidden with its selection mark off; SetOptionList shows
		// only as many as the item's option group supplies.
		for( int i = 0; i < _MAX_RESET_OPTION_; ++i ){
			_lst_btn_reoptions[i] = fcGameObject.FindChild( gameObject, "Btn_Reset_Option" + i );
			_lst_select_reoptions[i] = fcGameObject.FindChild( _lst_btn_reoptions[i], "Select" );
			fcGameObject.FindComponent<UILabel>( _lst_btn_reoptions[i], "Label", ref _lst_label_reoptions[i] );
			_lst_btn_reoptions[i].SetActive( false );
			_lst_select_reoptions[i].SetActive( false );
		}

		fcUIEventButton.EventClick( gameObject, _str_btn_close_list, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button );
		// Only the process button object is kept, because its enabled look changes with the
		// material state.
		_go_btn_process = fcUIEventButton.EventClick( gameObject, _str_btn_process, fcE_SOUND_TYPE.Button );
		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Title", ref _label_title );
		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Process", ref _label_process );
		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Price", ref _label_price );
		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Info", ref _label_info );
		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Count", ref _label_reoption_count );
		fcGameObject.FindComponent<UISlider>( gameObject, "ProgressBar_ReinforceExp", ref _slider_reinforce_exp );
		// The panel starts hidden, and OnEnable resets and redraws it each time it is shown.
		gameObject.SetActive( false );

		ResetUILabel();
	}

	void OnEnable()
	{
		// Both slots are cleared on show, so UpdateInfo draws the empty state and zeroes the
		// animation counters.
		_item_taget.SetItem( null );
		_item_material.SetItem( null );

		UpdateInfo();
	}

	void OnDisable()
	{
		_item_taget.SetItem( null );
		_item_material.SetItem( null );
	}


	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Title", "GT_Avatar_Option_Reinforce" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Process", "GT_Option_Reinforce" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_ReoptionInfo", "GT_ITEM_REOPTION_PROCESS" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_OptionListTitle", "GT_ITEM_REOPTION_LIST_TITLE" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Info", "GT_Avatar_Optioin_Reinforce_Desc" );
	}

	/// <summary>
	/// Ignored while the panel is inactive. A null item clears both slots, because a material makes
	/// no sense without a target. Either way UpdateInfo redraws from the item's stored level and
	/// exp.
	/// </summary>
	public void SelectItem( fcItemInfo item )
	{
		if( gameObject.activeSelf == false )
			return;
		
		if( item == null ){
			_item_taget.SetItem( null );
			_item_material.SetItem( null );
		}
		else{
			item._show_equip_effect = true;
			_item_taget.SetItem( item );
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}
		
		UpdateInfo();
	}

	/// <summary>
	/// Ignored while the panel is inactive. The slot is cleared when there is no item, no target,
	/// or the item is locked. Choosing the material already in the slot clears it, so a second
	/// click toggles it off.
	/// </summary>
	public void SelectMaterial( fcItemInfo item )
	{
		if( gameObject.activeSelf == false )
			return;
		
		if( item == null || _item_taget.p_item_info == null || item.p_is_lock == true ){
			_item_material.SetItem( null );
		}
		else{
			if( _item_material.p_item_info == null || _item_material.p_item_info.p_uid != item.p_uid )
			{
				// An equipped item is not placed in the slot. After OK, and only if the inventory
				// has a free slot, an unequip request is sent and the method returns without
				// changing the slot or the exp preview.
				if( item.p_list_type == fcItemManager.eListType.equip ){
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcSingleton<fcGameText>.Instance.GetText("GT_AVATAR_REINFORCE_TRANSFER_ERROR_EQUIP"),
					                                                             fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
					                                                             delegate ( fcE_MESSAGE_BOX_CONFIRM_TYPE type ) {
						if( type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
						{
							if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1) == false )
							{
								fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE") );
							}
							else
							{
								fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOffReq( item.p_uid );
								item._show_equip_effect = true;
							}
						}
					});
					return;
				}else{
					item._show_equip_effect = true;
					_item_material.SetItem( item );
				}
			}
			else
				_item_material.SetItem( null );

			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}

		UpdateInfo_meterial();
	}

	/// <summary>
	/// Works out the exp preview for the current material. For example, with no material before
	/// (_total_exp 0) and a configured gain of 50, _apply_exp rises by 50. Removing the material
	/// later adds -50, and Update animates the bar back.
	/// </summary>
	void UpdateInfo_meterial()
	{
		if (_item_taget == null || _item_taget.p_item_info == null)
			return;

		// At or above the max level no exp is queued and the bar is simply full.
		if (_item_taget.p_item_info.p_reinforce_level < fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option)
		{
			int apply_exp = (_item_material.p_item_info != null) ? fcSingleton<fcDataManager>.Instance._other_data._avatar_reinforce_option_exp : 0;
			_apply_exp += (apply_exp - _total_exp);
			_total_exp = apply_exp;

			float exp = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeNextExp(_item_taget.p_item_info.p_reinforce_level);
			if (exp > 0)
			{
				// The ratio is truncated to three decimals. For example, 37 of 120 exp gives
				// 308.33, floored to 308, so the value is 0.308.
				_slider_reinforce_exp.value = (Mathf.Floor((float)_item_taget.p_item_info.p_avatar_exp / exp * 1000.0f)) * 0.001f;
			}
		}
		else
		{
			_slider_reinforce_exp.value = 1.0f;
		}

		// A material enables the process button's look and opens the option list. Without one,
		// both are turned off.
		if( _item_material.p_item_info != null ){
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_process, true );
			ShowOptionList( true );
		}
		else{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_process, false );
			ShowOptionList( false );
		}

		UpdateMaker();
	}

	/// <summary>
	/// Re-syncs the animated counters with the target's stored level and exp, so any earlier
	/// preview is dropped. It then redraws the level label, price, option rows and bar.
	/// </summary>
	void UpdateInfo()
	{
		if (gameObject.activeSelf == false)
			return;

		string reoption_count_format = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option_Level");

		if( _item_taget.p_item_info != null ){
			_current_level = _item_taget.p_item_info.p_reinforce_level;
			_current_exp = (int)_item_taget.p_item_info.p_avatar_exp;

			_label_reoption_count.text = reoption_count_format.Replace( "{value}", _item_taget.p_item_info.p_reinforce_level.ToString() + "/" + fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option.ToString() );

			int procsss_price = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeCost( _item_taget.p_item_info.p_reinforce_level );
			string text_price = fcSingleton<fcGameText>.Instance.GetNumberComma( procsss_price );
			// The NGUI colour prefix turns the price red when the player's gold is below the cost.
			if( fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < procsss_price )
				_label_price.text = "[ff0000]" + text_price;
			else
				_label_price.text = text_price;

			for( int i = 0; i < _go_current_option.Length; ++i ){
				_go_current_option[i].SetActive( false );
			}
			// Indexes the rows found in Awake up to p_option_count, so the item must not have more
			// options than there are rows.
			for( int i = 0; i < _item_taget.p_item_info.p_option_count; ++i ){
				_go_current_option[i].SetActive( true );
				_label_current_options[i].text = _item_taget.p_item_info.p_options[i].ToGameText_AvatarOption();
			}

			// The process look is reset to disabled here even if a material is still in its slot;
			// only UpdateInfo_meterial turns it back on.
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_process, false );
			ShowOptionList( false );

			var exp = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeNextExp(_item_taget.p_item_info.p_reinforce_level);
			if (exp > 0)
			{
				_slider_reinforce_exp.value = (Mathf.Floor((float)_current_exp / (float)exp * 1000.0f)) * 0.001f;
			}
			else
			{
				_slider_reinforce_exp.value = 0;
			}

			_label_info.gameObject.SetActive( false );
		}else{
			_label_reoption_count.text = reoption_count_format.Replace("{value}", "0/" + fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option.ToString());
			_slider_reinforce_exp.value = 0.0f;
			_label_price.text = "0";
			_label_info.gameObject.SetActive( true );

			for( int i = 0; i < _go_current_option.Length; ++i ){
				_go_current_option[i].SetActive( false );
			}
			
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_process, false );
			ShowOptionList( false );

			// Zeroing all four counters also stops Update from animating.
			_current_level = 0;
			_current_exp = 0;
			_total_exp = 0;
			_apply_exp = 0;
		}

		UpdateMaker();
	}

	/// <summary>
	/// Clears the inventory view's markers first so stale ones vanish, then marks the target green
	/// and the material red. It then passes the target, which may be null, to
	/// DisableMaker_AvatarReinforceOption.
	/// </summary>
	public void UpdateMaker()
	{
		if( gameObject.activeSelf == false )
			return;

		if( fcSingleton<fcUIManager>.Instance.p_inven_view != null ){
			fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();
			if( _item_taget.p_item_info != null ){
				fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker( _item_taget.p_item_info, Color.green );
			}
			if( _item_material.p_item_info != null ){
				fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker( _item_material.p_item_info, Color.red );
			}

			fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_AvatarReinforceOption(_item_taget.p_item_info);
		}
	}

	public void UpdateView()
	{
		UpdateInfo();
	}

	/// <summary>
	/// Dispatches by the button names registered in Awake. Closing the list removes the material,
	/// which also reverses the exp preview.
	/// </summary>
	void Event_Click( string event_name )
	{
		if( event_name == _str_btn_process ){
			Process_ReinforceOption();
		}else if( event_name == _str_btn_tip ){
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip( fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_OptionReinforce_Tip") );
		}else if( event_name == _str_btn_close_list ){
			SelectMaterial( null );
			_go_option_list.SetActive( false );
		}
	}

	/// <summary>
	/// Hides the list when asked or when there is no target slot. Showing it closes the detail
	/// popup, rebuilds the list for the target's stored level and refreshes the scroll position.
	/// </summary>
	void ShowOptionList( bool show )
	{
		if( show == false || _item_taget == null ){
			_go_option_list.SetActive( false );
			return;
		}

		_go_option_list.SetActive( true );

		fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

		SetOptionList( _item_taget.p_item_info.p_reinforce_level );
		_scroll_view.UpdatePosition();
	}

	/// <summary>
	/// Fills the buttons from the target's option group, if it has one. Options the item already
	/// has get a yellow prefix. The list must not be longer than the 15 buttons.
	/// </summary>
	void SetOptionList( int reinforce_level )
	{
		List<fcDataInfoItemOption> list_options = new List<fcDataInfoItemOption>();
		if( _item_taget.p_item_info.p_data._option_group != null )
		{
			_item_taget.p_item_info.p_data._option_group.GetItemOptionList( ref list_options );
		}

		for( int i = 0; i < _MAX_RESET_OPTION_; ++i ){
			_lst_btn_reoptions[i].SetActive( false );
		}

		for( int i = 0; i < list_options.Count; ++i ){
			if( IsItemContainOpion(list_options[i]._key) ){
				// reinforce_level is passed to the option text, so Update can redraw the list at
				// the animated level when that level changes.
				_lst_label_reoptions[i].text = "[ffff00]" + list_options[i].ToGameText_Option( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, true, reinforce_level );
			}else{
				_lst_label_reoptions[i].text = list_options[i].ToGameText_Option( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, true, reinforce_level );
			}
			_lst_btn_reoptions[i].SetActive( true );
		}
	}

	/// <summary>
	/// Linear scan by option key over the item's first p_option_count options.
	/// </summary>
	bool IsItemContainOpion( int key )
	{
		for( int i=0; i<_item_taget.p_item_info.p_option_count; ++i )
		{
			if( _item_taget.p_item_info.p_options[i].p_key == key )
				return true;
		}

		return false;
	}

	void Process_ReinforceOption()
	{
		// 가공할 아이템 체크
		if( _item_taget.p_item_info == null
		 || _item_material.p_item_info == null ){
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText( "GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK );
			return;
		}

		// 골드 체크
		int procsss_price = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeCost( _item_taget.p_item_info.p_reinforce_level );
		// When gold is short, an OK answer reserves the current scene and part, then switches to
		// the shop's gold section.
		if( fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < procsss_price )
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText( "GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
			                                                                       delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) {
				if( confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
					return;

				fcSingleton<fcUIManager>.Instance.SetReservationScene( (fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart );
				fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_Shop, 0 );
				fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene( fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold) );
			});
			return;
		}
		// The result view is opened before the request is sent. UpdateInfo then redraws from the
		// item's stored values, which drops the animated preview.
		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Avatar_ReinforceOption( _item_taget.p_item_info );
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_AvatarOptionChangeReq( _item_taget.p_item_info.p_uid, _item_material.p_item_info.p_uid );
		fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		UpdateInfo();
	}

	/// <summary>
	/// Ignored unless the item is the same reference as the current target. Any new option without
	/// data aborts the whole call. Old and new options become newline-joined texts and are passed
	/// to the result view, with ConfirmSelectOption as the answer callback.
	/// </summary>
	public void SelectOption( fcItemInfo reoption_item, fcItemOption[] new_options )
	{
		if( _item_taget.p_item_info != reoption_item )
			return;

		string text = string.Empty;
		string new_text = string.Empty;

		for( int j = 0; j < new_options.Length; ++j ){
			if( new_options[j].p_data_itemoption == null )
				return;
			
			new_text += new_options[j].ToGameText_AvatarOption();
			if( j + 1 != new_options.Length ){
				new_text += "\n";
			}
		}

		for( int i = 0; i < reoption_item.p_options.Length; ++i ){
			text += reoption_item.p_options[i].ToGameText_AvatarOption();
			if( i + 1 != reoption_item.p_options.Length ){
				text += "\n";
			}
		}
		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Avatar_ReinforceOption_A( _item_taget.p_item_info.p_uid, text, new_text, ConfirmSelectOption );
	}
	
	/// <summary>
	/// Sends false with the request when the answer is OK and true for any other answer. It then
	/// clears the material, zeroes the counters and redraws.
	/// </summary>
	public void ConfirmSelectOption(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
	{
		if( type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_AvatarSelectReOptionInfoReq(_item_taget.p_item_info.p_uid, false);
		}
		else
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_AvatarSelectReOptionInfoReq(_item_taget.p_item_info.p_uid, true);
		}

		_item_material.SetItem( null );

		_current_level = 0;
		_current_exp = 0;
		_total_exp = 0;
		_apply_exp = 0;

		UpdateView();
	}

	/// <summary>
	/// Each frame moves exp from _apply_exp into _current_exp. The step is about twice the
	/// remaining amount per second, never less than 1 and never more than what remains. For
	/// example, with 300 pending and a delta time of 0.016 the step is (int)9.6 = 9.
	/// </summary>
	void Update()
	{
		if( _item_taget != null
			&& _slider_reinforce_exp != null
			&& _slider_reinforce_exp.gameObject.activeSelf == true
			&& _apply_exp != 0 )
		{
			int abs_exp = Mathf.Abs(_apply_exp);
			int plus_exp = Mathf.Clamp((int)(abs_exp * Time.deltaTime * 2.0f), 1, abs_exp);

			// The level before this frame's step is kept so the option list is rebuilt only when a
			// level boundary is crossed.
			int current_reinforce = _current_level;

			if( _apply_exp < 0 )
			{
				_current_exp -= plus_exp;
				_apply_exp += plus_exp;
			}
			else if( _apply_exp > 0 && _current_level < fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option )
			{
				_current_exp += plus_exp;
				_apply_exp -= plus_exp;
			}

			// Going below zero steps down one level and adds back that level's exp requirement.
			// Otherwise, once the requirement is met (and is positive), the excess carries over
			// into the next level.
			if( _current_exp < 0)
			{
				_current_exp += fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeNextExp(_current_level-1);
				_current_level--;
			}
			else if( _current_level < fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option )
			{
				int next_exp = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeNextExp(_current_level);
				if ( (_current_exp >= next_exp) && (next_exp > 0) )
				{
					_current_exp -= next_exp;
					_current_level++;
				}
			}

			// Caps the displayed level at the configured maximum and fills the bar.
			if( _current_level >= fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option )
			{
				_current_level = fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option;
				_slider_reinforce_exp.value = 1.0f;
			}
			else
			{
				var exp = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeNextExp(_item_taget.p_item_info.p_reinforce_level);
				if (exp > 0)
				{
					_slider_reinforce_exp.value = (Mathf.Floor((float)_current_exp / (float)exp * 1000.0f)) * 0.001f;
				}
			}

			string reoption_count_format = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option_Level");
			_label_reoption_count.text = reoption_count_format.Replace( "{value}", _current_level.ToString() + "/" + fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option.ToString() );

			if( current_reinforce != _current_level )
			{
				SetOptionList( _current_level );
			}
		}
	}

}
