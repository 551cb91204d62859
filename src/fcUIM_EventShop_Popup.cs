/*
 * Shows the two offers of the player's event shop info. Show looks up each shop key, keeps the
 * found data in _shop_data, and fills or hides the matching "Item_1" or "Item_2" block. A
 * "Btn_Go_1" or "Btn_Go_2" tap closes the popup and opens the shop screen on that offer's part;
 * UpdateData only rewrites the time label.
 */
using UnityEngine;

/// <summary>
/// Lobby popup of the recommended (event) shop: its two offers, the time left, and a way to each offer's shop tab.
/// </summary>
public class fcUIM_EventShop_Popup : MonoBehaviour
{
	const string _btn_close = "Btn_Close";
	const string _btn_go = "Btn_Go_";

	/// <summary>
	/// Index i holds the offer of button and block number i + 1.
	/// </summary>
	fcDataInfoShop[] _shop_data = new fcDataInfoShop[2];

	public bool p_active { get { return gameObject.activeSelf; } }

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		for (int i = 0; i < _shop_data.Length; ++i)
		{
			fcUIEventButton.EventClick(gameObject, _btn_go + (i + 1), fcE_SOUND_TYPE.Button);
		}
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_close)
		{
			Close();
			return;
		}
		for (int i = 0; i < _shop_data.Length; ++i)
		{
			// A go button whose key had no shop data does nothing.
			if (strName == _btn_go + (i + 1) && _shop_data[i] != null)
			{
				Close();
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
				fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(_shop_data[i]._part);
			}
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		fcEventShopInfo info = fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info;
		int[] keys = { info.p_shop_key_1, info.p_shop_key_2 };
		for (int i = 0; i < keys.Length; ++i)
		{
			fcDataInfoShop data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(keys[i], fcE_DATAINFO_TYPE.Shop);
			_shop_data[i] = data;
			// A key with no shop data hides its block and leaves its slot null.
			GameObject go = fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Item_" + (i + 1), data != null);
			if (data == null || go == null)
			{
				continue;
			}
			fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Name_Label", data._shop_name, false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Price_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(data._shop_buy_value), false);
			// The icon falls back to _icon_r when _icon is null or empty.
			fcSingleton<fcUIManager>.Instance.CreateTexture(fcGameObject.FindChild(go, "Icon"), string.IsNullOrEmpty(data._icon) ? data._icon_r : data._icon);
		}
	}

	public void UpdateData(string time)
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Time_Label", time, false);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
