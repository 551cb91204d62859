/*
 * Stores an event shop's two keys and its end time on the server clock, and opens the event shop
 * popup again when data arrives in the main scene with UI type 46 showing.
 */
using UnityEngine;

public class fcEventShopInfo
{
	System.DateTime _end_server_time;

	int _shop_key_1;
	int _shop_key_2;

	public System.DateTime p_end_server_time { get { return _end_server_time;} }
	public int p_shop_key_1 { get { return _shop_key_1; } }
	public int p_shop_key_2 { get { return _shop_key_2; } }

	public void SetData(long remain_time, int key_1, int key_2)
	{
		_shop_key_1 = key_1;
		_shop_key_2 = key_2;

		// Server now is local UTC plus p_server_utc seconds; an offset of 30 and a remain_time of
		// 600 put the end 630 seconds past local UTC.
		System.DateTime date = System.DateTime.Now.ToUniversalTime ().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
		_end_server_time = date.AddSeconds(remain_time);

		if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && 
			fcSingleton<fcUIManager>.Instance.m_iCurUIType == 46)
			fcSingleton<fcUIManager>.Instance.p_main_ui.ShowEventShopPopup();
	}
}
