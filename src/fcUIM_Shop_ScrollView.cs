/*
 * Builds the shop rows. CreatePurchaseItem makes them from the event shop data or the shop
 * screen's tab list, and SetRandomItem makes them from the random shop info stored on the shop
 * screen. Both keep every row in _items, which the sold-out, timer and price update methods walk.
 * The DeleteItemAll here keeps _items in step with the rows that are actually shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop list: one fcUIM_Shop_Item row per offer of the open tab, or per random-shop offer.
/// </summary>
public class fcUIM_Shop_ScrollView : fcUIScrollView
{
	List<fcUIM_Shop_Item> _items = new List<fcUIM_Shop_Item>();

	/// <summary>
	/// This hides the base method, so it runs only when called through this type; both builders
	/// here call it first, so _items never holds rows that were removed.
	/// </summary>
	public new void DeleteItemAll()
	{
		base.DeleteItemAll();
		_items.Clear();
	}

	public void CreatePurchaseItem(fcE_UI_PART part)
	{
		DeleteItemAll();

		List<fcDataInfoShop> list = null;
		// The event tab takes the event manager's shop entries and sorts them by _sort, lowest
		// first, because dictionary values come in no set order.
		if (fcSingleton<fcDataManager>.Instance._other_data.GetShopType(part) == fcE_SHOP_TYPE.Event)
		{
			list = new List<fcDataInfoShop>(fcSingleton<fcEventManager>.Instance.p_event_shop_data.Values);
			list.Sort((x, y) => x._sort.CompareTo(y._sort));
		}
		else
		{
			// A tab with no entry leaves list null; no rows are made, but AfterDo still runs and
			// lays out the now empty list.
			fcSingleton<fcUIManager>.Instance.p_shop_ui.p_purchase_tab_list.TryGetValue(part, out list);
		}

		if (list != null)
		{
			foreach (fcDataInfoShop data in list)
			{
				fcUIM_Shop_Item item = AddItem<fcUIM_Shop_Item>("UIM_Shop_Item");
				item.SetData(data);
				_items.Add(item);
			}
		}
		AfterDo(UIWidget.Pivot.Top);
	}

	/// <summary>
	/// Lists the offers of the random shop whose info the last RandomShopListAck stored.
	/// </summary>
	public void SetRandomItem(int shop_key)
	{
		fcUIM_Shop shop = fcSingleton<fcUIManager>.Instance.p_shop_ui;
		RandomShopInfo info;
		// Missing or null info returns before DeleteItemAll, so the rows shown before stay on
		// screen.
		if (!shop.p_random_info.TryGetValue(shop_key, out info) || info == null)
		{
			return;
		}

		DeleteItemAll();
		// The event bonus is passed only while the open tab is the random shop's part; on any
		// other tab the rows get 0.
		int event_value = (shop.p_now_type == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Random)) ? shop.p_event_magic_value : 0;
		foreach (RandomShopInfoDetail detail in info.random_shop_info_detail)
		{
			// Empty offers (null, or reward type None) get no row.
			if (detail == null || detail.type == (ushort)fcE_REWARD_TYPE.None)
			{
				continue;
			}
			fcUIM_Shop_Item item = AddItem<fcUIM_Shop_Item>("UIM_Shop_Item");
			item.SetData(detail, event_value);
			_items.Add(item);
		}
		AfterDo(UIWidget.Pivot.Top);
	}

	/// <summary>
	/// Every row receives the index and decides for itself whether it matches.
	/// </summary>
	public void SoldOutItem(int index)
	{
		foreach (fcUIM_Shop_Item item in _items)
		{
			item.SellRandomeItem(index);
		}
	}

	public void SetSoldOut(int shop_key)
	{
		foreach (fcUIM_Shop_Item item in _items)
		{
			// Every row whose shop key matches is marked sold out; rows without p_data are
			// skipped.
			if (item.p_data != null && item.p_data._key == shop_key)
			{
				item.SetSoldOutUI(true);
			}
		}
	}

	public void UpDateTimer()
	{
		foreach (fcUIM_Shop_Item item in _items)
		{
			item.SetTimer();
		}
	}

	public void UpdateCaratUI()
	{
		foreach (fcUIM_Shop_Item item in _items)
		{
			// Rows without p_data are skipped here and in the two pension updates below.
			if (item.p_data != null)
			{
				item.UpdateCaratUI();
			}
		}
	}

	public void UpdateCaratPensionUI()
	{
		foreach (fcUIM_Shop_Item item in _items)
		{
			if (item.p_data != null)
			{
				item.UpdateCaratPensionUI();
			}
		}
	}

	public void UpdatePackagePensionUI()
	{
		foreach (fcUIM_Shop_Item item in _items)
		{
			if (item.p_data != null)
			{
				item.UpdatePackagePensionUI();
			}
		}
	}
}
