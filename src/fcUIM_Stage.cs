/*
 * Controls the stage scene, which is a stack of parts: world map, mission list, a mission-type
 * panel, and the mission info panel. The world map, mission and normal parts are found in Awake.
 * The other mission-type parts are created the first time _ChangeScene is asked for them.
 * _ChangeScene opens each mission-type part on top of the world map and mission parts and decides
 * whether the mission info panel is shown. The scene also handles the hero-info and
 * continuity-quest buttons, the raid info window, the stronger-tip popup, and the paid reset of a
 * mission's play count.
 */
using UnityEngine;

public class fcUIM_Stage : fcUIScene
{
	#region Variables
	private GameObject _go_heroinfo_notify = null;
	private GameObject _go_center = null;

	private const string _item = "Btn_Hero";
	private const string _btn_continuity_quest = "Btn_ContinuityQuest";

	private fcUIM_Stage_Worldmap _world_map;
	private fcUIM_Stage_Mission _mission;
	private fcUIM_Stage_Normal _normal_mission;
	private fcUIM_Stage_BattleZone _battle_zone;
	private fcUIM_Stage_TrainingZone _training_zone;
	private fcUIM_Stage_WorldBoss _world_boss;
	private fcUIM_Stage_DeathMatch _deathmatch;
	private fcUIM_Stage_EndlessDungeon _endless_dungeon;
	private fcUIM_Stage_GuildMatch _guild_match;
	private fcUIM_Stage_RankingMatch _ranking_match;
	private fcUIM_Stage_Confirm _confirm;
	private fcUIM_StrongerTip _stronger_tip;
	private fcUIM_Stage_Mission_Info _mission_info;

	private GameObject _btn_hero_info;
	private fcUIM_Stage_DailyDungeon _daily_dungeon;
	private fcUIM_Raid_Info _raid_info;
	/// <summary>
	/// Holds the cost shown in the purchase dialog, so that _PurchaseMissionInit sends the same
	/// amount the player agreed to.
	/// </summary>
	private int _purchase_mission_init_cost = 0;
	#endregion

	#region Property
	public GameObject p_go_center { get { return _go_center; } }
	public fcUIM_Stage_Worldmap p_world_map { get { return _world_map; } }
	public fcUIM_Stage_Mission p_mission { get { return _mission; } }
	public fcUIM_Stage_Normal p_normal_mission { get { return _normal_mission; } }
	public fcUIM_Stage_BattleZone p_battle_zone { get { return _battle_zone; } }
	public fcUIM_Stage_TrainingZone p_training_zone { get { return _training_zone; } }
	public fcUIM_Stage_WorldBoss p_world_boss { get { return _world_boss; } }
	public fcUIM_Stage_DeathMatch p_deathmatch { get { return _deathmatch; } }
	public fcUIM_Stage_EndlessDungeon p_endless_dungeon { get { return _endless_dungeon; } }
	public fcUIM_Stage_GuildMatch p_guild_match { get { return _guild_match; } }
	public fcUIM_Stage_RankingMatch p_ranking_match { get { return _ranking_match; } }
	public fcUIM_Stage_Confirm p_confirm { get { return _confirm; } }
	/// <summary>
	/// Gives null while no confirm panel exists, so callers such as UpdateInfo check the result
	/// before using it.
	/// </summary>
	public fcUIM_Stage_Confirm_Skip p_skip { get { return _confirm != null ? _confirm.p_skip : null; } }
	public fcUIM_StrongerTip p_stronger_tip 
	{ 
		get 
		{
			if(_stronger_tip == null)
			{
				// The tip is created under this scene on first access. _CloseScene uses the field
				// directly, so closing the scene does not create a tip.
				_stronger_tip = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_StrongerTip>(gameObject.transform, "UIM_StrongerTip");
			}
			return _stronger_tip; 
		} 
	}
	public fcUIM_Stage_Mission_Info p_mission_info { get { return _mission_info; } }
	public fcUIM_Stage_DailyDungeon p_daily_dungeon { get { return _daily_dungeon; } }
	public fcUIM_Raid_Info p_raid_info { get { return _raid_info; } }
	#endregion

	private fcEffectObject _eo_hero_btn;

