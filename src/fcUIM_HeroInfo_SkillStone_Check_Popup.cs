/*
 * Lets the player pick a target level for raising all eligible skills at once and shows what that
 * would cost. CalculateInfo asks the skill controller which skills can reach the chosen level and
 * sums the gold for every level step from the character level table. It also records the lowest
 * current skill level, then UpdateUIInfo draws the cost, the level and the button tints. Up and
 * Down are hold-to-repeat buttons: Event_Press starts the _PressUpdate coroutine, which steps the
 * level every 0.1 s until Event_Up clears the press flag. OK either offers a trip to the gold shop
 * or passes the level to the level-up popup.
 */
using Packet;
using System;
using System.Collections;
using System.Collections.Generic;
using USN;
using UnityEngine;
public class fcUIM_HeroInfo_SkillStone_Check_Popup : MonoBehaviour
{
	private const string _btn_down = "Btn_Down";

	private const string _btn_up = "Btn_Up";

	private const string _btn_max = "Btn_MAX";

	private const string _btn_ok = "BTN_Ok";

	private const string _btn_cancel = "BTN_Cancel";

	private UIInput _input;

	private UILabel _label_desc;

	private UISprite _sprite_cost_icon;

	private UILabel _label_cost;

	private UISprite _sprite_up;

	private UISprite _sprite_down;

	private UISprite _sprite_max;

	/// <summary>
	/// Target level currently shown in the input; Show and the MAX button reset it to the hero's
	/// level.
	/// </summary>
	private int _cur_level = 1;

	/// <summary>
	/// Hold flags read by _PressUpdate on every step; Event_Up clears them to end the repeat.
	/// </summary>
	private bool _press_up;

	private bool _press_down;

	/// <summary>
	/// One coroutine handle shared by both buttons; Event_Press stops the old one before starting a
	/// new one, so only one runs at a time.
	/// </summary>
	private IEnumerator _coroutine_level_up;

	private int _total_gold;

	private int _able_cnt;

	/// <summary>
	/// Lowest current level among the eligible skills; it starts at the hero's level and limits how
	/// far Down may go.
	/// </summary>
	private int _min_level;

