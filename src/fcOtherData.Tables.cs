using UnityEngine;
using System.Collections.Generic;

public partial class fcOtherData
{
	/// <summary>
	/// Indexed by (int)fcE_CONTENTS_POINT_TYPE in GetContentsPointData and SetContentsPointData.
	/// The length of 5 must cover every value of that enum, or the cast index runs past the end of
	/// the array.
	/// </summary>
	fcDataInfoItem[] _contents_point_data = new fcDataInfoItem[5];

    // 마을 자동이동 속도
    public float		_force_move_speed = 20.0f;

	// 입장 최소레벨
	public int			_raid_restriction_level = -1;
	/// <summary>
	/// A value of -1 means no level has been loaded yet. Code that compares a player level against
	/// these limits should treat -1 as unset rather than as a real level.
	/// </summary>
	public int			_battlezone_restriction_level = -1;
	public int			_worldboss_restriction_level = -1;
	public int			_daily_dungeon_restriction_level = -1;
	public int			_endless_dungeon_restriction_level = -1;

	// 로딩 중 이미지 비율
	public int			_game_tip_image_rate = 30;

	// 강화 추가 효과 보너스 최대치
	public int[]			_max_reinforce_bonus_rate = new int[2];
	/// <summary>
	/// This array is paired with _max_reinforce_bonus_rate, and both have 2 slots, so the same
	/// index is used for the rate and for the stat.
	/// </summary>
	public float[]			_max_reinforce_bonus_stat = new float[2];

	// 메인 UI 히드로 표시
	public string		_main_ui_heroview = string.Empty;
	
	/// <summary>
	/// 맵 키 리스트 총 리스트 리스트
	/// </summary>
	Dictionary<fcE_MISSION_TYPE, List<int>> _mapkey_list = new Dictionary<fcE_MISSION_TYPE, List<int>>();

	/// <summary>
	/// 월드 보스 랭킹 보상
	/// </summary>
	List<fcIntParams> _worldboss_raking_reward = new List<fcIntParams>();

	/// <summary>
	/// 길드 매치 메시지 표시 시간
	/// </summary>
	public List<int> _guildmatch_show_message_times = new List<int>();

	/// <summary>
	/// 지원하지 않는 언어 리스트
	/// </summary>
	public List<fcE_LANGUAGE_TYPE> _not_supprt_language_list = new List<fcE_LANGUAGE_TYPE>();

	/// <summary>
	/// 국가 코드 리스트
	/// </summary>
	public List<string> _country_codes = new List<string>();

	/// <summary>
	/// 플레이어 캐릭터 리스트
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, fcDataInfoCharacter> _player_character_list = new Dictionary<fcE_CHARACTER_TYPE, fcDataInfoCharacter>();

	/// <summary>
	/// 랜덤 그룹 리스트
	/// </summary>
	Dictionary<int, fcDataRandomGroup> _DataRandomGroupList = new Dictionary<int, fcDataRandomGroup>();

	/// <summary>
	/// 랜덤 상점 리스트
	/// </summary>
	Dictionary<int, fcDataRandomShop> _data_random_shop_list = new Dictionary<int, fcDataRandomShop>();

	/// <summary>
	/// 등급 데이터 리스트
	/// </summary>
	Dictionary<int, List<int>>[] _grade_data_list = new Dictionary<int, List<int>>[79];

	/// <summary>
	/// 출석체크 리스트 리스트
	/// </summary>
	Dictionary<int, Dictionary<int, fcRewardData>> _attendance_list = new Dictionary<int, Dictionary<int, fcRewardData>>();

	/// <summary>
	/// 임무 정보 스테미나 최대치
	/// </summary>
	Dictionary<fcE_STAMINA_TYPE, int> _mission_info_stamina_maximum = new Dictionary<fcE_STAMINA_TYPE, int>();

	/// <summary>
	/// 임무 정보 스테미나 회복 시간
	/// </summary>
	Dictionary<fcE_STAMINA_TYPE, int> _mission_info_stamina_recovery_time = new Dictionary<fcE_STAMINA_TYPE, int>();

	/// <summary>
	/// 아이템 드럽 (id, level, grade)
	/// </summary>
	Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>[] _drop_equip_item_list = new Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>[4];

	/// <summary>
	/// 아이템 드럽 (id, level, grade)
	/// </summary>
	Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>[] _drop_avatar_item_list = new Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>[4];
	
