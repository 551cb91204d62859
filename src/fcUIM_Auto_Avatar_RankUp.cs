/*
 * Runs a chain of avatar merges for one grade. InitAndStart clears the results grid and calls
 * _Next, which sends one merge request; each server answer comes back through Setting, which adds
 * a result slot and calls _Next again. _Next stops once the asked count is done or fewer than six
 * unused avatars remain, and the close button is shown only then.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Auto avatar rank-up (prefab "UIM_AutoAvatarRankUp"): runs the merges one after another, six unlocked avatars of the grade each, and lists the results.
/// </summary>
public class fcUIM_Auto_Avatar_RankUp : MonoBehaviour
{
	const string _btn_close = "Btn_Close";
	const int _merge_count = 6;

	int _total = 0;
	int _done = 0;
	fcE_ITEM_GRADE _grade;
	/// <summary>
	/// Every avatar sent in a merge, base or material, is kept here so no later merge offers it
	/// again.
	/// </summary>
	HashSet<ulong> _used = new HashSet<ulong>();
	GameObject _go_grid = null;
	UILabel _label_progress = null;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		_go_grid = fcGameObject.FindChild(gameObject, "Grid");
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Progress", ref _label_progress);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_close)
		{
			Show(false);
		}
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
		if (!show)
		{
			fcSingleton<fcUIManager>.Instance.UpdateItemSlot();
		}
	}

	public void InitAndStart(int cnt, fcE_ITEM_GRADE grade)
	{
		_total = cnt;
		_done = 0;
		_grade = grade;
		_used.Clear();
		Transform grid = _go_grid.transform;
		// Each child is detached before Destroy because Destroy takes effect only later in the
		// frame; without SetParent(null) childCount would never drop and the loop would not end.
		while (grid.childCount > 0)
		{
			GameObject child = grid.GetChild(0).gameObject;
			child.transform.SetParent(null);
			Destroy(child);
		}
		_Next();
	}

	/// <summary>
	/// Result of one auto merge (AvatarCombinationAck): shows it and starts the next merge.
	/// </summary>
	public void Setting(fcItemInfo item)
	{
		fcUIM_ItemSlot slot = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(_go_grid.transform, "UIM_ItemSlot", true);
		slot.SetItem(item);
		UIGrid grid = _go_grid.GetComponent<UIGrid>();
		if (grid != null)
		{
			grid.Reposition();
		}
		++_done;
		_Next();
	}

	void _Next()
	{
		List<fcItemInfo> avatars = fcUIM_HeroInfo_View_Smithing_Avatar_RankUp.FindAvatarList(_grade);
		// Avatars already sent are left out even if the fresh list still holds them.
		avatars.RemoveAll(item => _used.Contains(item.p_uid));
		bool running = _done < _total && avatars.Count >= _merge_count;
		if (_label_progress != null)
		{
			_label_progress.text = string.Format("{0} / {1}", _done, _total);
		}
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_close, !running);
		if (!running)
		{
			return;
		}

		// avatars[0] is the base and the next five are materials; e.g. with cnt 3 and 14 unused
		// avatars and none added, merge one takes 6, merge two takes 6, and the third stops with 2
		// left and done at 2.
		ulong[] material = new ulong[_merge_count - 1];
		for (int i = 0; i < _merge_count; ++i)
		{
			_used.Add(avatars[i].p_uid);
			if (i > 0)
			{
				material[i - 1] = avatars[i].p_uid;
			}
		}
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_AvatarCombinationReq(avatars[0].p_uid, material, false, true);
	}
}