	#region Mono Behaviour
	void Awake()
	{
		// Only these three parts are found as existing children. The rest stay null until their
		// case in _ChangeScene adds them.
		_world_map = FindPart<fcUIM_Stage_Worldmap>((int)fcE_UI_PART.WorldMap, "SV_WorldMap");
		_mission = FindPart<fcUIM_Stage_Mission>((int)fcE_UI_PART.Mission, "UI_Mission");
		_normal_mission = FindPart<fcUIM_Stage_Normal>((int)fcE_UI_PART.Normal, "UI_Stage_Normal");

        fcGameObject.FindComponent<fcUIM_Stage_Confirm>(gameObject, "UI_Confirm", ref _confirm);
		// The confirm panel starts hidden. Mission-type parts such as the battle zone show it from
		// their own ChangePart.
		_confirm.gameObject.SetActive(false);

        fcGameObject.FindComponent<fcUIM_Stage_Mission_Info>(gameObject, "Mission_Info", ref _mission_info);

        _go_heroinfo_notify = fcGameObject.FindChild(gameObject, "Notify_HeroInfo");
        _go_center = fcGameObject.FindChild(gameObject, "Center");

		_btn_hero_info = fcUIEventButton.EventClick(gameObject, _item, fcE_SOUND_TYPE.Btn_Battle);
		fcUIEventButton.EventClick(gameObject, _btn_continuity_quest, fcE_SOUND_TYPE.Button);

		// The effect is attached to the hero-info button. ShowHeroEffect turns it on and off
		// later.
		_eo_hero_btn = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.HeroInfoButton, _btn_hero_info, 40, 1f);