	/// <summary>
	/// 아덴펙트 아이템 드럽 (id, artifact level, grade)
	/// </summary>
	Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>> _drop_artifact_item_list = new Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>();

	/// <summary>
	/// 아덴팩트 조합에 필용한 재료 리스트
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>> _artifact_combination_item_list = new Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>>();

	/// <summary>
	/// 아덴팩트 리스트
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>> _all_artifact_item_list = new Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>>();

	/// <summary>
	/// 아바타 조합에 필용한 재료 리스트
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>>[] _avatar_combination_item_list = new Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>>[4];

	/// <summary>
	/// 재료 아이템 드럽 (id, artifact level, grade)
	/// </summary>
	Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>> _drop_combine_material_item_list = new Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>();

	/// <summary>
	/// 스킬 드랍 리스트 (key, grade)
	/// </summary>
	Dictionary<int, List<fcDataInfoSkill>>[] _drop_skill_list = new Dictionary<int, List<fcDataInfoSkill>>[4];
	/// <summary>
	/// Like _drop_skill_list above, this has 4 slots. Both are filled with empty containers in the
	/// constructor.
	/// </summary>
	List<fcDataInfoSkill>[] _drop_all_skill_list = new List<fcDataInfoSkill>[4];
	/// <summary>
	/// This is a jagged array: the outer length of 4 is set here, and the inner arrays of 5 lists
	/// are built in the constructor.
	/// </summary>
	List<fcDataInfoSkill>[][] _skillstone_type_item_list = new List<fcDataInfoSkill>[4][];

	/// <summary>
	/// 세트 아이템 옵션 정보
	/// </summary>
	Dictionary<int, fcDataInfoItemSetOption> _set_item_option_info_list = new Dictionary<int, fcDataInfoItemSetOption>();

	/// <summary>
	/// 강화 아이템 최소값
	/// </summary>
	float[] _item_reinforce_min_value = new float[11];
	
	/// <summary>
	/// 강화 아이템 최대값
	/// </summary>
	float[] _item_reinforce_max_value = new float[11];
	
	/// <summary>
	/// 강화 아이템 최대값(진화)
	/// </summary>
	float[] _item_reinforce_max_value_tierup = new float[11];

	/// <summary>
	/// 제단 아이템 드랍 확률값 넘버릿지만...
	/// </summary>
	Dictionary<int, List<int>> _item_grade_drop_probability = new Dictionary<int, List<int>>();
	
	/// <summary>
	/// 캐릭터 기본 스킬
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, List<fcDataInfoSkill>> _character_start_skill = new Dictionary<fcE_CHARACTER_TYPE, List<fcDataInfoSkill>>();
	
	/// <summary>
	///  튜토리얼 스킬 적용 리스트
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, List<int>> _tutorial_skill_key = new Dictionary<fcE_CHARACTER_TYPE, List<int>>(); 
	
	/// <summary>
	/// 스킬 등급 증가시 필요한 골드
	/// </summary>
	Dictionary<int, int> _skill_grade_upgrade_gold_cost = new Dictionary<int, int>();
	
	/// <summary>
	/// 스킬 등급 증가시 필요한 스킬스톤
	/// </summary>
	Dictionary<int, int> _skill_grade_upgrade_skillstone_cost = new Dictionary<int, int>();

	/// <summary>
	/// 스킬 등급 증가시 필요한 재료
	/// </summary>
	Dictionary<int, int> _skill_grade_upgrade_material_cost = new Dictionary<int, int>();
	
	/// <summary>
	/// 인덱스 임무 제한 레밸
	/// </summary>
	Dictionary<int, int> _index_restriction_level_info = new Dictionary<int, int>();
	
	/// <summary>
	///  임무 제한 레밸
	/// </summary>
	public Dictionary<int, int> _mission_restriction_level = new Dictionary<int, int>();

	/// <summary>
	/// 랜덤 스텟 최소값
	/// </summary>
	int[] _stat_min_value = new int[36];
	
	/// <summary>
	/// 랜덤 스텟 최대값
	/// </summary>
	int[] _stat_max_value = new int[36];
	
	/// <summary>
	/// 랜덤 스텟 백분율 적용 여부
	/// </summary>
	bool[] _stat_bool_value = new bool[36];
	
	/// <summary>
	/// 상점 리스트
	/// </summary>
	Dictionary<int, Dictionary<int, int>> _shop_init_cost = new Dictionary<int, Dictionary<int, int>>();
	
