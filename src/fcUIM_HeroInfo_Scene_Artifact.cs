/*
 * Builds the hero artifact screen. At wake it loads a shared base view, an artifact equip view, an
 * inventory view limited to artifacts, and one item-info popup under each of those two views, then
 * wires slot clicks in either view to its popup. On every scene change it registers the views with
 * the UI manager, points them at the player hero and closes the popups, and on close it clears the
 * manager's view references. The shared update callback looks up the items behind any open popup
 * again by uid, so the popups follow data changes. A collection panel is created on first use of a
 * button and is checked first when back is pressed.
 */
using UnityEngine;

public class fcUIM_HeroInfo_Scene_Artifact : fcUIScene
{
	/// <summary>
	/// Object name of the collection button, used both to register its click and to match it in
	/// Event_Click.
	/// </summary>
	private const string _btn_collection	= "Btn_Collection";

	//
	fcUIM_HeroInfo_View_Base		_base_view = null;
	fcUIM_HeroInfo_View_Inven		_inven_view = null;
	fcUIM_HeroInfo_View_Artifact	_artifact_view = null;
	fcUIM_Popup_ItemInfo			_popup_inven = null;
	fcUIM_Popup_ItemInfo			_popup_equip = null;
	fcUIM_HeroInfo_View_HeroStatus	_status_view = null;
	/// <summary>
	/// Stays null until the collection button is first clicked, so every read of it checks for
	/// null.
	/// </summary>
	fcUIM_Artifact_Collection		_collection = null;

	public fcUIM_HeroInfo_View_Inven p_inven_view { get { return _inven_view; } }
	public fcUIM_HeroInfo_View_Artifact p_artifact_view { get { return _artifact_view; } }
	public fcUIM_Artifact_Collection p_collection { get { return _collection; } }

	//
	void Awake()
	{
		// View
		GameObject obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Base" );
		_base_view = obj.GetComponent<fcUIM_HeroInfo_View_Base>();

		obj = fcGameObject.FindChild( this.gameObject, "Center_View" );
		_base_view.SetCenterPos( obj );

		// Equip View
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Artifact" );
		_artifact_view = obj.GetComponent<fcUIM_HeroInfo_View_Artifact>();

		// Equip
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( this.gameObject, "UIM_HeroInfo_View_Inven" );
		_inven_view = obj.GetComponent<fcUIM_HeroInfo_View_Inven>();

		// Popup Inven
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( _inven_view.gameObject, "UIM_Popup_ItemInfo" );
		_popup_inven = obj.GetComponent<fcUIM_Popup_ItemInfo>();

		// Popup Equip
		obj = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( _artifact_view.gameObject, "UIM_Popup_ItemInfo" );
		_popup_equip = obj.GetComponent<fcUIM_Popup_ItemInfo>();

		// ViewMode
		_inven_view.SetViewType( fcUIM_HeroInfo_View_Inven.eViewType.Artifact );

		//
		_inven_view.SetItemType( 1 << (int)fcE_ITEM_TYPE.Artifact );
		// Both views share UpdateViewCallback for refreshes but each has its own click handler.
		_inven_view.SetClickCallback( UpdateViewCallback, Inven_ClickCallback );
		_artifact_view.SetClickCallback( UpdateViewCallback, Equip_ClickCallback );

		// Popup Mode
		_popup_inven.SetPopupMode( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Inven );
		_popup_equip.SetPopupMode( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Equip_Artifact );

		// Status
		_status_view = base.gameObject.GetComponentInChildren<fcUIM_HeroInfo_View_HeroStatus>();

		//
		fcUIEventButton.EventClick( this.gameObject, _btn_collection, fcE_SOUND_TYPE.Button );

		// 문구
		ResetUILabel();
	}


	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( this.gameObject, _btn_collection, "GT_Artifact_Collection" );
	}

	//
	public override void _ChangeScene( int iPartType )
	{
		// attach manager
		fcSingleton<fcUIManager>.Instance.p_artifact_view = _artifact_view;
		fcSingleton<fcUIManager>.Instance.p_inven_view = _inven_view;
		// The views are handed to the UI manager before UpdateItemSlot runs, so the slot refresh
		// has this scene's views to work with.
		fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

		_base_view.UpdateSelect( 3 );
		_base_view.SceneChange();

		_status_view.UpdateLabel();

		// init View
		_artifact_view.SetHeroCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero );
		_status_view.SetHeroCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero );

		// Closing both popups on entry means no popup is left open from an earlier visit.
		_popup_inven.ClosePopup();
		_popup_equip.ClosePopup();
		_status_view.ResetTween();

		// collection
		if( _collection != null && _collection.gameObject.activeSelf == true )
			_collection.ResetTween(false);
	}

	/// <summary>
	/// Each back press undoes one layer, in this order: the collection panel, the inventory popup,
	/// the equip popup, the status tween, then the screen itself; true means the press was
	/// consumed.
	/// </summary>
	public override bool OnBack()
	{
		// collection
		if( _collection != null && _collection.gameObject.activeSelf == true )
		{
			_collection.Show( false );
			return true;
		}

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

		// Exits only when this scene is the current UI; otherwise false leaves the press to the
		// caller.
		if ( fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_Artifact )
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
		fcSingleton<fcUIManager>.Instance.p_artifact_view = null;
	}

	//
	void Event_Click( string event_name )
	{
		if ( event_name == _btn_collection )
		{
			// Created once and kept, so later clicks reuse the same panel.
			if ( _collection == null )
				_collection = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Artifact_Collection>( this.gameObject.transform, "UIM_Artifact_Collection" );

			_base_view.SetCenterPos( _collection.gameObject );
			_collection.Show( true );
		}
	}

	void Inven_ClickCallback( fcUIM_ItemSlot slot )
	{
		// An empty slot, or a slot with no item, closes the inventory popup instead of showing it.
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

		if ( item.IsArtifactItem() )
		{
			// For an artifact, the item the hero wears in the same artifact slot type, if any, is
			// passed along with the equip popup; otherwise only the clicked item is shown.
			fcUIM_ItemSlot equip_slot = item.IsArtifactItem() ? _artifact_view.GetEquipItemSlot( item.p_data.p_item_artifact_type ) : null;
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
	/// Runs after a view reports a change: each popup whose uid is nonzero and whose
	/// p_is_sync_popup is false is filled again from the equip or inventory manager, and then the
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
			// Going through SetInvenPopupItem means a lookup that returns null closes the popup.
			SetInvenPopupItem( fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem( _popup_inven.p_item_uid ) );
		}

		// update
		if ( _status_view != null )
			_status_view.UpdateLabel();
	}
}
