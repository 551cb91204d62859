/*
 * Runs the option-change panel for a single item. Selecting an item shows its current abnormal and
 * its cost in gold and OptionChange points. It also fills a scroll list with the other abnormals
 * in the item's group. Picking a row stores it in _select_abnormal and redraws the panel. Pressing
 * process validates everything through IsCanProcessReAbnormal, asks for confirmation, shows the
 * result view and sends the item uid with the chosen key. The item, the selection and the list are
 * all dropped when the panel is disabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
 
public class fcUIM_HeroInfo_View_Smithing_ReAbnormal : MonoBehaviour
{
	///< UIObject name define
	private string _str_btn_close						= "Btn_Close";
	private string _str_btn_process						= "Btn_Process";
	private string _str_btn_icon_metarial				= "Icon_Meterial";
	private string _str_btn_select_slot					= "Btn_SelectAbnormal";
	private string _str_btn_close_list					= "Btn_Close_List";
	private string _str_btn_tip							= "Btn_Tip";

	//------------------------------------------------------------

	private fcItemInfo							_item_taget;
	/// <summary>
	/// Compared by reference against each row's p_data_abnormal to decide which row is highlighted.
	/// </summary>
	private fcDataInfoAbnormal					_select_abnormal;
	private List<fcDataInfoAbnormal> 			_lst_abnormals = new List<fcDataInfoAbnormal>();

	//------------------------------------------------------------

	private fcUIM_ItemSlot						_item_slot;
	private UITexture							_icon_meterial;
	private UILabel								_icon_meterial_count;
	/// <summary>
	/// Key of the material item used for the press tooltip; 0 means no item is shown and the press
	/// is ignored.
	/// </summary>
	private int 								_meterial_key;
	private UILabel								_label_meterial;
	private UILabel								_label_price;
	private GameObject							_btn_process;
	
	//---------------------------------------
	private GameObject							_go_option_list;

	private UIScrollView2						_scroll_view;
	private GameObject							_base_btn_abnormal;
	private fcUIM_AbnormalSlot					_select_abnormal_slot;

	//------------------------------------------------------------

	public ulong p_item_taget_uid
	{
		get
		{
			if( null != _item_taget )
				return _item_taget.p_uid;
			return 0;
		}
	}

	void Awake()
	{
		// 슬롯
		GameObject go_slot = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
		_item_slot = go_slot.GetComponent<fcUIM_ItemSlot>();
		_item_slot.ReplaceTransform( fcGameObject.FindChild(gameObject, "Item_Background").transform );
		// Clicking the item slot toggles the info popup: it opens for this item if the popup holds
		// a different key, and otherwise closes. An empty slot does nothing.
		_item_slot._on_click_callback = delegate ( fcUIM_ItemSlot slot )
		{
			if( slot.p_item_info == null )
				return;
			if( fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key )
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup( slot.p_item_info );
			else
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		};
		
		fcGameObject.FindComponent<UITexture>( gameObject, "Icon_Meterial", ref _icon_meterial );
		fcGameObject.FindComponent<UILabel>( _icon_meterial.gameObject, "Label", ref _icon_meterial_count );

		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Meterial", ref _label_meterial );
		fcGameObject.FindComponent<UILabel>( gameObject, "Label_Price", ref _label_price );
				
		///< View_OptionList
		_go_option_list = fcGameObject.FindChild( gameObject, "View_OptionList" );
		_go_option_list.SetActive( false );
		
		fcGameObject.FindComponent<UIScrollView2>( gameObject, "ScrollView_OptionInfo", ref _scroll_view );

		_base_btn_abnormal = fcGameObject.FindChild( gameObject, "Btn_Abnormal" );
		// This hidden button is passed to the scroll view's Init as the row template.
		_base_btn_abnormal.SetActive( false );
		
		///< UIObject button define
		_select_abnormal_slot = fcUIEventButton.EventClick( gameObject, _str_btn_select_slot, fcE_SOUND_TYPE.Button ).GetComponent<fcUIM_AbnormalSlot>();
		fcUIEventButton.EventClick( gameObject, _str_btn_close, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_close_list, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button );
		_btn_process		= fcUIEventButton.EventClick( gameObject, _str_btn_process, fcE_SOUND_TYPE.Button );
				
		// The material icon reacts to press and release, so Event_Press shows the tooltip while it
		// is held and Event_Up closes it.
		fcUIEventButton.EventPressUp( gameObject, _str_btn_icon_metarial, fcE_SOUND_TYPE.Button );

		ResetUILabel();
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{	
		// Clearing here means a reopened panel starts with no item and no selection.
		_item_taget = null;
		_select_abnormal = null;
		_lst_abnormals.Clear();
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Title", "GT_ITEM_REABNORMAL_TITLE", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Process", "GT_ITEM_REABNORMAL_PROCESS", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_ReAbnormalInfo", "GT_ITEM_REABNORMAL_CURRENT_OPTION", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_AbnormalListTitle", "GT_ITEM_REABNORMAL_LIST_TITLE", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_ChangeAbnormalTitle", "GT_ITEM_REABNORMAL_LIST_SELECT_OPTION", true );
	}

	///< @brief 아이템 선택
	public void SelectItem( fcItemInfo send_item )
	{
		if( false == gameObject.activeSelf )
			return;
		
		_lst_abnormals.Clear();
		
		_item_taget = null;
		_select_abnormal = null;
		if( null != send_item )
		{
			if( false == send_item.IsCanReAbnormal() )
				return;
		
			_item_taget = send_item;
			send_item._show_equip_effect = true;
		}
		UpdateInfo(); 

		_scroll_view.ResetPosition();
	}

	/// <summary>
	/// Row binder called by the scroll view for each row index. Rows past the list end are hidden.
	/// Live rows get the click handler, their data, and a highlight when they hold the selected
	/// abnormal.
	/// </summary>
	private void ChangeIndexDelegate( ListItem lst_item, int index )
	{
		if( index >= _lst_abnormals.Count )
		{
			lst_item.Target.SetActive( false );
			return;	
		}
		
		lst_item.Target.SetActive( true );
	
		fcUIM_AbnormalSlot slot = lst_item.Target.GetComponent<fcUIM_AbnormalSlot>();
		if( null == slot )
			return;
		
		slot._on_click_callback = SelectAbnormalSlto;
		slot.SetSlot( _lst_abnormals[index] );
		
		slot.SetSelect(_select_abnormal==slot.p_data_abnormal);
	}

	/// <summary>
	/// Stores the picked abnormal and redraws the whole panel, which reapplies the highlight to
	/// every row.
	/// </summary>
	private void SelectAbnormalSlto( fcUIM_AbnormalSlot slot )
	{
		_select_abnormal = slot.p_data_abnormal;
	
		UpdateInfo();
	}
	
	///< @brief 정보 갱신
	private void UpdateInfo()
	{
		if( false == gameObject.activeSelf )
			return;
		
		// 아이템 확인
		if( null != _item_taget )
		{
			if( null == fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_taget.p_uid) )
				_item_taget = null;
		}
		
		if( null != _item_taget )
		{
			_item_slot.SetItem(_item_taget);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
			
			_select_abnormal_slot.SetSlot( _item_taget.p_data_abnormal );			
		
			int cost_carat = 0;
			int meterial_count = 0;
			if( fcSingleton<fcDataManager>.Instance._other_data.GetOptionSkillChangeCost(_item_taget.p_data, ref meterial_count, ref cost_carat) )
			{
				string cost_carat_text = fcSingleton<fcGameText>.Instance.GetNumberComma( cost_carat );
				// The price turns red when it exceeds the player's gold.
				_label_price.text = ( cost_carat > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold ) ? 
				                        "[ff0000]" + cost_carat_text : cost_carat_text;
				
				fcDataInfoItem data = fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData( fcE_CONTENTS_POINT_TYPE.OptionChange );
				fcSingleton<fcUIManager>.Instance.CreateTexture(_icon_meterial, data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
				_label_meterial.text = data._name;
				_meterial_key = data._key;	//툴팁출력 용
				
				///< 예상 재료
				if( meterial_count > fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange) )
				{
					_icon_meterial.color = Color.gray;
					_icon_meterial_count.text = string.Format( "[ff0000]{0}", meterial_count );
				}
				else
				{
					_icon_meterial.color = Color.white;
					_icon_meterial_count.text = string.Format( "[ffffff]{0}", meterial_count );
				}
			}

			_go_option_list.SetActive( true );
			
			_lst_abnormals.Clear();
			_item_taget.p_data._abnormal_group.GetAbnormalList( ref _lst_abnormals );
			
			// 현재 옵션은 리스트에서 지운다.
			_lst_abnormals.Remove( _item_taget.p_data_abnormal );
			
			_scroll_view.Init( _lst_abnormals.Count, ChangeIndexDelegate, _base_btn_abnormal );

			// Highlights are set again after Init so that the rows follow _select_abnormal.
			foreach( ListItem item in _scroll_view.p_items )
			{
				fcUIM_AbnormalSlot slot = item.Target.GetComponent<fcUIM_AbnormalSlot>();	
								
				if( slot.p_data_abnormal == _select_abnormal )
				{
					slot.SetSelect(true);
				}
				else
				{
					slot.SetSelect(false);
				}
			}
			
		}
		else
		{
			_go_option_list.SetActive( false );
			
			_select_abnormal_slot.SetSlot( null );			
			_item_slot.SetItem( null );
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
			
			// Resets the cost display and sets _meterial_key to 0, which disables the material
			// tooltip.
			_label_price.text = "0";
			_icon_meterial.mainTexture = null;
			_label_meterial.text = string.Empty;
			_icon_meterial_count.text = string.Empty;
			_meterial_key = 0;
		}

		// The button is enabled whenever an item is set, even with no abnormal picked; the full
		// check runs on click.
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _btn_process, (null != _item_taget), true );

		UpdateMaker();
	}

	public void UpdateMaker()
	{
		if( false == gameObject.activeSelf )
			return;
	
		fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();
		if( null != _item_taget )
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker( _item_taget, Color.red );
		}
	}
	
	public void UpdateView()
	{
		UpdateInfo();
	}
	
 	/***********************************************************
 	 * @brief event process
 	***********************************************************/
 	private void Event_Click( string event_name )
 	{
		if( _str_btn_close == event_name )
	    {
	    	fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView( fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None, null );
	    }
	    else if( _str_btn_process == event_name )
	    {
			// The confirmation text puts the chosen abnormal, formatted at the hero's level, into
			// "{new_abnormal}"; only OK proceeds.
			if( true == IsCanProcessReAbnormal(true) )
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( 
					fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REABNORMAL_PROCESS_ASK").Replace( "{new_abnormal}",
					_select_abnormal.ToGameText_ItemAbnormal( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level))
					, fcE_MESSAGE_BOX_TYPE.OK_CANCEL
					, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
						{
							if( fcE_MESSAGE_BOX_CONFIRM_TYPE.OK == confirm )
								Process_ReAbnormal();
						} );
			}
	    }
	    else if( _str_btn_select_slot == event_name )
	    {
			// The option list opens only when an item is chosen.
			if( null != _item_taget )
				_go_option_list.gameObject.SetActive( true );	
	    }
	    else if( _str_btn_close_list == event_name )
	    {
			_go_option_list.gameObject.SetActive( false );
	    }
	    else if( _str_btn_tip == event_name )
	    {
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip( fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_OptionLinked") );
	    }
 	}

	private void Event_Press( string event_name )
 	{
 		if( _str_btn_icon_metarial == event_name )
		{
			if( _meterial_key != 0 )
			{
				fcItemInfo item = new fcItemInfo(_meterial_key);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup( item );
			}
		}
   	}

	private void Event_Up( string event_name )
 	{
 		if( _str_btn_icon_metarial == event_name )
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
		}
   	}

	/// <summary>
	/// Checks, in this order: an item exists, it is of type Equip, an abnormal is picked, a cost
	/// entry exists (failing silently), enough OptionChange points, and enough gold. With
	/// messagebox true, each failure except the cost lookup shows its reason.
	/// </summary>
	private bool IsCanProcessReAbnormal( bool messagebox = false )
	{		
		if( null == _item_taget )
		{
			if( true == messagebox )
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_NEED_ITEM")
			                                                                 , fcE_MESSAGE_BOX_TYPE.OK );
			return false;
		}
			
		if( fcE_ITEM_TYPE.Equip != _item_taget.p_data.p_item_type )
		{
			if( true == messagebox )
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_NEED_ITEM")
			                                                                 , fcE_MESSAGE_BOX_TYPE.OK );
			return false;
		}

		
		if( null == _select_abnormal )
		{
			if( true == messagebox )
			    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_SELECT_OPTION")
			                                                                , fcE_MESSAGE_BOX_TYPE.OK );
			return false;
		}
		
		// 재료 체크
		int cost_carat = 0;
		int meterial_count = 0;
		if( false == fcSingleton<fcDataManager>.Instance._other_data.GetOptionSkillChangeCost(_item_taget.p_data, ref meterial_count, ref cost_carat) )
			return false;
			
		if( fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange) < meterial_count )
		{
			if( true == messagebox )
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_REOPTION_ITEM")
			                                                                , fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		// 캐럿 체크
		if( fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost_carat )
		{
			if( true == messagebox )
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText( "GT_Not_Enough_Carat_Go_Gold"
				                                                                        , fcE_MESSAGE_BOX_TYPE.OK_CANCEL
				                                                                        , delegate( fcE_MESSAGE_BOX_CONFIRM_TYPE confirm )
																							{
																								if( fcE_MESSAGE_BOX_CONFIRM_TYPE.OK != confirm )
																									return;

																								// Records the current UI type and part as the
																								// reservation before switching to the gold tab of
																								// the shop.
																								fcSingleton<fcUIManager>.Instance.SetReservationScene( (fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart );
																								fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_Shop, 0 );
																								fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene( fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold) );
																							});
			}
			return false;
		}
		
		return true;
	}
		
	// 재갱신 진행
	private void Process_ReAbnormal()
	{
		if( false == IsCanProcessReAbnormal(true) )
			return;
		
		uint select_key = (uint)_select_abnormal._key;
		_select_abnormal = null;

		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Reabnormal( _item_taget );
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SelectAbnormalKeyItemReq( _item_taget.p_uid, select_key );
	}
  
	/// <summary>
	/// Tween-finished callback that hides the panel, which triggers OnDisable's reset.
	/// </summary>
	void OnTweenAlpahaFinished_Close()
	{
		gameObject.SetActive( false );
	}
}
