/*
 * Shows the result panel after a world boss round. SetData chooses the clear view or the fail
 * view. The clear view shows the reward for the reached step by reward type, while the fail view
 * shows the round panel with a fail sprite. Both views place and fill the point window and then
 * start an animation plus a half-second timer. On a clear, the Next button appears once that timer
 * ends. A persistent auto-next flag makes later clears offer a three-second prompt to continue.
 * NextMission checks free item slots and daily stamina before starting another battle, and ends
 * the battle instead when either check fails.
 */
using UnityEngine;
using System;
using fcScheduler;

public class fcUIB_Worldboss : MonoBehaviour
{
	const string _btn_finish	= "Btn_Finish";
	const string _btn_next		= "Btn_Next";

	//Ref
	GameObject	_go_clear;
	GameObject	_go_start;
	GameObject	_go_rewards;
	GameObject	_skill;
	GameObject	_item;
	GameObject	_normal;
	Animator	_ani;
	UISprite	_spr_label;
	UISprite	_angelstone;
	UITexture	_reward_tex;
	UILabel		_old_label;
	GameObject	_go_point_window;

	/// <summary>
	/// True from _SetTime until Update has counted 0.5 seconds; while false, Update does nothing.
	/// </summary>
	bool		_is_playing;

	// Time
	DateTime	_update_time;
	/// <summary>
	/// Seconds added up since _SetTime, from the difference between successive DateTime.Now
	/// readings.
	/// </summary>
	double		_update_time_sum;

	bool		_is_clear;