	/// <summary>
	/// 상점 슬롯 확장 가격
	/// </summary>
	Dictionary<int, Dictionary<int, int>> _shop_slot_expand_cost = new Dictionary<int, Dictionary<int, int>>();
	
	/// <summary>
	/// 영웅 레벨업 보상 천사석 리스트 리스트
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, Dictionary<int, fcRewardData>> _hero_level_up_angelstone_reward = new Dictionary<fcE_CHARACTER_TYPE, Dictionary<int, fcRewardData>>();

	/// <summary>
	/// 임무 초기화 가격
	/// </summary>
	Dictionary<fcE_MISSION_TYPE, Dictionary<int, int>> _mission_init_cost = new Dictionary<fcE_MISSION_TYPE, Dictionary<int, int>>();

	/// <summary>
	/// 스테미나 구입 가격 정보
	/// </summary>
	Dictionary<fcE_STAMINA_TYPE, Dictionary<int, int>> _stamina_purchase_cost = new Dictionary<fcE_STAMINA_TYPE, Dictionary<int, int>>(); 
	
	/// <summary>
	/// 설정 화면 게임 팁
	/// </summary>
	Dictionary<string, string> _option_game_tip = new Dictionary<string, string>();

	/// <summary>
	/// 화폐 이미지 리스트
	/// </summary>
	Dictionary<string, string> _currency_image_list = new Dictionary<string, string>();

	/// <summary>
	/// 컨텐츠 온오프 리스트 매번 계산하기 싫어서...
	/// </summary>
	Dictionary<fcE_GAME_CONTENTS_TYPE, bool> _game_contents_onoff_list = new Dictionary<fcE_GAME_CONTENTS_TYPE, bool>();
	
	/// <summary>
	/// 램덤 고정가격 상품 구입 포인트(구입 횟수, 할인률);
	/// </summary>
	List<KeyValuePair<int, int>> _buy_carat_reward_point_list = new List<KeyValuePair<int, int>>();
	
	/// <summary>
	/// 캐릭터 생성시 지급 남자 퀵 아이템 
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, List<int>> _create_hero_man_equip_item_key_list = new Dictionary<fcE_CHARACTER_TYPE, List<int>>(); 
	
	/// <summary>
	/// 캐릭터 생성시 지급 퀵 아이템 
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, List<int>> _create_hero_woman_equip_item_key_list = new Dictionary<fcE_CHARACTER_TYPE, List<int>>();
	
	/// <summary>
	/// 전설 아이템 드랍 리스트
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, Dictionary<int, List<fcDataInfoItem>>> _legend_item_list = new Dictionary<fcE_CHARACTER_TYPE, Dictionary<int, List<fcDataInfoItem>>>(); 
	
	/// <summary>
	/// 히드로 스케일 - 성장
	/// </summary>
	Dictionary<fcE_CHARACTER_VIEW_TYPE, Dictionary<fcE_CHARACTER_TYPE, List<float>>> _hero_character_view_scale = new Dictionary<fcE_CHARACTER_VIEW_TYPE, Dictionary<fcE_CHARACTER_TYPE, List<float>>>();
	
	/// <summary>
	/// 특성
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, Dictionary<fcE_ITEM_EQUIP_TYPE, List<fcCharacterView_ReinforceEffect>[]>>[] _hero_character_view_reinforce_effect = new Dictionary<fcE_CHARACTER_TYPE, Dictionary<fcE_ITEM_EQUIP_TYPE, List<fcCharacterView_ReinforceEffect>[]>>[2];

	/// <summary>
	/// 아이템 등급별 아텐팩트 제조 비용, 등급 업 비용
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, int> _artifact_mix_and_grade_up_cost_list = new Dictionary<fcE_ITEM_GRADE, int>();
	
	/// <summary>
	/// 아텐팩트 강화 비용 
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, int> _artifact_reinforce_cost = new Dictionary<fcE_ITEM_GRADE, int>();
	
	/// <summary>
	/// 고대 아텐팩트 분해 보상 개수
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, int> _ancient_artifact_decompose_reword_count = new Dictionary<fcE_ITEM_GRADE, int>();
	
	/// <summary>
	/// 아텐팩트 강화 시 등급별 강화 경험치 적용 비율
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, Dictionary<fcE_ITEM_GRADE, KeyValuePair<int, int>>> _artifact_reinforce_apply_exp_list = new Dictionary<fcE_ITEM_GRADE, Dictionary<fcE_ITEM_GRADE, KeyValuePair<int, int>>>();
	
