/*
 * Shows one skill as a list entry: icon, level and name, reinforce level, grade badge, and whether
 * the skill is in the current deck. SetData must run before the entry is clicked or pressed,
 * because OnClick, DeckSelected and the tooltip all read the stored info. A press held for 0.3
 * seconds opens a tooltip. The click that follows that hold is then swallowed instead of selecting
 * the skill.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_SkillItem : MonoBehaviour
{
	/// <summary>
	/// Null until SetData gets a non-null info. OnClick checks for this, but p_key, DeckSelected
	/// and SetTooltip read it directly.
	/// </summary>
	private fcSkillItemInfo _info = null;

	private UITexture _icon;
	private UISprite _deck_equip;
	private UISprite _cur_select;
	private UILabel _reinforce;
	private UILabel _transcendence;

	/// <summary>
	/// Set when the long-press tooltip opens. The next OnClick clears it and returns, so releasing
	/// after the tooltip does not also select the skill.
	/// </summary>
	private bool _show_desc = false;

	#region public Method
	public int p_key { get { return _info.info.p_data_skill._key; } }
	#endregion

	#region UnityEngine.MonoBehaviour Method
	void Awake()
	{
		fcGameObject.FindComponent<UITexture>(gameObject, "Icon", ref _icon);
		fcGameObject.FindComponent<UISprite>(gameObject, "Select", ref _deck_equip);
		_deck_equip.gameObject.SetActive(false);

		fcGameObject.FindComponent<UISprite>(gameObject, "Marker", ref _cur_select);
		_cur_select.gameObject.SetActive(false);

		fcGameObject.FindComponent<UILabel>(gameObject, "SkillReinforce", ref _reinforce);
		fcGameObject.FindComponent<UILabel>(gameObject, "UltimateLabel", ref _transcendence);

		// The object's own name is passed as the event name, so every entry needs its own name;
		// the scroll view gives them "SkillItem1", "SkillItem2" and so on.
		fcUIEventButton.EventPressUp(gameObject, gameObject.name);
	}
	#endregion

	#region public Method
	public void SetData(fcSkillItemInfo info)
	{
		if (info == null)
		{
			return;
		}

		_info = info;

		// For example, level 5 gives "Lv.5 " followed by the skill's emoticon name.
		string skill_grade_name = string.Format("Lv.{0} {1}", info.info.p_skill_level, info.info.p_data_skill.GetEmoticonName());
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillName", skill_grade_name, false);
		fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, info.info.p_data_skill._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		
		_reinforce.text = string.Empty;
		// The label is cleared first because entries can be filled again; a reinforce level of 3
		// shows "+3", and 0 or less shows nothing.
		if (_info.info.p_reinforce_level > 0)
		{
			_reinforce.text = "+" + _info.info.p_reinforce_level.ToString();
		}

		// Grades above 6 all use the "Grade7" sprite, and the extra amount goes in the label:
		// grade 9 shows "3". Grade 4 uses "Grade4" and clears the label.
		if (_info.info.p_skill_grade > 6)
		{
			fcSingleton<fcUIManager>.Instance.SetSprite(gameObject, "Grade", "Grade7");

			if (_transcendence != null)
			{
				_transcendence.text = (_info.info.p_skill_grade - 6).ToString();
			}
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetSprite(gameObject, "Grade", "Grade" + info.info.p_skill_grade);

			if (_transcendence != null)
			{
				_transcendence.text = string.Empty;
			}
		}		

		// The deck is looked up by the deck type stored with the info; with no deck the marker
		// keeps its last state.
		List<fcSkillSlotInfo> skill_slot = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetSkillDeckList(_info.type);
		if (skill_slot == null)
		{
			return;
		}
		DeckSelected(skill_slot);
	}

	public void OnClick()
	{
		if (_info == null)
			return;

		if(_show_desc)
		{
			_show_desc = false;
			return;
		}

		// All entries are deselected before this one is marked, so only one marker stays visible.
		fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ResetSelect();
		Select(true);
		fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.SelectSkill(_info.info.p_data_skill._key);
	}

	/// <summary>
	/// Any drag movement stops a pending tooltip, so scrolling the list does not open one.
	/// </summary>
	public void OnDrag(Vector2 delta)
	{
		if (delta.magnitude > 0)
		{
			if (IsInvoking("SetTooltip"))
			{
				CancelInvoke("SetTooltip");
			}
		}
	}

	/// <summary>
	/// The equipped marker is on when any deck slot holds this skill's key.
	/// </summary>
	public void DeckSelected(List<fcSkillSlotInfo> list)
	{
		if (list == null)
		{
			return;
		}

		fcSkillSlotInfo slot = list.Find(item => { return item._skill_key == _info.info.p_data_skill._key; });
		if (slot != null)
		{
			_deck_equip.gameObject.SetActive(true);
		}
		else
		{
			_deck_equip.gameObject.SetActive(false);
		}
	}

	public void Select(bool show)
	{
		_cur_select.gameObject.SetActive(show);
	}
	#endregion

	#region private 
	private void Event_Press(string name)
	{
		// SetTooltip runs only if neither Event_Up nor OnDrag cancels it within 0.3 seconds.
		Invoke("SetTooltip", 0.3f);
	}

	private void SetTooltip()
	{
		string icon_sprite_name;
		// The description depends on the hero's current level, and the method also returns the
		// icon sprite name that the tooltip uses.
		string desc = _info.info.p_data_skill.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, _info.info, out icon_sprite_name);
		fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(desc, icon_sprite_name);
		_show_desc = true;
	}

	private void Event_Up(string name)
	{
		CancelInvoke("SetTooltip");
	}
	#endregion
}
