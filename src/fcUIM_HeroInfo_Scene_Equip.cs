/*
 * Builds the hero equipment screen. At wake it registers the equip book button, loads the shared
 * base view, an equip view, an inventory view limited to equipment and an item-info popup under
 * each view, and finds the filter label, status view and filter component among the children. Each
 * scene change hands the views to the UI manager, shows the player hero at the player's level and
 * hooks the filter component to UpdateFilter, so that a filter choice relabels the inventory and
 * filters it again. Item clicks open popups, and the update callback looks up open popups again by
 * uid. An equipment collection panel is created on the first use of the book button.
 */
using UnityEngine;

public class fcUIM_HeroInfo_Scene_Equip : fcUIScene
{
	/// <summary>
	/// Object name of the book button, used to register it and matched in Event_Click.
	/// </summary>
	private string _btn_equip_book	= "Btn_EquipBook";

	//
	fcUIM_HeroInfo_View_Base		_base_view = null;
	fcUIM_HeroInfo_View_Inven		_inven_view = null;
	fcUIM_HeroInfo_View_Equip		_equip_view = null;
	fcUIM_Popup_ItemInfo			_popup_inven = null;
	fcUIM_Popup_ItemInfo			_popup_equip = null;
	/// <summary>
	/// Found by name in Awake; ResetUILabel checks it for null before writing to it.
	/// </summary>
	UILabel							_label_filter = null;
	fcUIM_HeroInfo_View_HeroStatus	_status_view = null;
	fcUIM_HeroInfo_View_Filter		_filter = null;
	fcUIM_Equip_Collection			_collection = null;

	/// <summary>
	/// The setter lets other code replace or clear the cached panel; Event_Click creates a new one
	/// whenever it is null.
	/// </summary>
	public fcUIM_Equip_Collection p_equip_collection
	{
		get{ return _collection; }
		set { _collection = value; }
	}
	
	//
	void Awake()
	{
		// The button is registered before any view is loaded; its clicks come back to Event_Click
		// by name.
		fcUIEventButton.EventClick( this.gameObject, _btn_equip_book, fcE_SOUND_TYPE.Button );

		// View
		GameObject obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Base" );
		_base_view = obj.GetComponent<fcUIM_HeroInfo_View_Base>();

		obj = fcGameObject.FindChild( this.gameObject, "Center_View" );
		_base_view.SetCenterPos( obj );

		// Equip View
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Equip" );
		_equip_view = obj.GetComponent<fcUIM_HeroInfo_View_Equip>();

		// Equip
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Inven" );
		_inven_view = obj.GetComponent<fcUIM_HeroInfo_View_Inven>();

		// Popup Inven
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( _inven_view.gameObject, "UIM_Popup_ItemInfo" );
		_popup_inven = obj.GetComponent<fcUIM_Popup_ItemInfo>();

		// Popup Equip
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( _equip_view.gameObject, "UIM_Popup_ItemInfo" );
		_popup_equip = obj.GetComponent<fcUIM_Popup_ItemInfo>();

		// ViewMode
		_inven_view.SetViewType( fcUIM_HeroInfo_View_Inven.eViewType.Inven );

		//

		_inven_view.SetItemType( 1 << (int)fcE_ITEM_TYPE.Equip );
		_inven_view.SetClickCallback( UpdateViewCallback, Inven_ClickCallback );
		_equip_view.SetClickCallback( UpdateViewCallback, Equip_ClickCallback );

		// Popup Mode
		_popup_inven.SetPopupMode( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Inven );
		_popup_equip.SetPopupMode( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Equip );

		fcGameObject.FindComponent<UILabel>( this.gameObject, "Label_Filter", ref _label_filter );

		_status_view = base.gameObject.GetComponentInChildren<fcUIM_HeroInfo_View_HeroStatus>();

		_filter = base.gameObject.GetComponentInChildren<fcUIM_HeroInfo_View_Filter>();

		// 문구
		ResetUILabel();
	}


	public void ResetUILabel()
	{
		// Resets the label to the all-items text; the inventory filter itself is not changed here.
		if( _label_filter != null )
			_label_filter.text = fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_FILTER_ALL" );

		fcSingleton<fcUIManager>.Instance.SetUILabelButton( this.gameObject, _btn_equip_book, "GT_Equip_Book" );
	}