	/// <summary>
	/// 아텐팩트 강화 시 등급별 최대 경험치
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, Dictionary<int, int>> _artifact_max_exp_list = new Dictionary<fcE_ITEM_GRADE, Dictionary<int, int>>();
	
	/// <summary>
	/// 임무 완료 타임 랭크별 비율
	/// </summary>
	float[] _mission_clear_time_rate = new float[4];

	/// <summary>
	/// 레이드 오픈 주기
	/// </summary>
	public Dictionary<int, fcIntParams> _raid_open_info = new Dictionary<int, fcIntParams>();

	/// <summary>
	/// 가열 포인트 타입별 가격
	/// </summary>
	public Dictionary<fcE_ITEM_GAMEPOINT_TYPE, int> _gamepoint_type_list = new Dictionary<fcE_ITEM_GAMEPOINT_TYPE, int>();

	/// <summary>
	/// 퀘스트
	/// </summary>
	Dictionary<fcE_SUB_QUEST_TYPE, Dictionary<fcE_QUEST_TYPE, fcDataInfoQuest>> _quests = new Dictionary<fcE_SUB_QUEST_TYPE, Dictionary<fcE_QUEST_TYPE, fcDataInfoQuest>>();

	/// <summary>
	/// 임무에 날려야하는 데미지
	/// </summary>
	Dictionary<int, monster_stat> _mission_monster_stat_list = new Dictionary<int, monster_stat>();
	
	/// <summary>
	/// 아이템 강화 진화 가격
	/// </summary>
	Dictionary<int, reinforce_tierup_cost> _reinforce_tierup_cost_list = new Dictionary<int, reinforce_tierup_cost>();

	/// <summary>
	/// 아바타 옵션 업그레이드
	/// </summary>
	Dictionary<int, fcAvatarOptionUpgrade> _avatar_option_upgrade = new Dictionary<int, fcAvatarOptionUpgrade>();
	
	/// <summary>
	/// 아바타 지속시간 업그레이드
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, int> _avatar_upgrade_cost = new Dictionary<fcE_ITEM_GRADE, int>();

	/// <summary>
	/// 아덴팩트 변신 테이블
	/// </summary>
	Dictionary<int, fcArtifactTransInfo> _artifact_trans_list = new Dictionary<int, fcArtifactTransInfo>();

	/// <summary>
	/// 아바타 변신 가격
	/// </summary>
	Dictionary<fcE_ITEM_GRADE, int> _avatar_transfer_option_cost = new Dictionary<fcE_ITEM_GRADE, int>();

	/// <summary>
	/// 아이템 강화&진화 아이템 그레이드별 강화 횟수
	/// </summary>
	Dictionary<int, int> _max_item_reinforce_tierup = new Dictionary<int, int>();
	
	/// <summary>
	/// 데스 매치 오픈 정보
	/// </summary>
	Dictionary<int, List<fcDeathMatchOpenTime>> _deathmatch_open_time = new Dictionary<int, List<fcDeathMatchOpenTime>>();

	/// <summary>
	/// 데스 매치 입장시 시작 포인트
	/// </summary>
	public List<KeyValuePair<int, int>> _deathmatch_start_rating = new List<KeyValuePair<int, int>>();
	
	/// <summary>
	/// 데스매치 훈련장 몬스터 키값
	/// </summary>
	public List<int> _training_zone_monster_key = new List<int>();

	/// <summary>
	/// 데스매치 훈련장 킬 카운터
	/// </summary>
	public List<int> _training_zone_kill_count = new List<int>();

	/// <summary>
	/// 데스매치 킬 카운터 등록 정보
	/// </summary>
	public List<fcIntParams> _deathmatch_ranking_reward = new List<fcIntParams>();

	/// <summary>
	/// 영웅 레벨업 보상 정보
	/// </summary>
	Dictionary<int, List<string>> _hero_level_desc = new Dictionary<int, List<string>>();

	/// <summary>
	/// 전투력 산정에 필요한 덱 리스트
	/// </summary>
	List<fcE_DECK_TYPE> _battle_point_use_deck_type = new List<fcE_DECK_TYPE>();


	/// <summary>
	/// 월드 보스 보상 정보
	/// </summary>
	Dictionary<int, List<fcBossInfo>> _boss_info_list = new Dictionary<int, List<fcBossInfo>>();

