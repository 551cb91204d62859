using UnityEngine;
using System;
using System.Xml.Serialization;

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public partial class fcOtherData
{
	/// <summary>
	/// Tuning values read from shared game data; every field starts at zero, null or empty until
	/// filled, so a value read before loading is zero rather than a real cap.
	/// </summary>
	public int	_max_hero_level						= 0;						// 영입으로 추가할 수 있는 히어로의 최대 레벨
	/// <summary>
	/// A zero cap here means no player level passes a "below max" check, so load order matters for
	/// any code that compares against it.
	/// </summary>
	public int	_max_player_level					= 0;						// 플레이어 레벨의 최대값

	public int	_skill_initialization_cash			= 0;						// 스킬 초기화 비용

	public int	_max_item_reinforce					= 0;						// 무기/방어구 강화 최대 가능 횟수
	public int	_max_artifact_reinforce				= 0;						// 성물 강화 최대 가능 횟수
	public int	_max_avatar_reinforce_option		= 0;						// 아바타 강화 옵션 최대 개수

	/// <summary>
	/// Start and cap of the reinforce upgrade rate are kept as a pair; the start value is expected
	/// not to exceed the cap.
	/// </summary>
	public int	_apply_reinforce_upgrade_start_rate = 0;
	public int	_apply_reinforce_upgrade_Inc_Max_rate = 0;
	public int	_max_item_reoption					= 0;						// 무기/방어구 재옵션 최대 가능 횟수
	public int	_max_skillstone_reinforce			= 0;						// 스킬석 강화 최대 가능 횟수
	public int	_skillstone_unplugging_max_point	= 0;						// 스킬석 분리 최대값

	public int	_goldcost_for_create_guild			= 0;						// 길드 생성 비용
	public int	_resurrection_cost					= 0;						// 부활 비용
	public int	_resurrection_cost_in_battlezone	= 0;						// 2014-08-21 전장 부활비용

	/// <summary>
	/// Distances are in metres. The search distance bounds the alert distance, which only applies
	/// once a target is already inside sight range.
	/// </summary>
	public float/*m*/ _search_monster_distance		= 0.0f/*m*/;				// 몬스터 시야 거리
	public float/*m*/ _alert_enemy_distance			= 0.0f/*m*/;				// 몬스터 경계 거리(시야 거리안에 도착하면, 적을 경계함)
	public float/*m*/ _hero_trace_target_distance	= 0.0f/*m*/;				// 몬스터가 히어로를 현재 타겟으로 변환하기 위한 거리

	/// <summary>
	/// Same idea as the monster trace distance, but for a hero switching to another hero as its
	/// target.
	/// </summary>
	public float/*m*/ _hero_trace_target_hero_distance = 0.0f/*m*/;				// 히어조가 히어로를 현재 타겟으로 변환하기 위한 거리

	public float/*m*/ _monster_trace_target_distance = 0.0f/*m*/;      		// 몬스터가 룬/유물 현재 타겟으로 변환하기 위한 거리

	/// <summary>
	/// A separate battle zone value lets monsters chase enemy camps at a range that differs from
	/// the normal trace distance.
	/// </summary>
	public float/*m*/ _monster_trace_target_distance_in_battlezone = 0.0f/*m*/; //  몬스터가 적군 진영을 추격하기 위한 거리

	public float/*m*/ _add_event_distance			= 0.0f/*m*/;

	/// <summary>
	/// Each abnormal key is paired with the fcDataInfoAbnormal field of the same name below; the
	/// key is the lookup value and the object stays null until it is resolved.
	/// </summary>
	public int	_invincible_abnormal_key			= 0;						// 무적 어빌리티 키값
	public int	_immunity_abnormal_key				= 0;						// 면역 어빌리티 키값
	public int	_add_guildmatch_abnormal_key		= 0;						// 챔피언쉽 어빌리티 키값

	/// <summary>
	/// Null until resolved from _invincible_abnormal_key; callers must handle null if they read it
	/// before then.
	/// </summary>
	public fcDataInfoAbnormal	_invincible_data_abnormal		= null;			// 무적 상태에 대한 이상상태 정보
	public fcDataInfoAbnormal	_immunity_data_abnormal			= null;			// 면역 상태에 대한 이상상태 정보
	public fcDataInfoAbnormal	_add_guildmatch_data_abnormal	= null;			// 챔피언쉽 상태에 대한 이상상태 정보

	public int	_raid_invite_time					= 0;						// 공격대 초대 제한시간

	public int	_damage_ai_rate						= 0;						// AI 데미지 계산 값

	public int	_friend_gamble_point				= 0;						// 가차를 통한 친구 포인트
	public int	_friend_help_point					= 0;						// 도움을 이용한 친구 포인트
	public int	_friend_maximum						= 0;						// 우정관계 최대 유지수
	public int	_friend_request_maximum				= 0;						// 보낼 수 있는 동의요청 최대 건수
	public int	_friend_receive_maximum				= 0;						// 받을 수 있는 동의요청 최대 건수
	public int	_friend_recommend_maximum			= 0;						// 추천할 수 있는 친구 최대 건수
	/// <summary>
	/// In seconds. With 3600, a helper request becomes available again one hour after it is sent.
	/// </summary>
	public int	_friend_help_remain_time			= 0;						// 다른 유저에게 핼퍼 요청을 보낸 다음 리셋 될 때까지의 대기 시간, 단위는 초

	public int	_friend_delete_count				= 0;						// 친구삭제 수
	/// <summary>
	/// Ratio per second. With 1% and a 1000 HP monster, it regains 10 HP each second while
	/// returning home.
	/// </summary>
	public float/*%*/ _monster_recovery_hp_per_second = 0.0f/*%*/;				// 몬스터가 초당 회복하는 체력 비율(HP)
	public float/*m/s*/ _monster_return_move_speed	= 0.0f/*m/s*/;				// 몬스터(보스 몬스터 포함) 서식지로 돌아가는 이동 속도(몬스터가 타겟을 잃으면 돌아가는 중에 체력을 회복함)
	public float/*m/s*//*2014-09-04 몬스터 도망 모션*/ _monster_fear_move_speed = 0.0f/*m/s*/;		// 몬스터(보스 몬스터 포함) 도망갈 때 이동 속도
// 2014-09-11 레이드 보스 전리품을 습득할 수 있는 거리
#region 2014-09-11 레이드 보스 전리품을 습득할 수 있는 거리
	public int _raid_reward_item_distance			= 0;
#endregion

// 2014-09-12 스타트 포션
#region 2014-09-12 스타트 포션
	public int _start_potion_drop_rate				= 0;						// 스타트 포션 최초 드랍 확률
	/// <summary>
	/// The HP ratio restored when a start potion is picked up, kept apart from its drop chance
	/// above.
	/// </summary>
	public int _start_potion_recovery_rate			= 0;						// 스타트 포션 획득 하더라도 회복되는 체력 비율
#endregion

// 2014-10-29 속성 저항력 값
#region 2014-10-29 속성 저항력 값
	public int _attribute_resistance_value			= 0;						// 속성 저항력 값
#endregion

// 2014-10-29 수마 맵키는 따로 관리한다.
#region 2014-10-29 수마 맵키는 따로 관리한다.
	public int _tutorial_map_key					= 0;						// 튜토리얼 맵키
#endregion

// 2014-11-11 컨텐츠 갱신주기
#region 2014-11-11 컨텐츠 갱신주기
	public int _contents_reflesh_time				= 0;						// 컨텐츠 갱신주기. 단위 : 초
#endregion

// 전장 세금
#region 전장 세금
	public int _battlezone_take_gold_rate			= 0;						// 전장 양팀 골드 차이 세금
#endregion

// 전장 귀환 시간
#region 전장 귀환 시간
	public float _battlezone_return_time			= 0;						// 전장 귀환 시간. 단위 : 초
#endregion

// 2014-12-02 전장 보상 받기 시간
#region	2014-12-02 전장 보상 받기 시간
	public float _battlezone_get_reward_time		= 0;						// 전장 보상 획득 시간. 단위 : 초
	/// <summary>
	/// Each zone type has its own reward pickup time in seconds, so changing one does not change
	/// the others.
	/// </summary>
	public float _nonepvpzone_get_reward_time		= 0;						// 공성전 보상 획득 시간. 단위 : 초
	public float _guild_battlezone_get_reward_time	= 0;						// 길드전 보상 획득 시간. 단위 : 초
#endregion

// 인벤토리 슬롯
#region 인벤토리 슬롯
	public int _default_inven_slot					= 0;						// 기본 인벤토리 슬롯
	/// <summary>
	/// The default slot count should not exceed the maximum, or expansion has no room. The expand
	/// cost is charged per expansion.
	/// </summary>
	public int _max_inven_slot						= 0;						// 인벤토리 최대 슬롯
	public int _inven_slot_expand_cost				= 0;						// 슬롯 확장시 카리트
#endregion

// 창고 슬롯
#region 창고 슬롯
	public int _default_warehouse_slot				= 0;						// 기본 창고 슬롯
	/// <summary>
	/// Same rule as the inventory: default at or below max, cost charged per expansion.
	/// </summary>
	public int _max_warehouse_slot					= 0;						// 창고 최대 슬롯
	public int _warehouse_slot_expand_cost			= 0;						// 슬롯 확장시 카리트
#endregion

// 히어로 슬롯
#region 히어로 슬롯
	public int _default_hero_slot					= 0;						// 기본 히어로 슬롯
	/// <summary>
	/// Same rule as the inventory and warehouse: default at or below max, cost charged per
	/// expansion.
	/// </summary>
	public int _max_hero_slot						= 0;						// 히어로 최대 슬롯
	public int _hero_slot_expand_cost				= 0;						// 슬롯 확장시 카리트
#endregion

// 2014-10-10 히어로가 배치되어져야 하는 최대 스테이지
#region 2014-10-10 히어로가 배치되어져야 하는 최대 스테이지
	public int _max_level_hero_stage				= 0;
#endregion

// 스테이지 갯수
#region 스테이지 갯수
	public int	_max_stage_count					= 0;						// 2014-10-10 스테이지 갯수
#endregion

// 2014-10-10 랭크 표시 지표
#region 2014-10-10 랭크 표시 지표
	public int _mission_clear_grade_a				= 0;						// 2015-03-26 임무 A랭크 적용 시간
	/// <summary>
	/// Clear time thresholds for ranks. S is expected to need a shorter time than A, so the two are
	/// ordered together.
	/// </summary>
	public int _mission_clear_grade_s				= 0;						// 2015-03-26 임무 S랭크 적용 시간
#endregion

// S랭크 종족던전 지표
#region S랭크 종족던전 지표
	public int _secter_clear_time					= 0;						// S랭크 종족던전 삭제시간
#endregion

// 2014-10-06 보물 상자 돌리기 관리 인덱스
#region 2014-10-06 보물 상자 돌리기 관리 인덱스
	public int _start_item_box_key					= 0;
#endregion

// 2014-10-14 역강 적용 계산
#region 2014-10-14 역강 적용 계산
	public int _dec_run_rate_value					= 0;
	/// <summary>
	/// Lower bound for the reverse-reinforce value above; the working value is not meant to fall
	/// below it.
	/// </summary>
	public int _min_dec_run_rate_value				= 0;
#endregion

// 2014-10-15 기본속성치(??) value
#region 2014-10-15 기본속성치(??) value
	public float _convert_stat_value_per_level		= 0.0f/*%*/;				// 일반 레벨 당
	/// <summary>
	/// Used in 1+((level-1)/9)*value. With value 0.5 at level 10 this gives 1+1*0.5 = 1.5, and at
	/// level 1 it is always 1.
	/// </summary>
	public float _convert_stat_formula_value		= 0.0f/*%*/;				// 축복/폭군 등등은 아래 공식 따른다.
// (1+(((레벨-1)/9)*축복값))
#endregion

// 2014-10-17 플레이 횟수 초기화 시점
#region 2014-10-17 플레이 횟수 초기화 시점
	public int _play_count_init_value				= 0;
#endregion

// 메인퀘스트 시작 튜토리얼 키
#region 메인퀘스트 시작 튜토리얼 키
	public int	_end_tutorial_key_of_mainquest_start= 0;
#endregion

// 140930 몬스터 경계치 AI
#region 몬스터 경계치 AI
	public float/*m*/ _ai_patrol_distance			= 0.0f/*m*/;
#endregion

// 150304 몬스터 도망치 AI
#region 몬스터 도망치 AI
	public float/*m*/ _fear_patrol_distance			= 0.0f/*m*/;
#endregion
	
// 150416 재강화 시 골드 소비량 1%
#region 재강화 시 골드 소비량 1%
	public float/*%*/ _re_reinforce_gold_cost		= 0.0f/*%*/;
#endregion

// 150324 상점 판매가격 배율
#region 상점 판매가격 배율
	public float/*%*/ _sales_price_rate				= 0.0f/*%*/;
#endregion

// 2014-11-02 변환 비용의 영향
#region 2014-11-02 변환 비용의 영향
	public float/*x*/ _gold_to_carat_rate			= 0.0f/*x*/;
	/// <summary>
	/// Multipliers, not percentages. With 0.01, 1000 gold converts to 10 carat.
	/// </summary>
	public float/*x*/ _gold_to_worldboss_point_rate	= 0.0f/*x*/;
#endregion

// 2014-10-27 배틀 스킵 횟수
#region 2014-10-27 배틀 스킵 횟수
	public int _max_battle_skip_count				= 0;						// 일일 전투가능횟수
#endregion

// 2014-10-30 무작위 뽑기
#region 2014-10-30 무작위 뽑기
	public int _normal_random_shop_key				= 0;						// 무작위 상점 인덱스
	/// <summary>
	/// Null until resolved from _normal_random_shop_key; the world boss shop pair below works the
	/// same way.
	/// </summary>
	public fcDataRandomShop _normal_random_shop		= null;						// 무작위 상점
	public int _world_boss_random_shop_key			= 0;						// 세계보스 상점 인덱스
	public fcDataRandomShop _world_boss_random_shop	= null;						// 세계보스 상점
#endregion

// 2014-11-04 일일 카랏 연금 횟수
#region 2014-11-04 일일 카랏 연금 횟수
	public int _daily_carat_pension_count			= 0;						// 일일 카랏 연금 횟수
#endregion

// 임무 보상 골드 연동 수치
#region 임무 보상 골드 연동 수치
	public float _gold_bonus_b_grade				= 0f;						// b등급 보너스
	/// <summary>
	/// Bonus grades go from b to a to s; the values are usually expected to increase in that order.
	/// </summary>
	public float _gold_bonus_a_grade				= 0f;						// a등급 보너스
	public float _gold_bonus_s_grade				= 0f;						// s등급 보너스
#endregion

// 2014-11-17 천사석 갯수 초기값
#region 2014-11-17 천사석 갯수 초기값
	public int _shop_angelstone_count_key			= 0;
#endregion

// VIP 1회 무료 가차 합성비용
#region VIP 1회 무료 가차 합성비용
	public int _shop_vip_free_gamble_key			= 0;						// VIP 1회 무료 가챠 추가 비용 표 인덱스 키값
#endregion

// 2014-11-27 보물찾기 삭제 시간
#region 2014-11-27 보물찾기 삭제 시간
	public int _treasure_clear_time					= 0;						// 보물찾기 삭제 시간
#endregion

// 2015-01-08 분해 보상 연금 비율
#region 분해 보상 연금 비율
	public float _decompose_reward_reinforce		= 0f;						// 분해 보상 연금 비율	
#endregion

// 시작 골드, 카랏
#region 시작 골드, 카랏
	public int _player_start_gold					= 0;
	/// <summary>
	/// Starting currency granted to a new player, paired with the starting gold above.
	/// </summary>
	public int _player_start_carat					= 0;
#endregion

// 데미지 계산 값
#region 데미지 계산
	public int	_compute_damage_value				= 0;
#endregion

// 2015-03-03 일일 던전 클리어 삭제 시간
#region 일일 던전 클리어 삭제 시간
	public int _daily_dungeon_clear_time			= 0;
#endregion

// 공격대 클리어 삭제 시간
#region 공격대 클리어 삭제 시간
	public int _raid_clear_time			= 0;
#endregion

// 140418 레벨별 해금
#region 레벨별 해금
	public int _restriction_level_reinforce_and_dismantle	= 0;
	/// <summary>
	/// Minimum player level needed for each feature. Zero leaves the feature unlocked from the
	/// start.
	/// </summary>
	public int _restriction_level_making					= 0;
	public int _restriction_level_change_option				= 0;
	public int _restriction_level_guild_create				= 0;
	public int _restriction_level_alchemy					= 0;
#endregion

// 튜토리얼 인벤토리 장착 완료후 가차 유도 카운트
#region 튜토리얼 인벤토리 장착 완료후 가차 유도 카운트
	public int _tutorial_gamble_angelstone_count = 0;
#endregion

// PVP(PLAYER VS PLAYER) 데미지 계산 배율
#region PVP(PLAYER VS PLAYER) 데미지 계산 배율
	public float _player_to_player_damage_rate		= 0f;
#endregion

// 물약 사용 쿨타임
#region 물약 사용 쿨타임
	public float _use_potion_cooltime				= 0f/*sec*/;
#endregion

// 물약 AI 쿨타임
#region 물약 AI 쿨타임
	public float _use_potion_ai				= 0f/*sec*/;
#endregion

// 스킵 작동 구간 UI 예외처리
#region 스킵 작동 구간 UI 예외처리
	public int _last_normal_stage_index = 0;
	/// <summary>
	/// Marks the last normal stage and mission; skip UI handling changes past these indexes.
	/// </summary>
	public int _last_normal_mission_index = 0;
#endregion
	// 임무 스킵 횟수 차감 없음
	public int _mission_skip_cost_default = 0;
	// 임무 스킵 최대 구매 횟수
	public int _max_mission_skip_count = 0;
	// 임무 스킵 최대 골드
	public int _skip_max_gold_cost = 0;

// 무작위 뽑기 카드 상점 스킵 구입 비용
#region 무작위 뽑기 카드 상점 스킵 구입 비용
	public int _skip_card_cost_in_random_shop = 0;
#endregion

// 분해 보상 보너스
#region 분해 보상 보너스
	public float _decompose_reward_bonus = 0f;
#endregion

// 포션 자동 사용
#region 포션 자동 사용
	public float _auto_use_potion_hp_rate = 0f;
#endregion

// 포션 자동 초기화
#region 포션 자동 초기화
	public float _auto_return_battlezone_hp_rate = 0f;
#endregion

// 수호신 자동귀환 범위
#region 수호신 자동귀환 범위
	public float _return_to_summoner_distance = 0f;
#endregion

// 종족별 채팅 채널 개수 증설
#region 종족별 채팅 채널 개수 증설
	public int	_max_chat_channel_count = 1;
#endregion


// 히어로 스킬배움 시작 레벨
#region 히어로 스킬배움 시작 레벨
	public int _use_auto_skill_level		= 0;
#endregion

// 스테미나 최대 가능 갯수
#region 스테미나 최대 가능 갯수
	public int _max_stamina_count			= 0;
#endregion

// 강화 시스템 변경
#region 강화 시스템 변경
	public int _reinforce_check_value		= 0;
	/// <summary>
	/// The start and end current rates bound the reinforce rate range, and the random value is
	/// added on top.
	/// </summary>
	public int _reinforce_start_current_rate= 0;
	public int _reinforce_end_current_rate	= 0;
	public int _reinforce_start_max_rate	= 0;
	public int _reinforce_plus_random_value	= 0;
#endregion

// 기사단장 임무 디버프 (나쁜 사람들이 기사단장 임무 완수하는것 막기)
#region 기사단장 임무 디버프
	public float _dec_damage_rate_knight_party_mission		= 0f;
#endregion

// 전장 부활 시간
#region 전장 부활 시간
	public float _battlezone_resurrection_time				= 0f;
#endregion

// 파티원 중 남아있을 시 포션 무조건 드랍
#region 파티원 중 남아있을 시 포션 무조건 드랍
	public float _party_potion_drop_rate					= 0f;
#endregion

// 140221 다음 목표 
#region 다음 목표
	public float _next_target_distance						= 0f;
#endregion

// 계정관리 변경
#region 계정관리 변경
	public int _nick_name_change_cost						= 0;
	/// <summary>
	/// Account change costs; nickname and sex changes are priced separately.
	/// </summary>
	public int _sex_change_cost								= 0;
#endregion

// 2014-12-16 길드
#region 2014-12-16 길드
	public int _guild_request_time							= 0;
	/// <summary>
	/// Guild level cap, with the name change cost beside it; the request time is the wait between
	/// guild requests.
	/// </summary>
	public int _guild_max_level								= 0;
	public int _guild_name_change_cost						= 0;
#endregion

// 2015-01-07 연습장
#region 2015-01-07 연습장
	public int _max_trainingzone_player_count				= 0;				// 최대 유저 수
	/// <summary>
	/// Caps the training zone population, counting players and monsters separately.
	/// </summary>
	public int _max_trainingzone_monster_count				= 0;				// 최대 몬스터 수
#endregion

// 맵 렉 최적화
#region 맵 렉 최적화
	public float _rate_very_high							= 0f;				// 보통 이상의 품질 옵션 최적화 수치
	/// <summary>
	/// Quality scale factors, from the highest option down to the lowest; they are usually kept in
	/// descending order.
	/// </summary>
	public float _rate_high									= 0f;				// 높음 품질 옵션 최적화 수치
	public float _rate_normal								= 0f;				// 낮음 품질 옵션 최적화 수치
	public float _rate_low									= 0f;				// 아주 낮음 품질 옵션 최적화 수치
#endregion

// 2015-01-26 데일리 퀘스트 완료 후 보상
#region 데일리 퀘스트 완료 후 보상
	public int _complete_daily_quest_get_mileage			= 0;
#endregion

// 2015-01-26 위클리 퀘스트 완료 후 보상
#region 위클리 퀘스트 완료 후 보상
	public int _complete_weekly_quest_get_mileage			= 0;
#endregion

// 2015-01-26 먼슬리 퀘스트 완료 후 보상
#region 먼슬리 퀘스트 완료 후 보상
	public int _complete_monthly_quest_get_mileage			= 0;
#endregion

// ***********************************************************
// 길드 챔피언쉽
// ***********************************************************
#region 길드 챔피언쉽

	public int _guildmatch_red_monster_key					= 0;				// 챔피언쉽 레드 포인트 몬스터 키
	/// <summary>
	/// Each point type maps to its own monster key, so red, blue and normal points can be told
	/// apart.
	/// </summary>
	public int _guildmatch_blue_monster_key					= 0;				// 챔피언쉽 블루 포인트 몬스터 키
	public int _guildmatch_normal_monster_key				= 0;				// 챔피언쉽 일반 몬스터 포인트 몬스터 키

	/// <summary>
	/// Units differ within this group: hours, points, minutes and seconds as marked. Convert before
	/// comparing values.
	/// </summary>
	public int _guildmatch_get_point_time					= 0;				// 포인트 획득 시간 (단위 : 시간 (ex:1))
	public int _guildmatch_get_point_monster				= 0;				// 몬스터 처치 포인트 획득량 (단위 : 포인트)
	public int _guildmatch_get_point_player					= 0;				// 플레이어 처치 포인트 획득량 (단위 : 포인트)
	public int _guildmatch_play_time						= 0;				// 챔피언쉽 최대 진행 시간 (단위 : 분)
	public int _guildmatch_wait_time						= 0;				// 챔피언쉽 최대 대기 시간 (단위 : 분)
	public int _guildmatch_rest_time						= 0;				// 챔피언쉽 최대 휴식 시간 (단위 : 분)
	public int _guildmatch_battlezone_end_time				= 0;				// 챔피언쉽 종료 후 길드원 삭제 시간 (단위 : 초)
	public float _guildmatch_resurrection_time				= 0f;				// 챔피언쉽 부활 시간
	/// <summary>
	/// Counted in hours, not seconds, unlike the other reward times.
	/// </summary>
	public int _guildmatch_get_reward_time					= 0;				// 챔피언쉽 보상 획득 스팟의 리젠 카운트 (단위 : 시간 (ex:2))
#endregion

// ***********************************************************
// 길드 코인
// ***********************************************************
#region 길드 코인
	public int _guild_coin_item_key							= 0;				// 길드 코인 아이템 인덱스
#endregion

// 우호도
#region 우호도
	public int _max_friend_point							= 0;
#endregion

// 2015-05-08 길드 마스터 임명 후 시간
#region 2015-05-08 길드 마스터 임명 후 시간
	public int _guild_master_change_time					= 0;
#endregion

// 이상상태 시간 감소율
#region 이상상태 시간 감소율
	public float _dec_abnormal_time_rate					= 0.0f;
	/// <summary>
	/// Cap for the reduction rate above, so abnormal states never shrink past this ratio.
	/// </summary>
	public float _max_dec_abnormal_time_rate				= 0.0f;
#endregion

// 2015-05-19 점수판 변경
#region 2015-05-19 점수판 변경
	public string _score_googlegameplay						= "";
	/// <summary>
	/// Leaderboard ids for each platform; they are empty strings until loaded.
	/// </summary>
	public string _score_gamecenter							= "";
#endregion

// 2015-05-22 국가변경관련
#region 국가변경관련
	public int _change_country_cost							= 0;
#endregion

// 2015-04-02 출석부 출석하고 다시 출석 가능한 날짜 인덱스
#region 출석 가능한 날짜 인덱스
	public int _attendance_return_day						= 0;
	/// <summary>
	/// Separate attendance tables for new, returning and normal users. The return day decides when
	/// a user counts as returning.
	/// </summary>
	public int _attendance_new_user_key							= 0;
	public int _attendance_return_user_key						= 0;
	public int _attendance_normal_user_key						= 0;
	public int _attendance_new_user_reward_key					= 0;
#endregion

	
// 2015-07-10 타락 막기
#region 2015-07-10 타락 막기
	public int _helper_request_time							= 0;
	/// <summary>
	/// Helper limits grouped together: time between requests, stamina given and battle point limit.
	/// </summary>
	public int _helper_stamina_value						= 0;
	public int _helper_battle_point							= 0;
#endregion

// 2015-07-10 성물 분해
#region 2015-07-10 성물 분해
	public int _artifact_decompose_reward_count				= 0;
	public int _artifact_decompose_reward_key				= 0;
	/// <summary>
	/// Null until resolved from its key; the count above sets how many are given.
	/// </summary>
	public fcDataInfoItem _artifact_decompose_reward		= null;

	public int _artifact_ancient_decompose_reward_key		= 0;
	/// <summary>
	/// Ancient artifacts use a separate reward, resolved from their own key.
	/// </summary>
	public fcDataInfoItem _artifact_ancient_decompose_reward= null;
#endregion

// 2015-09-25 성물 초월
#region 2015-09-25 성물 초월
	public int	_artifact_point_transcend					= 0;
#endregion

// 2016-03-16 천사석 추가 강화 시스템
#region 2016-03-16 천사석 추가 강화 시스템
	public int	_angelstone_point_add_reinforce_value		= 0;
#endregion

// 2016-04-14 아바다 강화 옵션 변경
#region 2016-04-14 아바다 강화 옵션 변경
	public int	_avatar_reinforce_option_exp				= 0;
#endregion

// 2016-06-09 이벤트 드랍
#region 2016-06-09 이벤트 드랍
	public int	_event_drop_group_key						= 0;
	/// <summary>
	/// Null until resolved from _event_drop_group_key.
	/// </summary>
	public fcDataRandomGroup _event_drop_group_data			= null;
#endregion

// 2017-03-15 길드 인덱스 변겅
#region 길드 인덱스 변겅
	public DateTime _dt_raid_start_date;
#endregion
	// 2018.02.02 카랏 팩상품 정책안 반영 
	#region 카랏 팩상품
	public int _package_pension_shop_key = 0;
	#endregion 
	// 2018.04.06 카 안성점 / 카랏 상점 중복 구매 제한 해제
	#region 상점 중복 구매 제한 해제
	public int _ranking_persent_value = 0;
	// 카랏 상점 구매 제한 해제
	public int _purchase_item_max_warehouse_count = 0;
	#endregion
	// 2018.06.25 PVP 추가
	#region pvp

	// 2018.07.09 pvp 정책 기획서 수정 반영 6차
	public int _deathmatch_rank_win_point = 0;
	/// <summary>
	/// Rank win and lose points are paired; the normal max caps normal mode points.
	/// </summary>
	public int _deathmatch_rank_lose_point = 0;
	public int _deathmatch_normal_max_point = 0;
	// plataeu 는 alpha 적용
	public int _deathmatch_apply_point = 0;
	/// <summary>
	/// ELO gap allowed in matching; the refresh time sets how often candidates are searched again.
	/// </summary>
	public int _deathmatch_ELO_gap = 0;
	public int _deathmatch_matching_refresh_time = 0;
	public float _deathmatch_resurrection_time = 0f;
	public int _deathmatch_play_time = 0;
	public int _deathmatch_kill_count = 0;
	/// <summary>
	/// Number of placement games played before a ranked result applies.
	/// </summary>
	public int _deathmacth_placement_game_count = 0;
	public int _deathmatch_lose_apply_point = 0;
	public int _deathmatch_reward_win = 0;
	public int _deathmatch_reward_lose = 0;
	/// <summary>
	/// Kept inside the pvp region but not used only by pvp.
	/// </summary>
	public int _max_skill_grade = 0;

	#region endlessdungeon
	#region
	/// <summary>
	/// Endless dungeon play time and recommendation carat reward.
	/// </summary>
	public int _endlessdungeon_play_time = 0;
	public int _recommand_reward_carat = 0;
	#endregion
	#endregion 

	#region
	/// <summary>
	/// Player level from which player skills start adding hero experience.
	/// </summary>
	public int _player_skill_add_hero_exp_min_level = 0;
	#endregion
	#endregion

	// 2018.09.15 닉네임 해금
	#region
	public int _max_block_user_name = 0;
	#endregion

	// 2018.10.01 파티임무 스킵 횟수
#region
	public int _max_party_mission_skip_count = 0;
#endregion

	// 2018-12-12 전투력 계산 방법 정의
#region
	public int _battle_point_per_player_level = 0;
	/// <summary>
	/// Battle point weights per player level, per skill level and per skill reinforce; the last is
	/// a float, so it can be fractional.
	/// </summary>
	public int _battle_point_per_skill_level = 0;
	public float _battle_point_per_skill_reinforce = 0;
#endregion
#region
	/// <summary>
	/// Ranking match wait time, the cost to clear the wait, and the minimum value needed to match.
	/// </summary>
	public int _rankingmatch_wait_time = 0;
	public int _rankingmatch_remove_wait_time_cost = 0;
	public int _rankingmatch_matching_min_value = 0;
#endregion

	// 2018.12.13 레벨업 시 패키지 판매
#region
	public int _package_levelup_shop_key = 0;
#endregion

	// 2018.12.15 임무 일일 제한
	#region
	public int _daily_max_count = 0;
	#endregion

	// 2019.02.18 세계보스 추가
	#region
	public int _world_boss_clear_time = 0;
	#endregion

	// 2019.04.22 전장 부활 쿨타임 감소 및 패널티 추가
	#region
	public int _battlezone_debuff_key_1 = 0;
	/// <summary>
	/// Each debuff key is paired with the abnormal object below it; both objects stay null until
	/// resolved.
	/// </summary>
	public int _battlezone_debuff_key_2 = 0;
	public fcDataInfoAbnormal _battlezone_debuff_abnormal_1 = null;		
	public fcDataInfoAbnormal _battlezone_debuff_abnormal_2 = null;
	#endregion
	/// <summary>
	/// Item key for battle zone resurrection, outside the debuff region above.
	/// </summary>
	public int _battlezone_resurrection_item_key = 0;
};
