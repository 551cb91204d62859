/*
 * Holds one mission's definition row and the rules built on it. Load reads each sheet column into
 * fields, derives mission-type flags and registers the mission with the shared other-data store.
 * Load_Trans fills the localized name and description. DoAfterLoad then resolves clear-drop keys
 * into random groups, so it must run after Load and after random group data exists. Reward lists
 * are built lazily by LoadRewardInfo, from those groups or else from the map's monsters, on the
 * first call to any reward getter. The remaining methods answer runtime questions such as stamina
 * cost, entry level, clear grade and gold.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcDataInfoMission : fcDataInfoBase
{
	/// <summary>
	/// Pairs an angel-stone skill with a drop count; LoadRewardInfo groups these per character
	/// type.
	/// </summary>
	public class RewardAngelStone
	{
		public fcDataInfoSkill _skill_data;
		public int _skill_count;
		
		public RewardAngelStone( fcDataInfoSkill skill_data, int count )
		{
			_skill_data = skill_data;
			_skill_count = count;
		}
	}
	
	/// <summary>
	/// Pairs an item with a count for the reward item list that the random groups fill.
	/// </summary>
	public class RewardItem
	{
		public fcDataInfoItem _item_data;
		public int _item_count;

		public RewardItem( fcDataInfoItem item_data, int count )
		{
			_item_data = item_data;
			_item_count = count;
		}
	}
	
	public fcE_MISSION_TYPE _mission_type;				// 미션 종류
	public fcE_STAMINA_TYPE _stamina_type;				// 미션 입장에 소모하는 스테미나 종류
	public fcE_SUB_MISSION_TYPE _sub_mission_type;		// 미션 상세 종류
	public fcE_DECK_TYPE _deck_type;					// 미션 입장시 셋팅된 덱 종류
	/// <summary>
	/// Written as a side effect of every p_stamina_value read, so it reflects the event state at
	/// the last read rather than at load.
	/// </summary>
	public fcE_STAMINA_TYPE _event_stamina_type;		// 미션 이벤트 타입
	public int _stage_level;							// 스테이지 레벨
	public int _mission_index;							// 단계
	public int _exp;									// 획득 경험치
	public int _reward_gold;							// 획득 골드
	public int _monster_level;							// 몬스터 레벨
	/// <summary>
	/// Read back only through p_stamina_value, which applies any active event discount.
	/// </summary>
	private int _stamina_value;							// 스테미나
	public int _param;									// 파라메타 (미션에 따라 사용한다)
	public int _drop_monster_key;						// 드랍 몬스터 키
	public int _max_clear_count;						// 일일 클리어 가능 횟수
	public bool _is_pvp_mission_type;					// pvp(대인전) 미션 유무
	public bool _is_multy_play_mission;					// 멀티 플레이 미션 여부
	public bool _is_apply_pvp_skill;					// pvp 미션의 스킬 처리 (true: 물리 게이지 사용, false: 마나 사용)
	public bool _is_not_use_summon_skill;				// 소환 스킬 불가능
	public bool _is_monster_reward;						// 몬스터 보물에서 보상 여부
	public int _start_enter_level;						// 입장 가능한 시작 레벨
	public int _end_enter_level;						// 입장 가능한 마지막 레벨
	public int _enter_battle_point;						// 미션 입장시 전투력 제한
	public int _auto_battle_point;						// 미션 자동전투 가능 전투력 
	public int _guild_point;							// 최대 획득 가능 길드 포인트
	public bool _disable_skip;							// 미션 스킵 불가능/가능
	public float _add_attack_rate;						// 미션 기본 공격력 
	public float _add_defense_rate;						// 미션 기본 방어력
	public float _add_hp_rate;							// 미션 기본 HP
	public int _a_grade_sector_time;					// A등급 클리어 한 섹터당 제한 시간
	public int _s_grade_time;							// S등급 미션 제한 시간
	public int _event_item_drop_rate;					// 이벤트 아이템 획득 확률
	public int _map_world_size_width;					// 월드 큰지도 사이즈(Width)
	public int _map_world_size_height;					// 월드 큰지도 사이즈(Height)
	public string _mini_map;							// 월드 미니멥
	public int _recommend_battle_point;					// 미션 추천 전투력
	public int _recommend_level;						// 미션 추천 레벨
	public int _recommend_angelstone_point;				// 미션 추천 앙각석 점수
	/// <summary>
	/// Parsed in Load and turned into _clear_drop_data_list by DoAfterLoad; an empty ClearDropKey
	/// cell leaves it empty, which makes LoadRewardInfo fall back to monster drops.
	/// </summary>
	private List<int> _clear_drop_key_list = new List<int>();						// 클리어 보상 드랍 key
	private List<fcDataRandomGroup> _clear_drop_data_list = new List<fcDataRandomGroup>();		// 클리어 보상 데이터

	/// <summary>
	/// Guards LoadRewardInfo so the reward collections are built at most once per instance.
	/// </summary>
	private bool _load_reward_info;										// 드랍 아이템 정보 로딩 여부

	
	// Low
	public string _bgm_sound = string.Empty;							// 배경음악
	public string _bg_map = string.Empty;								// 미션 배경지도
	public string _boss_icon = string.Empty;							// 보스 아이콘
	public string _loading_bg = string.Empty;							// 로딩 배경이미지
	public string _mession_res = string.Empty;							// 미션 리소스
	/// <summary>
	/// Stays 1 unless Load's mission-type switch or DoAfterLoad for TrainingZone raises it.
	/// </summary>
	public int _max_player_count = 1;									// 미션 최대 참여 인원 수
	
	public bool _is_check_inventory;									// 아이템 슬롯 체크 유무
	public List<int> _sector_index_list = new List<int>();				// 섹터 인덱스 목록
	public bool _is_check_time_over = true;								// 시간 체크 
	public bool _is_can_not_exit_mission;								// 게임 중에 미션을 나갈 수 없는 미션
	public string _desc = string.Empty;
	public string _desc_key = string.Empty;
    
	// 보상 정보
	private Dictionary<fcE_CHARACTER_TYPE, List<RewardAngelStone>> _reward_angelstone_list = new Dictionary<fcE_CHARACTER_TYPE, List<RewardAngelStone>>();	// key => 캐릭터타입, value => 앙각석 정보 목록
	private Dictionary<fcE_ITEM_EQUIP_TYPE, int> _reward_equip_list = new Dictionary<fcE_ITEM_EQUIP_TYPE, int>();	// 장비 교체 정보 (key => fcE_ITEM_EQUIP_TYPE, value => EquipLevel)
	private List<RewardItem> _reward_item_list = new List<RewardItem>();					// 보상 아이템 정보

	/// <summary>
	/// Stays None until LoadRewardInfo switches it to AngelStone for qualifying sub-mission types.
	/// </summary>
	public fcRewardData _main_reward_info = new fcRewardData( fcE_REWARD_TYPE.None, 0, 0 );	// 미션의 대표 보상 정보
	
	/// <summary>
	/// Computes the stamina cost on each read: the base value, minus the event amount when an
	/// ActivityMinus event is active and its first condition names this mission's stamina type. For
	/// example, base 10 with a matching event worth 3 gives 7; with no matching event it gives 10.
	/// </summary>
	public int p_stamina_value
	{
		get
		{
			// 행동력 할인을 받을 수 있는 타입인지 확인
			int return_value = _stamina_value;
			EventComposition event_data = null;
			// The first condition's value is cast to a stamina type, so the event's condition list
			// is expected to hold at least one entry.
			if( fcSingleton<fcEventManager>.Instance.GetEvent( fcE_EVENT_REWARD_TYPE.ActivityMinus, ref event_data ) )
			{
				// 할인 받는 미션 타입
				_event_stamina_type = (fcE_STAMINA_TYPE)event_data.conditions[0].value;

				if( _stamina_type == _event_stamina_type )
				{
					// 행동력 할인
					int item_value = 0;
					// A second GetEvent overload with an int reference supplies the discount
					// amount; item_value starts at 0, so the cost is unchanged if it writes
					// nothing.
					fcSingleton<fcEventManager>.Instance.GetEvent( fcE_EVENT_REWARD_TYPE.ActivityMinus, ref item_value );

					return_value = return_value - item_value;
				}
			}
			else
			{
				// 할인 미션 없음
				_event_stamina_type = fcE_STAMINA_TYPE.None;
			}
			
			return return_value;
		}
	}
	
    public fcDataInfoMission()
    {

    }


    /// <summary>
    /// Reads columns in a fixed sequence and returns false at the first missing one, leaving the
    /// fields read so far set. temp_str is reused for every string column that is converted to an
    /// enum or a list.
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet)) { return false; }
        string temp_str = string.Empty;

        if (!dataSheet.GetData<string>("MissionType", ref temp_str)) { return false; }
        _mission_type = fcDataType.GetMissionType(temp_str);

		if (!dataSheet.GetData<string>("SubMissionType", ref temp_str)) { return false; }
		_sub_mission_type = fcDataType.GetSubMissionType(temp_str);

		if (!dataSheet.GetData<string>("StaminaType", ref temp_str)) { return false; }
        _stamina_type = fcDataType.GetStaminaType(temp_str);

        if (!dataSheet.GetData<int>("StageLevel", ref _stage_level)) { return false; }
        if (!dataSheet.GetData<int>("MissionIndex", ref _mission_index)) { return false; }

		if (!dataSheet.GetData<string>("SectorIndexList", ref temp_str)) { return false; }
		_sector_index_list = temp_str.GetSplitIntList(this);

		if (!dataSheet.GetData<string>("MissionRes", ref _mession_res)) { return false; }
        
        if (!dataSheet.GetData<int>("Exp", ref _exp)) { return false; }
        if (!dataSheet.GetData<int>("RewardGold", ref _reward_gold)) { return false; }
        if (!dataSheet.GetData<int>("MonsterLevel", ref _monster_level)) { return false; }
		if (!dataSheet.GetData<int>("StartEnterLevel", ref _start_enter_level)) { return false; }
		if (!dataSheet.GetData<int>("EndEnterLevel", ref _end_enter_level)) { return false; }
		if (!dataSheet.GetData<int>("EnterBattlePoint", ref _enter_battle_point)) { return false; }
		if (!dataSheet.GetData<int>("AutoBattlePoint", ref _auto_battle_point)) { return false; }
		if (!dataSheet.GetData<int>("GuildPoint", ref _guild_point)) { return false; }
        if (!dataSheet.GetData<bool>("DisableSkip", ref _disable_skip)) { return false; }
        if (!dataSheet.GetData<int>("StaminaValue", ref _stamina_value)) { return false; }
        if (!dataSheet.GetData<float>("AddAttackRate", ref _add_attack_rate)) { return false; }
        if (!dataSheet.GetData<float>("AddDefenseRate", ref _add_defense_rate)) { return false; }
        if (!dataSheet.GetData<float>("AddHpRate", ref _add_hp_rate)) { return false; }
        if (!dataSheet.GetData<int>("Param", ref _param)) { return false; }
        if (!dataSheet.GetData<int>("DropMonsterKey", ref _drop_monster_key)) { return false; }
        if (!dataSheet.GetData<string>("ClearDropKey", ref temp_str)) { return false; }
		// An empty cell keeps the list empty instead of parsing it.
		if( temp_str.Length > 0 )
		{
			_clear_drop_key_list = temp_str.GetSplitIntList(this);
		}
		if (!dataSheet.GetData<string>("BGM", ref _bgm_sound)) { return false; }
        if (!dataSheet.GetData<string>("BGMap", ref _bg_map)) { return false; }
        if (!dataSheet.GetData<string>("BossIcon", ref _boss_icon)) { return false; }
        if (!dataSheet.GetData<int>("MaxClearCount", ref _max_clear_count)) { return false; }
		if (!dataSheet.GetData<int>("AGradeSectorTime", ref _a_grade_sector_time)) { return false; }
		if (!dataSheet.GetData<int>("SGradeTime", ref _s_grade_time)) { return false; }
		if (!dataSheet.GetData<int>("EventItemDropRate", ref _event_item_drop_rate)) { return false; }
		if (!dataSheet.GetData<string>("LoadingBG", ref _loading_bg)) { return false; }
		if (!dataSheet.GetData<string>("MiniMap", ref _mini_map)) { return false; }
		if (!dataSheet.GetData<int>("MapWorldSizeWidth", ref _map_world_size_width)) { return false; }
		if (!dataSheet.GetData<int>("MapWorldSizeHeight", ref _map_world_size_height)) { return false; }
		if (!dataSheet.GetData<int>("RecommendBattlePoint", ref _recommend_battle_point)) { return false; }
		if (!dataSheet.GetData<int>("RecommendLevel", ref _recommend_level)) { return false; }
		if (!dataSheet.GetData<int>("RecommendAngelStonPoint", ref _recommend_angelstone_point)) { return false; }
        if (!dataSheet.GetData<string>("DeckType", ref temp_str)) { return false; }
        _deck_type = fcDataType.GetDeckType(temp_str);

		// An end level of 0 is read as "no upper limit" and replaced with the maximum hero level,
		// so CheckMissionEnterLevel lets any level from the start level upward pass.
		_end_enter_level = (0 != _end_enter_level) ? _end_enter_level : fcSingleton<fcDataManager>.Instance._other_data._max_hero_level;

		// Only the first mission loaded for a stage level records its start level; later missions
		// with the same stage level leave the entry as it is.
		if( fcSingleton<fcDataManager>.Instance._other_data._mission_restriction_level.ContainsKey( _stage_level ) == false )
		{
			fcSingleton<fcDataManager>.Instance._other_data._mission_restriction_level.Add( _stage_level, _start_enter_level );
		}

		// Sets the behaviour flags by mission type; types without a case keep the field defaults
		// (one player, time checked, no PvP flags).
		switch( _mission_type )
		{
		case fcE_MISSION_TYPE.BattleZone:
			_is_pvp_mission_type = true;
			_is_multy_play_mission = true;
			_is_check_time_over = false;
			_is_check_inventory = true;
			_is_can_not_exit_mission = true;
			_is_monster_reward = true;
			// The NonePVPZone sub-type turns the battle zone into a 3-player non-PvP mission;
			// every other sub-type gives 6 players with PvP skill handling.
			if( _sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone )
			{
				_is_pvp_mission_type = false;
				_max_player_count = 3;
			}
			else
			{
				_max_player_count = 6;
				_is_apply_pvp_skill = true;
			}
			break;
		case fcE_MISSION_TYPE.Treasure:
			// Treasure missions ignore the DeckType column and always use the Treasure deck.
			_deck_type = fcE_DECK_TYPE.Treasure;
			_is_check_inventory = true;
			_is_monster_reward = true;
			break;
		case fcE_MISSION_TYPE.Tutorial:
			_is_check_inventory = true;
			_is_can_not_exit_mission = true;
			break;

		case fcE_MISSION_TYPE.Normal:
		case fcE_MISSION_TYPE.WorldBoss:
		case fcE_MISSION_TYPE.DailyDungeon:
		case fcE_MISSION_TYPE.EndlessDungeon:
			_is_check_inventory = true;
			break;

		case fcE_MISSION_TYPE.Raid:
			_is_check_inventory = true;
			_is_multy_play_mission = true;
			_max_player_count = 3;
			break;
		case fcE_MISSION_TYPE.DeathMatch:
			_is_pvp_mission_type = true;
			_is_multy_play_mission = true;
			_is_apply_pvp_skill = true;
			_is_not_use_summon_skill = true;
			_is_check_time_over = false;			// PVP 전투이므로 시간 제한을 없애준다
			_max_player_count = 6;
			_is_can_not_exit_mission = true;
			break;
		case fcE_MISSION_TYPE.TrainingZone:
			_is_pvp_mission_type = true;
			_is_multy_play_mission = true;
			_is_apply_pvp_skill = true;
			_is_not_use_summon_skill = true;
			_is_check_time_over = false;
			break;
		case fcE_MISSION_TYPE.GuildRaid:
			_is_pvp_mission_type = true;
			_is_multy_play_mission = true;
			_is_apply_pvp_skill = true;
			_is_not_use_summon_skill = true;
			_is_check_time_over = false;
			break;
		case fcE_MISSION_TYPE.GuildMatch:
			_is_pvp_mission_type = true;
			_is_multy_play_mission = true;
			_is_apply_pvp_skill = true;
			_is_not_use_summon_skill = true;
			_is_check_time_over = true;
			_is_can_not_exit_mission = true;
			break;
		case fcE_MISSION_TYPE.RankingMatch:
			_is_pvp_mission_type = true;
			_is_multy_play_mission = true;
			_is_apply_pvp_skill = true;
			_is_can_not_exit_mission = true;
			break;
		}
		
		// A false result from the shared map-key registration makes the whole row fail to load.
		if( !fcSingleton<fcDataManager>.Instance._other_data.AddMapkey( this ) )
		{
			return false;
		}

        // A row whose deck type resolves to None is rejected even when every column was read.
        return (_deck_type != fcE_DECK_TYPE.None) ? true : false;
    }
    
	/// <summary>
	/// Loads only the localized name and description and always reports success.
	/// </summary>
	public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
	{
		Load_Trans_String(dataSheet, "Name", ref _name_key, ref _name, load_text);
		Load_Trans_String(dataSheet, "Desc", ref _desc_key, ref _desc, load_text);
		return true;
	}
	
	
	/// <summary>
	/// Runs the checks that need other data already loaded: the training-zone player cap from
	/// shared settings, and the lookup of each clear-drop key. Returns false on the first problem.
	/// </summary>
	public override bool DoAfterLoad()
	{
		if( _mission_type == fcE_MISSION_TYPE.TrainingZone )
		{
			if( fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) )
			{
				_max_player_count = 100;				// 대결을 위한 예외
			}
			else
			{
				_max_player_count = fcSingleton<fcDataManager>.Instance._other_data._max_trainingzone_player_count;
			}
			
		}
		
		if( _clear_drop_key_list.Count > 0 )
		{
			// Only Normal, Raid, DailyDungeon and EndlessDungeon missions may declare clear-drop
			// keys; any other type with keys fails the load.
			if( _mission_type != fcE_MISSION_TYPE.Normal && _mission_type != fcE_MISSION_TYPE.Raid && _mission_type != fcE_MISSION_TYPE.DailyDungeon && _mission_type != fcE_MISSION_TYPE.EndlessDungeon )
			{
				PrintError( "Can not use [ClearDopKey]", true );
				return false;
			}

			for( int i = 0 ; i < _clear_drop_key_list.Count ; ++i )
			{
				// Each key must name an existing random group; the groups are appended in key
				// order, which sets the order GetClearRewardItem rolls them in.
				var random_group_data = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData( _clear_drop_key_list[i] );
				if( random_group_data == null )
				{
					PrintError( "OptionGroupKey can not be found. : " + _clear_drop_key_list[i].ToString(), true );
					return false;
				}
				_clear_drop_data_list.Add( random_group_data );
			}
		}
		
		return true;
	}

	/// <summary>
	/// This getter and the three after it call LoadRewardInfo first, so callers never need to call
	/// it themselves.
	/// </summary>
	public Dictionary<fcE_CHARACTER_TYPE, List<RewardAngelStone>> GetRewardAngelStoneList()
	{
		if( _load_reward_info == false )
		{
			LoadRewardInfo();
		}

		return _reward_angelstone_list;
	}

	/// <summary>
	/// Returns null, not an empty list, when no angel stone drops for the given character type.
	/// </summary>
	public List<RewardAngelStone> GetRewardAngelStoneList( fcE_CHARACTER_TYPE character_type )
	{
		if( _load_reward_info == false )
		{
			LoadRewardInfo();
		}

		List<RewardAngelStone> angelstone_list = null;

		_reward_angelstone_list.TryGetValue( character_type, out angelstone_list );

		return angelstone_list;
	}

	public List<RewardItem> GetRewardItemList()
	{
		if( _load_reward_info == false )
		{
			LoadRewardInfo();
		}
		
		return _reward_item_list;
	}

	public Dictionary<fcE_ITEM_EQUIP_TYPE, int> GetRewardEquipList()
	{
		if( _load_reward_info == false )
		{
			LoadRewardInfo();
		}
		
		return _reward_equip_list;
	}
	
	/// <summary>
	/// Builds the angel-stone, equipment and item reward views in one pass. The clear-drop groups
	/// are used if there are any; otherwise the drops of every monster placed in the mission's
	/// sectors are collected.
	/// </summary>
	public void LoadRewardInfo()
	{
		if( _load_reward_info == true )
		{
			return;
		}
		
		// The flag is set before any work, so if the map fails to load the collections stay empty
		// and later calls do not try again.
		_load_reward_info = true;
		
		// 이 미션에서 장비 키값 0을 포함한, 장비 리스트
		List<RewardAngelStone> angelstone_list = new List<RewardAngelStone>();
		List<fcDataInfoItem> equip_list = new List<fcDataInfoItem>();

		// Reaching here means no clear-drop groups, so the mission's map resource is loaded to
		// find its monsters.
		if( _clear_drop_data_list.Count <= 0 )
		{
			fcMapData map_data = new fcMapData();
			if( map_data.Load(_mession_res, true) == false )
			{
				return;
			}
			
			List<int> monster_key_list = new List<int>();
			
			foreach( int sector_index in _sector_index_list )
			{
				// A sector index not found in the map is reported and skipped; the remaining
				// sectors are still processed.
				fcMapInfoSector map_sector = map_data.FindSector( sector_index );
				if( map_sector == null )
				{
					PrintError( "Can not find sector_index(" + sector_index.ToString() + ") in mapdata(" + _mession_res + ")", true );
					continue;
				}

				// 섹터에 등장하는 예정인 몬스터 리스트 구하기
				List<int> monster_key_temp_list = map_sector.GetMonsterList( false );
				
				// 리스트에 중복값 넣지 않기
				foreach( int monster_key in monster_key_temp_list )
				{
					// Removes repeats within one sector only, because the list is cleared after
					// each sector.
					if( monster_key_list.Contains( monster_key ) == false )
					{
						monster_key_list.Add( monster_key );
					}
				}
			
				// A monster key with no character data is reported and skipped.
				foreach( int monster_key in monster_key_list )
				{
					fcDataInfoCharacter monster_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>( monster_key, fcE_DATAINFO_TYPE.Character );
					if ( monster_data == null )
					{
						PrintError( "Can not find character. sector_index(" + sector_index.ToString() + ") monster_key(" + monster_key.ToString() + ")", true );
						continue;
					}
					
					if( monster_data._reward_random_group_data.Count > 0 )
					{
						foreach ( var drop_data in monster_data._reward_random_group_data )
						{
							drop_data.GetDataInfoRandomGroupAngelstone( ref angelstone_list );
							drop_data.GetDataInfoRandomGroupEquipItem( ref equip_list );
							drop_data.GetDataInfoRandomGroupShowRewardItem( ref _reward_item_list );
						}
					}
				}

				// Clearing here means a monster that appears in two sectors contributes its drops
				// once per sector.
				monster_key_list.Clear();
			}
		}

		// The else-branch above ran only when this list was empty, so at most one of the two
		// sources feeds the temporary lists.
		if( _clear_drop_data_list.Count > 0 )
		{
			for( int i = 0 ; i < _clear_drop_data_list.Count ; ++i )
			{
				fcDataRandomGroup group_data =  _clear_drop_data_list[i];
				group_data.GetDataInfoRandomGroupAngelstone( ref angelstone_list );
				group_data.GetDataInfoRandomGroupEquipItem( ref equip_list );
				group_data.GetDataInfoRandomGroupShowRewardItem( ref _reward_item_list );
			}
		}
		
		// Groups angel stones by the skill's character type, creating each list on first use;
		// duplicates from several sources are kept as separate entries.
		for( int i = 0 ; i < angelstone_list.Count ; ++i )
		{
			fcDataInfoSkill skill_data = angelstone_list[i]._skill_data;
			List<RewardAngelStone> list = null;
		
			if( _reward_angelstone_list.TryGetValue( skill_data._character_type, out list ) == false )
			{
				list = new List<RewardAngelStone>();
				
				_reward_angelstone_list.Add( skill_data._character_type, list );
			}
			
			list.Add( angelstone_list[i] );
			
			// Registers this mission on the skill, once for each matching entry in
			// angelstone_list.
			skill_data.AddDropMission( this );
		}

		// 미션에서 획득 가능한 장비 구하기
		foreach( var equip_data in equip_list )
		{
			int exist_equip_level = 0;
			// Keeps one level per equipment type, the highest seen: Weapon drops at levels 3 and
			// then 5 leave 5, and at 5 and then 3 also leave 5.
			if( _reward_equip_list.TryGetValue( equip_data.p_item_equip_type, out exist_equip_level ) == false )
			{
				// 같은 장비 종류의 레벨이 없으면, 추가
				_reward_equip_list.Add( equip_data.p_item_equip_type, equip_data._equip_level );
			}
			else
			{
				// 같은 장비 종류의 레벨이 있으면, 레벨을 비교하여 가장 높은 레벨로 등록
				if( equip_data._equip_level > exist_equip_level )
				{
					_reward_equip_list[equip_data.p_item_equip_type] = equip_data._equip_level;
				}
			}
		}

		// 대표 보상 정보
		if( (_sub_mission_type == fcE_SUB_MISSION_TYPE.Normal ) ||
			(_sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission ) )
		{
			// The angel-stone main reward is set only for the Normal and MaxLevelMission sub-types
			// and only when at least one angel stone was found; value 0 is used for it.
			if( _reward_angelstone_list.Count > 0 )
			{
				// 앙각석 - 미션에서 획득 가능한 모든 앙각석을 보여준다
				_main_reward_info.type = fcE_REWARD_TYPE.AngelStone;
				_main_reward_info.value = 0;
			}
		}
	}
	
	/// <summary>
	/// Rolls each clear-drop group that reports a group rate, for the given character type and hero
	/// level, and appends each successful roll to the caller's list without clearing it first.
	/// Groups without a group rate are skipped.
	/// </summary>
	public void GetClearRewardItem( fcE_CHARACTER_TYPE character_type, int hero_level, ref List<fcRewardData> reward_data_list )
	{
		if( _clear_drop_data_list.Count > 0 )
		{
			for( int i = 0 ; i < _clear_drop_data_list.Count ; ++i )
			{
				fcDataRandomGroup group_data =  _clear_drop_data_list[i];

				if( group_data.IsGroupRate() == true )
				{
					// The two false flags and the Count grade are passed to the group unchanged
					// for every roll.
					fcRandomGroupParam group_param = new fcRandomGroupParam( character_type, hero_level, false, false, fcE_ITEM_GRADE.Count );
					fcRewardData reward_data = new fcRewardData( fcE_REWARD_TYPE.None, 0, 0 );

					if( group_data.GetData( group_param, ref reward_data ) == true )
					{
						reward_data_list.Add( reward_data );
					}
				}
			}
		}
	}
	
	// 미션의 레벨 제한
	// < character_level 캐릭터의 레벨>
	public bool CheckMissionEnterLevel( int character_level )
	{
		// Non-positive levels always fail. Otherwise the range is inclusive at both ends: with
		// start 10 and end 20, levels 10 and 20 pass and 21 fails.
		if( character_level <= 0 )
		{
			return false;
		}
		
		if( (character_level >= _start_enter_level) && (character_level <= _end_enter_level) )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Resurrection forces grade C whatever the time. Otherwise both thresholds are scaled by a
	/// per-character-type rate and truncated to int: with _s_grade_time 100 and rate 1.2, a
	/// sum_time up to 120 gives S.
	/// </summary>
	public fcE_MISSION_CLEAR_GRADE GetMissionClearGrade( int sum_time, bool is_resurrection, fcE_CHARACTER_TYPE character_type )
	{
		fcE_MISSION_CLEAR_GRADE clear_grade = fcE_MISSION_CLEAR_GRADE.None;

		int s_grade_time = (int)(_s_grade_time * fcSingleton<fcDataManager>.Instance._other_data.GetMIssionClearTimeRate( character_type ));

		if( is_resurrection == true )
		{
			clear_grade = fcE_MISSION_CLEAR_GRADE.C;
		}
		else
		{
			if( sum_time <= s_grade_time )
			{
				clear_grade = fcE_MISSION_CLEAR_GRADE.S;
			}
			else
			{
				// The A threshold is compared against the same total time: with
				// _a_grade_sector_time 150 and rate 1.2 the limit is 180, so 150 gives A and 200
				// gives B.
				int a_grade_sector_time = (int)(_a_grade_sector_time * fcSingleton<fcDataManager>.Instance._other_data.GetMIssionClearTimeRate( character_type ));

				if( sum_time <= a_grade_sector_time )
				{
					clear_grade = fcE_MISSION_CLEAR_GRADE.A;
				}
				else
				{
					clear_grade = fcE_MISSION_CLEAR_GRADE.B;
				}
			}
		}

		return clear_grade;
	}
	
	public fcE_DAILY_ACTIVITY_TYPE GetDailyActivityType()
	{
		return fcDataInfoMission.GetDailyActivityType( _stamina_type );			
	}
	
	/// <summary>
	/// Maps stamina types that have a daily activity counter to that counter.
	/// </summary>
	public static fcE_DAILY_ACTIVITY_TYPE GetDailyActivityType( fcE_STAMINA_TYPE stamina_type )
	{
		switch( stamina_type )
		{
		case fcE_STAMINA_TYPE.WorldBoss: 			return fcE_DAILY_ACTIVITY_TYPE.DAT_WORLD_BOSS;
		case fcE_STAMINA_TYPE.DailyDungeon1: 		return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEON1;
		case fcE_STAMINA_TYPE.DailyDungeon2: 		return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEON2;
		case fcE_STAMINA_TYPE.DailyDungeon3: 		return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEON3;
		case fcE_STAMINA_TYPE.Treasure:				return fcE_DAILY_ACTIVITY_TYPE.DAT_TREASURE;
		case fcE_STAMINA_TYPE.DeathMatch:			return fcE_DAILY_ACTIVITY_TYPE.DAT_DEATHMATCH;
		case fcE_STAMINA_TYPE.DailyDungeonReset1:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET1;
		case fcE_STAMINA_TYPE.DailyDungeonReset2:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET2;
		case fcE_STAMINA_TYPE.DailyDungeonReset3:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET3;
		case fcE_STAMINA_TYPE.DailyDungeonReset4:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET4;
		case fcE_STAMINA_TYPE.DailyDungeonReset5:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET5;
		case fcE_STAMINA_TYPE.DailyDungeonReset6:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET6;
		case fcE_STAMINA_TYPE.DailyDungeonReset7:	return fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEONRESET7;
		}
		
		// DAT_MAX is returned for every stamina type without a case.
		return fcE_DAILY_ACTIVITY_TYPE.DAT_MAX;
	}
	
	// 미션이 자동 재수행 가능 여부
	public bool IsMissionAutoRestart()
	{
		// Reads the player's currently selected mission, not this instance. The shared setting for
		// its sub-type is the default; Normal missions instead require a non-empty grade name for
		// their stage and index, and EndlessDungeon missions require an index no higher than the
		// player's endless-dungeon step.
		bool is_active = fcSingleton<fcDataManager>.Instance._other_data.GetMissionAutoReplayActive( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type );

		if( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal )
		{
			string grade_name = fcSingleton<fcUIManager>.Instance.GetGradeName( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stage_level, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index );
			if ( grade_name.Length > 0 )
			{
				is_active = true;
			}
			else
			{
				is_active = false;
			}
		}
		else if( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon )
		{
			if( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index <= fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step )
			{
				is_active = true;
			}
			else
			{
				is_active = false;
			}
		}
		
		return is_active;
	}
	
	/// <summary>
	/// Like IsMissionAutoRestart, this reads the player's selected mission's sub-type rather than
	/// this instance's.
	/// </summary>
	public bool MissionAutoResurrection()
	{
		bool is_active = fcSingleton<fcDataManager>.Instance._other_data.GetMissionAutoResurrectionActive( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type );
		return is_active;
	}

	/// <summary>
	/// Returns a gold amount within about 10 percent of _reward_gold, so 100 gold gives a value
	/// from about 90 to about 110.
	/// </summary>
	public int GetRewardGold()
	{
		int range_max = (int)(_reward_gold * 1.1f);
		int range_min = (int)(_reward_gold * 0.9f);

		// The int overload of Random.Range excludes its maximum, so the +1 makes the upper bound
		// reachable.
		return UnityEngine.Random.Range( range_min, range_max + 1);
	}
};