	/// <summary>
	/// 월드 보스 타임 어텍 랭킹에 표시 지정된 데미지
	/// </summary>
	Dictionary<int, int> _worldboss_last_step = new Dictionary<int, int>();

	/// <summary>
	/// 보이는 아이템 가격 정보
	/// </summary>
	Dictionary<int, fcShopInfo> _shop_info = new Dictionary<int, fcShopInfo>();

	/// <summary>
	/// 강화 비용 정보
	/// </summary>
	Dictionary<int, List<fcReinforceCostInfo>> _reinforce_cost_list = new Dictionary<int, List<fcReinforceCostInfo>>();
	
	/// <summary>
	/// 옵션 변경 비용 정보
	/// </summary>
	Dictionary<int, List<fcReinforceCostInfo>> _option_change_cost_list = new Dictionary<int, List<fcReinforceCostInfo>>();

	/// <summary>
	/// 스킬 변경 비용 정보
	/// </summary>
	Dictionary<int, List<fcReinforceCostInfo>> _option_skill_change_cost_list = new Dictionary<int, List<fcReinforceCostInfo>>();

	/// <summary>
	/// 캐릭터 특성 정보
	/// </summary>
	Dictionary<fcE_CHARACTER_TYPE, fcCharacterStateInfo> _character_state_info = new Dictionary<fcE_CHARACTER_TYPE, fcCharacterStateInfo>();

	/// <summary>
	/// 날짜별 데일리 던전
	/// </summary>
	List<fcE_STAMINA_TYPE>[] _daily_dungeon = new List<fcE_STAMINA_TYPE>[7];

	/// <summary>
	/// 일일던전 키값
	/// </summary>
	Dictionary<fcE_STAMINA_TYPE, List<fcDataInfoMission>> _daily_dungeon_key = new Dictionary<fcE_STAMINA_TYPE, List<fcDataInfoMission>>();

	/// <summary>
	/// 컨텐츠 이미지 정보
	/// </summary>
	List<fcOpenContentsInfo> _open_contents = new List<fcOpenContentsInfo>();

	/// <summary>
	/// 게임 팁 정보
	/// </summary>
	List<fcGameTipInfo> _game_tip_list = new List<fcGameTipInfo>();

	/// <summary>
	/// 월드보스 스텝 보상 정보
	/// </summary>
	Dictionary<int, Dictionary<int, fcWorldbossRewardInfo>> _worldboss_reward_info = new Dictionary<int, Dictionary<int, fcWorldbossRewardInfo>>();

	/// <summary>
	/// 천사석 포인트
	/// </summary>
	Dictionary<int, fcIntParams> _angelstone_point = new Dictionary<int, fcIntParams>();

	/// <summary>
	/// 무한의 던전 보상 정보
	/// </summary>
	Dictionary<int, fcEndlessDungeonRewardInfo> _endless_dungeon_reward_info = new Dictionary<int, fcEndlessDungeonRewardInfo>();

	/// <summary>
	/// 길드 매치 - 맵
	/// </summary>
	Dictionary<int, fcGuildMatchMapInfo> _guildmatch_map_info = new Dictionary<int, fcGuildMatchMapInfo>();

	/// <summary>
	/// 길드 매치 - 보상
	/// </summary>
	Dictionary<int, fcGuildMatchReward> _guildmatch_reward_info = new Dictionary<int, fcGuildMatchReward>();

	/// <summary>
	/// 길드 매치 - 시간
	/// </summary>
	Dictionary<int, fcGuildMatchTime> _guildmatch_time_info = new Dictionary<int, fcGuildMatchTime>();

	/// <summary>
	/// 길드 매치 - 스테이지
	/// </summary>
	fcGuildMatchStage _guildmatch_stage_info = new fcGuildMatchStage();

	/// <summary>
	/// 길드 매치 - 버프
	/// </summary>
	List<fcGuildMatchBuff> _guildmatch_buff_info = new List<fcGuildMatchBuff>();

	/// <summary>
	/// 길드 매치 - 영웅 킬 보상
	/// </summary>
	Dictionary<int, List<fcGuildMatchHeroKillReward>> _guildmatch_herokill_reward_info = new Dictionary<int, List<fcGuildMatchHeroKillReward>>();

