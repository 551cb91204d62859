/*
 * Fills the info panel for the selected mission. It shows the remaining play count (party skip
 * count for raids), the entry or recommended power next to the player's power, and a reset button.
 * Show(true) sets which sections are visible from the mission type and then calls UpdateLabel;
 * Show(false) deactivates the panel after the reverse tween. Pressing reset opens the stamina
 * purchase for daily dungeons. For normal missions it checks VIP reset rights and opens a carat
 * purchase whose callback sends the reset request.
 */
using UnityEngine;

public class fcUIM_Stage_Mission_Info : MonoBehaviour
{
	#region Variables

	private const string _btn_init = "Btn_Init";

	private GameObject _go_count_info;
	private GameObject _go_enter_info;
	private GameObject _go_init_button;

	private fcUITween _tw;

	/// <summary>
	/// Highlight effect on the reset button. It is created the first time a daily dungeon with a
	/// reset stamina type has no count left, and only toggled afterwards.
	/// </summary>
	private fcEffectObject _init_eo;

	#endregion Variables

	#region System Function

	void Awake()
	{
		_go_count_info = fcGameObject.FindChild(gameObject, "MissionCountInfo");
		_go_enter_info = fcGameObject.FindChild(gameObject, "MissionEnterInfo");
		_go_init_button = fcUIEventButton.EventClick(gameObject, _btn_init, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<fcUITween>(gameObject, "Ani", ref _tw);
		// The panel starts hidden; only Show(true) activates it.
		gameObject.SetActive(false);

		ResetUILabel();
	}

	#endregion System Function

	#region User Function

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_init, "GT_Reset");
	}

	public bool Onback()
	{
		return false;
	}

	/// <summary>
	/// Set in Event_Click and read by _PurchaseMissionInit, so the request carries the cost shown
	/// in the purchase dialog.
	/// </summary>
	int _purchase_mission_init_cost = 0;
	
	public void UpdateLabel()
	{
		fcDataInfoMission mi = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
		// Does nothing without a selected mission.
		if (mi == null)
		{
			return;
		}

		int count = 0;
		string max_count_str = mi._max_clear_count.ToString();
		string count_text = "GT_Mission_Count";

		if (mi._mission_type == fcE_MISSION_TYPE.Normal)
		{
			BattleRecordInfo record_info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(mi._stage_level, mi._mission_index);
			if (record_info == null)
			{
				// No record gives the full count. Example: max 5 and play_count 3 leaves 2 and
				// hides the reset button. Play_count 5 leaves 0 and shows it.
				count = mi._max_clear_count;
			}
			else if (record_info != null)
			{
				count = mi._max_clear_count - record_info.play_count;
			}

			if (count <= 0)
			{
				_go_init_button.SetActive(true);
			}
			else
			{
				_go_init_button.SetActive(false);
			}

			fcSingleton<fcUIManager>.Instance.SetSprite(_go_count_info, "SkipType", "StartCount");
		}
		else if (mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
		{
			EventComposition ce = null;
			// While the DailyDungeonOpenAll event is found, the count section shows regardless of
			// IsActiveDailyDungeon.
			if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DailyDungeonOpenAll, ref ce) == false)
			{
				bool is_active_daily_dungeon = fcSingleton<fcPlayerInfo>.Instance.IsActiveDailyDungeon(mi);
				_go_count_info.SetActive(is_active_daily_dungeon);
			}
			else
			{
				_go_count_info.SetActive(true);
			}

			if (_go_count_info.activeSelf == true)
			{
				fcE_DAILY_ACTIVITY_TYPE type = mi.GetDailyActivityType();

				// The daily count comes from the per-activity stamina array, indexed by the
				// mission's activity type.
				count = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)type];

				// The reset button appears only for stamina types from DailyDungeonReset1 to
				// DailyDungeonReset7 in enum order. The effect is shown when the count is zero or
				// below.
				if (mi._stamina_type >= fcE_STAMINA_TYPE.DailyDungeonReset1 && mi._stamina_type <= fcE_STAMINA_TYPE.DailyDungeonReset7)
				{
					_go_init_button.SetActive(true);
					if (count <= 0)
					{
						if (_init_eo == null)
						{
							_init_eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.StaminaPurchase, _go_init_button, 50, 1f);
						}
						_init_eo.gameObject.SetActive(true);
					}
					else
					{
						if (_init_eo != null)
						{
							_init_eo.gameObject.SetActive(false);
						}
					}
				}
				else
				{
					if (_init_eo != null)
					{
						_init_eo.gameObject.SetActive(false);
					}

					_go_init_button.SetActive(false);
				}
			}

			fcSingleton<fcUIManager>.Instance.SetSprite(_go_count_info, "SkipType", "StartCount");
		}
		else if (mi._mission_type == fcE_MISSION_TYPE.Raid)
		{
			_go_count_info.SetActive(true);
			_go_init_button.SetActive(false);

			// For raids, the count is the party skip count and the maximum comes from shared data.
			count = fcSingleton<fcBattleManager>.Instance.GetPartyMissionSkipCount(mi._key);
			max_count_str = fcSingleton<fcDataManager>.Instance._other_data._max_party_mission_skip_count.ToString();
			fcSingleton<fcUIManager>.Instance.SetSprite(_go_count_info, "SkipType", "SkipCount");
			count_text = "GT_Mission_Party_Skip_Count";
		}

		// A count of zero or below is shown as a red 0. The first Replace starts from the
		// count_text key and the second fills {m} in the same temporary text. For example, count 2
		// and max 5 fill {c} with 2 and {m} with 5.
		if(_go_count_info.activeSelf)
		{
			string str_conut = count.ToString();
			if (count <= 0)
			{
				str_conut = "[ff0000]0[-]";
			}

			fcGameText.Replace(count_text, "{c}", str_conut);
			fcGameText.Replace("{m}", max_count_str.ToString());
			fcSingleton<fcUIManager>.Instance.SetUILabel(_go_count_info, "Count", fcGameText.p_temp_text);

			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "InitTime_Label", string.Empty);
		}

		if (_go_enter_info.activeSelf)
		{
			int my_point = fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(mi._deck_type);
			int point = 0;

			fcGameText.SetText("GT_Power");

			// A positive entry power is shown; otherwise the recommended power is shown. If the
			// player's power is lower, the value is wrapped in the red tag. Example: point 12000
			// against my_point 10000 turns red.
			if (mi._enter_battle_point > 0)
			{
				point = mi._enter_battle_point;
				fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Recommend_Label", "GT_EnterPoint", true);
			}
			else
			{
				point = mi._recommend_battle_point;
				fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Recommend_Label", "GT_RecommendPoint", true);
			}

			string temp = fcSingleton<fcGameText>.Instance.GetNumberComma(point);
			if(my_point < point)
			{
				// 적은경우 빨간글씨
				temp = "[ff0000]" + temp + "[-]";
			}

			fcGameText.Replace("{Value}", temp);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Recommend_Value_Label", fcGameText.p_temp_text);

			fcGameText.SetText("GT_Power");
			fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(my_point));
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "MyPoint_Value_Label", fcGameText.p_temp_text);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "MyPoint_Label", "GT_MyPowerPoint", true);
		}
	}

	public void Show(bool show)
	{
		if (show == true)
		{
			gameObject.SetActive(true);

			fcDataInfoMission mi = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
			if (mi != null)
			{
				// Enter info is always shown for Normal, DailyDungeon and Raid, and for other
				// types only when an entry power is set. Count info is shown only for those three
				// types. Without a selection, both keep their earlier visibility and no labels are
				// refreshed.
				if (mi._mission_type == fcE_MISSION_TYPE.Normal || mi._mission_type == fcE_MISSION_TYPE.DailyDungeon || mi._mission_type == fcE_MISSION_TYPE.Raid)
				{
					_go_enter_info.SetActive(true);
				}
				else
				{
					if (mi._enter_battle_point > 0)
					{
						_go_enter_info.SetActive(true);
					}
					else
					{
						_go_enter_info.SetActive(false);
					}
				}

				if (mi._mission_type == fcE_MISSION_TYPE.Normal || mi._mission_type == fcE_MISSION_TYPE.DailyDungeon || mi._mission_type == fcE_MISSION_TYPE.Raid)
				{
                    _go_count_info.SetActive(true);
                }
                else
                {
                    _go_count_info.SetActive(false);
                }

				UpdateLabel();
			}

			// Any effect held in _eo is destroyed and cleared on each show.
			if (_eo != null)
			{
				Destroy(_eo.gameObject);
				_eo = null;
			}

			_tw.Forward(null);
		}
		else
		{
			// The panel is deactivated only when the reverse tween finishes.
			_tw.Reverse(() =>
			{
				gameObject.SetActive(false);
			});
		}
	}

	void Event_Click(string name)
	{
		if (name == _btn_init)
		{
			fcDataInfoMission mi = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
			if (mi == null)
			{
				return;
			}

			// The highlight is hidden as soon as reset is pressed.
			if (_init_eo != null)
			{
				_init_eo.gameObject.SetActive(false);
			}

			//초기화 할 수 있는 조건을 체크하고
			// 일일던전일 경우와 노말던전일 경우가 나눠진다

			if (mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
			{
				// Daily dungeons reset through a stamina purchase of the mission's stamina type.
				fcSingleton<fcUIManager>.Instance.p_purchase.SetData(mi._stamina_type, false);
			}
			else
			{
				BattleRecordInfo record_info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(
					fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stage_level,
					fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index);
				// A mission with no record is not offered a reset.
				if (record_info == null)
				{
					return;
				}

				// Allowed resets come from the VIP level derived from the player's VIP points.
				int vip_level = fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point);
				int count = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.NormalMissionInitRight);

				// Once the used resets reach the allowance, only a message is shown. The VIP hint
				// is added only when the ShowVIP content is on.
				if (record_info.init_count >= count)
				{
					fcGameText.SetText("GT_Max_Over_Play_Count_Init");
					if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP) == true)
					{
						fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_Level_Up_Please"));
					}

					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
				}
				else
				{
					// Prices the next reset. Example: init_count 1 asks the cost of reset number
					// 2, and the dialog shows 1 used out of the allowance.
					_purchase_mission_init_cost = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInitCost(fcE_MISSION_TYPE.Normal, record_info.init_count + 1);

					fcGameText.SetText("GT_Mission_Init_Contents");
					fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_PurchaseRight_Count"));
					fcGameText.Replace("{Value}", record_info.init_count.ToString());
					fcGameText.Replace("{Max}", count.ToString());

					fcSingleton<fcUIManager>.Instance.p_purchase.SetData(
						fcGameText.p_temp_text,
						_purchase_mission_init_cost,
						fcE_SHOP_BUY_TYPE.Carat,
						new Callback(_PurchaseMissionInit));
				}
			}
		}
	}

	/// <summary>
	/// Runs as the purchase callback. It sends the currently selected mission's stage and index
	/// with the stored cost.
	/// </summary>
	private void _PurchaseMissionInit()
	{
		fcDataInfoMission mi = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_BattleRecordInitReq(
			mi._stage_level,
			mi._mission_index,
			_purchase_mission_init_cost);
	}

	private fcEffectObject _eo = null;
	/// <summary>
	/// Acts only when _eo exists, and calls SetActive only when the active state would change.
	/// </summary>
	public void ShowEffect(bool show)
	{
		if (_eo != null)
		{
			if (show == true)
			{
				if (_eo.gameObject.activeSelf == false)
				{
					_eo.gameObject.SetActive(true);
				}
			}
			else
			{
				if (_eo.gameObject.activeSelf == true)
				{
					_eo.gameObject.SetActive(false);
				}
			}
		}
	}

	#endregion User Function
}
