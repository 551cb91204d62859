/*
 * Runs the "level all skills" process one skill at a time and shows its progress. Show(true,
 * level) fetches the eligible skills, hides the title bar, sets the button to cancel mode and
 * calls UpdateInfo(1). Each UpdateInfo call with a 1-based count updates the bar, remembers that
 * skill and starts a coroutine that sends its level-up request 0.2 s later. A count past the end
 * of the list finishes at 100% with an OK button. Pressing cancel switches the button to OK, after
 * which UpdateInfo only shows the cancel text and sends nothing more.
 */
using Packet;
using System;
using System.Collections;
using System.Collections.Generic;
using USN;
using UnityEngine;
public class fcUIM_HeroInfo_SkillStone_Levelup_Popup : MonoBehaviour
{
	private const string _btn_check = "Btn_OK";

	private UISprite _sprite_btn_check;

	private UISlider _slider_progress;

	private UILabel _label_progress;

	private UILabel _label_desc;

	private List<fcSkill> _skill_list;

	private int _level;

	/// <summary>
	/// 1-based index of the skill whose request is pending; EnimatePrograss reads it when it
	/// resumes.
	/// </summary>
	private int _cur_cnt;

	private fcDataInfoSkill _complete_skill_data;

	/// <summary>
	/// False while running, when the button cancels; true once it is finished or cancelled, when
	/// the button closes the popup.
	/// </summary>
	private bool _is_ok_button;

	public bool p_is_ok_button
	{
		get
		{
			return this._is_ok_button;
		}
	}

	private void Awake()
	{
		fcUIEventButton.EventClick(base.gameObject, "Btn_OK", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "Btn_OK", ref this._sprite_btn_check, false);
		fcGameObject.FindComponent<UISlider>(base.gameObject, "Progress", ref this._slider_progress, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_Desc", ref this._label_desc, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_Progress", ref this._label_progress, false);
		this.ResetUILabel();
	}

	public void ResetUILabel()
	{
	}

	public void Show(bool is_show, int level = 0)
	{
		if (is_show)
		{
			this._complete_skill_data = null;
			this._level = level;
			this._skill_list = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetLevelUpAbleList(level);
			base.gameObject.SetActive(true);
			fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
			this.SetButton(false);
			// With an empty list, UpdateInfo(1) goes straight to the finished branch: 100%, OK
			// button, and no description because no skill was recorded.
			this.UpdateInfo(1);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
			base.gameObject.SetActive(false);
		}
	}

	private void Event_Click(string event_name)
	{
		if (event_name == "Btn_OK")
		{
			// The first press cancels and the second press closes.
			if (this._is_ok_button)
			{
				this.Show(false, 0);
			}
			else
			{
				this.SetButton(true);
			}
		}
	}

	public void UpdateInfo(int cnt)
	{
		if (this._skill_list == null)
		{
			return;
		}
		if (this._complete_skill_data != null)
		{
			this._label_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_All_Skill_Levelup_Desc_Ing", true).Replace("{0}", this._complete_skill_data._name);
		}
		// A count past the end means every skill has been processed.
		if (cnt > this._skill_list.Count)
		{
			if (this._complete_skill_data != null)
			{
				this._label_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_All_Skill_Levelup_Desc_End", true).Replace("{0}", this._complete_skill_data._name);
			}
			this._slider_progress.value = 1f;
			this._label_progress.text = (this._slider_progress.value * 100f).ToString("F1") + "%";
			this.SetButton(true);
		}
		else if (this._is_ok_button)
		{
			if (this._complete_skill_data != null)
			{
				this._label_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_All_Skill_Levelup_Desc_Cancel", true).Replace("{0}", this._complete_skill_data._name);
			}
		}
		else
		{
			this._cur_cnt = cnt;
			// Shows progress as the number of completed skills over the total. Example: with 4
			// skills and cnt 3, this is 2/4, shown as "50.0%".
			this._slider_progress.value = (float)(cnt - 1) / (float)this._skill_list.Count;
			this._label_progress.text = (this._slider_progress.value * 100f).ToString("F1") + "%";
			this._complete_skill_data = this._skill_list[cnt - 1].p_data_skill;
			base.StartCoroutine(this.EnimatePrograss());
		}
	}

	private IEnumerator EnimatePrograss()
	{
		yield return new WaitForSeconds(0.2f);
		// Sends the skill key, the number of levels to gain (target level minus the skill's
		// current level, e.g. 20 − 17 = 3) and the count. The fields are read after the 0.2 s
		// wait.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_AngelStone.Packet_AngelStoneLevelUpReq(this._skill_list[this._cur_cnt - 1].p_data_skill._key, this._level - this._skill_list[this._cur_cnt - 1].p_skill_level, this._cur_cnt);
		yield break;
	}

	/// <summary>
	/// OK mode uses the BTN_01 sprite with the GT_OK text; cancel mode uses BTN_06 with GT_Cancel.
	/// </summary>
	public void SetButton(bool is_ok_button)
	{
		this._is_ok_button = is_ok_button;
		if (is_ok_button)
		{
			this._sprite_btn_check.spriteName = "BTN_01_Normal";
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Btn_OK", "GT_OK", true);
		}
		else
		{
			this._sprite_btn_check.spriteName = "BTN_06_Normal";
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Btn_OK", "GT_Cancel", true);
		}
	}
}