	/// <summary>
	/// 길드 매치 - 공성전으로 대체된 타워
	/// </summary>
	List<fcGuildMatchTower> _guildmatch_tower = new List<fcGuildMatchTower>();

	/// <summary>
	/// 커뮤니티 웹 URL
	/// </summary>
	List<fcCommunityWebUrl> _community_web_url = new List<fcCommunityWebUrl>();

	/// <summary>
	/// 랭킹매치 - 보상
	/// </summary>
	List<fcIntParams> _rankingmatch_ranking_reward = new List<fcIntParams>();



	/// <summary>
	/// 랭킹매치 - 계급별 매칭 확률
	/// </summary>
	Dictionary<int, fcIntParams> _rankingmatch_matching_rate = new Dictionary<int, fcIntParams>();

	/// <summary>
	/// 랭킹매치 - DUMMY 정보
	/// </summary>
	List<fcRankingMatchDummy> _rankingmatch_dummy_list = new List<fcRankingMatchDummy>();

	/// <summary>
	/// 타임 컨텐츠 정보
	/// </summary>
	Dictionary<fcE_MISSION_TYPE, fcTimeContentsInfo> _time_contents_info = new Dictionary<fcE_MISSION_TYPE, fcTimeContentsInfo>();



	/// <summary>
	/// 스킬 강화 등급별 최대치
	/// </summary>
	Dictionary<int, int> _skill_reinforce_max_level = new Dictionary<int, int>();

	/// <summary>
	/// 스킬 강화 제한 등급
	/// </summary>
	public int _skill_reinforce_limit_grade = 9999;

	/// <summary>
	/// 스킬 강화 필요수치
	/// </summary>
	List<fcSkillReinforceNeedCount> _skill_reinforce_need_count = new List<fcSkillReinforceNeedCount>();

	/// <summary>
	/// 스킬 강화 필요재료
	/// </summary>
	Dictionary<fcE_ITEM_SKILLSTONE_TYPE, fcSkillReinforceNeedMaterial> _skill_reinforce_need_material = new Dictionary<fcE_ITEM_SKILLSTONE_TYPE, fcSkillReinforceNeedMaterial>();

	/// <summary>
	/// 스킬 초월 재료
	/// </summary>
	Dictionary<fcE_ITEM_SKILLSTONE_TYPE, int> _skill_transcendence_material = new Dictionary<fcE_ITEM_SKILLSTONE_TYPE, int>();

	/// <summary>
	/// 전투지대 디버프 누적 타임
	/// </summary>
	public float _battlezone_debuff_accumulation_time = 30.0f;

	/// <summary>
	/// 임무 자동 반복 가능 여부
	/// </summary>
	Dictionary<fcE_SUB_MISSION_TYPE, bool> _mission_auto_replay = new Dictionary<fcE_SUB_MISSION_TYPE, bool>();
	/// <summary>
	/// 임무 자동 부활 가능 여부
	/// </summary>
	Dictionary<fcE_SUB_MISSION_TYPE, bool> _mission_auto_resurrection = new Dictionary<fcE_SUB_MISSION_TYPE, bool>();

	/// <summary>
	/// 임무 스킵 가능한 회수
	/// </summary>
	Dictionary<fcE_SUB_MISSION_TYPE, int> _mission_skip_count = new Dictionary<fcE_SUB_MISSION_TYPE, int>();
	
	/// <summary>
	/// 퀵메뉴 - PVP
	/// </summary>
	List<fcQuickMenuInfo> _pvp_menu_list = new List<fcQuickMenuInfo>();
	
	/// <summary>
	/// 퀵메뉴 - PVE
	/// </summary>
	List<fcQuickMenuInfo> _pve_menu_list = new List<fcQuickMenuInfo>();

	/// <summary>
	/// 첫번째 무료 구매 리스트
	/// </summary>
	List<fcDataInfoShop> _free_shopdata_list = new List<fcDataInfoShop>();

	/// <summary>
	/// 데스매치 킬 추가 포인트
	/// </summary>
	Dictionary<int, int> _death_match_kill_add_point = new Dictionary<int, int>();

	/// ====================================== property start ====================================================================================
	public Dictionary<int, Dictionary<int, fcRewardData>> p_attendance_list
	{
		// Returns the live dictionary rather than a copy, so changes made by a caller affect every
		// other reader of it.
		get { return _attendance_list; }
	}

