/*
 * Keeps, in one shared singleton, the client's copy of the signed-in account and player: server
 * addresses, base stats, stamina, shop timers, buffs, skills, guild and party-helper state, and
 * current battle choices. Server replies fill most of it through plain properties. Update runs
 * every frame; in the main or battle scene it gathers elapsed real time and, once a second or more
 * has passed, calls _UpdateData with whole seconds to run the countdowns and helper polling, then
 * UpdateLabel to refresh the UI. Many helpers add p_server_utc to UTC to get server-local days and
 * hours. The rest answers derived questions such as battle point, purchase checks, alchemy alerts
 * and mission redirection.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PACKET.SYSTEM;
using PacketWebApi.CLG;
using PacketWebApi.Board;
using DB.GUILD;

// 플레이어 정보.
// 게임 진행시 필요한 플레이어 정보 관리
// 서버 다운받은 데이터 저장, 현재 가지고 있는 정보로 값 세팅하는 용도
public class fcPlayerInfo : fcSingleton<fcPlayerInfo>
{
    #region 계정 정보

    string _account_access_token = string.Empty;
    public string p_account_access_token
    {
        set { _account_access_token = value; }
        get { return _account_access_token; }
    }

    string _auth_base_address = "http://auth.game-server.example:44303";
    public string p_auth_base_address
    {
        // Setting the address also copies it into the matching web API class's static
        // BaseUrlAddress, so later auth requests use it. The initializer value above is not
        // copied, because field initializers don't run this setter.
        set
        {
            _auth_base_address = value;
            WebApiValrelioAuth.BaseUrlAddress = _auth_base_address;
        }
        get { return _auth_base_address; }
    }

    string _server_manager_base_address = "http://auth.game-server.example:8103";
    public string p_server_manager_base_address
    {
        // Same pattern as the auth address: assigning through this property keeps the server
        // manager client's static base address in step with the stored value.
        set
        {
            _server_manager_base_address = value;
            WebApiValrelioServerManagerPacket.BaseUrlAddress = _server_manager_base_address;
        }
        get { return _server_manager_base_address; }
    }

    string _relay_base_address = "http://auth.game-server.example:8403";
    public string p_relay_base_address
    {
        // Assigning through the property is what points the relay client at the new address;
        // writing the field directly would leave the client on its old base address.
        set
        {
            _relay_base_address = value;
            WebApiValrelioRelay.BaseUrlAddress = _relay_base_address;
        }
        get { return _relay_base_address; }
    }

    string _board_base_address = "http://auth.game-server.example:8603";
    public string p_board_base_address
    {
        // The board client's static base address follows this setter, just as the other three
        // endpoints do.
        set
        {
            _board_base_address = value;
            WebApiValrelioBoard.BaseUrlAddress = _board_base_address;
        }
        get { return _board_base_address; }
    }

    bool _is_created_player = false;
    public bool p_is_created_player { get { return _is_created_player; } set { _is_created_player = value; } }


    string _community_ip = string.Empty;
    public string p_community_ip { get { return _community_ip; } set { _community_ip = value; } }

    public bool _check_terms = false; // 약관체크 수정

    //현재 서버 타입으로 로그인했는지
    eLOGIN_TYPE _login_type = eLOGIN_TYPE.GUEST;
    public eLOGIN_TYPE p_login_type { get { return _login_type; } set { _login_type = value; } }

    //위 로그인 타입을 예전 로그인 타입으로 한번 사용 했는지
    bool _auth_type_ask = false;
    public bool p_auth_type_ask { get { return _auth_type_ask; } set { _auth_type_ask = value; } }

    ushort _community_port = 11211;
    public ushort p_community_port { get { return _community_port; } set { _community_port = value; } }

    //나의 월드번호
    int _world_no = 0;
    public int p_world_no { get { return _world_no; } set { _world_no = value; } }

    int _last_world_no = 0;
    public int p_last_world_no { get { return _last_world_no; } set { _last_world_no = value; } }

    /// <summary>
    /// Builds a display name for the current world from the text tables, so it changes whenever
    /// p_world_no changes.
    /// </summary>
    public string p_server_name
    {
        get
        {
            // The lookup key is formed from the world number, so world 3 looks up GT_WorldName_3.
            string server_text = fcSingleton<fcGameText>.Instance.GetText("GT_WorldName_" + p_world_no.ToString(), false);
            // If no world-specific text exists, the generic world label followed by the bare
            // number is used instead.
            if(server_text.Length == 0)
            {
                server_text = fcSingleton<fcGameText>.Instance.GetText("GT_World", true) + p_world_no.ToString();
            }
            return server_text;
        }
    }

    //중앙에서 받은 로드밸런스 IP
    string _loadbalance_ip = string.Empty;
    public string p_loadbalance_ip { get { return _loadbalance_ip; } set { _loadbalance_ip = value; } }

    //중앙에서 받은 로드밸런스 포트
    int _loadbalance_port = 0;
    public int p_loadbalance_port { get { return _loadbalance_port; } set { _loadbalance_port = value; } }

    //로드밸런스에서 받은 게임서버 IP
    string _game_server_ip = string.Empty;
    public string p_game_server_ip { get { return _game_server_ip; } set { _game_server_ip = value; } }

    //로드밸런스에서 받은 게임서버 포트
    int _game_server_port = 0;
    public int p_game_server_port { get { return _game_server_port; } set { _game_server_port = value; } }

    //플레이어 ID
    string _player_id = string.Empty;
    public string p_player_id { get { return _player_id; } set { _player_id = value; } }

    //서버 접속에 필요한 캐시 키(디바이스 정보 + 친구초대 시 사용)
    int _auth_credentials = 0;
    public int p_auth_credentials { get { return _auth_credentials; } set { _auth_credentials = value; } }

    string _chat_channel = string.Empty;
    public string p_chat_channel { get { return _chat_channel; } set { _chat_channel = value; } }
    #endregion

    #region 플레이어 정보

    //플레이어의 기본 정보
    fcPlayerBaseInfo _base_info = new fcPlayerBaseInfo();
    public fcPlayerBaseInfo p_base_info { get { return _base_info; } }

    // 캐릭터 선택화면에서 사용.
    List<fcPlayerBaseInfo> _base_info_list = new List<fcPlayerBaseInfo>();
    public List<fcPlayerBaseInfo> p_base_info_list { get { return _base_info_list; } }

    // 플레이어 닉네임
    public string p_name { get { return _base_info.m_name; } }
    /// <summary>
    /// The player number as a string, used as a per-character prefix for locally saved options. The
    /// alchemy helpers below put it in front of their config keys, so each character keeps separate
    /// flags.
    /// </summary>
    public string p_save_option_key { get { return _base_info.m_player_no.ToString(); } }
    /// <summary>
    /// Authority is compared as a number: a value of 2 passes the debug check on the next line but
    /// not this one, and 3 or more passes both.
    /// </summary>
    public bool p_is_admin { get { return (int)_base_info._authority > 2; } }
    public bool p_is_authority_debug { get { return (int)_base_info._authority >= 2; } }
    
    // 캐릭터 변경
    bool _is_player_change = false;
    public bool p_is_player_change { get { return _is_player_change; } set { _is_player_change = value; } }

    //길드 정보
    fcPlayerGuildInfo _guild_info = new fcPlayerGuildInfo();
    public fcPlayerGuildInfo p_guild_info { get { return _guild_info; } set { _guild_info = value; } }

    //출석 정보
    fcPlayerAttendanceInfo _attendance_info = new fcPlayerAttendanceInfo();
    public fcPlayerAttendanceInfo p_attendance_info { get { return _attendance_info; } set { _attendance_info = value; } }

    //친구 정보
    fcPlayerFriendInfo _friend_info = new fcPlayerFriendInfo();
    public fcPlayerFriendInfo p_friend_info { get { return _friend_info; } set { _friend_info = value; } }

    //월드보스 정보
    fcPlayerWorldboss _worldboss_info = new fcPlayerWorldboss();
    public fcPlayerWorldboss p_worldboss_info { get { return _worldboss_info; } set { _worldboss_info = value; } }

    // 이벤트샵 정보
    fcEventShopInfo _eventshop_info = new fcEventShopInfo();
    public fcEventShopInfo p_eventshop_info { get { return _eventshop_info; } set { _eventshop_info = value; } }

    //당일 구매한 패키지
    List<int> _carat_purchase_list = new List<int>();
    public List<int> p_carat_purchase_list { get { return _carat_purchase_list; } set { _carat_purchase_list = value; } }

    //다이아 정기 결제 정보
    int _carat_pension = 0;
    public int p_carat_pension { get { return _carat_pension; } set { _carat_pension = value; } }

    int _package_pension_remain_day = 0;
    public int p_package_pension_remain_day { get { return _package_pension_remain_day; } set { _package_pension_remain_day = value; } }

    //서버 시간
    int _server_utc = 0;
    /// <summary>
    /// Offset in seconds that this class adds to the device's UTC time to get server-local time for
    /// shop resets, daily reloads, weekday checks and the raid rotation.
    /// </summary>
    public int p_server_utc { get { return _server_utc; } set { _server_utc = value; } }

    //인증서버 시간 / utc값이 1년 가량 벌어지는 경우도 있다.
    int _auth_server_utc = 0;
    public int p_auth_server_utc { get { return _auth_server_utc; } set { _auth_server_utc = value; } }

    //릴레이서버 시간
    int _relay_server_utc = 0;
    public int p_relay_server_utc { get { return _relay_server_utc; } set { _relay_server_utc = value; } }

    //서버매니저 시간
    int _server_manager_utc = 0;
    public int p_server_manager_utc { get { return _server_manager_utc; } set { _server_manager_utc = value; } }
#endregion

    #region 상점
    // 상점 초기화 시간(한시간)
    ushort[] _normal_shop_reset_time = new ushort[3];
    /// <summary>
    /// Reset hours, scanned in order by GetUTCTimeShopReset to find the next one after the current
    /// server hour.
    /// </summary>
    public ushort[] p_normal_shop_reset_time { get { return _normal_shop_reset_time; } set { _normal_shop_reset_time = value; } }
    //배틀몬스터 상점 초기화 시간
    ushort[] _worldboss_shop_reset_time = new ushort[3];
    public ushort[] p_worldboss_shop_reset_time { get { return _worldboss_shop_reset_time; } set { _worldboss_shop_reset_time = value; } }

    // 랜덤상점 재갱신 가능 시간
    int _shop_random_box_time = 0;
    /// <summary>
    /// _UpdateData counts this down by whole seconds only while it is positive, so it can end a
    /// little below zero, e.g. 1 minus a 3-second tick gives -2.
    /// </summary>
    public int p_shop_random_box_time { get { return _shop_random_box_time; } set { _shop_random_box_time = value; } }

    //조합소 남은 시간.
    Dictionary<int, int> _combination_remain_time = new Dictionary<int, int>();
    /// <summary>
    /// Maps a combination key to its remaining seconds. _UpdateData replaces the whole dictionary
    /// each tick, so a caller that keeps the old reference stops seeing countdowns.
    /// </summary>
    public Dictionary<int, int> p_combination_remain_time { get { return _combination_remain_time; } set { _combination_remain_time = value; } }

    //무료구매 list
    Dictionary<int, int> _shop_free_purchase_list = new Dictionary<int, int>();
    public Dictionary<int, int> p_shop_free_purcharse_list { get { return _shop_free_purchase_list; } set { _shop_free_purchase_list = value; } }

    //최근 구매 list
    Dictionary<int, int> _shop_package_purchase_list = new Dictionary<int, int>();
    /// <summary>
    /// Maps a package item key to its remaining limit seconds. It is also rebuilt as a new
    /// dictionary every tick, and expired entries are dropped then.
    /// </summary>
    public Dictionary<int, int> p_shop_package_purchase_list { get { return _shop_package_purchase_list; } set { _shop_package_purchase_list = value; } }

    //패키지 카테고리리스트 남은 수량
    Dictionary<fcE_UI_PART, List<int>> _shop_package_remain_list = new Dictionary<fcE_UI_PART, List<int>>();
    /// <summary>
    /// Remaining package counts per shop UI part, read and replaced as a whole by callers.
    /// </summary>
    public Dictionary<fcE_UI_PART, List<int>> p_shop_package_remain_list { get { return _shop_package_remain_list; } set { _shop_package_remain_list = value; } }

    // 지속 아이템 리스트
    List<int> _shop_continue_item_key_list = new List<int>();
    public List<int> p_shop_continue_item_key_list { get { return _shop_continue_item_key_list; } set { _shop_continue_item_key_list = value; } }
#endregion

#region hero정보

    //등장해 있는 영웅 목록
    List<fcHeroSimpleInfo> _hero_list = new List<fcHeroSimpleInfo>();
    public List<fcHeroSimpleInfo> p_hero_list { get { return _hero_list; } }

    //플레이어 캐릭터
    public fcCharacter m_PlayerHero = new fcCharacter();

    //캐릭터 스탯 시간.
    System.DateTime _update_time = System.DateTime.Now;
    #endregion

    // 받아오는 우편이 있는지
    bool _new_maile = false;
    public bool p_new_maile { get { return _new_maile; } set { _new_maile = value; } }

    //시간 누적값
    double _update_time_sum = 0;
    /// <summary>
    /// Fractional seconds Update has gathered since the last whole-second tick, reset to zero after
    /// each tick.
    /// </summary>
    public double p_update_time_sum { get { return _update_time_sum; } set { _update_time_sum = value; } }

    // 골드 지급 방식 타입
    //1. 기본 지급
    //2. 섹터
    //3. 유료 버프
    //4. 도전 증표
    //5. 이벤트
    //6 길드스킬
    int[] _drop_gold = new int[(int)fcE_REWARD_GOLD_TYPE.count];
    /// <summary>
    /// Each gold source has its own slot in _drop_gold, sized by the enum's count, and
    /// ClearRewardData zeroes all slots together.
    /// </summary>
    public int p_drop_gold { get { return _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Normal]; } set { _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Normal] = value; } }
    public int p_sector_gold { get { return _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Sector]; } set { _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Sector] = value; } }
    public int p_buff_gold { get { return _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Buff]; } set { _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Buff] = value; } }
    public int p_grade_gold { get { return _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Grade]; } set { _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Grade] = value; } }
    public int p_event_gold { get { return _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Event]; } set { _drop_gold[(int)fcE_REWARD_GOLD_TYPE.Event] = value; } }
    public int p_guild_skill_gold { get { return _drop_gold[(int)fcE_REWARD_GOLD_TYPE.GuildSkill]; } set { _drop_gold[(int)fcE_REWARD_GOLD_TYPE.GuildSkill] = value; } }

    // 경험치 지급 방식 타입
    //1. 섹터
    //2. 이벤트
    //3. 유료 버프
    //4. 길드스킬
    //5. 유저스킬
    int[] _bonus_exp = new int[(int)fcE_BONUS_EXP_TYPE.count];
    /// <summary>
    /// Bonus experience slots work like the gold slots: one index per enum value, all zeroed by
    /// ClearRewardData.
    /// </summary>
    public int p_bonus_exp_sector { get { return _bonus_exp[(int)fcE_BONUS_EXP_TYPE.sector_exp]; } set { _bonus_exp[(int)fcE_BONUS_EXP_TYPE.sector_exp] = value; } }
    public int p_bonus_exp_event { get { return _bonus_exp[(int)fcE_BONUS_EXP_TYPE.event_exp]; } set { _bonus_exp[(int)fcE_BONUS_EXP_TYPE.event_exp] = value; } }
    public int p_bonus_exp_buff { get { return _bonus_exp[(int)fcE_BONUS_EXP_TYPE.buff_exp]; } set { _bonus_exp[(int)fcE_BONUS_EXP_TYPE.buff_exp] = value; } }
    public int p_bonus_exp_guild_skill { get { return _bonus_exp[(int)fcE_BONUS_EXP_TYPE.guild_skill_exp]; } set { _bonus_exp[(int)fcE_BONUS_EXP_TYPE.guild_skill_exp] = value; } }
    public int p_bonus_exp_player_skill { get { return _bonus_exp[(int)fcE_BONUS_EXP_TYPE.player_skill_exp]; } set { _bonus_exp[(int)fcE_BONUS_EXP_TYPE.player_skill_exp] = value; } }

    // 스테미너 수령 정보
    ReveiveStaminaInfo[] _receive_stamina_infos = new ReveiveStaminaInfo[3];
    /// <summary>
    /// Three-slot schedule read by SetDailyStaminaInfo to pick which daily stamina gift is
    /// currently on offer.
    /// </summary>
    public ReveiveStaminaInfo[] p_receive_stamina_infos { get { return _receive_stamina_infos; } set { _receive_stamina_infos = value; } }

    ReveiveStaminaInfo _daily_stamina_data = null;
    public ReveiveStaminaInfo p_daily_stamina_data { get { return _daily_stamina_data; } set { _daily_stamina_data = value; } }
    int _last_daily_time = 0;
    public int p_last_daily_time { get { return _last_daily_time; } set { _last_daily_time = value; } }

    // 플레이어 보유스킬 정보
    Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo> _player_skill = new Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo>();
    public Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo> p_player_skill { get { return _player_skill; } set { _player_skill = value; } }

    //길드전이나 월드매치에서 다른 플레이어의 스킬 정보
    Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo> _other_player_skill = new Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo>();

    /// <summary>
    /// Rewards picked up in the current battle. DropItem either scatters or assigns them, and
    /// ClearRewardData empties the list.
    /// </summary>
    List<fcRewardData> _drop_item_list = new List<fcRewardData>();
    public List<fcRewardData> p_drop_item_list { get { return _drop_item_list; } }

    //이번 게임에서 부활이 가능한 횟수
    int _resurrection_count = 0;
    public int p_resurrection_count { get { return _resurrection_count; } set { _resurrection_count = value; } }

    fcSkill _ready_skill = null;
    public fcSkill p_ready_skill { get { return _ready_skill; } set { _ready_skill = value; } }

    //플레이어가 선택한 스테이지
    int _select_stage = -1;
    /// <summary>
    /// Holds -1 until SetMissionInfo or another caller picks a stage. SetMissionInfo may store
    /// group numbers instead of real stage levels for some mission types.
    /// </summary>
    public int p_select_stage { get { return _select_stage; } set { _select_stage = value; } }

    fcDataInfoMission _select_mission_data = null;
    public fcDataInfoMission p_select_mission_data { get { return _select_mission_data; } set { _select_mission_data = value; } }

    // 이어하기 클릭했는지
    bool _is_continue_battle = false;
    public bool p_is_continue_battle { get { return _is_continue_battle; } set { _is_continue_battle = value; } }

    // 첫 플레이 체크
    bool _first_play = true;
    public bool p_first_play { get { return _first_play; } set { _first_play = value; } }

    // 전투끝나고 대기시간 최대 3초 그 뒤 
    float _not_battle_time = 0;
    /// <summary>
    /// Seconds gathered in the battle scene while the move guide may show. Update shows the guide
    /// once this passes 3 and then resets it to zero.
    /// </summary>
    public float p_not_battle_time { get { return _not_battle_time; } set { _not_battle_time = value; } }
    fcMoveGuide _move_guide = new fcMoveGuide();
    public fcMoveGuide p_move_guide { get { return _move_guide; } }

    #region 아이템 관리 매니져
    // 보유 아이템 리스트
    public fcItemManager p_inven_item_manamger { get { return m_PlayerHero.p_inven_item_manamger; } }
    // 착용 장비 리스트
    public fcItemManager p_hero_equip_manamger { get { return m_PlayerHero.p_equip_manager; } }
    // 창고 리스트
    public fcItemManager p_warehouse_item_manamger { get { return m_PlayerHero.p_warehouse_item_manamger; } }
    #endregion


    /// <summary>
    /// Reports whether any inventory item, or failing that any equipped item, can currently be
    /// combined. The inventory check runs first and short-circuits the equipment check.
    /// </summary>
    public bool CheckCanCombinationItem()
    {
        if (m_PlayerHero.p_inven_item_manamger.checkCanCombinationItem())
            return true;

        if (m_PlayerHero.p_equip_manager.checkCanCombinationItem())
            return true;

        return false;
    }

    /// <summary>
    /// Falls back to the origin when the hero has no game object yet, e.g. before the battle scene
    /// has spawned it.
    /// </summary>
    public Vector3 p_hero_position { get { return m_PlayerHero.m_GameObject != null ? m_PlayerHero.p_Position : Vector3.zero; } }

    public ulong _battle_chat_group_no;
    public long _valrelio_id;

    //게임서버(battle)와 채팅 서버에 연결 되었는지.
    bool _connet_chat = false;
    public bool p_connect_chat { get { return _connet_chat; } set { _connet_chat = value; } }

    // VIP 보상
    Dictionary<fcE_VIP_CONTENTS_TYPE, int> _vip_info = new Dictionary<fcE_VIP_CONTENTS_TYPE, int>();
    public Dictionary<fcE_VIP_CONTENTS_TYPE, int> p_vip_info { get { return _vip_info; } set { _vip_info = value; } }

    /// <summary>
    /// Both arrays are indexed by their enum values and sized by each enum's Count. Contents points
    /// are read and written through GetContentsPoint and SetContentsPoint.
    /// </summary>
    int[] _contents_point = new int[(int)fcE_CONTENTS_POINT_TYPE.Count];
    int[] _item_gamepoint = new int[(int)fcE_ITEM_GAMEPOINT_TYPE.Count];

    //버프 리스트
    Dictionary<uint, BuffInfo> _buff_list = new Dictionary<uint, BuffInfo>();
    /// <summary>
    /// Buffs keyed by a numeric id. _UpdateBuffTime counts down their remaining seconds, and
    /// GetPlayerBuff checks their types.
    /// </summary>
    public Dictionary<uint, BuffInfo> p_buff_list { get { return _buff_list; } set { _buff_list = value; } }

    //사용자 언어
    public SystemLanguage _user_language = SystemLanguage.English;
    public string _user_country = "US";

    // 상대방 정보
    Dictionary<ulong, fcPacket_GetHeroInfoAck> _other_hero_info = new Dictionary<ulong, fcPacket_GetHeroInfoAck>();
    public Dictionary<ulong, fcPacket_GetHeroInfoAck> p_other_hero_info { get { return _other_hero_info; } set { _other_hero_info = value; } }

    Dictionary<ulong, List<ItemProperty>> _other_hero_equip_info = new Dictionary<ulong, List<ItemProperty>>();
    public Dictionary<ulong, List<ItemProperty>> p_other_hero_equip_info { get { return _other_hero_equip_info; } set { _other_hero_equip_info = value; } }



    //친구 정보
    Dictionary<string, BuddyInfo> _request_friend_list = new Dictionary<string, BuddyInfo>();
    public Dictionary<string, BuddyInfo> p_request_friend_list { get { return _request_friend_list; } set { _request_friend_list = value; } }

    Dictionary<string, BuddyInfo> _game_friend_list = new Dictionary<string, BuddyInfo>();
    public Dictionary<string, BuddyInfo> p_game_friend_list { get { return _game_friend_list; } set { _game_friend_list = value; } }

    Dictionary<string, RecommendBuddyInfo> _recommend_friend_list = new Dictionary<string, RecommendBuddyInfo>();
    public Dictionary<string, RecommendBuddyInfo> p_recommend_friend_list { get { return _recommend_friend_list; } set { _recommend_friend_list = value; } }

    int _death_match_reward_type = 0;
    public int p_death_match_reward_type { get { return _death_match_reward_type; } set { _death_match_reward_type = value; } }

    bool _is_deathmatch_rank_open = false;
    public bool p_is_deathmatch_rank_open { get { return _is_deathmatch_rank_open; } set { _is_deathmatch_rank_open = value; } }

    int _daily_deathmatch_point = 0;
    public int p_daily_deathmatch_point { get { return _daily_deathmatch_point; } set { _daily_deathmatch_point = value; } }

    /// <summary>
    /// True when no death match reward type is set (value 0) or the rank board is open. Any other
    /// reward type with the board closed gives false.
    /// </summary>
    public bool p_notify_death_match
    {
        get
        {
            if (_death_match_reward_type == 0 || _is_deathmatch_rank_open == true)
            {
                return true;
            }

            return false;
        }
    }

    /// 무한 던전 스탭
    short _endless_dungeon_step = 0;
    public short p_endless_dungeon_step { get { return _endless_dungeon_step; } set { _endless_dungeon_step = value; } }
    uint _endless_dungeon_clear_time = 0;
    public uint p_endless_dungeon_clear_time { get { return _endless_dungeon_clear_time; } set { _endless_dungeon_clear_time = value; } }
    int _endless_dungeon_reward_item_key = 0;
    public int p_endless_dungeon_reward_item_key { get { return _endless_dungeon_reward_item_key; } set { _endless_dungeon_reward_item_key = value; } }

    /// 도우미 payload를 이용하여 서버에 도우미 리스트 요청했는지 체크
    bool _helper_possible = false;
    public bool p_helper_possible { get { return _helper_possible; } set { _helper_possible = value; } }
    /// 도우미 데이터 가져왔는지
    bool _helper_data = false;
    /// 계속 서버에 보내기 때문에 시간 확인
    int _compute_battle_point = 0;
    float _compute_battle_point_time = 0.0f;
    /// <summary>
    /// Starts at the configured helper request interval. HelperRequest counts it down in seconds
    /// and reloads it from the same setting after each request.
    /// </summary>
    int _helper_request_time = fcSingleton<fcDataManager>.Instance._other_data._helper_request_time;
    /// <summary>
    /// ChangeMoveMission sets this from the days elapsed since the raid start date, and it selects
    /// the raid through GetRaidOpenIndexInfo.
    /// </summary>
    public int p_raid_index { get { return _raid_index; } set { _raid_index = value; } }
    int _raid_index = 0; // 습득/레이드 현재 날 DailyIndex

    #region 연금
    /// <summary>
    /// Cache of combine groups marked both as alchemy and as alarmed. _GetCanMakeAlchemyItem fills
    /// it only while it is empty.
    /// </summary>
    Dictionary<int, fcDataInfoCombineGroup> _alchemy_item_list = new Dictionary<int, fcDataInfoCombineGroup>();   
    #endregion
    #region 랭킹전
    DateTime _rankingmatch_remove_cooltime = new DateTime();
    public DateTime p_rankingmatch_remove_cooltime { get { return _rankingmatch_remove_cooltime; } set { _rankingmatch_remove_cooltime = value; } }
    bool _rankingmatch_cooltime = false;
    public bool p_rankingmatch_cooltime { get { return _rankingmatch_cooltime; } set { _rankingmatch_cooltime = value; } }
    bool _rankingmatch_reward = true;
    public bool p_rankingmatch_reward { get { return _rankingmatch_reward; } set { _rankingmatch_reward = value; } }
    #endregion

    bool _init_main = true;
    public bool p_init_main { get { return _init_main; } set { _init_main = value; } }
    DateTime _reload_server_time = new DateTime();
    string _str_reload_time = string.Empty;
    /// <summary>
    /// Formats the server-local time of the daily content refresh as hours and minutes.
    /// GetActiveDailyDungeonTimeString uses it.
    /// </summary>
    public string p_str_reload_time
    {
        get
        {
            // Computed once: after the first read the cached text is returned, even if the server
            // offset or the refresh time changes later.
            if (_str_reload_time == string.Empty)
            {
                DateTime now_time = DateTime.Now;
                // Device time is turned into UTC and shifted by the server offset, so the date
                // below is the server's date.
                now_time = now_time.ToUniversalTime().AddSeconds(p_server_utc);

                if (fcSingleton<fcDataManager>.Instance._other_data._contents_reflesh_time <= 0) // 일단 0시면 다음날갱신
                {
                    // A refresh time of 0 or less is treated as midnight, giving the next day's
                    // 00:00.
                    _reload_server_time = new DateTime(now_time.Year, now_time.Month, now_time.Day, 0, 0, 0).AddDays(1);
                }
                else
                {
                    // Otherwise the refresh time is seconds after today's midnight: 18000 gives a
                    // text of 05 : 00.
                    _reload_server_time = new DateTime(now_time.Year, now_time.Month, now_time.Day, 0, 0, 0);
                    _reload_server_time = _reload_server_time.AddSeconds(fcSingleton<fcDataManager>.Instance._other_data._contents_reflesh_time);
                }

                DateTime time = _reload_server_time;
                _str_reload_time = time.ToString("HH : mm");
            }

            return _str_reload_time;
        }
    }


    /// <summary>
    /// Zeroes the bonus experience slots, the gold slots, the dropped item list, or all three,
    /// depending on the type given.
    /// </summary>
    public void ClearRewardData(fcE_CLEAR_REWARD_TYPE type)
    {
        if (type == fcE_CLEAR_REWARD_TYPE.All || type == fcE_CLEAR_REWARD_TYPE.Exp)
        {
            for (int i = 0; i < (int)fcE_BONUS_EXP_TYPE.count; ++i)
                _bonus_exp[i] = 0;
        }

        if (type == fcE_CLEAR_REWARD_TYPE.All || type == fcE_CLEAR_REWARD_TYPE.Gold)
        {
            for (int i = 0; i < (int)fcE_REWARD_GOLD_TYPE.count; ++i)
                _drop_gold[i] = 0;
        }

        if (type == fcE_CLEAR_REWARD_TYPE.All || type == fcE_CLEAR_REWARD_TYPE.Item)
        {
            _drop_item_list.Clear();
        }
    }

    /// <summary>
    /// 아이템 검색, EQUIP, INVEN, WAREHOUSE만 검색
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public fcItemInfo FindItem(ulong uid)
    {
        // Searches the inventory first, then equipped items, then the warehouse. The first hit
        // wins, and null means the uid is in none of the three.
        fcItemInfo data = null;
        // 인벤아이템 검색
        data = p_inven_item_manamger.FindItem(uid);

        if (data == null)
            data = p_hero_equip_manamger.FindItem(uid);

        if (data == null)
            data = p_warehouse_item_manamger.FindItem(uid);

        return data;
    }

    /// <summary>
    /// 매 프레임마다 요청시 몇초간 체크 할 필요가 있는 부분 체크
    /// </summary>
    public void Update()
    {
        // Only the main and battle scenes advance timers. _update_time is not refreshed elsewhere,
        // so time spent in other scenes is counted on the first tick after returning.
        switch (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType)
        {
            case fcE_GAMESCENE_TYPE.MainScene:
            case fcE_GAMESCENE_TYPE.BattleScene:
                {
                    // Uses the real clock rather than Time.deltaTime, so the timers keep their
                    // pace however long a frame takes.
                    TimeSpan diff = DateTime.Now - _update_time;
                    _update_time = DateTime.Now;

                    _update_time_sum += diff.TotalSeconds;

                    // Ticks once per whole second gathered. A long frame of 4.2 s produces one
                    // tick passing 4, not four ticks.
                    if (1 <= _update_time_sum)
                    {
                        // The int cast truncates: a sum of 1.7 passes 1, and the remaining 0.7 s
                        // is lost when the sum is reset below.
                        _UpdateData((int)_update_time_sum);
                        UpdateLabel();
                        _update_time_sum = 0;
                        // Retries the chat connection only when chat is expected, the UI is past
                        // loading, the game server is connected and chat is not.
                        if (p_connect_chat && fcSingleton<fcUIManager>.Instance.m_iCurUIType > (int)fcE_UI_TYPE.M_Loading
                            && fcSingleton<fcNetManager>.Instance.IsConnected() && !fcSingleton<fcNetManager>.Instance.IsConnected_chat())
                        {
                            // The counter starts at 10, so the first missed check already reaches
                            // 11 and reconnects at once. After that a retry happens every ten
                            // ticks.
                            _try_connect_time += 1;
                            if (_try_connect_time >= 10)
                            {
                                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.ConnectChat();
                                _try_connect_time = 0;
                            }
                        }
                    }
                }
                break;
        }

        // Runs every frame in battle while the guide wants to show, using frame time rather than
        // the one-second ticks above.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene
            && _move_guide.CheckShow())
        {
            // 전투끝나고 대기시간 최대 3초 그 뒤 
            p_not_battle_time += Time.deltaTime;
            if (3.0f < p_not_battle_time)
            {
                _move_guide.Show(true);
                p_not_battle_time = 0;
            }

            _move_guide.Update();
        }

        // While the guild match stage panel is open, its wait or enter progress bar is advanced
        // every frame, depending on the panel's state.
        if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene 
            && fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage
            && fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.GuildMatch
            && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null)
        {
            if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.p_state == fcE_GuildMatch_UI_Type.wait)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.p_wait_game.UpDateProgressBar();
            }
            else if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.p_state == fcE_GuildMatch_UI_Type.enter)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.p_enter_game.UpDateProgressBar();
            }
        }
    }

    /// <summary>
    /// One whole-second tick: it brings stamina up to date from wall-clock times, counts down
    /// buffs, the random shop timer, package limits, combination timers and the world boss timer,
    /// then lets HelperRequest poll for raid helpers.
    /// </summary>
    void _UpdateData(int time)
    {
        //리본
        if (_base_info.m_next_stamina_datetime == null)
            _InitStaminaData();

        #region 스테미너 시간 갱신
        // Index 0 is skipped, so only the stamina types from 1 up to ActivityCount are recovered.
        for (int i = 1; i < (int)fcE_STAMINA_TYPE.ActivityCount; ++i)
        {
            _UpdateStaminaDateTime((fcE_STAMINA_TYPE)i);
        }
        #endregion

        #region 버프 시간 갱신
        _UpdateBuffTime(time);
        #endregion

        #region 상점 새로 새로고침 시간.
        if (_shop_random_box_time > 0)
            _shop_random_box_time -= time;
        #endregion

        #region 카라트 패키지 한도 아이템 시간 바꾸기

        // Builds a new map instead of editing during enumeration. Entries at 0 or below are
        // dropped, and the rest are reduced: {7: 5, 9: 0} with time 2 becomes {7: 3}.
        Dictionary<int, int> new_limit_list = new Dictionary<int, int>();

        foreach (int item_key in _shop_package_purchase_list.Keys)
        {
            int remain_time = _shop_package_purchase_list[item_key];
            // An entry reduced below zero, e.g. 1 - 3 = -2, survives one tick and is dropped on
            // the next.
            if (remain_time <= 0)
                continue;

            new_limit_list.Add(item_key, remain_time - time);
        }

        _shop_package_purchase_list = new_limit_list;

        #endregion

        #region 조합식 리스트 시간 바꾸기

        Dictionary<int, int> new_buy_list = new Dictionary<int, int>();

        foreach (int combination_key in _combination_remain_time.Keys)
        {
            int remain_time = _combination_remain_time[combination_key];

            if (remain_time <= 0)
                continue;

            new_buy_list.Add(combination_key, remain_time - time);
        }

        _combination_remain_time = new_buy_list;

        #endregion

        #region 전역 보스 시간 바뀌기
        // The remaining time is unsigned, so it is clamped to 0 instead of subtracted when the
        // tick is larger; otherwise it would wrap to a huge value.
        if (_worldboss_info._remain_time_second > (ulong)time)
            _worldboss_info._remain_time_second -= (ulong)time;
        else
            _worldboss_info._remain_time_second = 0;
        #endregion

        // Receives the same whole-second tick, which HelperRequest uses for its battle point and
        // request countdowns.
        HelperRequest(time);
    }

    /// <summary>
    /// Refreshes time-based labels once per tick, and only in the main scene: the title bar, the
    /// shop reset timer, the world boss countdown, and the main screen's guild match button and
    /// event shop popup.
    /// </summary>
    public void UpdateLabel()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
            return;

        #region 타이틀 바 갱신
        // The title bar is refreshed whenever any UI type other than None is active.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.None)
            fcSingleton<fcUIManager>.Instance.p_titlebar.UpdateUI();
        #endregion

        #region 상점 리셋시간 갱신
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop &&
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr != null)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.UpDateTimer();
        }
        #endregion

        #region 보스컨텐츠 리셋시간 갱신
        // The world boss countdown is pushed only while some time remains, so the panel keeps its
        // last value once the timer reaches zero.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage &&
            fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.WorldBoss &&
            _worldboss_info._remain_time_second > 0
            )
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_boss.SetRemainTime(_worldboss_info._remain_time_second);
        }
        #endregion

        if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
        {
            fcSingleton<fcUIManager>.Instance.p_main_ui.SetGuildMatchBtn();
            fcSingleton<fcUIManager>.Instance.p_main_ui.UpdateEventShopPopup();
        }
    }

    void _UpDataStamina(fcE_STAMINA_TYPE stamina_type, int time)
    {
        int stamina = _base_info.m_stamina[(int)stamina_type];
        int remain_time = _base_info.m_next_stamina_second[(int)stamina_type];

        int recovery_time = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaRecoveryTime(stamina_type);
        int next_remain_time = 0;

        if (remain_time <= 0)
            remain_time = recovery_time;

        if (stamina < fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(stamina_type))
        {
            next_remain_time = remain_time - time;

            if (next_remain_time <= 0)
            {
                int plusRemainTime = next_remain_time + recovery_time;

                if (plusRemainTime < 0)
                {
                    while (0 <= plusRemainTime)
                    {
                        stamina++;
                        plusRemainTime += recovery_time;
                    }
                }
                else
                    stamina++;

                next_remain_time = plusRemainTime;
            }
        }
        else
        {
            next_remain_time = recovery_time;
        }


        _base_info.m_stamina[(int)stamina_type] = stamina;
        _base_info.m_next_stamina_second[(int)stamina_type] = next_remain_time;
    }


    /// <summary> 스테미너 DateTime 기반으로 계산 recovery_time 초단위
    /// </summary>
    /// <param name="type"></param>
    void _UpdateStaminaDateTime(fcE_STAMINA_TYPE type)
    {
        // Recovers stamina of one type from the stored next-recovery DateTime instead of counting
        // ticks, so time passed while paused is still credited.
        int stamina = _base_info.m_stamina[(int)type];

        int max = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(type);

        // Stops at the maximum: no recovery is credited and the stored seconds are left unchanged.
        if (stamina >= max) return;

        DateTime next_time = _base_info.m_next_stamina_datetime[(int)type];
        int recovery_time = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaRecoveryTime(type);

        // A recovery time of zero or less would never move the next time forward, so the method
        // returns before the recursion below.
        if (recovery_time <= 0) return;

        System.TimeSpan diff = next_time - System.DateTime.Now;
        // Stores the seconds left for the time checked on entry. After a catch-up this can be
        // negative, e.g. -50, until the next tick recomputes it.
        _base_info.m_next_stamina_second[(int)type] = (int)diff.TotalSeconds;

        if (next_time > System.DateTime.Now) return;

        // Moves the next recovery one interval later and grants one point per interval that has
        // passed.
        _base_info.m_next_stamina_datetime[(int)type] = next_time.AddSeconds(recovery_time);
        next_time = _base_info.m_next_stamina_datetime[(int)type];

        _base_info.m_stamina[(int)type]++;

        // Recurses until the next time is in the future or the maximum is reached. With a 300 s
        // interval and a time 650 s in the past, stamina rises by 3 and the next time lands 250 s
        // ahead.
        if (next_time < System.DateTime.Now)
            _UpdateStaminaDateTime(type);
            
    }

    /// <summary>
    /// Records a server-sent stamina count and the seconds until the next point, and fixes that
    /// moment as device time now plus those seconds. The DateTime array is created first if needed,
    /// because _UpdateStaminaDateTime reads it.
    /// </summary>
    public void SetStaminaDateTime(int type, int count, int second)
    {
        if (_base_info.m_next_stamina_datetime == null)
            _InitStaminaData();

        _base_info.m_stamina[type] = count;

        _base_info.m_next_stamina_second[type] = second;
        int remain_time = _base_info.m_next_stamina_second[type];
        _base_info.m_next_stamina_datetime[type] = System.DateTime.Now.AddSeconds(remain_time);
    }

    /// <summary>
    /// 데이트 타임 초기화, fcE_STAMINA_TYPE.ActivityCount
    /// </summary>
    void _InitStaminaData()
    {
        // Creates one DateTime per stamina type and fills slots 1 and up from the count and
        // seconds already in the base info. Slot 0 keeps its default value.
        _base_info.m_next_stamina_datetime = new DateTime[(int)fcE_STAMINA_TYPE.ActivityCount];

        for (int i = 1; i < (int)fcE_STAMINA_TYPE.ActivityCount; ++i)
        {
            SetStaminaDateTime(i, _base_info.m_stamina[i], _base_info.m_next_stamina_second[i]);
        }
    }

    /// <summary>
    /// A zero or negative tick changes nothing, so buffs are not extended.
    /// </summary>
    void _UpdateBuffTime(int time)
    {
        if (time <= 0)
            return;

        //이펙트의 남은 시간을 갱신
        foreach (BuffInfo buff in _buff_list.Values)
        {
            //시간이 없는건 지나도 체크할 필요가 없다.
            if (buff.buff_time <= 0)
                continue;

            // Remaining time drops by the tick and stops at 0: 5 with a 2-second tick becomes 3,
            // and 1 becomes 0. Buffs already at 0 are skipped.
            int next = (int)buff.buff_time - time;
            if (0 < next) //시간이 남았으면 갱신
                buff.buff_time = next;
            else //시간이 0이하면 0으로 해서 값갱신
                buff.buff_time = 0;
        }
    }

    //계정 정보 초기화
    public void Init(fcPlayerBaseInfo account_info)
    {
        // Replaces the base info with the account's data and resets the cached battle point, so
        // HelperRequest recomputes it on its next call.
        _base_info = account_info;
        _compute_battle_point = 0;
        _compute_battle_point_time = 0.0f;
    }

    //플레이어 정보 초기화
    public void Clear()
    {
        // Resets per-player lists, skills and guild state, including the guild match state, plus
        // the cached battle point. Account addresses and many other fields are kept.
        _hero_list.Clear();
        _carat_purchase_list.Clear();
        _shop_free_purchase_list.Clear();
        _shop_package_purchase_list.Clear();
        _player_skill.Clear();
        _guild_info.GuildMatchClear();
        _guild_info.Clear();
        _compute_battle_point = 0;
        _compute_battle_point_time = 0.0f;
    }

    /// <summary>
    /// Linear search for the first hero with the given number. If none matches, the loop ends at
    /// Count and nothing is removed.
    /// </summary>
    public void DeleteHero(ulong hero_no)
    {
        int i = 0;
        for (i = 0; i < p_hero_list.Count; ++i)
        {
            if (p_hero_list[i]._no == hero_no)
                break;
        }

        if (i < p_hero_list.Count)
            p_hero_list.RemoveAt(i);
    }

    //플레이어 스킬 정보 등록(포인트, point가 0일 경우 스킬 0으로 초기화 / start : 다들어오지 않았다. 초기화 요청 끝 : 데이터 셋팅 완료)
    public void EnterPlayerSkill(Dictionary<int, int> skill_list, ulong player_no, bool start, bool end)
    {
        // Server skill batches may belong to this player or to another one. The player number
        // picks which dictionary receives the points.
        bool is_other = (player_no == _base_info.m_player_no) ? false : true;
        Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo> skill = is_other ? _other_player_skill : _player_skill;

        // A batch flagged start, or any batch arriving for an empty dictionary, resets points
        // first, so the first call should pass start as true.
        if (skill.Count <= 0 || start)
        {
            ClearPlayerSkillsInfo(is_other);
        }

        //이미 가지고 있는 스킬만 체크 없는건 클라에서 체크하지 않는다.
        foreach (int key in skill_list.Keys)
        {
            fcDataInfoPlayerSkill data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerSkill>(key, fcE_DATAINFO_TYPE.PlayerSkill);
            if (data == null)
                continue;
            // Only skill types already in the dictionary get points. Keys that have no skill data
            // are skipped, and types missing from the table are ignored.
            if (skill.ContainsKey(data._player_skill_type))
            {
                skill[data._player_skill_type]._point = skill_list[key];
            }
        }

        // After the last batch, this player's hero recalculates with the new skills, or the other
        // player's stored hero info is applied to the party through LoadOtherHeroInfo.
        if (end)
        {
            if (!is_other)
                m_PlayerHero.Init();
            else
                fcSingleton<fcPlayerInfo>.Instance.LoadOtherHeroInfo(player_no);
        }
    }

    /// <summary>
    /// Updates one skill's points for this player only, refreshes that skill's label if the skill
    /// screen is open in the main scene, and re-initializes the hero so the change takes effect.
    /// </summary>
    public void SetPlayerSkill(int skill_key, int point)
    {
        fcDataInfoPlayerSkill data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerSkill>(skill_key, fcE_DATAINFO_TYPE.PlayerSkill);
        if (data == null)
            return;

        if (_player_skill.ContainsKey(data._player_skill_type))
        {
            _player_skill[data._player_skill_type]._point = point;
        }

        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_PlayerSkill &&
            fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
            fcSingleton<fcUIManager>.Instance.p_playerskill_ui.ChangeItemLabel(skill_key);

        m_PlayerHero.Init();
    }

    //배우지 않은 스킬에 대한 포인트 기본값 0을 추가
    public void ClearPlayerSkillsInfo(bool is_other_player = false)
    {
        // For an empty dictionary this adds one zero-point entry per skill type in the skill data
        // table. For a filled one it zeroes every point, so the set of types is kept.
        Dictionary<fcE_PLAYERSKILL_TYPE, fcPlayerSkillInfo> skill = is_other_player ? _other_player_skill : _player_skill;
        if (skill.Count <= 0)
        {
            List<fcDataInfoPlayerSkill> skill_list = new List<fcDataInfoPlayerSkill>();
            foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.PlayerSkill].Values)
            {
                skill_list.Add((fcDataInfoPlayerSkill)data);
            }

            for (int i = 0; i < skill_list.Count; ++i)
            {
                if (skill.ContainsKey(skill_list[i]._player_skill_type))
                    continue;

                fcPlayerSkillInfo skill_info = new fcPlayerSkillInfo();
                skill_info._point = 0;
                skill_info._data = skill_list[i];
                skill.Add(skill_list[i]._player_skill_type, skill_info);
            }
        }
        else
        {
            foreach (fcPlayerSkillInfo skill_info in skill.Values)
            {
                skill_info._point = 0;
            }
        }


        // Only this player's reset touches the skill screen and re-initializes the hero. Another
        // player's reset changes data only.
        if (!is_other_player)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_PlayerSkill)
                fcSingleton<fcUIManager>.Instance.p_playerskill_ui.ResetUI();

            m_PlayerHero.Init();
        }
    }

    //보유 스킬에 대한 수치 계산
    public float GetPlayerSkillValue(fcE_PLAYERSKILL_TYPE skill_type, fcCharacter hero)
    {
        // Returns points times the per-point value, e.g. 3 points at 0.5 gives 1.5. Characters
        // flagged as other players read the other-player table. The rest count as this player when
        // the serial number matches, or a nonzero battle uid matches. Otherwise the result is 0.
        fcPlayerSkillInfo skill = null;
        if (hero.p_is_other_player)
        {
            if (_other_player_skill.TryGetValue(skill_type, out skill))
            {
                return skill._point * skill._data._value;
            }
        }
        else if (hero.p_Info._serial_no == m_PlayerHero.p_Info._serial_no ||
            (hero.p_battle_uid != 0 && hero.p_battle_uid == m_PlayerHero.p_battle_uid))
        {
            if (_player_skill.TryGetValue(skill_type, out skill))
            {
                return skill._point * skill._data._value;
            }
        }

        return 0;
    }

    //플레이어 길드 스킬 체크
    public float GetPlayerGuildSkillValue(fcE_GUILD_SKILL skill_type)
    {
        // Same points times value rule for guild skills, returning 0 when the guild has no entry
        // of that type.
        fcPlayerGuildSkillInfo skill = null;
        if (_guild_info._guild_skill_list.TryGetValue(skill_type, out skill))
        {
            return skill._point * skill._data._value;
        }
        return 0;
    }

    //list당 정보 찾기
    public fcHeroSimpleInfo GetHeroInfo(ulong no)
    {
        // List.Find returns null when no hero has that number.
        fcHeroSimpleInfo find_info = p_hero_list.Find(item => item._no == no);

        return find_info;
    }

    /// <summary>
    /// Counts one-second ticks with chat disconnected. Update reconnects at 10 or more and resets
    /// it to 0.
    /// </summary>
    float _try_connect_time = 10f;

    //아이템 줍기에 의한 드랍
    //죽을 때 드랍
    public bool DropItem(bool dead)
    {
        // Only normal and raid missions drop collected items. Any other mission, or no mission,
        // returns false without touching the list.
        if (fcSingleton<fcBattleManager>.Instance._mission_data == null)
            return false;

        if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Normal || fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Raid)
        {
            // On death the drop manager is cleared first, and only when there is something to
            // drop, then each collected item is dropped at the hero's position. Otherwise each
            // item is assigned to the hero as its getter.
            if (dead && _drop_item_list.Count > 0)
                fcSingleton<fcDropitemManager>.Instance.Clear();

            foreach (fcRewardData item in _drop_item_list)
            {
                if (dead)
                {
                    fcSingleton<fcDropitemManager>.Instance.DropItem(null, item, m_PlayerHero.p_Position);
                }
                else
                    fcSingleton<fcDropitemManager>.Instance.SetGetter(item.value, m_PlayerHero);
            }

            // True when any item was dropped or assigned. The list itself is left for
            // ClearRewardData to empty.
            return _drop_item_list.Count > 0;
        }

        return false;
    }

    #region 지속성 보상 데이터 체크

    // vip 정보
    public int GetVipContents(fcE_VIP_CONTENTS_TYPE vip_type)
    {
        // Missing VIP types read as 0.
        if (_vip_info.ContainsKey(vip_type))
        {
            return _vip_info[vip_type];
        }

        return 0;
    }

    public void SetVipContents(fcE_VIP_CONTENTS_TYPE vip_type, int value)
    {
        // Removes any existing entry before adding, so Add never throws on a repeated type and the
        // new value replaces the old.
        if (_vip_info.ContainsKey(vip_type))
        {
            _vip_info.Remove(vip_type);
        }

        _vip_info.Add(vip_type, value);
    }
    #endregion

    #region 포인트 관련

    public int GetContentsPoint(fcE_CONTENTS_POINT_TYPE type)
    {
        return _contents_point[(int)type];
    }

    public void SetContentsPoint(fcE_CONTENTS_POINT_TYPE type, int value)
    {
        _contents_point[(int)type] = value;
    }

    public int GetGamePoint(fcE_ITEM_GAMEPOINT_TYPE type)
    {
        // Counts a game point by finding its backing item in the warehouse and taking the first
        // matching stack's count. With no mapped item, or no stack, the count is 0.
        fcItemInfo[] item_infos = p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.None);

        int remain_count = 0;

        fcDataInfoItem point_info = GetGamePointItemData(type);

        if (point_info != null)
        {
            foreach (fcItemInfo item in item_infos)
            {
                if (item.p_data._key != point_info._key)
                    continue;

                remain_count = (int)item._stack_count;
                break;
            }
        }

        // Death match points are not kept as a warehouse item here; they come from the contents
        // point array and override any count found above.
        if (type == fcE_ITEM_GAMEPOINT_TYPE.DeathMatchPoint)
            remain_count = GetContentsPoint(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint);

        return remain_count;
    }

    // 컨텐츠 이용가능한 포인트 아이템 정보
    public fcDataInfoItem GetContentsPointData(fcE_CONTENTS_POINT_TYPE type)
    {
        return fcSingleton<fcDataManager>.Instance._other_data.GetContentsPointData(type);
    }

    // 게임포인트 정보 item_table key
    public fcDataInfoItem GetGamePointItemData(fcE_ITEM_GAMEPOINT_TYPE type)
    {
        int key = 0;
        // Returns null when the point type has no item key configured; otherwise it looks the key
        // up in the item table.
        if (!fcSingleton<fcDataManager>.Instance._other_data.GetGamePointType(type, ref key))
        {
            return null;
        }

        return fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
    }
    #endregion
    
    //부활이 가능한지 체크한다.
    public bool IsResurrection()
    {
        // Daily dungeons forbid resurrection and every other mission allows it. The current battle
        // mission must already be set.
        if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {
            return false;
        }

        return true;
    }

    public bool CheckItemSlot()
    {
        // Full means the inventory count has reached the hero's maximum. The player is told, and
        // the caller gets false.
        if (p_inven_item_manamger.p_item_count >= (long)m_PlayerHero.p_info_max_inven)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Slot_Full", fcE_MESSAGE_BOX_TYPE.OK);
            return false;
        }

        return true;
    }

    //서버 리셋 시간 가져오기
    public int GetUTCTimeShopReset(int shop_key)
    {
        // Returns the next shop reset hour after the current server hour. With reset hours {0, 12,
        // 18}, hour 14 gives 18 and hour 20 wraps to 0.
        DateTime now = DateTime.Now;
        now = now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

        int hour = now.Hour;
        // Shops other than the two random shops keep this all-zero array, and for them the result
        // is 0.
        ushort[] times = new ushort[(int)fcE_SHOP_RESET_TIME.count];

        if (shop_key == fcSingleton<fcDataManager>.Instance._other_data._normal_random_shop_key)
        {
            times = _normal_shop_reset_time;
        }
        else if (shop_key == fcSingleton<fcDataManager>.Instance._other_data._world_boss_random_shop_key)
        {
            times = _worldboss_shop_reset_time;
        }

        // The first hour greater than the current one wins, so the hours are expected in rising
        // order.
        foreach (ushort reset_time in times)
        {
            if (hour < reset_time)
                return reset_time;
        }

        // No later hour remains today, so the first reset of the next day is returned.
        if (times.Length > 0)
            return times[0];

        return 0;
    }

    #region 길드 관리
    public void RemoveGuild()
    {
        // After the guild data is cleared, an open guild war screen goes back to the main screen,
        // or the main screen's icons are refreshed.
        _guild_info.Clear();
        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_GuildWar)
            {
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main);
            }
            else if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetIconInfo();
            }
        }
    }
    #endregion

    public void SetOtherHeroInfo(fcPacket_GetHeroInfoAck data)
    {
        // Replaces any earlier reply for the same owner, so only the latest hero info per player
        // is kept.
        if (_other_hero_info.ContainsKey(data.owner_player_no))
            _other_hero_info.Remove(data.owner_player_no);

        _other_hero_info.Add(data.owner_player_no, data);
    }

    /// <summary>
    /// Applies stored hero info of another player where it is needed. In normal mode it feeds the
    /// party when the party has a mission; in popup mode it feeds the title bar.
    /// </summary>
    public void LoadOtherHeroInfo(ulong player_no, fcE_PLAYER_INFO_TYPE info_type = fcE_PLAYER_INFO_TYPE.Nomal)
    {
        if(info_type == fcE_PLAYER_INFO_TYPE.Nomal)
        {
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null && info_type == fcE_PLAYER_INFO_TYPE.Nomal)
            {
                // On the raid screen in the main scene, the party list is updated directly, and
                // only once both the hero info and the equipment are stored.
                if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && 
                    fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid)
                {
                    if (_other_hero_info.ContainsKey(player_no) && _other_hero_equip_info.ContainsKey(player_no))
                        fcSingleton<fcPartyManager>.Instance.p_party_list.SetCharacterData(_other_hero_info[player_no], _other_hero_equip_info[player_no]);
                }
                else
                {
                    // Otherwise the player number is moved to the end of the stack list (removed,
                    // then added), the player joins the party, and a character is built from the
                    // stored info when both are present.
                    if (fcSingleton<fcPartyManager>.Instance.p_stack_member_info.Contains(player_no))
                        fcSingleton<fcPartyManager>.Instance.p_stack_member_info.Remove(player_no);

                    fcSingleton<fcPartyManager>.Instance.p_stack_member_info.Add(player_no);

                    PartyPlayerInfo info = new PartyPlayerInfo();
                    info.player_no = player_no;
                    fcSingleton<fcPartyManager>.Instance.p_party_info.AddMember(info);

                    if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(player_no) && _other_hero_info.ContainsKey(player_no))
                        fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[player_no].character = fcSingleton<fcPartyManager>.Instance.AddPartyMemberCharacter(_other_hero_info[player_no]);
                }
            }
        }
        else if(info_type == fcE_PLAYER_INFO_TYPE.InfoPopup)
        {
            // The info popup needs both the hero info and the equipment; if either is missing,
            // nothing is shown.
            if (_other_hero_info.ContainsKey(player_no) && _other_hero_equip_info.ContainsKey(player_no))
                fcSingleton<fcUIManager>.Instance.p_titlebar.SetOtherHeroInfo(_other_hero_info[player_no], _other_hero_equip_info[player_no]);
        }
    }

    /// <summary>
    /// Records the chosen mission and turns it into a stage number. Some mission types map to fixed
    /// group numbers (100, 200, 300, 400, 600) instead of their stage level.
    /// </summary>
    public void SetMissionInfo(fcDataInfoMission mi)
    {
        _select_mission_data = mi;

        // This sub type is checked first, so it uses the mission's own stage level whatever the
        // mission type.
        if (mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
        {
            p_select_stage = mi._stage_level;
        }
        else if (mi._mission_type == fcE_MISSION_TYPE.Raid)
        {
            // For a raid, the raid sub type maps to 100 and a party mission keeps its stage level.
            // Any other raid sub type leaves p_select_stage unchanged.
            if (mi._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid)
                p_select_stage = 100;
            else if (mi._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission)
                p_select_stage = mi._stage_level;
        }
        else if ((mi._mission_type == fcE_MISSION_TYPE.BattleZone && mi._sub_mission_type != fcE_SUB_MISSION_TYPE.GuildBattleZone) ||
            mi._mission_type == fcE_MISSION_TYPE.DeathMatch ||
            mi._mission_type == fcE_MISSION_TYPE.TrainingZone ||
            mi._mission_type == fcE_MISSION_TYPE.RankingMatch)
        {
            // Battle zones other than guild battle zones, death match, training and ranking
            // matches all share 400.
            p_select_stage = 400;
        }
        else if (mi._mission_type == fcE_MISSION_TYPE.WorldBoss)
        {
            p_select_stage = 200;
        }
        else if (mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {
            p_select_stage = 300;
        }
        else if(mi._mission_type == fcE_MISSION_TYPE.GuildMatch || mi._mission_type == fcE_MISSION_TYPE.GuildRaid)
        {
            p_select_stage = 600;
        }
        else if (mi._mission_type == fcE_MISSION_TYPE.Normal && mi._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission)
        {
            // Max level missions take the configured stage rather than their own level.
            p_select_stage = fcSingleton<fcDataManager>.Instance._other_data._max_level_hero_stage;
        }
        else
        {
            p_select_stage = mi._stage_level;
        }
    }

    /// <summary>
    /// Asks the server to reload daily content when any of the three stored refresh days differs
    /// from today's server date. It returns true once a request is sent, and only ever sends one
    /// request per call.
    /// </summary>
    public bool ReLoadContents()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
            return false;

        DateTime now = DateTime.Now;
        now = now.ToUniversalTime().AddSeconds(_server_utc);
        // The date becomes an eight-digit yyyyMMdd number, so a later day always compares greater
        // than an earlier one.
        string day = now.ToString("yyyyMMdd");
        int today = Convert.ToInt32(day);

        if (today != _base_info.m_daily_activity_refresh_day)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ReLoadContentsReq();
            return true;
        }

        if (today != _base_info.m_battle_record_refresh_day)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ReLoadContentsReq();
            return true;
        }

        if (today != _base_info.m_vip_contents_refresh_day)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ReLoadContentsReq();
            return true;
        }

        // A new player's attendance flag is cleared once today's number is past the stored
        // new-reward day; this path does not request a reload.
        if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_new_player)
        {
            if (today > fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_reward_time)
            {
                fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance = false;
            }            
        }
        return false;
    }

    /// <summary>
    /// Picks the daily stamina gift on offer for the current server hour, setting
    /// _daily_stamina_data to that slot, the next slot, or null.
    /// </summary>
    public void SetDailyStaminaInfo()
    {
        if (_receive_stamina_infos == null)
            return;

        _daily_stamina_data = null;

        DateTime now = DateTime.Now;
        now = now.ToUniversalTime().AddSeconds(_server_utc);
        int hour = now.Hour;
        string day = now.ToString("yyyyMMdd");

        string day_hour = string.Empty;

        // The hour is padded to two digits so the number reads as the day followed by the hour,
        // e.g. hour 7 gives day followed by 07.
        if (hour <= 9)
        {
            day_hour = day + 0 + hour;
        }
        else
            day_hour = day + hour;

        int today_hour = Convert.ToInt32(day_hour);

        for (int i = 0; i < _receive_stamina_infos.Length; ++i)
        {
            ReveiveStaminaInfo info = _receive_stamina_infos[i];

            // A slot stays open from its receive hour for its restrict hours. The first slot whose
            // end is still after the current hour is examined.
            int restrict_time = info.restrict_time + info.receive_time;
            if(hour < restrict_time)
            {
                string today_day = day + info.receive_time;
                int today_count = Convert.ToInt32(today_day);
                // The slot is offered when the current day-and-hour is past the last claim and the
                // last claim was not this slot today; otherwise the following slot, if any, is
                // offered.
                if(today_hour > _last_daily_time && today_count != _last_daily_time)
                    _daily_stamina_data = info;
                else
                {
                    if(i + 1 < _receive_stamina_infos.Length)
                        _daily_stamina_data = _receive_stamina_infos[i + 1];
                    else
                        _daily_stamina_data = null;
                }
                break;
            }
        }
    }

    #region 배틀관련 포인트 이벤트
    /// <summary>
    /// Auto skill needs the content switch on and a mission with a positive auto battle point
    /// requirement.
    /// </summary>
    public bool IsUseAutoSkill()
    {
        if (!fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AutoSkill))
            return false;

        if (fcSingleton<fcBattleManager>.Instance._mission_data._auto_battle_point <= 0)
            return false;

        return true;
    }

    public bool CheckAutoSkill()
    {
        if (IsUseAutoSkill() == false)
            return false;

        // The player's battle point for the mission's deck must reach the required auto battle
        // point.
        if (GetBattlePoint(fcSingleton<fcBattleManager>.Instance._mission_data._deck_type) < fcSingleton<fcBattleManager>.Instance._mission_data._auto_battle_point)
            return false;

        return true;
    }

    /// <summary>
    /// Checks the given mission, or the selected one when none is given, against the battle point
    /// for its deck. If it is short, a message showing both values is displayed and false is
    /// returned.
    /// </summary>
    public bool CheckBattlePoint(fcDataInfoMission mi = null)
    {
        fcDataInfoMission enter_data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
        if (mi != null)
            enter_data = mi;

        int enter_point = enter_data._enter_battle_point;
        int battle_point = fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(enter_data._deck_type);

        if (enter_point > battle_point)
        {
            string need_point = fcSingleton<fcGameText>.Instance.GetNumberComma(enter_point);
            string now_point = fcSingleton<fcGameText>.Instance.GetNumberComma(battle_point);

            // The shared text builder is filled in order: base message, line break, battle point
            // line, then both placeholders replaced with comma-grouped numbers.
            fcGameText.SetText("GT_Enter_Mission_Erorr_Message");
            fcGameText.Append("\n");
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_MyBattlePoint", true));
            fcGameText.Replace("{Point}", need_point);
            fcGameText.Replace("{MyPoint}", now_point);
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
            return false;
        }

        return true;
    }
    #endregion

    /// <summary>
    /// Closes the chat connection before reconnecting, so a half-open session is not reused.
    /// </summary>
    public void ReconnetChatServer()
    {
        fcSingleton<fcNetManager>.Instance.NetClose_chat();
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.ConnectChat();
    }

    /// <summary>
    /// Polls for raids that need helpers. It runs once per tick from _UpdateData with whole
    /// seconds, and refresh skips the checks on screen and party state.
    /// </summary>
    public void HelperRequest(int time, bool refresh = false)
    {
        if (!fcSingleton<fcNetManager>.Instance.IsConnected())
            return;

        // Only a hero at the maximum level with at least 4 normal stamina qualifies. Otherwise the
        // helper flag is cleared.
        if (m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._max_hero_level ||
            _base_info.m_stamina[(int)fcE_STAMINA_TYPE.Normal] < 4)
        {
            _helper_possible = false;
            return;
        }

        _compute_battle_point_time += time;
        // The deck battle point is cached and recomputed when it is zero or when 5 or more seconds
        // have gathered since the last computation.
        if (_compute_battle_point == 0 || 5.0f <= _compute_battle_point_time)
        {
            _compute_battle_point = GetBattlePoint(fcE_DECK_TYPE.Party);
            _compute_battle_point_time = 0.0f;
        }
        if (_compute_battle_point < fcSingleton<fcDataManager>.Instance._other_data._helper_battle_point)
        {
            _helper_possible = false;
            return;
        }

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            // 일단 한번만 도우미 요청하기
            if (!_helper_data)
            {
                // The first qualifying call in the main scene only primes the countdown and marks
                // the data as prepared; no request is sent until a later call.
                _helper_request_time = fcSingleton<fcDataManager>.Instance._other_data._helper_request_time;
                _helper_data = true;
                return;
            }
            // refresh 는 강제로 갱신하고 싶을 때
            if (!refresh)
            {
                // Without refresh, polling pauses while the raid screen is open, the player is in
                // a party, or the party loading screen is active.
                if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid ||
                    fcSingleton<fcPartyManager>.Instance.p_party_info._no != 0 || fcSingleton<fcUIManager>.Instance.p_party_loading.p_is_active)
                {
                    _helper_possible = false;
                    return;
                }
            }

            // With a configured interval of 30, a request is sent after 30 one-second ticks, and
            // the countdown then restarts.
            _helper_request_time -= time;
            if (_helper_request_time <= 0)
            {
                _helper_request_time = fcSingleton<fcDataManager>.Instance._other_data._helper_request_time;
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.GetNeedsOfHelpRaidReq();
            }
        }
    }
    /// <summary>
    /// Announces helper availability only when it changes from false to true, then stores the flag
    /// and updates the main screen if it exists.
    /// </summary>
    public void SetHelperUI(bool helper_possible)
    {
        if (helper_possible && !_helper_possible)
        {
            fcSingleton<fcUIManager>.Instance.p_top_message_box.ShowMessageFromGameText("GT_Helper_Request_Contents", fcE_MESSAGE_BOX_TYPE.NONE);
        }
        _helper_possible = helper_possible;

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.p_main_ui != null)
            fcSingleton<fcUIManager>.Instance.p_main_ui.SetHelperUI();
    }

    /// <summary>
    /// True if any current buff's data entry has the requested type. Each buff key is looked up in
    /// the player buff table.
    /// </summary>
    public bool GetPlayerBuff(fcE_BUFF_TYPE type)
    {
        foreach (BuffInfo buff in _buff_list.Values)
        {
            fcDataInfoPlayerBuff info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)buff.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);
            if (info._type == type)
                return true;
        }
        return false;
    }

    #region 연금
    /// <summary>
    /// True when the hero meets the alchemy level and at least one makeable alarmed recipe has no
    /// saved flag, or a false one. That means it became makeable since SaveAlchemyItemList last
    /// ran.
    /// </summary>
    public bool GetAlchemyItem()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._restriction_level_alchemy)
            return false;
        List<fcDataInfoCombineGroup> list = _GetCanMakeAlchemyItem();
        if (list.Count > 0)
        {
            int check_time = fcSingleton<fcGameText>.Instance.GetTimeInt(DateTime.UtcNow);
            foreach (fcDataInfoCombineGroup info in list)
            {
                bool temp_bool = false;
                // A missing config entry counts the same as a saved false.
                if (!fcGameConfig.Get(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Can_Make_Alchemy_Item_" + info._key, ref temp_bool))
                {
                    return true;
                }
                else if (temp_bool == false)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Fills the list with the keys GetAlchemyItem would alert on, without duplicates. It returns
    /// false only when the level requirement is not met, and the list is cleared first in every
    /// case.
    /// </summary>
    public bool GetAlchemyItemList(ref List<int> out_list)
    {
        out_list.Clear();
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._restriction_level_alchemy)
            return false;
        List<fcDataInfoCombineGroup> list = _GetCanMakeAlchemyItem();
        if (list.Count > 0)
        {
            int check_time = fcSingleton<fcGameText>.Instance.GetTimeInt(DateTime.UtcNow);
            foreach (fcDataInfoCombineGroup info in list)
            {
                bool temp_bool = false;
                if (!fcGameConfig.Get(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Can_Make_Alchemy_Item_" + info._key, ref temp_bool))
                {
                    if(!out_list.Contains(info._key))
                        out_list.Add(info._key);
                }                    
                else if (temp_bool == false)
                {
                    if (!out_list.Contains(info._key))
                        out_list.Add(info._key);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Marks every cached recipe false, then every currently makeable one true, and saves. Later
    /// checks then alert only on recipes that become makeable afterwards.
    /// </summary>
    public void SaveAlchemyItemList()
    {
        foreach (fcDataInfoCombineGroup data in _alchemy_item_list.Values)
        {
            // If the cache is still empty, this loop writes nothing; the call below fills the
            // cache before the true flags are written.
            fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Can_Make_Alchemy_Item_" + data._key, false);
        }

        List<fcDataInfoCombineGroup> temp_data_list = _GetCanMakeAlchemyItem();
        foreach (fcDataInfoCombineGroup data in temp_data_list)
        {
            fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Can_Make_Alchemy_Item_" + data._key, true);
        }

        fcGameConfig.Save();
    }

    /// <summary>
    /// Lazily loads the alchemy recipe cache from the combine group table, then returns the recipes
    /// whose materials are all on hand.
    /// </summary>
    private List<fcDataInfoCombineGroup> _GetCanMakeAlchemyItem()
    {
        // The cache is built only while it is empty, so recipe data loaded later is not picked up
        // once it has entries.
        if (_alchemy_item_list.Count <= 0)
        {
            foreach (fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.CombineGroup].Values)
            {
                fcDataInfoCombineGroup data = info as fcDataInfoCombineGroup;
                if (data._is_alchemy == false)
                    continue;

                if (data._is_alchemy_alarm == false)
                    continue;

                if (_alchemy_item_list.ContainsKey(data._key))
                {
                    _alchemy_item_list.Remove(data._key);
                }
                _alchemy_item_list.Add(data._key, data);
            }
        }

        List<fcDataInfoCombineGroup> find_group_list = new List<fcDataInfoCombineGroup>();

        foreach (fcDataInfoCombineGroup info in _alchemy_item_list.Values)
        {
            if (_CheckAlchemyItem(info))
                find_group_list.Add(info);
        }

        return find_group_list;
    }

    /// <summary>
    /// Checks each material against what the player has, looking in the warehouse first and then
    /// the inventory.
    /// </summary>
    bool _CheckAlchemyItem(fcDataInfoCombineGroup data)
    {
        int check_count = 0;
        foreach (fcDataInfoCombine info in data.p_material_list)
        {
            fcItemInfo item_info = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(info._value_key);
            if (item_info == null)
                item_info = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(info._value_key);

            // Reinforce and option-change materials that are not held as items are checked against
            // the matching contents point, wrapped in a temporary item.
            if (item_info == null)
            {
                if (info._value_item.p_is_reinforce)
                {
                    item_info = new fcItemInfo(info._value_key);
                    item_info._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce);
                }
                else if (info._value_item.p_is_item_option_change)
                {
                    item_info = new fcItemInfo(info._value_key);
                    item_info._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange);
                }
            }                

            int count = info._count;
            fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(info._value_key, fcE_DATAINFO_TYPE.Item);
            // Materials with no item table entry are skipped and not counted, so the recipe then
            // fails the final count.
            if (item_data != null)
            {
                if (item_info == null)
                    return false;

                if (item_info._stack_count < count)
                    return false;
                else
                    check_count += 1;
            }
        }

        // Every material must pass. With 3 materials where one is skipped and two are satisfied, 2
        // < 3 gives false.
        if (check_count >= data.p_material_list.Count)
            return true;

        return false;
    }
    #endregion

    /// <summary>
    /// Battle point comes from the player hero at the base info level for the given deck. It is 0
    /// when there is no hero.
    /// </summary>
    public int GetBattlePoint(fcE_DECK_TYPE dec_type = fcE_DECK_TYPE.None)
    {
        if (m_PlayerHero == null)
            return 0;

        return m_PlayerHero.GetBattlePoint(p_base_info.p_level, dec_type);
    }

    /// <summary>
    /// The hero fills in its best deck through the ref argument; None is returned if it leaves it
    /// unchanged.
    /// </summary>
    public fcE_DECK_TYPE GetBestBattlePointDeckType(fcCharacter hero)
    {
        fcE_DECK_TYPE check_deck_type = fcE_DECK_TYPE.None;

        hero.GetBestSkillDeckBattlePoint(ref check_deck_type);

        return check_deck_type;
    }

    /// <summary>
    /// Variant that scores an explicit skill slot list instead of a deck.
    /// </summary>
    public int GetBattlePoint(ref List<fcSkillSlotInfo> skill_list)
    {
        if (m_PlayerHero == null)
            return 0;

        return m_PlayerHero.GetBattlePoint(p_base_info.p_level, ref skill_list);
    }

    /// <summary>
    /// The currency must cover the cost. A game point type, when given, must cover the same cost
    /// too: a gold cost of 100 with world boss points needs 100 of each. The default Count skips
    /// the point check.
    /// </summary>
    public bool GetPurchaseIsPossible(fcE_SHOP_BUY_TYPE type, int cost, fcE_ITEM_GAMEPOINT_TYPE point = fcE_ITEM_GAMEPOINT_TYPE.Count)
    {
        if (type == fcE_SHOP_BUY_TYPE.Gold)
        {
            if (_base_info.m_gold < cost)
                return false;
        }
        else if (type == fcE_SHOP_BUY_TYPE.Carat)
        {
            if (_base_info.m_carat < cost)
                return false;
        }
        else if (type == fcE_SHOP_BUY_TYPE.PublicGuildPoint)
        {
            if (_guild_info._guild_info.public_info.point < cost)
                return false;
        }
        else if (type == fcE_SHOP_BUY_TYPE.Mileage)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mileage < cost)
                return false;
        }

        // 해당 컨텐츠관리 포인트 체크
        if (point == fcE_ITEM_GAMEPOINT_TYPE.WorldBossPoint)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint) < cost)
                return false;
        }
        else if (point == fcE_ITEM_GAMEPOINT_TYPE.DeathMatchPoint)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint) < cost)
                return false;
        }

        return true;
    }

    //만들어진 던전인지 여부
    public bool IsActiveDailyDungeon(fcDataInfoMission mi)
    {
        if (mi == null) return false;
        bool enter = true;

        enter = false;

        // Server-local weekday as .NET numbers it, with Sunday as 0, compared with the configured
        // days for the mission's stamina type.
        DateTime now = DateTime.Now;
        now = now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

        int day = (int)now.DayOfWeek;

        List<int> day_list = new List<int>();

        fcSingleton<fcDataManager>.Instance._other_data.GetDailyDungeonWeek(mi._stamina_type, ref day_list);

        foreach (int check_day in day_list)
        {
            if (check_day == day)
            {
                enter = true;
                break;
            }
        }

        return enter;
    }

    /// <summary>
    /// Redirects a chosen mission to the one the player should actually enter, based on level,
    /// clear records, endless dungeon step or raid rotation. Any case that finds nothing falls
    /// through and may return the mission unchanged.
    /// </summary>
    public fcDataInfoMission ChangeMoveMission(fcDataInfoMission mi)
    {
        // The plain battle zone maps to the first battle zone listed for the hero's level.
        if (mi._mission_type == fcE_MISSION_TYPE.BattleZone && mi._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone)
        {
            List<fcDataInfoMission> reward_mission_info = new List<fcDataInfoMission>();
            if (fcSingleton<fcDataManager>.Instance._other_data.GetMapKeyByHeroLevelList(fcE_MISSION_TYPE.BattleZone, ref reward_mission_info, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcE_SUB_MISSION_TYPE.BattleZone)
                && reward_mission_info.Count > 0)
                return reward_mission_info[0];
        }

        if (mi._mission_type == fcE_MISSION_TYPE.BattleZone && mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
        {
            // The safe zone follows the highest cleared normal mission of index 10. Past the last
            // normal stage, the safe zone at the maximum hero level is used.
            fcDataInfoMission latest_normal = _GetLastNormalMission(10);
            if (latest_normal != null)
            {
                int next_stage = latest_normal._stage_level + 1;
                if (next_stage > fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index)
                {
                    fcDataInfoMission[] data = fcSingleton<fcDataManager>.Instance.GetMissionList(fcSingleton<fcDataManager>.Instance._other_data._max_hero_level, fcE_MISSION_TYPE.BattleZone);
                    foreach (fcDataInfoMission info in data)
                    {
                        if (info._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
                            return info;
                    }
                }
                else
                {
                    // Otherwise the first safe zone at the next stage is chosen whose entry level
                    // the hero meets.
                    fcDataInfoMission[] data = fcSingleton<fcDataManager>.Instance.GetMissionList(next_stage, fcE_MISSION_TYPE.BattleZone);
                    foreach (fcDataInfoMission info in data)
                    {
                        if (info._start_enter_level > fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
                            continue;

                        if (info._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
                            return info;
                    }
                }
            }
        }

        if (mi._mission_type == fcE_MISSION_TYPE.Raid && mi._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission)
        {
            fcDataInfoMission latest_normal = _GetLastNormalMission(10);
            if (latest_normal != null)
            {
                // Party missions search downward from the highest cleared stage to stage 1, taking
                // the first party mission found.
                for (int stage = latest_normal._stage_level; stage > 0; --stage)
                {
                    fcDataInfoMission[] data = fcSingleton<fcDataManager>.Instance.GetMissionList(stage, fcE_MISSION_TYPE.Raid);
                    if (data.Length <= 0)
                        continue;

                    foreach (fcDataInfoMission info in data)
                    {
                        if (info._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission)
                            return info;
                    }
                }
            }
        }

        if (mi._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
        {
            List<fcDataInfoMission> search_list = new List<fcDataInfoMission>();
            // The endless dungeon returns the mission unchanged if its list can't be loaded, and
            // otherwise the one whose index equals the current step.
            if (!fcSingleton<fcDataManager>.Instance._other_data.GetMapKeyByHeroLevelList(fcE_MISSION_TYPE.EndlessDungeon, ref search_list, 0, fcE_SUB_MISSION_TYPE.None))
            {
                return mi;
            }
            foreach (fcDataInfoMission search in search_list)
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step == search._mission_index)
                    return search;
            }
        }

        if (mi._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid)
        {
            DateTime now = DateTime.Now;
            now = now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
            TimeSpan total = now - fcSingleton<fcDataManager>.Instance._other_data._dt_raid_start_date;
            if(total.TotalDays > 0 && fcSingleton<fcDataManager>.Instance._other_data._raid_open_info.Count > 0)
            {
                // The rotation index counts whole days since the raid start: 10.5 days with 7
                // entries gives 10.5 % 7 = 3.5, truncated to 3, plus 1, so 4.
                fcSingleton<fcPlayerInfo>.Instance.p_raid_index = (int)(total.TotalDays % fcSingleton<fcDataManager>.Instance._other_data._raid_open_info.Count) + 1;
            }

            fcIntParams param = fcSingleton<fcDataManager>.Instance._other_data.GetRaidOpenIndexInfo(fcSingleton<fcPlayerInfo>.Instance.p_raid_index);

            // The rotation entry's first parameter is the mission key returned.
            return fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(param._param1, fcE_DATAINFO_TYPE.Mission);
        }

        return mi;
    }

    /// <summary>
    /// Walks the mission table in its enumeration order and returns the last normal mission of the
    /// given index before the first one without a battle record, or null if the first has none.
    /// </summary>
    fcDataInfoMission _GetLastNormalMission(int index)
    {
        fcDataInfoMission last_enter_mission = null;

        foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            fcDataInfoMission info = data as fcDataInfoMission;
            if (info._mission_type == fcE_MISSION_TYPE.Normal && info._sub_mission_type == fcE_SUB_MISSION_TYPE.Normal && info._mission_index == index)
            {
                BattleRecordInfo record = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(info._stage_level, info._mission_index);
                if(record == null)
                {
                    return last_enter_mission;
                }
                last_enter_mission = info;
            }
        }

        return last_enter_mission;
    }

    /// <summary>
    /// Builds the daily dungeon availability text: an every-day label when 7 or more days are
    /// listed, otherwise a prefix and comma-separated weekday names.
    /// </summary>
    public string GetActiveDailyDungeonTimeString(fcDataInfoMission data_misssion)
    {
        List<int> day_list = new List<int>();
        fcSingleton<fcDataManager>.Instance._other_data.GetDailyDungeonWeek(data_misssion._stamina_type, ref day_list);

        string left_time = string.Empty;

        if (day_list.Count >= 7)
        {
            left_time = fcSingleton<fcGameText>.Instance.GetText("GT_Daily_Dungeon_EveryDay");
        }
        else
        {
            left_time = fcSingleton<fcGameText>.Instance.GetText("GT_Daily_Dungeon_Enter_Day");

            for (int i = 0; i < day_list.Count; ++i)
            {
                if (i != 0)
                    left_time += ", ";

                // Weekday names are looked up as text keys, e.g. day 1 becomes GT_Monday.
                left_time += fcSingleton<fcGameText>.Instance.GetText("GT_" + ((DayOfWeek)day_list[i]).ToString());
            }
        }

        // The refresh time is appended only for dungeons limited to certain days, and only when a
        // refresh time above zero is configured.
        if(day_list.Count < 7 && fcSingleton<fcDataManager>.Instance._other_data._contents_reflesh_time > 0) // 일단 0시에는 추가하지않는다
        {
            string left_time_second = fcSingleton<fcGameText>.Instance.GetText("GT_Daily_Dungeon_Enter_Time");
            left_time_second = left_time_second.Replace("{Time}", p_str_reload_time); // 현재 남은시간
            left_time += left_time_second;
        }

        return left_time;
    }
}
