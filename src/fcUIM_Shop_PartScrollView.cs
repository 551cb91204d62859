/*
 * Builds and tracks the shop's tab list for the group that the shop's current part belongs to.
 * CreateItem rebuilds only when that group differs from the one already shown: it gathers the
 * group's active records, sorts them, skips closed parts and maps each created tab by part in
 * _part_list. SetEvent, SetNotice and SetActive work through that map and ignore parts that have
 * no tab.
 */
using Fundamental;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Shop_PartScrollView : fcUIScrollView
{
	fcUIScrollViewMove _scm;
	Dictionary<fcE_UI_PART, fcUIM_Shop_PartItem> _part_list = new Dictionary<fcE_UI_PART, fcUIM_Shop_PartItem>();
	/// <summary>
	/// Active shop part records grouped by shop group name; SetPartDataDic fills it once, and
	/// SetActive uses it to decide whether to scroll.
	/// </summary>
	Dictionary<string, List<fcDataInfoShopPart>> _part_data_dic = new Dictionary<string, List<fcDataInfoShopPart>>();
	/// <summary>
	/// The group currently displayed; CreateItem compares against it so it does not rebuild the
	/// same group.
	/// </summary>
	string _ui_shop_type = string.Empty;

	// ----------------------------------------------------
	public fcUIM_Shop_PartScrollView()
	{
	}

	// ----------------------------------------------------
	public void CreateItem()
	{
		fcDataInfoShopPart shop_data = _GetShopData(fcSingleton<fcUIManager>.Instance.p_shop_ui.p_now_type);
		if (shop_data == null || _ui_shop_type == shop_data._ui_shop_type)
			return;

		_ui_shop_type = shop_data._ui_shop_type;
		
		SetPartDataDic();
		DeleteItemAll();
		_part_list.Clear();

		List<fcDataInfoShopPart> data_list = new List<fcDataInfoShopPart>();
		foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.ShopPart].Values)
		{
			fcDataInfoShopPart shop_part = (fcDataInfoShopPart)data;
			if (! shop_part._active)
				continue;
			if (shop_part._ui_shop_type != shop_data._ui_shop_type)
				continue;

			data_list.Add(shop_part);
		}

		// Sorts ascending by _sort: records with _sort 3, 1 and 2 end up in the order 1, 2, 3.
		data_list.Sort(delegate (fcDataInfoShopPart x, fcDataInfoShopPart y)
		{
			if (x._sort < y._sort) return -1;
			if (x._sort > y._sort) return 1;
			return 0;
		});

		foreach (fcDataInfoShopPart data in data_list)
		{
			fcE_UI_PART part = data._part;
			if (!IsOpenShopPart(part))
				continue;

			fcUIM_Shop_PartItem item = this.AddItem<fcUIM_Shop_PartItem>("UIM_Shop_PartItem");
			item.SetData(data);

			//	dic 추가
			if (_part_list.ContainsKey(part))
				_part_list.Remove(part);
			// When a part is listed twice, the map keeps only its last tab, so later calls reach
			// that tab.
			_part_list.Add(part, item);

			item.SetBestLabel(data._best);
		}

		AfterDo(UIWidget.Pivot.Top);
	}

	bool IsOpenShopPart(fcE_UI_PART part)
	{
		if (part == fcE_UI_PART.None)
			return false;

		// The guild tab is hidden while guild dungeon content is off, and the event tab is hidden
		// while there is no event shop data.
		if (part == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Guild)
			&& !fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.GuildDungeon))
			return false;

		if (part == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Event)
			&& fcSingleton<fcEventManager>.Instance.p_event_shop_data.Count <= 0)
			return false;

		return true;
	}

	public void SetEvent(fcE_UI_PART part, bool active)
	{
		if (! _part_list.ContainsKey(part))
			return;
		_part_list[part].SetSaleLabel(active);
		// Turning the sale marker on hides the best marker; turning it off does not bring the best
		// marker back.
		if (active)
			_part_list[part].SetBestLabel(false);
	}

	public void SetNotice(fcE_UI_PART part, bool active)
	{
		if (!_part_list.ContainsKey(part))
			return;
		_part_list[part].SetNotice(active);
	}

	public void SetActive( fcE_UI_PART part )
	{
		if (!_part_list.ContainsKey(part))
			return;

		foreach (fcUIM_Shop_PartItem item in _part_list.Values)
		{
			item.SetActive(false);
		}

		_part_list [part].SetActive (true);

		//	8개 이상일지 스크롤
		if (_part_data_dic[_ui_shop_type].Count > 7)
		{
			// Reached when the group has more than 7 active records, counted before IsOpenShopPart
			// filtering, so 8 records with one hidden tab still scroll. The move itself runs 0.1
			// seconds later.
			if (_scm == null)
				_scm = this.gameObject.GetComponent<fcUIScrollViewMove>();

			fcTimer_Callback.Begin(this.gameObject, 0.1f, delegate ()
			{
				_scm.Move(_part_list[part].gameObject.transform.position, false);
			});
		}
	}

	void SetPartDataDic()
	{
		// Built only once; later calls keep the first grouping even if the data list changes.
		if (0 < _part_data_dic.Count)
			return;

		foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.ShopPart].Values)
		{
			fcDataInfoShopPart shop_data = (fcDataInfoShopPart)data;
			if (!shop_data._active)
				continue;

			if (!_part_data_dic.ContainsKey(shop_data._ui_shop_type))
				_part_data_dic.Add(shop_data._ui_shop_type, new List<fcDataInfoShopPart>());

			_part_data_dic[shop_data._ui_shop_type].Add(shop_data);
		}
	}

	/// <summary>
	/// Returns the first active record for the part in the data list's enumeration order, or null
	/// when none matches, in which case CreateItem does nothing.
	/// </summary>
	fcDataInfoShopPart _GetShopData(fcE_UI_PART part)
	{
		foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.ShopPart].Values)
		{
			fcDataInfoShopPart shop_data = (fcDataInfoShopPart)data;
			if (!shop_data._active)
				continue;

			if (part != shop_data._part)
				continue;

			return shop_data;
		}

		return null;
	}
}