	/// <summary>
	/// Also returns the live dictionary, and it has no setter, so the contents can be changed but
	/// the dictionary itself cannot be replaced.
	/// </summary>
	public Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>> p_all_artifact_item_list
	{
		get { return _all_artifact_item_list; }
	}

	public Dictionary<string, string> p_option_game_tip
	{
		get { return _option_game_tip; }
		// The setter swaps in the caller's dictionary, and this object keeps the same reference.
		// Assigning null here would leave later readers with a null dictionary.
		set
		{
			_option_game_tip = value;
		}
	}

	/// <summary>
	/// Each pair holds a purchase count and a discount rate, as the field's own comment describes.
	/// Changes made through this getter affect the shared list.
	/// </summary>
	public List<KeyValuePair<int, int>> p_buy_carat_reward_point_list
	{
		get { return _buy_carat_reward_point_list; }
	}

	public Dictionary<fcE_CHARACTER_TYPE, Dictionary<int, List<fcDataInfoItem>>> p_legend_item_list
	{
		get { return _legend_item_list; }
		// Replaces the whole lookup, and the incoming reference is stored as it is.
		set
		{
			_legend_item_list = value;
		}
	}
	
	/// <summary>
	/// Read-only reference to the shared quest table. Entries can still be added or removed through
	/// it.
	/// </summary>
	public Dictionary<fcE_SUB_QUEST_TYPE, Dictionary<fcE_QUEST_TYPE, fcDataInfoQuest>> p_quests
	{
		get { return _quests; }
	}

	public Dictionary<int, int> p_worldboss_last_step
	{
		get { return _worldboss_last_step; }
		// Replaces the shared dictionary; the passed reference is stored without copying.
		set
		{
			_worldboss_last_step = value;
		}
	}

	public Dictionary<int, Dictionary<int, fcWorldbossRewardInfo>> p_worldboss_reward_info
	{
		get { return _worldboss_reward_info; }
		// Same reference-replacement rule as the other setters: the caller's object becomes the
		// shared table.
		set
		{
			_worldboss_reward_info = value;
		}
	}

	public Dictionary<int, fcEndlessDungeonRewardInfo> p_endless_dungeon_reward_info
	{
		get { return _endless_dungeon_reward_info; }
		// The caller's dictionary is kept as it is, so later changes the caller makes to it show
		// up here too.
		set
		{
			_endless_dungeon_reward_info = value;
		}
	}

	public Dictionary<int, fcGuildMatchMapInfo> p_guildmatch_map_info
	{
		get { return _guildmatch_map_info; }
		// Stores the given reference directly; null is not rejected.
		set
		{
			_guildmatch_map_info = value;
		}
	}

	public fcGuildMatchStage p_guildmatch_stage_info
	{
		get { return _guildmatch_stage_info; }
		// The stage info starts as a new instance, so it is never null unless null is assigned
		// through this setter.
		set
		{
			_guildmatch_stage_info = value;
		}
	}

	public List<fcGuildMatchBuff> p_guildmatch_buff_info
	{
		get { return _guildmatch_buff_info; }
		// Stores the given list by reference.
		set
		{
			_guildmatch_buff_info = value;
		}
	}

	public Dictionary<int, List<fcGuildMatchHeroKillReward>> p_guildmatch_herokill_reward_info
	{
		get { return _guildmatch_herokill_reward_info; }
		// Stores the given dictionary by reference.
		set
		{
			_guildmatch_herokill_reward_info = value;
		}
	}

	public List<fcGuildMatchTower> p_guildmatch_tower
	{
		get { return _guildmatch_tower; }
		// Stores the given list by reference.
		set
		{
			_guildmatch_tower = value;
		}
	}

	public List<fcCommunityWebUrl> p_community_web_url
	{
		get { return _community_web_url; }
		// Stores the given list by reference.
		set
		{
			_community_web_url = value;
		}
	}

	public List<fcQuickMenuInfo> p_pvp_menu_list
	{
		// Getter only: the list object is fixed, but callers can change its contents.
		get { return _pvp_menu_list; }
	}

	public List<fcQuickMenuInfo> p_pve_menu_list
	{
		// Getter only: the list object is fixed, but callers can change its contents.
		get { return _pve_menu_list; }
	}

	public List<fcDataInfoShop> p_free_shopdata
	{
		get { return _free_shopdata_list; }
		// The caller's list replaces the stored one, and null is accepted.
		set
		{
			_free_shopdata_list = value;
		}
	}