		ResetUILabel();
	}

	#endregion

	/// <summary>
	/// Each mission-type case creates its part if it is missing, then shows and refreshes the world
	/// map and mission parts beneath it. The case also decides whether the mission info panel is
	/// shown: shown for Normal, BattleZone, WorldBoss, DailyDungeon, EndlessDungeon and
	/// RankingMatch, hidden for WorldMap, Mission, DeathMatch, TrainingZone and GuildMatch.
	/// </summary>
	public override void _ChangeScene(int iPartType)
	{
		_confirm.ImmediatelyHide();
		// Quest info is hidden before the switch. UpdateContinuityQuestUI in the WorldMap case may
		// show it again, so this line must stay before the switch.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "QuestInfo", false);

		switch ((fcE_UI_PART)iPartType)
		{
			case fcE_UI_PART.WorldMap:
				{
					UpdateContinuityQuestUI();
					_mission_info.Show(false);
				}
				break;
			case fcE_UI_PART.Mission:
				{
					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					_mission_info.Show(false);
				}
				break;

			case fcE_UI_PART.Normal:
				{
					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					// After a failed mission, the tip appears half a second after the normal
					// mission part opens.
					if (fcSingleton<fcBattleManager>.Instance.p_is_mission_dead == true)
					{
						Invoke("ShowStrongerTip", 0.5f);
					}

					_mission_info.Show(true);
				}
				break;

			case fcE_UI_PART.BattleZone:
				{
					if (_battle_zone == null)
						_battle_zone = AddPart<fcUIM_Stage_BattleZone>((int)fcE_UI_PART.BattleZone, "UIM_Stage_BattleZone");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(true);
				} break;

			case fcE_UI_PART.DeathMatch:
				{
					if (_deathmatch == null)
						_deathmatch = AddPart<fcUIM_Stage_DeathMatch>((int)fcE_UI_PART.DeathMatch, "UIM_Stage_DeathMatch");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(false);
				} break;

			case fcE_UI_PART.TrainingZone:
				{
					if (_training_zone == null)
						_training_zone = AddPart<fcUIM_Stage_TrainingZone>((int)fcE_UI_PART.TrainingZone, "UIM_Stage_TrainingZone");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(false);
				} break;

			case fcE_UI_PART.WorldBoss:
				{
					if (_world_boss == null)
						_world_boss = AddPart<fcUIM_Stage_WorldBoss>((int)fcE_UI_PART.WorldBoss, "UIM_Stage_WorldBoss");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(true);
				} break;

			case fcE_UI_PART.DailyDungeon:
				{
					if (_daily_dungeon == null)
						_daily_dungeon = AddPart<fcUIM_Stage_DailyDungeon>((int)fcE_UI_PART.DailyDungeon, "UIM_DailyDungeon");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(true);
				} break;

			case fcE_UI_PART.EndlessDungeon:
				{
					if (_endless_dungeon == null)
						_endless_dungeon = AddPart<fcUIM_Stage_EndlessDungeon>((int)fcE_UI_PART.EndlessDungeon, "UIM_Stage_SingleDungeon");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(true);
				} break;

			case fcE_UI_PART.GuildMatch:
				{
					if (_guild_match == null)
						_guild_match = AddPart<fcUIM_Stage_GuildMatch>((int)fcE_UI_PART.GuildMatch, "UIM_Stage_GuildMatch");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(false);
				} break;

			case fcE_UI_PART.RankingMatch:
				{
					if (_ranking_match == null)
						_ranking_match = AddPart<fcUIM_Stage_RankingMatch>((int)fcE_UI_PART.RankingMatch, "UIM_Stage_RankingMatch");

					m_UIPartList[(int)fcE_UI_PART.WorldMap].Show(true);
					m_UIPartList[(int)fcE_UI_PART.WorldMap].ChangePart();

					m_UIPartList[(int)fcE_UI_PART.Mission].Show(true);
					m_UIPartList[(int)fcE_UI_PART.Mission].ChangePart();

					_mission_info.Show(true);
				} break;
		}

		// Runs for every part, including values that match no case, so the badge and the raid
		// window are refreshed on every part change.
		Check_HeroInfoNotify();

		if (_raid_info != null && _raid_info.gameObject.activeSelf)
			_raid_info.gameObject.SetActive(false);
	}

	/// <summary>
	/// When no tutorial is running, the tip is shown and the dead flag stays set. During a tutorial
	/// the tip is skipped and the flag is cleared.
	/// </summary>
	private void ShowStrongerTip()
	{
		if (fcSingleton<fcTutorialManager>.Instance.p_is_running == false)
		{
			p_stronger_tip.Show(true);
			return;
		}
		fcSingleton<fcBattleManager>.Instance.p_is_mission_dead = false;
	}

	#region Public Method
	/// <summary>
	/// Only the current part is asked. If no part is registered for it, or the part declines, the
	/// back press is left to the caller.
	/// </summary>
	public override bool OnBack()
	{
		fcUIPart data = null;
		if (m_UIPartList.TryGetValue(_cur_part, out data))
		{
			if (data != null && data.OnBack() == true)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The stronger tip is hidden only if it was created and is showing. The mission info panel is
	/// always hidden.
	/// </summary>
	public override void _CloseScene()
	{
		if(_stronger_tip != null && _stronger_tip.p_is_show == true)
		{
			_stronger_tip.Show(false);
		}
				
		_mission_info.Show(false);
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _item, "GT_Main_Hero_Info");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_continuity_quest, "GT_OnceQuest");
	}

	private void Event_Click(string name)
	{
		if (name == _item)
		{
			// Stores this scene and its current part as the scene to return to, then opens the
			// inventory.
			fcSingleton<fcUIManager>.Instance.SetReservationScene(fcE_UI_TYPE.M_Stage, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			fcSingleton<fcUIManager>.Instance.ShowInven();
		}
		else if (name == _btn_continuity_quest)
		{
			// Stores whatever UI type and part are current as the return scene before switching to
			// the continuity quest scene.
			fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_ContinueityQuest, (int)fcE_UI_PART.None);
		}
	}

	public void ShowRaidInfo()
	{
		// The window is created once, under the center object of the stage UI held by the UI
		// manager, and reused afterwards.
		if (_raid_info == null)
			_raid_info = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Raid_Info>(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_go_center.transform, "UIM_RaidInfo");

		_raid_info.Show(true);
	}

	/// <summary>
	/// Always hides the given icon and returns "BTN_Default", whatever the reward is.
	/// </summary>
	public string GetRewardIconSpriteName(UITexture icon)
	{
		if (icon != null)
			icon.gameObject.SetActive(false);
		
		return "BTN_Default";
	}

	/// <summary>
	/// The badge is on if any of the three checks is true. Checks run in order: inventory,
	/// warehouse, then skills, and later checks are skipped once one is true.
	/// </summary>
	public void Check_HeroInfoNotify()
	{
		if (_go_heroinfo_notify)
		{
			bool is_notify = false;
			if (fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.checkNewItemValue())
			{
				is_notify = true;
			}
			else if (fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.checkNewItemValue())
			{
				is_notify = true;
			}
			else if(fcUIM_HeroInfo_Scene_SkillStone.IsSkillNotify())
			{
				is_notify = true;
			}

			_go_heroinfo_notify.SetActive(is_notify);
		}
	}

	public void ShowButtonHeroInfo(bool show)
	{
		if (_btn_hero_info != null)
			_btn_hero_info.SetActive(show);
	}

	/// <summary>
	/// For a party mission the current-mission list is not refreshed. The skip label and mission
	/// info labels are refreshed either way.
	/// </summary>
	public void UpdateInfo(bool is_party_mission = false)
	{
		if (!is_party_mission)
		{
			p_mission.UpdateCurMissionUI();
		}

		if(p_skip != null)
		{
			p_skip.UpdateLabel();
		}

		p_mission_info.UpdateLabel();
	}

	/// <summary>
	/// Asks the player to buy one more play-count reset for the selected mission, limited by the
	/// reset allowance of their VIP level. The message is built in fcGameText's shared temporary
	/// text, so SetText, Append and Replace must all run before p_temp_text is read.
	/// </summary>
	public void InitMissionCount()
	{
		fcDataInfoMission mission_info = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;

		if(mission_info == null)
		{
			return;
		}		

		BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(mission_info._stage_level, mission_info._mission_index);
		// The stored VIP point total is turned into a VIP level, and that level gives the number
		// of resets allowed.
		int vip_point = fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point);

		int purchase_right = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vip_point, fcE_VIP_CONTENTS_TYPE.NormalMissionInitRight);

		// For example, with 3 resets allowed and 3 already used, a message is shown and no
		// purchase is offered. The VIP upgrade hint is added only when VIP content is switched on.
		if(info.init_count >= purchase_right)
		{
			fcGameText.SetText("GT_Max_Over_Play_Count_Init");
			if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP))
			{
				fcGameText.Append("\n");
				fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Vip_Level_Up_Please", true));
			}

			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);

			return;
		}

		// The price is for the next reset: with 1 reset used, it is the cost for reset number 2.
		// The dialog then shows {Value}=1 and {Max}=3.
		_purchase_mission_init_cost = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInitCost(fcE_MISSION_TYPE.Normal, info.init_count + 1);

		fcGameText.SetText("GT_Mission_Init_Contents");
		fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_PurchaseRight_Count", true));
		fcGameText.Replace("{Value}", info.init_count.ToString());
		fcGameText.Replace("{Max}", purchase_right.ToString());

		fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, _purchase_mission_init_cost, fcE_SHOP_BUY_TYPE.Carat, _PurchaseMissionInit);
	}

	void _PurchaseMissionInit()
	{
		fcDataInfoMission mission_info = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
		// Reads the selected mission again when the purchase is confirmed, and sends the cost
		// stored when the dialog was opened.
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_BattleRecordInitReq(mission_info._stage_level, mission_info._mission_index, _purchase_mission_init_cost);
	}

	/// <summary>
	/// On OK, works out the next-reset price again and sends the reset request only if the carats
	/// can be consumed.
	/// </summary>
	private void InitPlayCount(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
	{
		if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
		{
			fcDataInfoMission mission_info = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;

			if(mission_info == null)
			{
				return;
			}

			BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(mission_info._stage_level, mission_info._mission_index);

			var buy_price = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInitCost(fcE_MISSION_TYPE.Normal, info.init_count + 1);

			if (fcBuyUtil.ConsumeCarat(buy_price))
			{
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_BattleRecordInitReq(mission_info._stage_level, mission_info._mission_index, buy_price);
			}
		}
	}
	#endregion

	/// <summary>
	/// Returns true when it closed an open raid window, so the caller can stop handling the back
	/// press.
	/// </summary>
	public bool RaidInfoOnBack()
	{
		if (_raid_info != null && _raid_info.gameObject.activeSelf)
		{
			_raid_info.Show(false);
			return true;
		}

		return false;
	}

	public void ShowHeroEffect(bool show)
	{
		if(_eo_hero_btn != null)
		{
			_eo_hero_btn.gameObject.SetActive(show);
		}

		if(_mission_info != null)
		{
			_mission_info.ShowEffect(show);
		}
	}

	/// <summary>
	/// Without a selected continuity quest, the quest info block is hidden. Otherwise it shows the
	/// quest text, a notify mark when the quest is Complete, and the quest info block unless the
	/// tutorial sub-quest check for Reward status is true.
	/// </summary>
	public void UpdateContinuityQuestUI()
	{
		var select_quest = fcSingleton<fcQuestManager>.Instance.GetSelectContinuityQuest();

		if(select_quest != null)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SimpleContents_Label", fcSingleton<fcQuestManager>.Instance.GetContinuityQuestString(select_quest), false);

			bool is_notify = fcSingleton<fcQuestManager>.Instance.GetQuestStat(select_quest) == fcE_QUEST_STATUS.Complete ? true : false;
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "ContinuityQuestNotify", is_notify);

			bool is_show_info = fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.Tutorial, fcE_QUEST_STATUS.Reward);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "QuestInfo", !is_show_info);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "QuestInfo", false);
		}
	}
}
