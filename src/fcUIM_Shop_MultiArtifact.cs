using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Multi-draw window (prefab "ShopBuyArtifact_Ani"): one closed box per drawn item; closable once every box is open.
/// </summary>
public class fcUIM_Shop_MultiArtifact : MonoBehaviour
{
	const string _btn_open_all = "Btn_OpenAll";
	const string _btn_close = "Btn_Close";

	List<fcUIM_Shop_MultiArtifact_Item> _items = new List<fcUIM_Shop_MultiArtifact_Item>();
	GameObject _go_grid = null;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_open_all, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		_go_grid = fcGameObject.FindChild(gameObject, "Grid");
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_open_all)
		{
			foreach (fcUIM_Shop_MultiArtifact_Item item in _items.ToArray())
			{
				item.OpenBox();
			}
		}
		else if (strName == _btn_close)
		{
			Close();
		}
	}

	public void SetData(ushort[] keys, uint[] cnt = null)
	{
		for (int i = 0; i < keys.Length; ++i)
		{
			fcDataInfoItem data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(keys[i], fcE_DATAINFO_TYPE.Item);
			if (data == null)
			{
				continue;
			}
			fcUIM_Shop_MultiArtifact_Item item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Shop_MultiArtifact_Item>(_go_grid.transform, "UIM_Shop_MultiArtifact_Item", true);
			item.Setdata(data, (cnt != null && i < cnt.Length) ? (int)cnt[i] : 0);
			_items.Add(item);
		}
		UIGrid grid = _go_grid.GetComponent<UIGrid>();
		if (grid != null)
		{
			grid.Reposition();
		}
		CheckAllOpen();
	}

	/// <summary>
	/// Called by each box as it opens: the open-all button gives way to the close button when none is left closed.
	/// </summary>
	public void CheckAllOpen()
	{
		bool all_open = _items.TrueForAll(item => item.p_is_open);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_open_all, !all_open);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_close, all_open);
	}

	public void Close()
	{
		fcUIM_Shop shop = fcSingleton<fcUIManager>.Instance.p_shop_ui;
		if (shop != null && shop.p_multi_artifact == this)
		{
			shop.p_multi_artifact = null;
		}
		Destroy(gameObject);
	}
}
