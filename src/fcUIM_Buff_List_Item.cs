/*
 * A buff row that keeps its buffs by key and shows one tooltip listing them when its BG sprite is
 * clicked. SetData fills the row and picks the shop or event sprite, and AddBuff and RemoveBuff
 * keep it in step afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Buff_List_Item : MonoBehaviour
{
	private const string _popup = "BG";

	private UISprite _bg = null;
	private Dictionary<uint, BuffInfo> _data = new Dictionary<uint, BuffInfo>();
	
	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _popup, fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent(gameObject, _popup, out _bg);
	}

	void Event_Click(string strName)
	{
		if (strName == _popup)
		{
			fcGameText.Reset();

			int i = 0;
			// A newline goes in only after the first written line; Count and None types are
			// skipped and do not advance i. Remaining time comes from the player's own buff list,
			// not from the stored copy.
			foreach (BuffInfo data in _data.Values)
			{
				if (i > 0)
					fcGameText.Append("\n");

				BuffInfo my_buff = fcPlayerInfo.Instance.p_buff_list[data.buff_key];
				fcDataInfoPlayerBuff buff = fcDataManager.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)data.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);

				if (buff._type == fcE_BUFF_TYPE.Count || buff._type == fcE_BUFF_TYPE.None)
					continue;

				fcGameText.Append(fcGameText.Instance.GetText("GT_Buff_Contents_" + buff._type.ToString()));
				fcGameText.Replace("{Value}", buff._value.ToString());

				fcGameText.Append(" (" + fcGameText.Instance.GetText("GT_Remain_Time") + ")");
				fcGameText.Replace("{Time}", fcGameText.Instance.GetTwoPartTimeString(my_buff.buff_time));

				++i;
			}

			// Nothing is shown when every buff was skipped.
			if (fcGameText.p_temp_text == string.Empty)
				return;

			fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.p_temp_text, string.Empty);
		}
	}

	public void SetData(List<BuffInfo> data, bool is_shop_buff = false)
	{
		for (int i = 0; i < data.Count; i++)
			_data.Add(data[i].buff_key, data[i]);

		_bg.spriteName = (is_shop_buff) ? "ShopBuff" : "EventBuff";
	}

	public void RemoveBuff(BuffInfo data)
	{
		if (_data.ContainsKey(data.buff_key) == false)
			return;

		_data.Remove(data.buff_key);
	}

	public void AddBuff(BuffInfo data)
	{
		if (_data.ContainsKey(data.buff_key))
			return;

		_data.Add(data.buff_key, data);
	}
}