	private void Awake()
	{
		GameObject go = null;
		// Down and Up are registered with EventPressUp, while MAX, OK and Cancel use EventClick.
		// The returned button object is used to find each button's Background sprite, which
		// UpdateUIInfo tints.
		go = fcUIEventButton.EventPressUp(base.gameObject, "Btn_Down", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UISprite>(go, "Background", ref this._sprite_down, false);
		go = fcUIEventButton.EventPressUp(base.gameObject, "Btn_Up", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UISprite>(go, "Background", ref this._sprite_up, false);
		go = fcUIEventButton.EventClick(base.gameObject, "Btn_MAX", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UISprite>(go, "Background", ref this._sprite_max, false);
		fcUIEventButton.EventClick(base.gameObject, "BTN_Ok", fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, "BTN_Cancel", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UIInput>(base.gameObject, "Input", ref this._input, false);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "Icon", ref this._sprite_cost_icon, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Count_Label", ref this._label_cost, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "CountValue", ref this._label_desc, false);
		this.ResetUILabel();
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "TitleLabel", "GT_All_Skill_Levelup", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "BTN_Ok", "GT_OK", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "BTN_Cancel", "GT_Cancel", true);
	}

	public void Show(bool is_show)
	{
		if (is_show)
		{
			base.gameObject.SetActive(true);
			// Opening the popup starts from the hero's level, the highest level the Up button
			// allows.
			this.CalculateInfo(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	private void Event_Click(string event_name)
	{
		if (event_name == "BTN_Ok")
		{
			// Compares gold with the _total_gold from the most recent CalculateInfo, so the check
			// matches the cost on screen.
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < this._total_gold)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
				{
					if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						return;
					}
					// Stores the current UI type and part with SetReservationScene, then switches
					// to the shop on its gold part.
					fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
					fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
					fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
				});
			}
			else
			{
				// Hands the chosen level to the level-up popup and hides this one.
				fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_levelup_popup.Show(true, this._cur_level);
				this.Show(false);
			}
		}
		else if (event_name == "BTN_Cancel")
		{
			this.Show(false);
		}
		else if (event_name == "Btn_MAX")
		{
			this.CalculateInfo(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
		}
	}

	private void Event_Press(string event_name)
	{
		if (event_name == "Btn_Up")
		{
			this._press_up = true;
			if (this._coroutine_level_up != null)
			{
				base.StopCoroutine(this._coroutine_level_up);
			}
			this._coroutine_level_up = this._PressUpdate();
			base.StartCoroutine(this._coroutine_level_up);
		}
		else if (event_name == "Btn_Down")
		{
			this._press_down = true;
			if (this._coroutine_level_up != null)
			{
				base.StopCoroutine(this._coroutine_level_up);
			}
			this._coroutine_level_up = this._PressUpdate();
			base.StartCoroutine(this._coroutine_level_up);
		}
	}

	private void Event_Up(string event_name)
	{
		if (event_name == "Btn_Up")
		{
			this._press_up = false;
			this._coroutine_level_up = null;
		}
		else if (event_name == "Btn_Down")
		{
			this._press_down = false;
			this._coroutine_level_up = null;
		}
	}

	private IEnumerator _PressUpdate()
	{
		// The Up loop runs first; a coroutine started for Down passes it at once because _press_up
		// is false. Example: at hero level 30 and current level 28, the level goes to 29, then 30,
		// then stays at 30 while the button is held.
		while (this._press_up)
		{
			if (this._cur_level + 1 <= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
			{
				this.CalculateInfo(this._cur_level + 1);
			}
			yield return new WaitForSeconds(0.1f);
		}
		while (this._press_down)
		{
			// Steps down only while the new level stays above 1 and at least one skill can level
			// to it. From level 3 it can go to 2, but from 2 it never reaches 1.
			if (this._cur_level - 1 > 1 && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetLevelUpAbleCount(this._cur_level - 1) > 0)
			{
				this.CalculateInfo(this._cur_level - 1);
			}
			yield return new WaitForSeconds(0.1f);
		}
		// Ending either loop clears the handle, so the next press starts a fresh coroutine.
		this._coroutine_level_up = null;
		yield break;
	}

	private void CalculateInfo(int cur_lv)
	{
		List<fcSkill> levelUpAbleList = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetLevelUpAbleList(cur_lv);
		this._able_cnt = levelUpAbleList.Count;
		this._total_gold = 0;
		this._min_level = 0;
		this._cur_level = cur_lv;
		// With an empty list, _min_level stays at the hero's level and both the count and the gold
		// stay 0.
		this._min_level = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level;
		foreach (fcSkill current in levelUpAbleList)
		{
			int skill_gold = 0;
			// Adds the cost of every level from the skill's next level up to cur_lv. Example: a
			// skill at level 3 with cur_lv 5 adds the costs of levels 4 and 5. A skill already at
			// cur_lv adds nothing, and a level with no data also adds nothing.
			for (int i = current.p_skill_level; i < cur_lv; i++)
			{
				fcDataInfoCharacterLevel characterLevelData = fcSingleton<fcDataManager>.Instance.GetCharacterLevelData(i + 1);
				if (characterLevelData != null)
				{
					skill_gold += characterLevelData._skill_upgrade_gold_cost;
				}
			}
			this._total_gold += skill_gold;
			if (this._min_level > current.p_skill_level)
			{
				this._min_level = current.p_skill_level;
			}
		}
		this.UpdateUIInfo();
	}

	private void UpdateUIInfo()
	{
		// The NGUI colour tag turns the cost red when the player holds less gold than it.
		string arg = (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < this._total_gold) ? "[ff0000]" : string.Empty;
		this._label_cost.text = string.Format("{0}{1}", arg, fcSingleton<fcGameText>.Instance.GetNumberComma(this._total_gold));
		this._input.value = string.Format("Lv.{0}", this._cur_level);
		this._label_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_All_Skill_Levelup_Check", true).Replace("{0}", this._able_cnt.ToString());
		// Up and MAX turn gray once the level reaches either the data's maximum hero level or the
		// hero's own level.
		if (this._cur_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level || this._cur_level >= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
		{
			this._sprite_up.color = Color.gray;
			this._sprite_max.color = Color.gray;
		}
		else
		{
			this._sprite_up.color = Color.white;
			this._sprite_max.color = Color.white;
		}
		// Down turns gray at level 1, when no skill is eligible, or when the next step would reach
		// the lowest skill level. Example: with a minimum of 4, level 5 is gray.
		if (this._cur_level <= 1 || this._able_cnt <= 0 || this._cur_level <= this._min_level + 1)
		{
			this._sprite_down.color = Color.gray;
		}
		else
		{
			this._sprite_down.color = Color.white;
		}
	}
}
