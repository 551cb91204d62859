/*
 * Fills one mileage reward row from a key/value pair. The key is the purchase threshold shown in
 * the contents text, and the value is the carat count shown beside it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Fundamental;


public class fcUIM_Shop_Mileage_Item : MonoBehaviour
{
	// ----------------------------------------------------
	public void SetData( KeyValuePair<int, int> data )
	{
		fcGameText.SetText( "GT_Shop_Mileage_Purchase" );
		fcGameText.Replace( "{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma( data.Key ) );
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "Contents_Label", fcGameText.p_temp_text, false );
		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "Carat_Count_Label", fcSingleton<fcGameText>.Instance.GetNumberComma( data.Value ), false );
		// The clear mark shows once the player's monthly carat total reaches the threshold; for
		// example, 5000 against a key of 5000 counts as cleared.
		fcGameObject.FindChild( this.gameObject, "ClearMark" ).SetActive( fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat >= data.Key ? true : false );
	}
}
