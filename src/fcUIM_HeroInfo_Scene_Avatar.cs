/*
 * Builds the hero avatar screen. At wake it loads the shared base view, an avatar equip view, an
 * inventory view limited to avatar items and an item-info popup under each view, and wires clicks
 * in both views to those popups. Each scene change hands the views to the UI manager, points the
 * views at the player hero and closes both popups. Back presses close the popups and the status
 * tween before leaving the screen. The shared update callback refreshes open popups by item uid.
 */
using UnityEngine;

public class fcUIM_HeroInfo_Scene_Avatar : fcUIScene
{
	//
	fcUIM_HeroInfo_View_Base		_base_view = null;
	fcUIM_HeroInfo_View_Inven		_inven_view = null;
	fcUIM_HeroInfo_View_Avatar		_equip_view = null;
	fcUIM_Popup_ItemInfo			_popup_inven = null;
	fcUIM_Popup_ItemInfo			_popup_equip = null;
	fcUIM_HeroInfo_View_HeroStatus	_status_view = null;

	//
	void Awake()
	{
		// View
		GameObject obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Base" );
		_base_view = obj.GetComponent<fcUIM_HeroInfo_View_Base>();

		obj = fcGameObject.FindChild( this.gameObject, "Center_View" );
		_base_view.SetCenterPos( obj );

		// Equip View
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Avatar" );
		_equip_view = obj.GetComponent<fcUIM_HeroInfo_View_Avatar>();
		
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
		_inven_view.SetViewType( fcUIM_HeroInfo_View_Inven.eViewType.Avatar );
		
		//
		_inven_view.SetItemType( 1 << (int)fcE_ITEM_TYPE.Avatar );
		_inven_view.SetClickCallback( UpdateViewCallback, Inven_ClickCallback );
		_equip_view.SetClickCallback( UpdateViewCallback, Avatar_ClickCallback );
		
		// Popup Mode
		_popup_inven.SetPopupMode( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Inven );
		_popup_equip.SetPopupMode( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Equip_Avatar );

		_status_view = base.gameObject.GetComponentInChildren<fcUIM_HeroInfo_View_HeroStatus>();
	}

	//
	public override void _ChangeScene( int iPartType )
	{
		// attach manager
		fcSingleton<fcUIManager>.Instance.p_avatar_view = _equip_view;
		fcSingleton<fcUIManager>.Instance.p_inven_view = _inven_view;
		fcSingleton<fcUIManager>.Instance.p_base_view = _base_view;
		// All three views, including the base view, are registered before UpdateItemSlot runs.
		fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

		_base_view.UpdateSelect( 5 );
		_base_view.SceneChange();

		_status_view.UpdateLabel();

		// init View
		_equip_view.SetHeroCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero );
		_status_view.SetHeroCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero );

		// Closing both popups on entry means no popup is left open from an earlier visit.
		_popup_inven.ClosePopup();
		_popup_equip.ClosePopup();

		_status_view.ResetTween();
	}

	/// <summary>
	/// Each back press peels one layer: the inventory popup, then the equip popup, then the status
	/// tween, then the screen exit when this is the current UI; false leaves the press to the
	/// caller.
	/// </summary>
	public override bool OnBack()
	{
		if ( _popup_inven.gameObject.activeSelf )
		{
			_popup_inven.ClosePopup();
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

		if ( fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_Avatar )
		{
			_base_view.OnClick_Exit();
			return true;
		}

		return false;
	}

	public override void _CloseScene()
	{
		fcSingleton<fcUIManager>.Instance.p_equip_view = null;
		fcSingleton<fcUIManager>.Instance.p_inven_view = null;
		fcSingleton<fcUIManager>.Instance.p_base_view = null;
	}

	void Inven_ClickCallback( fcUIM_ItemSlot slot )
	{
		// An empty slot closes the inventory popup rather than showing a blank one.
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
		
		// Only avatar items are shown; for any other item the popup is left as it is.
		if ( item.IsAvatarItem() )
		{
			// Looks up what the hero wears in the same avatar slot; if something is there, it is
			// passed to the popup together with the equip popup.
			fcUIM_ItemSlot equip_slot = _equip_view.GetEquipItemSlot( item.p_data.p_item_avatar_type );
			if ( equip_slot != null && equip_slot.p_item_info != null )
			{
				_popup_inven.ShowPopup( item, equip_slot.p_item_info, _popup_equip );
			}
			else
			{
				_popup_inven.ShowPopup( item );
			}
		}
	}
	
	void Avatar_ClickCallback( fcUIM_ItemSlot slot )
	{
		if ( slot.p_item_info != null )
		{
			_popup_equip.ShowPopup( slot.p_item_info );
		}
	}
	
	/// <summary>
	/// After a view change, each popup with a nonzero uid and p_is_sync_popup false is filled again
	/// from the equip or inventory manager, and the status labels are redrawn.
	/// </summary>
	void UpdateViewCallback()
	{
		if ( _popup_equip.p_item_uid != 0 && _popup_equip.p_is_sync_popup == false )
		{
			_popup_equip.ShowPopup( fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.FindItem( _popup_equip.p_item_uid ) );
		}
		
		if ( _popup_inven.p_item_uid != 0 && _popup_inven.p_is_sync_popup == false )
		{
			// A failed lookup arrives as null and closes the inventory popup.
			SetInvenPopupItem( fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem( _popup_inven.p_item_uid ) );
		}
		
		// update
		if ( _status_view != null )
			_status_view.UpdateLabel();
	}
}
