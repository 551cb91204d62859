/// <summary>
/// Carat check before a carat purchase request; the server takes the carat.
/// </summary>
public static class fcBuyUtil
{
	/// <summary>
	/// True when the player has the carat; otherwise offers the carat shop and returns false.
	/// </summary>
	public static bool ConsumeCarat(int cost)
	{
		if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_carat >= cost)
		{
			return true;
		}

		fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
		{
			if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
			{
				return;
			}
			fcUIManager ui = fcSingleton<fcUIManager>.Instance;
			if (ui.m_iCurUIType != (int)fcE_UI_TYPE.M_Shop)
			{
				ui.SetReservationScene((fcE_UI_TYPE)ui.m_iCurUIType, ui.m_iCurPart);
			}
			ui.ChangeScene(fcE_UI_TYPE.M_Shop);
			ui.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
		});
		return false;
	}
}
