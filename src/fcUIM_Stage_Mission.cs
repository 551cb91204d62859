/*
 * Runs the mission list screen. ChangePart reads the selected stage and decides whether it
 * changed. It then sets the title, stamina bar type, raid-info button and either rebuilds the
 * scroll view or re-marks the selection. Stage numbers are grouped by ranges bounded by the
 * fcDataInfoStage FIXED_DATA_100 to FIXED_DATA_600 constants, and the highest range is tested
 * first. Closing goes through Event_Click with the close button's name. That path closes the sub
 * screen for the selected mission's type, clears the selection and reverses the tween before
 * changing scene.
 */
using UnityEngine;
using System.Collections;

public class fcUIM_Stage_Mission : fcUIPart
{
	/// <summary>
	/// Child button names, which Event_Click compares against the name it receives.
	/// </summary>
	private const string _btn_close = "BTN_Close";
	private const string _btn_RaidInfo = "BTN_RaidInfo";

	/// <summary>
	/// Stage the list was last built for. Clear sets it to -1, so the next ChangePart usually
	/// counts as a change.
	/// </summary>
	private int _setting_stage;
	private GameObject _go_raid_info;

	//List 표시 변수
	//Variables for scrolllist
	private fcUIM_Mission_ScrollView	_sv;
	private fcUITween					_tp = null;

	//List 표시 변수
	//Variables for scrolllist
	public fcUIM_Mission_ScrollView p_sv { get { return _sv; } set { _sv = value; } }

	#region System Function