	//
	public override void _ChangeScene( int iPartType )
	{
		// attach manager
		fcSingleton<fcUIManager>.Instance.p_equip_view = _equip_view;
		fcSingleton<fcUIManager>.Instance.p_inven_view = _inven_view;
		fcSingleton<fcUIManager>.Instance.p_base_view = _base_view;
		fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

		_base_view.UpdateSelect( 0 );
		_base_view.SceneChange();

		_status_view.UpdateLabel();

		// init View
		_equip_view.SetHeroCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level );
		_status_view.SetHeroCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero );

		// Reassigned on every scene change, so the filter always reports back to this scene.
		_filter._update_filter = UpdateFilter;

		_popup_inven.ClosePopup();
		_popup_equip.ClosePopup();

		_status_view.ResetTween();
	}

	/// <summary>
	/// Called by the filter with an int, which is cast straight to the inventory's eFilterType, and
	/// with the label text; the slots are rebuilt at once so the new filter shows.
	/// </summary>
	public void UpdateFilter( int value, string text )
	{
		_label_filter.text = text;
		_inven_view.SetItemFilter( (fcUIM_HeroInfo_View_Inven.eFilterType)value );
		_inven_view.UpdateItemSlots();
	}

	/// <summary>
	/// One layer per press: the inventory popup first, then the collection panel, the equip popup,
	/// the status tween, and the screen exit when this is the current UI; false leaves the press to
	/// the caller.
	/// </summary>
	public override bool OnBack()
	{
		if ( _popup_inven.gameObject.activeSelf )
		{
			_popup_inven.ClosePopup();
			return true;
		}

		if( _collection != null && _collection.gameObject.activeSelf == true )
		{
			_collection.Close();
			return true;
		}

		if ( _popup_equip.gameObject.activeSelf )
		{
			_popup_equip.ClosePopup();
			return true;
		}

		if ( _status_view.IsTweenTagetEnable() )
		{
			_status_view.ResetTween();
			return true;
		}

		if ( fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_Equip )
		{
			_base_view.OnClick_Exit();
			return true;
		}

		return false;
	}

	public override void _CloseScene()
	{
		// Detatch manager
		fcSingleton<fcUIManager>.Instance.p_equip_view = null;
		fcSingleton<fcUIManager>.Instance.p_inven_view = null;
		fcSingleton<fcUIManager>.Instance.p_base_view = null;
	}

	//
	void Event_Click( string event_name )
	{
		if( event_name == _btn_equip_book )
		{
			// Created on the first click and reused after that.
			if ( _collection == null )
				_collection = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Equip_Collection>( this.gameObject.transform, "UIM_Equip_Collection" );

			_collection.Show();
		}
	}

	void Inven_ClickCallback( fcUIM_ItemSlot slot )
	{
		if ( slot == null || slot.p_item_info == null )
		{
			_popup_inven.ClosePopup();
			return;
		}

		SetInvenPopupItem( slot.p_item_info );
	}

	public void SetInvenPopupItem( fcItemInfo item )
	{
		if ( item == null )
		{
			_popup_inven.ClosePopup();
			return;
		}

		// For equipment, the item the hero wears in the same equip slot type, if any, goes to the
		// popup together with the equip popup; any other item is shown alone.
		if ( item.IsEquipItem() )
		{
			fcUIM_ItemSlot equip_slot = item.IsEquipItem() ? _equip_view.GetEquipItemSlot( item.p_data.p_item_equip_type ) : null;
			if ( equip_slot != null && equip_slot.p_item_info != null )
			{
				_popup_inven.ShowPopup( item, equip_slot.p_item_info, _popup_equip );
			}
			else
			{
				_popup_inven.ShowPopup( item );
			}
		}
		else
		{
			_popup_inven.ShowPopup( item );
		}
	}

	void Equip_ClickCallback( fcUIM_ItemSlot slot )
	{
		if ( slot.p_item_info != null )
		{
			_popup_equip.ShowPopup( slot.p_item_info );
		}
	}

	/// <summary>
	/// Keeps open popups in step with the data after a view change: each popup with a nonzero uid
	/// and p_is_sync_popup false is filled again from the equip or inventory manager, and then the
	/// status labels are redrawn.
	/// </summary>
	void UpdateViewCallback()
	{
		if ( _popup_equip.p_item_uid != 0 && _popup_equip.p_is_sync_popup == false )
		{
			_popup_equip.ShowPopup( fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.FindItem( _popup_equip.p_item_uid ) );
		}

		if ( _popup_inven.p_item_uid != 0 && _popup_inven.p_is_sync_popup == false )
		{
			// Routed through SetInvenPopupItem so that the equipped-item pairing is rebuilt and a
			// missing item closes the popup.
			SetInvenPopupItem( fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem( _popup_inven.p_item_uid ) );
		}

		// update
		if ( _status_view != null )
			_status_view.UpdateLabel();
	}
}