	void Awake()
	{
		// Event Listener
		fcUIEventButton.EventClick(gameObject, _btn_finish, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_next, fcE_SOUND_TYPE.Button);

		_go_clear		= fcGameObject.FindChild(gameObject, "reward");
		_go_start		= fcGameObject.FindChild(gameObject, "RoundStart");
		_go_rewards		= fcGameObject.FindChild(gameObject, "Rewards");
		_go_point_window= fcGameObject.FindChild(gameObject, "MyPoint");
		_skill			= fcGameObject.FindChild(gameObject, "Skill");
		_item			= fcGameObject.FindChild(gameObject, "Item");
		_normal			= fcGameObject.FindChild(gameObject, "Normal");

		// Hide All Sub Go
		{
			_skill.SetActive(false);
			_item.SetActive(false);
			_normal.SetActive(false);

			fcGameObject.FindComponent<UISprite>(_go_start, "Round", ref _spr_label);
			fcGameObject.FindComponent<UISprite>(gameObject, "AngelStone", ref _angelstone);
			fcGameObject.FindComponent<UILabel>(gameObject, "OldPoint_Value_Label", ref _old_label);
		}

		// Button
		{
			fcSingleton<fcUIManager>.Instance.SetUILabelButton
			(
				gameObject, _btn_finish, "GT_Faild_Quit", true
			);
			fcSingleton<fcUIManager>.Instance.SetUILabelButton
			(
				gameObject, _btn_next, "GT_Next_Mission", true
			);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "NewPoint_Label", "GT_New_Point", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "OldPoint_Label", "GT_Old_Point", true);

		// Next stays hidden until the post-clear delay in Update ends.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(
			gameObject,
			_btn_next,
			false
		);
	}

	// Event
	void Event_Click(string strName)
	{
		if(string.Equals(strName, _btn_finish))
		{
			// Quitting does something only in the battle scene, where it sends a finish request
			// and removes this panel.
			if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
			{
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);
				Destroy(gameObject);
			}
		}
		else if(string.Equals(strName, _btn_next))
		{
			// Pressing Next turns auto-next on, so that later clears prompt to continue by
			// themselves.
			fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._auto_next	= true;
			NextMission(true);
		}
	}

	void Update()
	{
		if(_is_playing == false)
			return;

		// This measures wall-clock time, so the delay does not depend on Time.timeScale.
		System.TimeSpan interval	= (System.DateTime.Now - _update_time);
		_update_time				= System.DateTime.Now;
		_update_time_sum += interval.TotalSeconds;

		if(_update_time_sum < 0.5)
			return;

		if(_is_clear)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(
				gameObject,
				_btn_next,
				true
            );
		}
		_is_playing = false;
	}

	// Function
	public void			SetData(bool is_clear)
	{
		// SetData hides Next again, so a panel that is reused does not show it before the new
		// delay ends.
		_is_clear	= is_clear;

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(
			gameObject,
			_btn_next,
			false
		);

		if(is_clear)
		{
			_ClearWorldboss();
		}
		else
		{
			_FinishWorldboss();
		}
	}

	void _ClearWorldboss()
	{
		if(_ani == null)
		{
			fcGameObject.FindComponent<Animator>(gameObject, "UIB_Battle_Worldboss", ref _ani);
		}

		_go_clear.SetActive(true);
		_go_start.SetActive(false);

		_skill.SetActive(false);
		_item.SetActive(false);
		_normal.SetActive(false);

		fcGameText.SetText("GT_Battle_Worldboss_Reward");
		// fcGameText works as a shared text buffer: SetText loads a game text, Replace fills in
		// {Value}, and p_temp_text gives the result. That order must be kept.
		fcGameText.Replace("{Value}", fcSingleton<fcBattleManager>.Instance.p_worldboss_step.ToString());
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_clear, "Worldboss_Clear_Label", fcGameText.p_temp_text);

		fcRewardData reward			= new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
		// The mission data key is passed to the reward lookup as the level.
		int level					= fcSingleton<fcBattleManager>.Instance._mission_data._key;
		fcE_CHARACTER_TYPE	cha		= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type;
		if(fcSingleton<fcDataManager>.Instance._other_data.GetWorldBossStepClearReward(
			cha,
			level,
			fcSingleton<fcBattleManager>.Instance.p_worldboss_step,
			ref reward
        ))
		{
			// When the lookup returns false, the rewards group is hidden and no reward view is
			// shown.
			_go_rewards.SetActive(true);

			string count = fcSingleton<fcGameText>.Instance.GetNumberComma(reward.count);

			fcSingleton<fcUIManager>.Instance.SetUILabel(_go_clear, "Round_Label", "" + fcSingleton<fcBattleManager>.Instance.p_worldboss_step);

			// Only the sub-view that matches the reward type is activated. Any type not listed
			// leaves the rewards group showing with all three sub-views hidden.
			switch(reward.type)
			{
				case fcE_REWARD_TYPE.AngelStone:
				{
					_skill.SetActive(true);
					fcGameObject.FindComponent<UITexture>(_skill, "Reward_Texture", ref _reward_tex);
					// For an AngelStone reward, reward.value is read as a skill data key, which
					// supplies the icon and the stone sprite.
					fcDataInfoSkill skill_data					= fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(reward.value, fcE_DATAINFO_TYPE.Skill);
					if(skill_data != null)
					{
						fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, skill_data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
						_angelstone.spriteName	= fcSingleton<fcUIManager>.Instance.GetAngelStoneSpriteName(skill_data._item_skillstone_type);
					}
					fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Worldboss_Clear_Reward_Label", "X " + count);
				}
				break;
				case fcE_REWARD_TYPE.Item:
				{
					_item.SetActive(true);
					fcGameObject.FindComponent<UITexture>(_item, "Reward_Texture", ref _reward_tex);
					fcDataInfoItem item_data	= fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(reward.value, fcE_DATAINFO_TYPE.Item);
					if(item_data != null)
					{
						fcGameText.Reset();
						if(item_data.p_is_artifact)
						{
							// The artifact texture and text names use grade + 1, so grade 0 maps
							// to "Artifact1" and "GT_Artifact_1".
							fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, "Artifact" + (int)(item_data.p_item_grade + 1), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
							fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Artifact_" + (int)(item_data.p_item_grade + 1)));
						}
						else
						if(item_data.p_is_equip_item)
						{
							fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, "RewardItem_" + item_data.p_item_equip_type, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
							fcSingleton<fcUIManager>.Instance.SetUILabel(_item, "Level_Lavel", "Lv. " + item_data._equip_level);
							fcGameText.Append(item_data._equip_level + "Lv ");
							fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_TYPE_" + item_data.p_item_equip_type) + " ");
						}
						else
						{
							// A plain item shows its name and count, while an equipment item shows
							// its level and equipment type instead.
							fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, item_data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
							fcGameText.Append(item_data._name + " X" + fcSingleton<fcGameText>.Instance.GetNumberComma(reward.count));
						}
						fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Worldboss_Clear_Reward_Label", fcGameText.p_temp_text);
					}
				}
				break;
				case fcE_REWARD_TYPE.Gold:
				case fcE_REWARD_TYPE.CaratPurchase:
				case fcE_REWARD_TYPE.CaratReward:
				case fcE_REWARD_TYPE.Stamina:
				{
					_normal.SetActive(true);
					fcGameObject.FindComponent<UITexture>(_normal, "Reward_Texture", ref _reward_tex);
					string texture_name	= fcSingleton<fcUIManager>.Instance.GetTextureNameRewardType(reward.type, reward.value);
					if(texture_name != string.Empty)
					{
						fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, texture_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
					}
					fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Worldboss_Clear_Reward_Label", "X " + count);
				}
				break;
			}
		}
		else
		{
			_go_rewards.SetActive(false);
		}

		// The point window moves to the ClearPos marker here; the fail view uses FinishPos.
		_go_point_window.transform.localPosition = fcGameObject.FindChild(gameObject, "ClearPos").transform.localPosition;

		SetPoint();

		if(_ani != null)
		{
			_ani.Play("WorldBossReward_Ani");
			_SetTime();
		}

		// NextMission(false) only runs the checks here. If a check fails, it still sends the
		// finish request or shows the stamina message.
		if(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._auto_next)
		{
			if(NextMission(false))
			{
				// The time box counts three seconds. OK starts the next mission, and Cancel
				// switches auto-next off.
				fcSingleton<fcUIManager>.Instance.p_time_box.p_second = 3;
				fcSingleton<fcUIManager>.Instance.p_time_box.ShowMessageFromGameText("GT_Mission_Next_Desc", fcE_MESSAGE_BOX_TYPE.CANCEL,(type) => 
				{
					if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						NextMission(true);
					}
					else
					if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL)
					{
						fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._auto_next = false;
                    }
				});
			}
		}
	}

	void _FinishWorldboss()
	{
		// A failed round always ends auto-next.
		fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._auto_next	= false;

		_go_clear.SetActive(false);
		_go_start.SetActive(true);

		_spr_label.spriteName = "Fail";

		if(_ani == null)
		{
			fcGameObject.FindComponent<Animator>(gameObject, "UIB_Battle_Worldboss", ref _ani);
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_start, "Round_Label", fcSingleton<fcBattleManager>.Instance.p_worldboss_step.ToString());

		_go_point_window.transform.localPosition = fcGameObject.FindChild(gameObject, "FinishPos").transform.localPosition;

		SetPoint();

		if(_ani != null)
		{
			_ani.Play("WorldBossRoundStart");
			_SetTime();
		}
	}

	void SetPoint()
	{
		int point		= fcSingleton<fcUIManager>.Instance.p_battle_ui.p_worldboss_point;
		int old_point	= fcSingleton<fcBattleManager>.Instance.p_worldboss_old_point;

		// The old value shown is the higher of the two: point 1200 with old 900 shows 1200, and
		// point 800 with old 900 shows 900.
		int oldpoint	= (point > old_point ? point : old_point);

		fcGameText.SetText("GT_Point");
		fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(oldpoint));
		_old_label.text = fcGameText.p_temp_text;

		// The highlight color is applied when the current score equals or beats the stored old
		// point.
		if(oldpoint == point)
		{
			_old_label.color = new Color(1f, 0.72f, 0.22f, 1f);
		}

		fcGameText.SetText("GT_Point");
		fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(point));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "NewPoint_Value_Label", fcGameText.p_temp_text);
	}

	/// <summary>
	/// This resets the elapsed sum and the reference time before enabling Update. Otherwise the
	/// first interval would span the time since the last run.
	/// </summary>
	void _SetTime()
	{
		_update_time_sum		= 0;
		_update_time			= System.DateTime.Now;
		_is_playing				= true;
	}

	/// <summary>
	/// Returns true only when free item slots exist and the first daily stamina entry is above
	/// zero. The start request is sent only when is_send is true.
	/// </summary>
	bool NextMission(bool is_send)
	{
		if(fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);
			return false;
		}
		// With no stamina left, the battle ends only after the player acknowledges the message
		// box.
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[0] <= 0)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Start_Mission_Error_1",
				fcE_MESSAGE_BOX_TYPE.OK,
				(type) => 
				{
					fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);
				}
			);
			return false;
		}

		if(is_send == true)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(
				fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key,
				true
			);
		}

		return true;
	}
}
