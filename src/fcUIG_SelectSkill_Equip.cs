/*
 * Edits one skill deck on a working copy of its slot entries. SetDeck copies the controller's
 * deck, refills the stone list and draws the slots. A stone picked with SelectSkill is placed by
 * the next slot click, and Btn_OK sends the copy to the server. OnCloseCallback then lets the
 * owning popup close and run its callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Equip panel of the skill select popup: the stone list "SV_SkillList" (fcUIM_SkillItem rows) and
/// the deck slots "Skill_0".."Skill_3"; a selected stone goes into the slot tapped next, "Btn_OK"
/// sends the deck.
/// </summary>
public class fcUIG_SelectSkill_Equip : MonoBehaviour
{
	const string _btn_ok = "Btn_OK";
	const string _btn_slot = "Skill_";
	const int _slot_count = 4;

	fcE_DECK_TYPE _deck_type = fcE_DECK_TYPE.Normal;
	List<fcSkillSlotInfo> _deck = new List<fcSkillSlotInfo>();
	/// <summary>
	/// Key of the stone waiting to be placed; 0 means none is selected.
	/// </summary>
	int _select_key = 0;
	fcUIM_SkillItem_ScrollView _scroll = null;

	public fcUIG_SelectSkill p_owner { get; set; }

	void _Init()
	{
		// Uses the found scroll view as the done flag, so the lookup and the button wiring run
		// only once.
		if (_scroll != null)
		{
			return;
		}
		fcGameObject.FindComponent<fcUIM_SkillItem_ScrollView>(gameObject, "SV_SkillList", ref _scroll, true);
		fcUIEventButton.EventClick(gameObject, _btn_ok);
		for (int i = 0; i < _slot_count; ++i)
		{
			fcUIEventButton.EventClick(gameObject, _btn_slot + i);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK");
	}

	fcSkillController _controller { get { return fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller; } }

	public void SetDeck(fcE_DECK_TYPE deck_type)
	{
		_Init();
		_deck_type = deck_type;
		List<fcSkillSlotInfo> deck = _controller.GetSkillDeckList(deck_type);
		// A fresh list of new entries, so slot edits change only this copy and not the
		// controller's deck objects until the OK request sends it.
		_deck = new List<fcSkillSlotInfo>();
		if (deck != null)
		{
			foreach (fcSkillSlotInfo info in deck)
			{
				fcSkillSlotInfo copy = new fcSkillSlotInfo();
				copy._skill_key = info._skill_key;
				copy._slot_index = info._slot_index;
				_deck.Add(copy);
			}
		}
		_select_key = 0;
		_scroll.DeleteItemAll();
		// The list is rebuilt for each stone type from Active up to but not including Count.
		for (fcE_ITEM_SKILLSTONE_TYPE type = fcE_ITEM_SKILLSTONE_TYPE.Active; type < fcE_ITEM_SKILLSTONE_TYPE.Count; ++type)
		{
			_scroll.Init(type, deck_type);
		}
		_UpdateSlots();
	}

	void _UpdateSlots()
	{
		for (int i = 0; i < _slot_count; ++i)
		{
			fcUIM_SkillSlot slot = null;
			fcGameObject.FindComponent<fcUIM_SkillSlot>(gameObject, _btn_slot + i, ref slot, true);
			fcSkillSlotInfo info = _deck.Find(item => item._slot_index == i);
			// A slot with no entry gets key 0 and no skill, so it shows as empty.
			slot.SetSkillKey(info != null ? info._skill_key : 0);
			slot.SetSkill(info != null ? _controller.FindSkill(info._skill_key) : null);
		}
		// The list's marks are refreshed from the same working copy after each redraw.
		_scroll.UpdateDeckSelect(_deck);
	}

	public void SelectSkill(int key)
	{
		_select_key = key;
	}

	public void ResetSelect()
	{
		_select_key = 0;
		_scroll.ResetSelect();
	}

	public void ClickItemByIndex(int index)
	{
		_scroll.OnClickByIndex(index);
	}

	public void ClickSlotByIndex(int index)
	{
		Event_Click(_btn_slot + index);
	}

	/// <summary>
	/// Index in the list of the first stone not in the deck, -1 when all are in it.
	/// </summary>
	public int GetIndexSkillNotEquip()
	{
		for (int i = 0; i < _scroll.GetChildCount(); ++i)
		{
			int key = _scroll.GetChild<fcUIM_SkillItem>(i).p_key;
			// Returns the first row whose key is not in the working deck, scanning from the top.
			if (_deck.Find(item => item._skill_key == key) == null)
			{
				return i;
			}
		}
		return -1;
	}

	public void OnCloseCallback()
	{
		// The owner closes only while it is open, so a call after it has closed does nothing.
		if (p_owner != null && p_owner.gameObject.activeSelf)
		{
			p_owner.OnDeckSaved();
		}
	}

	public void Event_Click(string name)
	{
		if (name == _btn_ok)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_UpdateDeckInfoReq(_deck, _deck_type);
			// OK only sends the deck; closing waits for OnCloseCallback.
			return;
		}
		// The slot number comes from the name's suffix: "Skill_2" gives slot 2.
		int slot = int.Parse(name.Substring(_btn_slot.Length));
		if (_select_key != 0)
		{
			// Removes the selected stone from any slot first, so one stone never holds two slots.
			_deck.RemoveAll(item => item._skill_key == _select_key);
		}
		// The deck update runs even with nothing selected, passing key 0 for the clicked slot.
		_controller.SetSkillDeckInfo(_deck, slot, _select_key);
		ResetSelect();
		_UpdateSlots();
	}
}
