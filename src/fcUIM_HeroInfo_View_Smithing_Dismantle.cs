/*
 * Runs the dismantle panel, which collects up to ten items into _lst_items, shows them in slots
 * with the summed material rewards, and marks them red in the inventory view. Items arrive through
 * SelectItem from slot clicks or other callers, or through the grade buttons. Important items
 * first pass through a confirmation box handled by ConfirmImportantItem. The process button only
 * shows the result view and sets the animator flag. Update then watches the animator: entering
 * "Dismatle_Process" sends the dismantle request and clears the list, and entering "Dismatle_End"
 * removes the effect and shows the result message box. The list is emptied on enable and on
 * disable.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIM_HeroInfo_View_Smithing_Dismantle : MonoBehaviour
{
	/// <summary>
	/// Caps _lst_items. SelectItem and Dismatle_ItemGroup both stop at this count, and UpdateInfo
	/// indexes _item_slot by list position, so the list must never grow past it.
	/// </summary>
	private static int TAGET_SLOT_COUNT = 10;		// 해체 슬롯 갯수
	/// <summary>
	/// UpdateInfo fills at most two of these slots, one for reinforce material and one for
	/// option-change material; the rest stay cleared.
	/// </summary>
	private static int METERIAL_SLOT_COUNT = 5;		// 예상 재료 표시 슬롯 갯수

	//------------------------------------------------------------

	///< UIObject name define
	private string _str_btn_close						= "Btn_Close";
	private string _str_btn_process						= "Btn_Process";
	private string _str_btn_common						= "Btn_Common";
	private string _str_btn_rare						= "Btn_Rare";
	private string _str_btn_eqic						= "Btn_Epic";
	private string _str_btn_tip							= "Btn_Tip";

	//------------------------------------------------------------
	private fcItemInfo							_ask_item;
	/// <summary>
	/// List order is slot order: entry i is drawn in _item_slot[i], and p_item_taget_uid sends uids
	/// in this order.
	/// </summary>
	private List<fcItemInfo> 					_lst_items = new List<fcItemInfo>();

	private fcUIM_ItemSlot[] 					_item_slot = new fcUIM_ItemSlot[TAGET_SLOT_COUNT];
	private UITexture[] 						_meterial_texture = new UITexture[METERIAL_SLOT_COUNT];
	private UILabel[] 							_meterial_count = new UILabel[METERIAL_SLOT_COUNT];
	
	private GameObject 							_btn_process;
	
	private Animator							_ani_item_taget;

	private fcDataInfoItem						_reinforce_item_data;
	private fcDataInfoItem						_reoption_item_data;

	/// <summary>
	/// Shortname hash of the last animator state Update acted on, so each state's action fires once
	/// when the state is entered rather than every frame.
	/// </summary>
	private int									_index_last_anim_state = 0;

	private fcEffectObject						_smithing_effect;
	private GameObject							_go_effect_position;

	//------------------------------------------------------------

	void Awake()
	{
		fcGameObject.FindComponent<Animator>( gameObject, "Item_Taget", ref _ani_item_taget );
		
		_go_effect_position = fcGameObject.FindChild( gameObject, "Effect_Position" );
		
		// 슬롯 초기화
		for( int i = 0; i < TAGET_SLOT_COUNT; ++i )
		{
			// Each slot is instantiated from the prefab and moved under its "Item_i" anchor. Its
			// click calls SelectItem with the slot's item, so clicking a filled slot removes that
			// item, and clicking an empty one (null item) only refreshes.
			GameObject go_slot = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate( "UIM_ItemSlot" );
						
			_item_slot[i] = go_slot.GetComponent<fcUIM_ItemSlot>();
						
			_item_slot[i].ReplaceTransform( fcGameObject.FindChild( gameObject, "Item_" + i.ToString() ).transform );
			_item_slot[i]._on_click_callback = delegate( fcUIM_ItemSlot slot ) 
			{
				SelectItem( slot.p_item_info );
			};
		}

		for( int i = 0; i < METERIAL_SLOT_COUNT; ++i )
		{
			fcGameObject.FindComponent<UITexture>( gameObject, "Icon_Meterial_" + i.ToString(), ref _meterial_texture[i] );
			fcGameObject.FindComponent<UILabel>( gameObject, "Label_MeterialCount_" + i.ToString(), ref _meterial_count[i] );
			
			// Material slots start blank until UpdateInfo fills them.
			_meterial_texture[i].mainTexture = null;
			_meterial_count[i].text = string.Empty;
		}

		// The icons for the two material kinds are looked up once here and reused by every
		// UpdateInfo.
		_reinforce_item_data = fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.Reinforce);
		_reoption_item_data = fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.OptionChange);

		///< btns
		fcUIEventButton.EventClick( gameObject, _str_btn_close, fcE_SOUND_TYPE.Button );
		_btn_process			= fcUIEventButton.EventClick( gameObject, _str_btn_process, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_common, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_rare, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_eqic, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button );
		
		// The panel starts hidden. Every refresh method checks activeSelf, so calls made while
		// hidden do nothing.
		gameObject.SetActive( false );
		ResetUILabel();
	}

	void OnEnable()
	{
		// Clears the flag so a reopened panel does not resume a dismantle sequence.
		_ani_item_taget.SetBool( "do_process", false );
		
		_lst_items.Clear();
	}

	void OnDisable()
	{
		_lst_items.Clear();
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Title", "GT_ITEM_DISMANTLE_TITLE", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_About", "GT_ITEM_DISMANTLE_ABOUT_1", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Result", "GT_ITEM_DISMANTLE_FORECAST_RESULT", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_Process", "GT_ITEM_SMITHING_DISMANTLE", true );
	}
	
	/// <summary>
	/// Toggles an item in or out of the list. Items already listed are removed. New items are added
	/// only if IsCanDismantle passes and fewer than ten are listed; at ten the call returns without
	/// a refresh. An important item is parked in _ask_item and the method returns, leaving the add
	/// to ConfirmImportantItem.
	/// </summary>
	public void SelectItem( fcItemInfo send_item )
	{
		if( false == gameObject.activeSelf )
			return;

		if( _lst_items.Contains(send_item) )
		{
			_lst_items.Remove( send_item );
		}
		else
		{
			if( IsCanDismantle(send_item) )
			{
				if( TAGET_SLOT_COUNT <= _lst_items.Count )
					return;
				
				if( true == send_item.IsImportantItem() ) // 중요 아이템인지를 확인
				{
					_ask_item = send_item;

					string strMSG = fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_DISMANTLE_ASK_MESSAGE" );
					// Puts the item name into the "{value}" placeholder and follows it with a
					// white colour tag.
					strMSG = strMSG.Replace( "{value}", send_item.p_item_name+"[FFFFFF]" );
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( strMSG, fcE_MESSAGE_BOX_TYPE.OK_CANCEL
					                                                            , ConfirmImportantItem );
					return;
				}
				else
				{
					send_item._show_equip_effect = true;
					_lst_items.Add( send_item );
				}
			}
		}
		
		UpdateInfo();
	}
	
	/// <summary>
	/// Answer handler for the important-item box. OK appends the parked item and any other answer
	/// drops it; both paths then redraw through UpdateView.
	/// </summary>
	public void ConfirmImportantItem( fcE_MESSAGE_BOX_CONFIRM_TYPE type )
	{
		if( fcE_MESSAGE_BOX_CONFIRM_TYPE.OK == type )
		{
			_lst_items.Add( _ask_item );
		}
		else
		{
			_ask_item = null;
		}
		
		UpdateView();
	}
	
	/// <summary>
	/// Redraws the whole panel from _lst_items. It first drops items the player no longer owns,
	/// then blanks every slot, refills the slots, and totals the rewards.
	/// </summary>
	private void UpdateInfo()
	{
		if( false == gameObject.activeSelf )
			return;

		for( int i = 0; i < _lst_items.Count; ++i )
		{
			if( null == fcSingleton<fcPlayerInfo>.Instance.FindItem(_lst_items[i].p_uid) )
			{
				_lst_items.RemoveAt( i );
				// Steps back after RemoveAt so the element that shifted into index i is checked
				// too. For [A,B,C] with B gone: i=1 removes B, i becomes 0, then 1 again and C is
				// checked.
				--i;
			}
		}
		
		for( int i = 0; i < METERIAL_SLOT_COUNT; ++i )
		{
			_meterial_texture[i].mainTexture = null;
			_meterial_count[i].text = string.Empty;
		}
		
		for( int i = 0; i < TAGET_SLOT_COUNT; ++i )
		{
			_item_slot[i].SetItem( null );
		}
		
		if( 0 < _lst_items.Count )
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _btn_process, true, true );
		
			int reinforce_count = 0;
			int reoption_count = 0;
			int index = 0;
			foreach( fcItemInfo item in _lst_items )
			{
				_item_slot[index].SetItem( item );
				++index;
				
				reinforce_count += fcSingleton<fcDataManager>.Instance._other_data.GetDecomposeRewardReinforce( item.p_data, item.p_reinforce_level );
				reoption_count += fcSingleton<fcDataManager>.Instance._other_data.GetDecomposeRewardOptionChange( item.p_data );
			}

			// The material slot index restarts at zero and a kind is shown only when its total is
			// positive. With reinforce 0 and option-change 3, slot 0 shows the option-change icon
			// with "3".
			index = 0;
			if( 0 < reinforce_count )
			{
				fcSingleton<fcUIManager>.Instance.CreateTexture( _meterial_texture[index], _reinforce_item_data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant );
				_meterial_count[index].text = reinforce_count.ToString();
				++index;
			}
			
			if( 0 < reoption_count )
			{
				fcSingleton<fcUIManager>.Instance.CreateTexture( _meterial_texture[index], _reoption_item_data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant );
				_meterial_count[index].text = reoption_count.ToString();
				++index;
			}
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _btn_process, false, true );
		}

		UpdateMaker();
	}

	/// <summary>
	/// Clears every marker in the inventory view, then marks each listed item red, so the markers
	/// always match the list.
	/// </summary>
	public void UpdateMaker()
	{
		if( false == gameObject.activeSelf )
			return;

		fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

		foreach( fcItemInfo item in _lst_items )
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker( item, Color.red );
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
			// While the MatchGameMode content flag is on, dismantling is refused with a message
			// before anything starts.
			if( true == fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) )
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
		
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Show_Dismantle();
			// Starts the animation only. The request itself is sent later by Update when the
			// "Dismatle_Process" state is entered.
			_ani_item_taget.SetBool( "do_process", true );
		}
		else if( _str_btn_common == event_name )
		{
			Dismatle_ItemGroup( fcE_ITEM_GRADE.Common );
		}
		else if( _str_btn_rare == event_name )
		{
			Dismatle_ItemGroup( fcE_ITEM_GRADE.Rare );
		}
		else if( _str_btn_eqic == event_name )
		{
			Dismatle_ItemGroup( fcE_ITEM_GRADE.Epic );
		}
		else if( _str_btn_tip == event_name )
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip( fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Dismantle") );
		}
	}
	
	/// <summary>
	/// Adds every dismantlable, non-important item of the grade from the inventory view until the
	/// cap is reached. IsCanDismantle skips items already listed, and no confirmation box is shown
	/// here.
	/// </summary>
	private void Dismatle_ItemGroup( fcE_ITEM_GRADE grade )
	{
		List<fcItemInfo> lst_items = new List<fcItemInfo>();
		fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemByGrade( grade, ref lst_items );
	
		foreach( fcItemInfo item in lst_items )
		{
			if( TAGET_SLOT_COUNT <= _lst_items.Count )
				break;
		
			if( true == IsCanDismantle(item) &&
				false == item.IsImportantItem() )
			{
				_lst_items.Add( item );
			}
		}
		UpdateInfo();
	}
	
	/// <summary>
	/// Returns null for an empty list; otherwise it returns the uids in list order.
	/// </summary>
	public ulong[] p_item_taget_uid
	{
		get
		{
			if( 0 < _lst_items.Count )
			{
				ulong[] uids = new ulong[_lst_items.Count];
				for( int i = 0; i < _lst_items.Count; ++i )
				{
					uids[i] = _lst_items[i].p_uid;
				}
				return uids;
			}
			else
				return null;
		}
	}
	
	/// <summary>
	/// Rejects null, items whose own IsCanDismantle check fails, items found in neither the
	/// inventory nor the warehouse, and items already listed.
	/// </summary>
	private bool IsCanDismantle( fcItemInfo item )
	{
		if( null == item )
			return false;
	
		if( false == item.IsCanDismantle() )
			return false;
	
		if( null == fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem(item) &&
			null == fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.FindItem(item) )
			return false;
	
		if( true == _lst_items.Contains(item) )
			return false;
		
		return true;
	}
	
	private void Process_Dismantle()
	{
		// The uid array is read before the list is cleared below; clearing first would make the
		// getter return null.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_DismantleReq( p_item_taget_uid );
		
		_lst_items.Clear();
		UpdateInfo();
	}
  
	/// <summary>
	/// Acts only outside transitions and only when the current state's hash differs from the last
	/// one handled.
	/// </summary>
	void Update()
	{
		AnimatorStateInfo state = _ani_item_taget.GetCurrentAnimatorStateInfo(0);
	    if( true == _ani_item_taget.IsInTransition(0) )
		{}
		else if( _index_last_anim_state != state.shortNameHash )
	    {
	        if( true == state.IsName("Idle") )
			{
			}
	        else if( true == state.IsName("Dismatle_End") )
	        {
	            fcSingleton<fcEffectManager>.Instance.DestroyEffect( _smithing_effect );
	            _ani_item_taget.SetBool( "do_process", false );
	            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Show_Dismantle_MessageBox();
	        }
	        else if( true == state.IsName("Dismatle_Process") )
	        {
	            Process_Dismantle();
	        }
	        else if( true == state.IsName("Dismantle_Ani") )
	        {
	            // Any previous effect is destroyed before a new one is created, so
	            // _smithing_effect references a single live effect.
	            fcSingleton<fcEffectManager>.Instance.DestroyEffect( _smithing_effect );
	            _smithing_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.Smithing_Dismantle_A, _go_effect_position, 70 );
	            
	            fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultSmithing_Dismantle );
            }
	        _index_last_anim_state = state.shortNameHash;
	    }
  	}
  	
  	/// <summary>
  	/// Public entry that goes through the same path as the process button, including the
  	/// MatchGameMode check.
  	/// </summary>
  	public void Process()
  	{
  		Event_Click( _str_btn_process );
  	}
}