	void Awake()
	{
		fcGameObject.FindComponent<fcUIM_Mission_ScrollView>(gameObject, "SV_Mission", ref _sv, false);
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		_go_raid_info = fcUIEventButton.EventClick(gameObject, _btn_RaidInfo, fcE_SOUND_TYPE.Button);

		GameObject tp_ani = fcGameObject.FindChild(gameObject, "UI");
		_tp = tp_ani.GetComponent<fcUITween>();
		// If "UI" has no tween, one is added, so later Forward and Reverse calls have a component
		// to use.
		if (_tp == null)
		{
			_tp = tp_ani.AddComponent<fcUITween>();
		}

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_RaidInfo, "GT_RaidInfo_Button");
	}

	#endregion System Function

	#region Base Function

	public override bool OnBack()
	{
		// Only while Mission is the current part is the back press offered to the stage UI's raid
		// info; otherwise it returns false.
		if (p_scene.p_cur_part == (int)fcE_UI_PART.Mission)
		{
			if (fcSingleton<fcUIManager>.Instance.p_stage_ui.RaidInfoOnBack() == true)
			{
				return true;
			}
		}

		return false;
	}

	public override void ChangePart()
	{
		int cur_stage = fcSingleton<fcPlayerInfo>.Instance.p_select_stage;
		// Counts as changed only when the number differs and the two stages are not both in the
		// FIXED_DATA_500 to FIXED_DATA_600 range. Moving between two stages in that range keeps
		// the list and title as they are.
		bool is_changed = _setting_stage != cur_stage && IsSameStage(_setting_stage, cur_stage) == false;

		// The tween also replays when the previous one has not finished.
		if (is_changed == true || _tp.p_is_end == false)
		{
			_tp.Forward(null);
		}

		// 위쪽 스태미너 표시
		//上方スタミナ表示
		_SetStaminaUI(cur_stage);

		if (is_changed == true)
		{
			// 레이드정보 버튼 처리
			//レイドのボタン処理
			_go_raid_info.SetActive(false);
			// Stored before ResetUILabel, because that method reads _setting_stage.
			_setting_stage = cur_stage;
			ResetUILabel();

			// The raid-info button is shown only from FIXED_DATA_100 up to, but not including,
			// FIXED_DATA_200.
			if (cur_stage >= fcDataInfoStage.FIXED_DATA_100 && cur_stage < fcDataInfoStage.FIXED_DATA_200)
			{
				_go_raid_info.SetActive(true);
			}

			// 위치를 새로 셋팅한다.
			//位置を新しく設定する
			_sv.Init();
		}
		else
		{
			// 선택되어진 미션을 다시 리셋시킨다.
			//選択されるミッションを再度リセットさせる
			ResetSelect();
		}

		// Scrolls only for stages below FIXED_DATA_100, and only when the selected mission belongs
		// to the selected stage.
		if (cur_stage < fcDataInfoStage.FIXED_DATA_100
			&& fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null
			&& fcSingleton<fcPlayerInfo>.Instance.p_select_stage == fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stage_level)
		{
			// The coroutine waits one frame, so Move runs after the Init or ResetSelect done
			// earlier in this call.
			StartCoroutine(c_SetPostition());
		}
	}

	private IEnumerator c_SetPostition()
	{
		yield return null;
		MoveScrollView();
	}

	/// <summary>
	/// True only when both stages lie in the FIXED_DATA_500 to FIXED_DATA_600 range.
	/// </summary>
	private bool IsSameStage(int before, int cur)
	{
		if (cur >= fcDataInfoStage.FIXED_DATA_500 && cur < fcDataInfoStage.FIXED_DATA_600
			&& before >= fcDataInfoStage.FIXED_DATA_500 && before < fcDataInfoStage.FIXED_DATA_600)
		{
			return true;
		}
		return false;
	}

	public void MoveScrollView()
	{
		// Does nothing when no mission is selected.
		if (_sv != null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null)
		{
			_sv.Move(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index);
		}
	}

	public override void ClosePart()
	{
	}

	/// <summary>
	/// Picks a title text key by range from the top down, and the first match wins. Below
	/// FIXED_DATA_100, the max-level hero stage gets GT_Crack and any other stage gets its number
	/// appended. For example, stage 7 gets "GT_Stage_7".
	/// </summary>
	public void ResetUILabel()
	{
		if (_setting_stage >= fcDataInfoStage.FIXED_DATA_600)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_GuildDongeon", true);
		}
		else if(_setting_stage >= fcDataInfoStage.FIXED_DATA_500)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_EndlessDungeon", true);
		}
		else if (_setting_stage >= fcDataInfoStage.FIXED_DATA_400)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_BattleZone", true);
		}
		else if (_setting_stage >= fcDataInfoStage.FIXED_DATA_300)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_DailyDungeon", true);
		}
		else if (_setting_stage >= fcDataInfoStage.FIXED_DATA_200)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_WorldBoss", true);
		}
		else if (_setting_stage >= fcDataInfoStage.FIXED_DATA_100)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_RaidWorldMap", true);
		}
		else if (_setting_stage == fcSingleton<fcDataManager>.Instance._other_data._max_level_hero_stage)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_Crack", true);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_Stage_" + _setting_stage.ToString(), true);
		}
	}

	/// <summary>
	/// Takes the same path as pressing the close button.
	/// </summary>
	public void CloseAni()
	{
		Event_Click(_btn_close);
	}

	#endregion Base Function

	#region User Function

	// 다른 스테이지 버튼들을 누르면 이곳으로 온다!
	//他のステージボタンを押すとここに来る！
	private void Event_Click(string name)
	{
		if (_btn_close == name)
		{
			// 현재 Normal UI에 보스 몬스터 이미지가 보여지는 유무를 알수 있다!
			//現在のNormal UIにボスモンスターの画像が表示されるの有無が分かる
			fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
			// With no selection, no sub screen is closed and the scene change goes to M_Main.
			if (data != null)
			{
				switch (data._mission_type)
				{
					// Normal and Raid missions share the normal mission screen.
					case fcE_MISSION_TYPE.Normal:
					case fcE_MISSION_TYPE.Raid:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_normal_mission != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_normal_mission.CloseAni();
							}
						}
						break;
					case fcE_MISSION_TYPE.WorldBoss:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_boss != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_boss.CloseAni();
							}
						}
						break;
					case fcE_MISSION_TYPE.BattleZone:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_battle_zone != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_battle_zone.CloseAni();
							}
						}
						break;
					case fcE_MISSION_TYPE.DailyDungeon:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_daily_dungeon != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_daily_dungeon.CloseAni();
							}
						}
						break;
					case fcE_MISSION_TYPE.DeathMatch:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_deathmatch != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_deathmatch.CloseAni();
							}
						}
						break;
					case fcE_MISSION_TYPE.TrainingZone:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_training_zone != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_training_zone.CloseAni();
							}
						}
						break;
					case fcE_MISSION_TYPE.EndlessDungeon:
						{
							if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_endless_dungeon != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_endless_dungeon.CloseAni();
							}
						}
						break;
					// The guild match CloseAni reverses its own tween without changing scene, so
					// the ChangeScene below is the only scene switch.
					case fcE_MISSION_TYPE.GuildMatch:
						{
							if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null)
							{
								fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.CloseAni();
							}
						}
						break;
						
				}
			}

			// Cleared before the tween starts. The callback relies on the captured data to choose
			// the destination scene.
			fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = null;
			_tp.Reverse(() =>
			{
				if (data == null)
				{
					fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, (int)fcE_UI_PART.None);
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);
				}
			});
		}
		else if (_btn_RaidInfo == name && _setting_stage >= fcDataInfoStage.FIXED_DATA_100)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.ShowRaidInfo();
		}
	}

	/// <summary>
	/// Walks the item container, the scroll view's first child. The item whose mission key matches
	/// the selection is marked and all others are unmarked. With no selection, all are unmarked,
	/// and children without an fcUIM_Mission_Item are skipped.
	/// </summary>
	public void ResetSelect()
	{
		var game_object = _sv.gameObject.transform.GetChild(0);

		if (game_object != null)
		{
			for (var i = 0; i < game_object.childCount; ++i)
			{
				var item = _sv.GetChild<fcUIM_Mission_Item>(i);

				if (item != null)
				{
					if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null)
					{
						if (item.p_info.mi._key == fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key)
						{
							item.SelectMarking(true);
						}
						else
						{
							item.SelectMarking(false);
						}
					}
					else
					{
						item.SelectMarking(false);
					}
				}
			}
		}
	}

	public void UpdateCurMissionUI()
	{
		_sv.UpdateCurMissionUI();
	}

	public void Clear()
	{
		_setting_stage = -1;
	}

	/// <summary>
	/// Uses the same ranges as the title. The FIXED_DATA_300 range uses Normal stamina, as stages
	/// below FIXED_DATA_100 do.
	/// </summary>
	private void _SetStaminaUI(int cur_stage)
	{
		if (cur_stage >= fcDataInfoStage.FIXED_DATA_600)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.None, null);
		}
		else if (cur_stage >= fcDataInfoStage.FIXED_DATA_500)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.EndlessDungeon, null);
		}
		else if (cur_stage >= fcDataInfoStage.FIXED_DATA_400)
		{
			// In the FIXED_DATA_400 range, the order matters. No selection or a BattleZone sub
			// type gives BattleZone stamina, even for a DeathMatch mission. Otherwise DeathMatch,
			// then the GuildBattleZone sub type, then the mission's own stamina type.
			if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data == null)
			{
				fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.BattleZone, null);
			}
			else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone)
			{
				fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.BattleZone, null);
					}
			else if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
			{
				fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.DeathMatch, null);
			}
			else if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
			{
                fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.GuildMatch, null);
            }
			else
			{
				fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stamina_type, null);
					}
		}
		else if (cur_stage >= fcDataInfoStage.FIXED_DATA_300)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Normal, null);
		}
		else if (cur_stage >= fcDataInfoStage.FIXED_DATA_200)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.WorldBoss, null);
		}
		else if( cur_stage >= fcDataInfoStage.FIXED_DATA_100)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Raid, null);
			}
		else
		{	
			fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Normal, null);
			}
		}

	#endregion User Function
}
