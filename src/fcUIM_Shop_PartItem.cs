/*
 * Represents one tab button in the shop's part list. SetData stores the part record, shows its
 * name and turns off the select, notice, sale and best markers; the part scroll view turns those
 * markers on afterwards. Clicking the background switches the shop to this tab's part, but the
 * carat shop's part must first pass the shop's check.
 */
using UnityEngine;
using Fundamental;


public class fcUIM_Shop_PartItem : MonoBehaviour
{
	// ----------------------------------------------------
	const string _btn_bg		= "Background";

	// ----------------------------------------------------
	fcDataInfoShopPart _data;

	// ----------------------------------------------------
	private void Awake()
	{
		fcUIEventButton.EventClick( this.gameObject, _btn_bg , fcE_SOUND_TYPE.Button);
	}

	// ----------------------------------------------------
	public void ResetUILabel()
	{
		// Reads _data, so SetData must have run first.
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "Label", _data._name, false );
	}

	// ----------------------------------------------------
	private void Event_Click( string strName )
	{
		if( strName == _btn_bg )
		{
			// Only the part mapped to the carat shop type goes through ChageSceneCheck, and a
			// false result cancels the switch. Every other part changes scene directly.
			if( _data._part == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart( fcE_SHOP_TYPE.Carat ) )
				if( !fcSingleton<fcUIManager>.Instance.p_shop_ui.ChageSceneCheck( _data._part ) )
					return;

			fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene( _data._part );
		}
	}

	// ----------------------------------------------------
	public void SetData( fcDataInfoShopPart data )
	{
		_data			 = data;
		ResetUILabel();
		SetActive( false );
		SetNotice( false );
		SetSaleLabel( false );
		SetBestLabel( false );
	}

	// ----------------------------------------------------
	public void SetActive( bool active )
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( this.gameObject, "Select", active );
	}

	public void SetNotice( bool active )
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( this.gameObject, "IsNotice", active );
	}

	public void SetSaleLabel( bool active )
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( this.gameObject, "SaleLabel", active );
	}

	// ----------------------------------------------------
	public void SetBestLabel( bool active )
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( this.gameObject, "BestLabel", active );
	}
}