	/// <summary>
	/// Sets up every array slot so that lookups after loading meet empty containers, not nulls. The
	/// contents-point slots are the one exception: they are set to null on purpose so the duplicate
	/// check works.
	/// </summary>
	public fcOtherData()
	{
		for( int i = 0; i < _item_reinforce_max_value.Length; ++i )
		{
			_item_reinforce_max_value[ i ] = 0;
			_item_reinforce_max_value[ i ] = 0;
		}

		// Every one of the 79 grade buckets gets an empty dictionary here. Readers can then index
		// any slot from 0 to 78 without a null check. Slots outside that range still throw.
		for( int i = 0; i < _grade_data_list.Length; ++i )
		{
			_grade_data_list[ i ] = new Dictionary<int, List<int>>();
		}

		// One loop fills five different arrays, so it depends on _drop_equip_item_list,
		// _drop_avatar_item_list, _drop_skill_list, _drop_all_skill_list,
		// _avatar_combination_item_list and _skillstone_type_item_list all being declared with
		// length 4. If one of them is made shorter, this loop throws. If one is made longer, its
		// extra entries stay null.
		for( int i = 0; i < _drop_equip_item_list.Length; ++i )
		{
			_drop_equip_item_list[ i ] = new Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>();
			_drop_avatar_item_list[ i ] = new Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>();
			_drop_skill_list[ i ] = new Dictionary<int, List<fcDataInfoSkill>>();
			_drop_all_skill_list[ i ] = new List<fcDataInfoSkill>();
			_avatar_combination_item_list[ i ] = new Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>>();

			// Each of the 4 outer entries gets its own array of 5 lists, and every list is created
			// here. Lookups such as [i][ii] then never meet a null list, as long as i stays below
			// 4 and ii below 5.
			_skillstone_type_item_list[i] = new List<fcDataInfoSkill>[5];
			for (int ii=0; ii<_skillstone_type_item_list[i].Length; ++ii)
			{
				_skillstone_type_item_list[i][ii] = new List<fcDataInfoSkill>();
			}
		}

		// This loop runs to the length of _stat_min_value, so it relies on _stat_max_value and
		// _stat_bool_value having the same length of 36. If either of them is shorter, this loop
		// throws.
		for( int i = 0; i < _stat_min_value.Length; ++i )
		{
			_stat_min_value[ i ] = 0;
			_stat_max_value[ i ] = 0;
			_stat_bool_value[ i ] = false;
		}

		// Every slot must start as null. SetContentsPointData treats any non-null slot as a
		// duplicate and refuses to overwrite it.
		for (int i = 0; i < _contents_point_data.Length; ++i)
		{
			_contents_point_data[i] = null;
		}

		// One list is created per entry of the 7-slot daily dungeon array, so every index from 0
		// to 6 holds a list even before any data is loaded. A day with no data then gives an empty
		// list rather than null.
		for (int i = 0; i < _daily_dungeon.Length; ++i)
		{
			_daily_dungeon[i] = new List<fcE_STAMINA_TYPE>();
		}
	}

	/// <summary>
	/// Returns null for a type that has not been set yet, so callers must handle null. It uses the
	/// same enum-to-index cast as the setter, so it has the same 0 to 4 range.
	/// </summary>
	public fcDataInfoItem	GetContentsPointData( fcE_CONTENTS_POINT_TYPE type )		{	return _contents_point_data[(int)type];				}
	/// <summary>
	/// Each contents-point type can be stored only once. A second call for a type whose slot is
	/// already filled logs the error through the new item and returns false, leaving the first item
	/// in place. The slot is found by casting the enum to an index into the 5-entry array, so a
	/// type whose value is 5 or more, or negative, throws IndexOutOfRangeException instead of
	/// returning false.
	/// </summary>
	public bool				SetContentsPointData( fcE_CONTENTS_POINT_TYPE type, fcDataInfoItem data_item )
	{
		// This null check is what makes the duplicate rule work, and it only holds because the
		// constructor starts every slot as null. Passing null as data_item never fills a slot, so
		// a later call for that type still goes through. If the first item is null and the slot is
		// already taken, the PrintError call itself would throw.
		if (_contents_point_data[(int)type] != null)
		{
			data_item.PrintError("duplicate item : " + type.ToString(), true);
			return false;
		}

		_contents_point_data[(int)type] = data_item;
		return true;
	}
	/// ====================================== property end ======================================================================================
}
