using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hero's buff bar: one fcUIB_BuffListItem per status effect, in the order they came.
/// </summary>
public class fcUIB_BuffInfo : MonoBehaviour
{
	List<fcUIB_BuffListItem> _item_list = new List<fcUIB_BuffListItem>();

	public void AddAbnormal(fcAbnormal info)
	{
		// Abnormals without an icon type are not listed.
		if (info == null || info.p_data_abnormal._icon_type == fcE_ABNORMAL_ICON_TYPE.None)
		{
			return;
		}
		fcUIB_BuffListItem item = _item_list.Find(x => x.p_info.p_abnormal_uid == info.p_abnormal_uid);
		if (item == null)
		{
			item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_BuffListItem>(transform, "buffListItem", true);
			_item_list.Add(item);
		}
		item.SetData(info);
		UpdateBuff();
	}

	public void RemoveAbnormal(ulong abnormal_uid)
	{
		fcUIB_BuffListItem item = _item_list.Find(x => x.p_info.p_abnormal_uid == abnormal_uid);
		if (item != null)
		{
			_item_list.Remove(item);
			Destroy(item.gameObject);
			UpdateBuff();
		}
	}

	// Drops the items whose effect is gone and lines up the rest.
	public void UpdateBuff()
	{
		fcAbnormalController controller = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_abnormal_controller;
		for (int i = _item_list.Count - 1; i >= 0; --i)
		{
			if (controller == null || !controller.p_abnormal_list.ContainsKey(_item_list[i].p_info.p_abnormal_uid))
			{
				Destroy(_item_list[i].gameObject);
				_item_list.RemoveAt(i);
			}
		}
		for (int i = 0; i < _item_list.Count; ++i)
		{
			_item_list[i].transform.localPosition = new Vector3(i * 40.0f, 0.0f, 0.0f);
		}
	}
}
