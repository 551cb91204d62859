/// <summary>
/// Add reasons run from 0 and remove reasons start at 100. That leaves room for up to 100 add
/// reasons before the two ranges collide. A reason's sign of adding or removing can be read from
/// whether its value is below 100.
/// </summary>
public enum fcE_CHANGE_ITEM_REASON {
    #region ADD

    ADD_DEFAULT,                    //기본
    ADD_PICKUP,                     //드롭
    ADD_ADMIN,                      //운영자 지급
    ADD_EQUIP,                      //장착
    ADD_DISMANTLE,                  //분해
    ADD_MOVE,                       //장착 장비
    ADD_PRESENT,                    //선물
    ADD_PURCHASE,                   //구입
    ADD_USE,                        //사용
    ADD_COMBINATION,                //조합
    ADD_RANDOM_SHOP,                //상점
    ADD_BUDDY_POINT,                //버디 포인트
    ADD_WORLD_BOSS,                 //월드보스 랭킹 보상
    ADD_ARTIFACT_COMBINATION,       //유물 조합
    ADD_DEATH_MATCH_POINT_PURCHASE, //데쓰매치 포인트 구입
    ADD_DEATH_MATCH,                //데쓰매치 랭킹 보상
    ADD_MULTI_ARTIFACT_PURCHASE,    //데쓰매치 구입(다중구매)
    ADD_ENDLESS,                    //무한 던전 아이템
    ADD_ITEM_PURCHASE,              //일반 아이템 구입
    ADD_MULTI_ITEM_PURCHASE,        //일반 아이템 구입(다중구매)
    ADD_COMBINATION_CONSUMABLE,     //소모품 조합
    #endregion

    #region REMOVE

    /// <summary>
    /// The fixed 100 keeps the remove range stable when add reasons are appended. REMOVE_SELL is
    /// 101 and REMOVE_PURCHASE is 121.
    /// </summary>
    REMOVE_DEFAULT          = 100,   //기본
    REMOVE_SELL,                    //판매
    REMOVE_ADMIN,                   //운영자 삭제
    REMOVE_EQUIP,                   //장착
    REMOVE_DISMANTLE,               //분해
    REMOVE_REINFORCE,               //강화
    REMOVE_SKILLSTONEEXPUP,         //스킬스톤 경험치상승
    REMOVE_REOPTION,                //재옵션
    REMOVE_MOVE,                    //장비
    REMOVE_USE,                     //사용
    REMOVE_SELL_GRADE,              //등급별 판매
    REMOVE_GEM_EQUIP,               //보석 장착
    REMOVE_COMBINATION,             //조합
    REMOVE_SELECT_ABNORMAL,         //어빌리티 조합
    REMOVE_ARTIFACT_EXP_LEVEL,      //유물 강화
    REMOVE_ARTIFACT_COMBINATION,    //유물 조합
    REMOVE_ARTIFACT_GRADEUP,        //유물 승급
    REMOVE_ARTIFACT_TRANS,          //유물 초월
    REMOVE_SKILLSTONE_REINFORCE,     //스킬스톤 강화
    REMOVE_COMBINATION_CONSUMABLE,  //소모품 조합
    REMOVE_SKILL_GRADE_UP,          //스킬 승급
    REMOVE_PURCHASE,                //구입
    #endregion
}

/// <summary>
/// Count is 3 while it stays after Move, Attack and Skill.
/// </summary>
public enum fcE_CHARACTER_DISABLE_TYPE {
    Move,                           //이동
    Attack,                         //공격
    Skill,                          //스킬
    Count
}

/// <summary>
/// None takes 0, so Count is 7.
/// </summary>
public enum fcE_CHARACTER_EFFECT_POSITION {
    None,
    Base,
    Up,
    Forward,
    Center,
    Hands,
    Foots,
    Count,
}

/// <summary>
/// ALL is 2 and Count is 3, so a loop up to Count includes ALL as well as the two sexes.
/// </summary>
public enum fcE_CHARACTER_SEX {
    Woman,
    Man,
    ALL,                            //몬스터 전용
    Count,
}

/// <summary>
/// None takes 0, so real stats run from MoveSpeed 1 to DecBattlezoneDamage 34, and Count is 35. A
/// table indexed by stat needs Count entries, with entry 0 for None.
/// </summary>
public enum fcE_CHARACTER_STAT_TYPE {
    None,
    MoveSpeed,                      //이동속도
    Attack,                         //물리 공격력
    AttackSpeed,                    //물리 공격속도
    CriticalChance,                 //치명타율
    CriticalDamage,                 //치명타 피해량
    DecSkillCooltime,               //스킬 쿨타임 감소
    AddDamage,                      //피해량 추가
    BossAddDamage,                  //보스 몬스터 피해량 추가
    Defense,                        //방어력
    NormalEvade,                    //일반공격 회피
    PoisonResistance,               //중독공격 저항
    BleedingResistance,             //출혈공격 저항
    BurnResistance,                 //화상공격 저항
    CurseResistance,                //저주공격 저항
    DecBossDamage,                  //보스 피해 감소
    DecShortDamage,                 //단거리 피해 감소
    DecLongDamage,                  //장거리 피해 감소
    DecCCAbnormalTime,              //이상상태 지속시간 감소
    HP,                             //HP
    Mana,                           //마나
    RecoveryMana,                   //마나회복
    DecUseMana,                     //사용마나 감소
    PotionDropRate,                 //물약 획득 확률
    PotionRecoveryHp,               //물약 회복
    DefensePenetration,             //방어 관통

    CriticalChanceResistance,       //치명타 저항
    CriticalDamageResistance,       //치명타 피해 저항
    PoisonAddDamage,                //중독 추가 피해
    BleedingAddDamage,              //출혈 추가 피해
    BurnAddDamage,                  //화상 추가 피해
    CurseAddDamage,                 //저주 추가 피해
    AddHeroDamage,                  //영웅 피해 증가
    DecHeroDamage,                  //영웅 피해 감소
    AddBattlezoneDamage,            //전장 피해 증가
    DecBattlezoneDamage,            //전장 피해 감소

    Count
}

/// <summary>
/// None is 0, Knight 1 to GuildTower 12, and Count is 13.
/// </summary>
public enum fcE_CHARACTER_TYPE {
    None = 0,
    Knight,                 //용사 (봄)
    Ranger,                 //궁수 (여름)
    Wizard,                 //마법사(가을)
    PlayerHero,             //플레이어 영웅
    Monster,                //일반 몬스터
    SkillMonster,           //이름있는 몬스터(FNpc에 붙어있는 캐릭터)
    NamedMonster,           //스킬 몬스터
    MidBoss,                //중간 보스
    Boss,                   //보스 몬스터
    BigBoss,                //빅보스 몬스터
    WorldBoss,              //월드보스 몬스터
    GuildTower,             //길드 타워
    Count
}

/// <summary>
/// Count is 4.
/// </summary>
public enum fcE_CHARACTER_VIEW_TYPE {
    CreateHero,             //캐릭터 생성 장면 캐릭터
    Main,                   //게임 준비중 장면 캐릭터
    Inventory,              //인벤토리 장면 캐릭터
    RaidParty,              //레이드 파티 장면 캐릭터
    Count
}

/// <summary>
/// None is 2, not 0. A zeroed value therefore reads as Login, not as None.
/// </summary>
public enum fcE_CHAT_SUB_TYPE
{ 
    Login = 0, // 특수한 경우의 채팅을 확인
    GuildMessage = 1, // 길드에 가입한 혜택을 알림
    None = 2
}

/// <summary>
/// All, Whisper, Guild and Party take 0 to 3, and Count is 4. Everything after Count continues from
/// it: System is 5 and EnterChannel is 13. A loop running up to Count therefore visits only the
/// first four.
/// </summary>
public enum fcE_CHAT_TYPE {
    All,        // 모두 채팅
    Whisper,    //  전체      클라측 에서만 사용
    Guild,      //  길드      서버측과 통신하여 채팅
    Party,      //  파티      서버측과 통신하여 채팅
    /// <summary>
    /// Count sits in the middle on purpose of the numbering. Moving it, or adding a name above it,
    /// changes the value of every later chat type.
    /// </summary>
    Count,

    System,     //  (System)  클라측 에서만 사용
    Guild_System,
    Party_System,
    Notify_System, //전체 메세지
    
    Whisper_To, //  귓속말    클라측 에서만 사용
    Whisper_From, //  귓속말    다른 사람 채팅창에서 사용
    Guild_Log,
    Notices, //일반 시스템 메세지
    EnterChannel,
    None,
}

/// <summary>
/// All is 3 and has no Count after it.
/// </summary>
public enum fcE_CLEAR_REWARD_TYPE {
    Gold,           //골드
    Exp,            //경험치
    Item,           //아이템
    All,            //필수보상 확인
}

public enum fcE_COMBINE_MATERIAL_TYPE {
    None,
    Item,
    Count
}

/// <summary>
/// Values start at 1, so 0 is not a cast type. All later names are implicit: CAST_ADD_GUILD_MEMBER
/// is 2, CAST_SET_GUILD_NOTICE is 14, CAST_PARTY_INVITATION is 17 and
/// CAST_SET_GUILD_GUILD_WAR_LOSE_COUNT is 38. Add new names only at the end, or every value after
/// the insertion point moves.
/// </summary>
public enum fcE_COMMUNITY_CAST_TYPE
{
    CAST_CHAT = 1,                      // 채팅 메시지를 전파합니다.

    CAST_ADD_GUILD_MEMBER = 2,          // 길드에 가입한 것을 전파합니다.
    CAST_SET_GUILD_MEMBER_GRADE,        // 길드원의 등급이 변경된 것을 전파합니다.
    CAST_SET_GUILD_MEMBER_LEVEL,        // 길드원의 레벨이 변경된 것을 전파합니다.
    CAST_SET_GUILD_MEMBER_LEADER,       // 길드원의 대표 캐릭터가 변경된 것을 전파합니다.
    CAST_SET_GUILD_MEMBER_NAME,         // 길드원의 이름이 변경된 것을 전파합니다.
    CAST_SET_GUILD_MEMBER_LEADER_SEX,   // 길담원의 대표 캐릭터 성별이 변경된것을 전파합니다
    CAST_REMOVE_GUILD_MEMBER,           // 길드에서 탈퇴한 것을 전파합니다.
    CAST_REMOVE_GUILD_MEMBER_BY_STAFF,  // 길드에서 탈퇴한(강제탈퇴) 것을 전파합니다.
    CAST_SET_GUILD_NAME,                // 길드의 이름이 변경된 것을 전파합니다.
    CAST_SET_GUILD_SYMBOL,              // 길드의 심볼이 변경된 것을 전파합니다.
    CAST_SET_GUILD_JOIN_INFO,           // 길드의 가입 정보가 변경된 것을 전파합니다.
    CAST_SET_GUILD_INTRODUCTION,        // 길드의 소개가 변경된 것을 전파합니다.
    CAST_SET_GUILD_NOTICE,              // 길드의 공지가 변경된 것을 전파합니다.
    CAST_SET_GUILD_NATION_CODE,              // 길드의 국가코드가 변경된것을 전파합니다.

    CAST_REQUEST_TO_JOIN_GUILD,         // 길드의 가입 신청을 전파합니다.

    CAST_PARTY_INVITATION,              // 파티의 초대을 전파합니다.
    CAST_PARTY_ACCEPTANCE,              // 파티의 초대의 수락을 전파합니다.
    CAST_PARTY_REJECTION,               // 파티의 초대의 거절을 전파합니다.
    CAST_PARTY_REQUEST_TO_ADD_PLAYER,   // 파티의 인원의 초대 요청을 전파합니다.
    CAST_PARTY_FAILED_TO_ACCEPT,        // 파티가 수락에 실패했다 (stage 불충분)를 알림
    CAST_PARTY_NOT_AVAILABLE_PLAYER,    // 접속할수 없는 상태의 플레이어입니다
    CAST_PARTY_HERALD_GET_ITEM,              // 파티에서 득템했다를 알림

    CAST_FRIEND_ACCEPTED,               // 친구 요청 수락

    CAST_GUILD_POINT,                   // 길드 포인트 변동
    CAST_GUILD_MEMBER_POINT,            //길드원 포인트 변동
    CAST_GUILD_LEVEL,                   // 길드 레벨 변동
    CAST_GUILD_SKILL_LEVEL,             // 길드 스킬 레벨 변동

    CAST_TRAINING_INVITATION,           // 수련장 최초 진입을 위한 초대 요청
    CAST_TRAINING_REJECTION,            // 수련장 초대 거절

    CAST_DEATH_MATCH_INVITATION,        // 데스매치 최초 진입을 위한 초대 요청
    CAST_DEATH_MATCH_ACCEPTANCE,        // 데스매치 초대 수락
    CAST_DEATH_MATCH_REQUEST_TO_ADD_PLAYER, // 데스매치 초대 요청 전파

    CAST_GUILD_WAR_MATCHED,             // 길드전 매칭 완료
    CAST_GUILD_WAR_BATTLE_STARTED,      // 길드전 대진 시작
    CAST_GUILD_WAR_BATTLE_FINISHED,     // 길드전 대진 끝

    CAST_SET_GUILD_GUILD_WAR_WIN_COUNT,   // 길드의 길드전 승리 횟수가 변경된것을 전파
    CAST_SET_GUILD_GUILD_WAR_LOSE_COUNT,   // 길드의 길드전 패배 횟수가 변경된것을 전파

}

/// <summary>
/// Values start at 1, so a zero group type is not any member. SCALAR_GROUP_BATTLE_TEAM is 7.
/// </summary>
public enum fcE_COMMUNITY_GROUP_TYPE {
    STRING_GROUP_CHANNEL = 1,   // 채팅 서버에서 유일한 채널을 기반으로 구분되는 그룹
    STRING_GROUP_UNICAST,       // 단일 캐릭터의 이름을 기반으로 구분되는 그룹
    SCALAR_GROUP_FRIEND,        // 단일 플레이어의 Number를 기반으로 구분되는 그룹
    SCALAR_GROUP_GUILD,         // 단일 캐릭터의 길드 Number를 기반으로 구분되는 그룹
    SCALAR_GROUP_PARTY,         // 단일 길드의 파티 Number를 기반으로 구분되는 그룹
    SCALAR_GROUP_BATTLE_ROOM,   // 전장UI에서 명시된 BattleRoom Number에 포함되는 것들을 구분한 그룹
    SCALAR_GROUP_BATTLE_TEAM,   // 전장UI에서 명시된 BattleRoom의 Grade를 기반으로 한팀으로 구분한 그룹
}

/// <summary>
/// Shared names have the same values as in fcE_ITEM_GAMEPOINT_TYPE: OptionChange 1, BuddyPoint 2,
/// WorldBossPoint 3 and DeathMatchPoint 4. Here Reinforce holds 0 where that list has None.
/// </summary>
public enum fcE_CONTENTS_POINT_TYPE
{
    Reinforce,          //강화
    OptionChange,       //옵션 재조율
    BuddyPoint,         //버디 포인트
    WorldBossPoint,     //월드보스 포인트
    DeathMatchPoint,    //데스 매치 포인트
    Count
}

public enum fcE_CREATE_CHARACTER_TYPE {
    None,
    MonsterRespawn,
    SummonRespawn,
}

public enum fcE_CREATE_TEXTRUE_OPETION {
    Transparant_With_Alpha_Texture,  //해당 컬러는 실존에서 사용중임 건들지 말 것.
    Transparant,
    Not_Transparant,
}

#region Cut Scene
public enum fcE_Called_From {
    Skill_Button,           //스킬 버튼에서 호출
    Valrelio,                 //피겅 점에서 호출
    Picking,
}

public enum fcE_Camera_Type {
    Normal,
    WorldBoss,
}

//.Tables.CutScene.Frame - Type에서 사용한다
public enum fcE_CutSceneType {
    ActiveObject,           //0.특정 오브젝트를 활성 또는 비활성화한다
}

//0.Tables.CutScene.Frame - Type에서 사용한다
public enum fcE_CutSceneType_OnlyOne {
    Translation,                       //카메라 또는 오브젝트를 이동시킨다
    Rotation,       //카메라 또는 오브젝트를 방향을 이동시킨다
    Scale,          //카메라 스케일을 조정한다
    ChangeAnimation,        //캐릭터 애니매이션을 변경한다
    ChangeAnimationSpeed,   //캐릭터 애니매이션 스피드를 변경한다
    Target,         //타겟을 설정한다
    UnityAnimation,         //유니티 Animation을 활성화 한다
    BossUI,     //보스 체력바 스크립트
}
#endregion Cut Scene

/// <summary>
/// All values are implicit: DAT_WORLD_BOSS is 0, DAT_DUNGEON1 is 3, DAT_DUNGEONRESET7 is 13 and
/// DAT_MAX is 14. DAT_MAX must stay last to remain the number of activities.
/// </summary>
public enum fcE_DAILY_ACTIVITY_TYPE {
    DAT_WORLD_BOSS,         //세계수호자
    DAT_SKIP,               //기다림
    DAT_TREASURE,           //보물사냥꾼
    DAT_DUNGEON1,            //던전
    DAT_DUNGEON2,            //던전1
    DAT_DUNGEON3,            //던전2
    DAT_DEATHMATCH,            //데스매치
    DAT_DUNGEONRESET1,            //던전4
    DAT_DUNGEONRESET2,            //던전5
    DAT_DUNGEONRESET3,            //던전6
    DAT_DUNGEONRESET4,            //던전7
    DAT_DUNGEONRESET5,            //던전8
    DAT_DUNGEONRESET6,            //던전9
    DAT_DUNGEONRESET7,            //던전10

    
    DAT_MAX,
}

/// <summary>
/// Values are explicit from 0 to 12. The five status damage kinds, Poison 3 to Curse 6, sit next to
/// each other.
/// </summary>
public enum fcE_DAMAGE_TYPE {
    Normal = 0,             // 평타 일반공격
    Critical = 1,           // 크리티컬공격
    Miss = 2,               // 회피했을 경우
    Poison = 3,             // 중독공격
    Bleeding = 4,           // 출혈공격
    Burn = 5,               // 화상공격
    Curse = 6,              // 저주공격
    Invincible = 7,         // 충격 경감
    Immunity = 8,           // 면역
    PlusHp = 9,             // HP회복
    PlusMana = 10,          // 마나회복
    Gold = 11,              // 판매가격 획득시
    SkillInvincible = 12,   // 충격 경감
}

/// <summary>
/// OtherDataOne is 0, ShopPart is 31 and Count is 32. Count must stay last for tables sized by it.
/// </summary>
public enum fcE_DATAINFO_TYPE {
    OtherDataOne,                       //단일 데이터 - 클래스는 없으며 "AnyOtherDataOne 테이블을 통하여 "Get_InfoOf"를 이용한다

    Mission,                            //미션
    PVPSkill,                           //데스매치 상성 스킬
    PVPAbnormal,                        //데스매치 상성 어빌리티
    Skill,                              //스킬
    Abnormal,                           //제한효과
    CharacterLevelStat,                 //캐릭터 레벨 스텟
    Character,                          //캐릭터
    PlayerLevel,                        //플레이어 레벨
    CharacterLevel,                     //캐릭터 레벨
    Item,                               //아이템
    ItemOption,                         //아이템 옵션
    ItemSetOption,                      //아이템 셋옵션
    RandomGroup,                        //랜덤 그룹
    Combine,                            //조합
    CombineGroup,                       //조합 그룹
    PlayerSkill,                        //사용자 스킬
    Shop,                               //상점
    RandomShop,                         //랜덤 상점
    VIP,                                //VIP
    OtherDataList,                      //리스트를 가지는 데이터
    GuildIcon,                          //길드 아이콘

    Attendance,                         //출석보상
    TutorialCondition,                  //튜토리얼 조건
    Tutorial,                           //튜토리얼
    MainQuest,                          //메인퀘스트
    PlayerBuff,                         //버프
    GuildSkill,                         //길드 스킬
    GuildLevel,                         //길드 레벨
    Flag,                               //플래그
    Quest,                              //퀘스트
    ShopPart,                           //상점 파트

    Count,
}

public enum fcE_DATA_TYPE {
    NONE,
    INT,
    STRING,
    FLOAT,
    BOOL,
    STRINGTRANS,
}

/// <summary>
/// Normal is 0, Rank is 1, and Count is 2.
/// </summary>
public enum fcE_DEATH_MATCH_MODE_TYPE {
    Normal,
    Rank,
    Count,
}

/// <summary>
/// Count is 2.
/// </summary>
public enum fcE_DEATH_MATCH_TEAM_TYPE {
    Red,
    Blue,
    Count,
}

/// <summary>
/// The values are explicit and leave gaps: 13 to 69, 74 to 79, 84 to 100. Count is 112, one past
/// DailyDungeonReset7 at 111. A table sized by Count therefore also holds slots for the unused
/// numbers in the gaps.
/// </summary>
public enum fcE_DECK_TYPE
{
    None = 0,
    Normal = 1,
    BattleZone = 2,
    Party = 3,
    DeathMatch = 4,
    TrainingZone = 5,
    EndlessDungeon = 6,
    GuildRaid = 7,
    GuildMatch = 8,
    NonePVPZone = 9,
    RankingMatch = 10,
    RankingMatchDefense = 11,
    GuildMatch2 = 12,

    /// <summary>
    /// The world boss decks are pinned at 70 to 73 so they keep their numbers when plain deck types
    /// are added below them.
    /// </summary>
    WorldBoss1 = 70,
    WorldBoss2 = 71,
    WorldBoss3 = 72,
    WorldBoss4 = 73,

    //208 - 레이드는 전장과 데쓰매치를 따라감
    Raid1 = 80,
    Raid2 = 81,
    Raid3 = 82,
    Raid4 = 83,

    //208 - 던전들을 생성함
    Treasure = 101,
    DailyDungeon1 = 102,
    DailyDungeon2 = 103,
    DailyDungeon3 = 104,
    DailyDungeonReset1 = 105,
    DailyDungeonReset2 = 106,
    DailyDungeonReset3 = 107,
    DailyDungeonReset4 = 108,
    DailyDungeonReset5 = 109,
    DailyDungeonReset6 = 110,
    DailyDungeonReset7 = 111,

    /// <summary>
    /// Count must stay one above the largest deck value. Adding a dungeon at 112 means raising
    /// Count as well.
    /// </summary>
    Count = 112
}

#region Downloader System
/// <summary>
/// Values are explicit from 0 to 3.
/// </summary>
public enum fcE_Down_State {
    Idle = 0,
    Download = 1,
    Error = 2,
    Stop = 3,
}
#endregion

/// <summary>
/// The number in each comment is the member's implicit value, for example Resurrection is 38 and
/// MiniMapPing is 103. Inserting a member makes every later comment number wrong. count ends up as
/// 104.
/// </summary>
public enum fcE_EFFECT_TYPE {
    Hit,                            // 0. 맞을때 나오는 파티클
    Picking,                        // 1. 캐릭터 피킹시 나오는 파티클
    LevelUp,                        // 2. 레벨업시 나오는 파티클
    UISectorSelect,                 // 3. 월드맵UI 섹터 선택시 나오는 파티클
    UILineHead,                     // 4. 월드맵UI 섹터 선택시 선을따라가는 파티클
    UISector_S_E,                   // 5. 월드맵UI 섹터의 시작점과 끝점을 이어주는 파티클
    UISkillButton,                  // 6. 스킬버튼 눌릴 때 나오는 파티클
    UIGetItemHit,                   // 7. 보상획득UI 아이템 등급 재생성시 나오는 파티클,
    UIGetItemAura,                  // 8. 보상획득UI 아이템 등급 재생성시 나오는 파티클2,
    UIGetItem,                      // 9. 보상획득UI 아이템 등급 등장시 나오는 파티클

    UINewOpenMission,               // 10. UI에서 새로 진입가능한 미션마다 나오는 파티클
    DropHp,                         // 11. Hp드롭했을 때 나오는 파티클
    DropItemLegendLight,            // 12. 전설템 드랍했을 때 나오는 파티클
    DropItemGetEffect,              // 13. 아이템 흡수될때 나오는 파티클

    Stage_1,                        // 14. 캐릭터 해금 단계 1
    Stage_2,                        // 15. 캐릭터 해금 단계 2
    Stage_3,                        // 16. 캐릭터 해금 단계 3
    Stage_4,                        // 17. 캐릭터 해금 단계 4
    Stage_5,                        // 18. 캐릭터 해금 단계 5
    Stage_6,                        // 19. 캐릭터 해금 단계 6
    Stage_Raid,                     // 20. 캐릭터 해금 단계 레이드
    Stage_BattleZone,               // 21. 캐릭터 해금 단계 전장(데쓰매치는 전장으로)
    Stage_WorldBoss,                // 22. 캐릭터 해금 단계 월드보스
    Stage_Crack,                    // 23. 캐릭터 해금 단계 이상한 균열
    Stage_DailyDungeon,             // 24. 캐릭터 해금 단계 일일 던전
    Stage_Select,                   // 25. 캐릭터 해금 단계 째, 전체 선택
    Mission_clear,                  // 26. 미션 클리어했을 때
    HealHp,                         // 27. 회복제 사용했을 때

    //강화상자 이펙트
    Smithing_Dismantle_A,           // 28. 분해 - 슬아이콘 연출     
    Smithing_Dismantle_B,           // 29. 분해 - 영웅부분 연출
    Smithing_Reoption_A,            // 30. 옵션변경 - 슬아이콘 연출
    Smithing_Reoption_B,            // 31.옵션변경 - 영웅부분 연출

    Smithing_Reinforce_A,           // 32. 강화 - 슬아이콘 연출
    Smithing_Reinforce_B,           // 33. 강화 - 영웅부분 연출
    Smithing_Combination_A,         // 34. 조합 - 슬아이콘 연출

    //랜덤 드롭 상자 소환 이펙트
    UIDropItemBoxItemHit_Box,       // 35. 상자 획득시 아이콘
    UIDropItemBoxItemGrade1,        // 36. 상자 흔들림
    UIDropItemBoxItemGrade2,        // 37. 상자 열림

    Resurrection,                   // 38. 부활 효과

    GoldOnMobDead,                  // 39. 몹죽으면 골드 나오게
    UISkillMaxCooltime,             // 40. 화이팅! 쿨타임 최대

    UIMissionGrade,                 // 41. 미션결과 별등급

    UIAngelStoneGradeUp,            // 42. 스킬 등급상승

    FriendGamble_Normal,            // 43. 친구파견 - 일반모자 등장
    FriendGamble_High,              // 44. 친구파견 - 고급모자 등장
    FriendGamble_Special,           // 45. 친구파견 - 특별모자 등장

    HeroInfoButton,                 // 46. 정보버튼 클릭
    MainStartButton,                // 47. 용사 시작버튼
    MainStartButtonBack,            // 48. 용사 시작버튼
    NormalAttackButton,             // 49. 왼쪽 일반공격 버튼 

    ResultUILevelUp,                // 50      결과창 레벨업 이펙트 

    DropItem_CombineMaterial,       // 51      재료 획득 시 표시할 특별한 이펙트    

    DropItem_Stone_Active,          // 52      스킬스톤 획득시
    DropItem_Stone_Passive,         // 53      패시브스톤 획득시
    DropItem_Stone_Summon,          // 54      소환수 스톤 획득시
    DropItem_Stone_Ultimate,        // 55      필살기 스톤 획득시

    DropItem_ReInforce,             // 56      강화석 재화 획득시 강화석 이펙트
    DropItem_SellItem,              // 57      재화 획득 시 표시할 특별한 이펙트

    Skill_Learn_Icon_Effect,        // 58      스킬 해금요약 팝업의 스킬아이콘 연출

    Treasure_BG,                    // 59      보물사냥꾼 UI의 배경 이펙트 

    Legend_Mileage_Sector,          // 60      첨탑 가이드 맵의 섹터 이펙트

    SkillLevelup,                   // 61      스킬 레벨업

    FingerSkillEffect,              // 62      손가락 스킬 이펙트

    RewardPopup,                    // 63      보상창에 나오는 이펙트
    AchievementEffect,              // 64      업적창의 이펙트
    AchievementStarEffect,          // 65      업적창에서 별표의 이펙트
    ShopAngelstoneEffect,           // 66      상점에서 스킬스톤 뽑기 창 이펙트
    ShopFreeGamebleEffect,          // 67      상점에서 무료뽑기 이펙트
    ShopArtifactEffect,             // 68      상점에서 유물뽑기 이펙트
    PotionAlarm,                    // 69      포션 부족 알람 이펙트

    ConditionSkill,                 // 70      스킬 목차에서 조건 활성화 이펙트

    CreateSummon,                   // 71      소환수 소환 시
    CreateMonster,                  // 72      몬스터 등장 시

    MissionInfoButton,              // 73      

    EquipItem,                      // 74

    ExpandSlot,                     // 75

    ReturnAlarm,                    // 76      복귀 이벤트 알람 보이는 이펙트

    ComboSkill,                     // 77      콤보 스킬 이펙트
    StaminaPurchase,                // 78      스태미너 구매창 이펙트

    KillCount,                      // 79      전장 킬수가 표시되는 경고창

    EquipArtifact,                  // 80      유물 장착 시 이펙트

    PKTeamScoreRed,                 // 81      빨강 점령 포인트
    PKTeamScoreBlue,                // 82      파랑 점령 포인트

    GuildDungeon,                   // 83      길드 던전(길드 타워) 사망 연출 이펙트 

    DropItem_Artifact1,            // 84      유물 획득 시 표시할 특별한 이펙트  Red  로맨스
    DropItem_Artifact2,            // 85      유물 획득 시 표시할 특별한 이펙트  Blue 명예

    BattleWinUI,                    // 86      전장승리 UI 연출 
    BattleLoseUI,                   // 87      전장패배 UI 연출 

    ShopArtifactGameble,            // 88      상점에서 개 하나 등장
    ShopArtifactGameble_open,       // 89      상점에서 개 하나 장소 연출
    ShopArtifactGameble_4,          // 90      상점에서 전설 4개 등장 및 장소 연출
    ShopArtifactGameble_5,          // 91      상점에서 전설 5개 등장
    ShopArtifactGameble_6,          // 92      상점에서 전설 6개 등장
    ShopArtifactGameble_Open_4,     // 93      상점에서 전설 4개 장소 연출
    ShopArtifactGameble_Open_5,     // 94      상점에서 전설 5개 장소 연출
    ShopArtifactGameble_Open_6,     // 95      상점에서 전설 6개 장소 연출

    Smithing_Alchemy,               // 96      연금

    Stage_Infinite_Dungeon,         // 97       무한 던전 이펙트

    ShopAvartaGameble_open,         // 98
    ShopAvartaGameble_5,            // 99
    ShopAvartaGameble_Open_5,       //100

    MainGuildMatchButtonEffect,     //101      메인화면 길드전 버튼 이펙트

    ShopAvatarEffect,               //102      상점 아바타 이펙트

    MiniMapPing,                    //103       미니맵 핑 이펙트

    /// <summary>
    /// Lower-case count is still the number of effects only while it stays the last member.
    /// </summary>
    count,
}

/// <summary>
/// Chat is 0 and AvatarScore is 35. There is no Count member.
/// </summary>
public enum fcE_EMOTICON_TYPE {
    Chat,           //일반 채팅창 사용
    Notify,         //알림창 사용

    UpTriangle,
    DownTriangle,
    LeftTriangle,
    RigheTriangle,
    Lozenge,

    Sector_Start,
    Sector_End,

    Star,
    Blood,
    Burn,
    Poison,
    Curse,

    Next_Arrow,
    Back_Arrow,

    Up_Arrow,
    Down_Arrow,

    Chat_All,           //전체 채팅
    Chat_Whisper,       //귓속말
    Chat_Whisper_To,    //귓속말
    Chat_Whisper_From,  //귓속말
    Chat_Guild,         //길드
    Chat_Party,         //파티

    Herald,             //헤럴드
    EquipScore,         //장비점수
    Change,             //전직
    HelpTip,            //도움말
    Collections,        //콜랙션
    Relic,              //유물
    Decor,              //장식
    Statue,             //조각상
    Machine,            //기계
    ArtifactScore,      //유물 점수
    AngelStoneScore,    //스킬스톤 점수
    BattleScore,        //배틀 점수

    AvatarScore,        //아바타 장착
    
}

/// <summary>
/// Values are explicit. None is 0 and the two refusals are 1 and 2.
/// </summary>
internal enum fcE_ENTER_TRAININGZONE_RESULT
{
    None = 0,
    NotFoundPlayer = 1,
    MaxPlayerCount = 2
}

//이벤트 컨디션 타입
public enum fcE_EVENT_CONDITION_TYPE {
    RandomshopRewardType = 1,       //상점 분류 (Category Type)
    EquipItemType = 2,              //장비 분류 ( Equip Item Type)
    AngelstoneType = 3,             //스킬스톤 분류 (AngelstoneType)    
    MissionType = 4,                //미션 분류 (Normal / Raid ...) 
    ShopType = 5,                   //상점 조건
}

//이벤트 시스템
public enum fcE_EVENT_REWARD_TYPE {
    None = 0,                                   //없음    
    RandomshopDiscount = 1,                     //랜덤상점 할인
    NormalMissionEquiptItem100Percent = 2,      //일반 임무 장비 100퍼 확률
    NormalMissionEngelstonePlusOne= 3,          //일반 임무 스킬 스톤 1개 추가
    AddMissionGold = 4,                         //일반 임무 획득 골드
    AddExp = 5,                                 //레이드 포인트 증가
    ResetReinforcementDiscount = 6,             //강화 초기화 할인
    ReinforcementDiscount = 7,                  //강화 할인
    ReoptionDiscount = 8,                       //재옵션 할인
    AddWorldBossReward =9,                      //월드보스 랭킹 보상 증가
    DailyDungeonOpenAll = 10,                   //일일던전 열기
    DailyDungoenItemTwice = 11,                 //일일던전 장비제작서 2개 획득
    BattleZoneMaterialTwice = 12,               //전장의 재료 2배 획득 
    BattleZoneAngelstonePlusOne = 13,           //전장 스킬스톤 1개 추가
    WebPromotion = 14,                          //웹 홍보
    WebPopup = 15,                              //웹 팝업
    ActivityMinus = 16,                         //대기 감소
    DeathmatchCoinPlus = 17,                    // 데스 매치 코인 추가
    DeathmatchGoldPlus = 18,                    // 데스 매치 골드 추가
    ArtifactReinforcementDiscount = 19,         // 유물 강화 할인
}

/// <summary>
/// Values start at 1, so 0 is not an event type. NoCondition 5 and EventShopType 6 have no
/// counterpart with the same number in fcE_EVENT_CONDITION_TYPE.
/// </summary>
public enum fcE_EVENT_TYPE {
    RandomshopRewardType = 1,     //상점 분류 (Category Type)
    EquipItemType = 2,            //장비 분류 ( Equip Item Type)
    AngelstoneType = 3,           //스킬스톤 분류 (AngelstoneType)    
    MissionType = 4,              //미션 분류 (Normal / Raid ...) 
    NoCondition = 5, //컨디션 조건이 필요 없음
    EventShopType = 6, // 이벤트 상점 조건
}

public enum fcE_Effect_Distance_Pos_Type {
    None,
    Bound,                  //AABB Target 중심에서 Origin과의 거리로 판단   
}

public enum fcE_Effect_Height_Pos_Type {
    Center,                 //Object Transform
    Bottom,                 //AABB Bottom
}

public enum fcE_EnemyGroupCreateType {
    All,                    //적 리스트 전부
    Random,                 //하나 랜덤으로 고르기
}

//.Tables.CutScene.Frame - Base에서 사용함
public enum fcE_FrameType {
    Effect,
    Sound,
    Trail,
    Attack,
    Decal,
    Dissolve,
    Lightning,
    ShakeCamera,
    EnableTag,
    CamZoom,
    CharacterColor,
    CharacterIlluminated,       //캐릭터 밝기 이펙트(보스 태풍에서 사용함)
    FootStep,
}

public enum fcE_Frame_Effect_Target_Type {
    None,
    Center,
    Bottom
}

//299
public enum fcE_Friend_SubPart
{
    Tab_RecommendFriend = 0,
    Tab_ReceiveList = 1,
    Tab_RequestList = 2,
}

/// <summary>
/// Values are explicit from 0 to 4, in scene order.
/// </summary>
public enum fcE_GAMESCENE_TYPE
{
    StartScene = 0,
    LoginScene = 1,
    SelectServerScene = 2,
    MainScene = 3,
    BattleScene = 4
}

/// <summary>
/// Values are explicit from 0 to 12, and Count follows as 13.
/// </summary>
public enum fcE_GAME_CONTENTS_TYPE {
    PlayerSkill =0,
    Raid = 1,
    ShowVIP = 2,
    BuyCarat = 3,
    AutoSkill = 4,
    MatchGameMode = 5,
    ArtifactTranscendence = 6,
    GuildDungeon = 7,                   // 길드타워
    ServerChangeReq = 8,                // 서버 이전
    NonePVPZone = 9,                    // 평화의땅
    Avatar = 10,                        // 아바타
    AncientArtifactDecompose = 11,      // 고대의 유물 분해
    RankingMatch = 12,                  // 명예의 대결

    Count
}

/// <summary>
/// CC is 1 and Count is 2.
/// </summary>
public enum fcE_IMMUNITY_ABNORMAL_TYPE
{
    None,
    CC,
    Count
}

#region Graphic
/// <summary>
/// Values 0 to 2 match the first three members of fcE_GRAPHIC_QUALITY_MODE.
/// </summary>
public enum fcE_GRAPHIC_QUALITY {
    Low = 0,
    Normal = 1,
    High = 2,
}

/// <summary>
/// Low, Normal and High have the same numbers as in fcE_GRAPHIC_QUALITY. Custom 3 exists only here.
/// </summary>
public enum fcE_GRAPHIC_QUALITY_MODE {
    Low = 0,
    Normal = 1,
    High = 2,
    Custom = 3,
}
#endregion

/// <summary>
/// Count is 3.
/// </summary>
public enum fcE_GUILD_ICON_TYPE
{
    First,
    Second,
    Third,

    Count
}

/// <summary>
/// AUTO is 0, and the other two count on as 1 and 2.
/// </summary>
public enum fcE_GUILD_JOIN_TYPE
{
    AUTO = 0,
    ACCEPT,
    DISABLE
}

/// <summary>
/// The grades rise MEMBER 0, STAFF 1, MASTER 2, so comparing values orders rank.
/// </summary>
public enum fcE_GUILD_MEMBER_GRADE
{
    MEMBER = 0,
    STAFF,
    MASTER,
    NON,
}

/// <summary>
/// None holds 0, so the six skills take 1 to 6 and Count is 7.
/// </summary>
public enum fcE_GUILD_SKILL
{
    None = 0,                       // 없음, 그냥 스킬 획득 값에서 쓰일 용도
    // 1레벨 ~ 5레벨까지 해금되는 스킬 목록
    AddAttack,                      // 공격력 증가   (스탯)
    AddDefense,                     // 방어력 증가   (스탯)

    // 1레벨 ~ 5레벨까지 해금되는 미션 보상 목록
    AddNormalMissionEXP,            // 일반 미션 경험치 획득
    AddNormalMissionGold,           // 일반 미션 골드 획득
    AddNormalMissionMoveSpeed,      // 일반 미션 이동속도 증가 

    // 특별한 조건이 필요한 지원 스킬 목록
    AddPartyMissionGold,            // 파티할 때만 골드 획득 증가
    AddPartyMissionMoveSpeed,       // 파티할 때만 이동속도 추가 

    Count
}

public enum fcE_GuildMatch_UI_Type {
    None,
    request,
    wait,
    enter,
}

/// <summary>
/// The values are implicit from 0. RANKING_MATCH_RANKING_REWARD is 8.
/// </summary>
public enum fcE_HERALD_TYPE
{
    ANGELSTONE_GRADE_UP = 0,
    REINFORCEMENT_EQUIPMENT_ITEM,
    OBTAIN_EQUIPMENT_ITEM,
    WORLD_BOSS_RANKING_REWARD,
    DEATH_MATCH_RANKING_REWARD,
    GAMBLE_GET_ARTIFACT,
    REQUEST_PARTY,
    REQUEST_DEATHMATCH,
    RANKING_MATCH_RANKING_REWARD,
}

/// <summary>
/// None is 0 and Count is 6.
/// </summary>
public enum fcE_ITEM_ARTIFACT_TYPE
{
    None,
    Collections,
    Relic,
    Decor,
    Statue,
    Machine,
    Count
}

public enum fcE_ITEM_AVATAR_TYPE {
    None,
    Helmet,
    Shoulder,
    Chest,
    /// <summary>
    /// Weapon 9 and SubWeapon 10 are pinned to the same numbers as Weapon and SubWeapon in
    /// fcE_ITEM_EQUIP_TYPE, so one slot number means the same part in both lists.
    /// </summary>
    Weapon = 9,
    SubWeapon = 10,
    Count = 6
}

/// <summary>
/// Here Reinforce is 1 and the point kinds sit two higher than in fcE_ITEM_GAMEPOINT_TYPE, for
/// example BuddyPoint is 4. Do not convert between the two lists by casting.
/// </summary>
public enum fcE_ITEM_CONSUMABLE_TYPE
{
    None,
    Reinforce,          //강화
    ItemOptionChange,   //장비 옵션 변경
    CombineMaterial,    //조합 재료
    BuddyPoint,         //버디 포인트
    WorldBossPoint,     //월드보스 포인트
    DeathMatchPoint,    //데스 매치 포인트
    GuildPoint,         //길드 포인트
    Point,              //포인트
    Event,              //이벤트
    Count
}

/// <summary>
/// None is 0, Helmet 1 to SubWeapon 10, and Count is 11.
/// </summary>
public enum fcE_ITEM_EQUIP_TYPE
{
    None,
    Helmet,
    Shoulder,
    Chest,
    Gloves,
    Boots,
    Necklace,
    Bracelet,
    Ring,
    Weapon,
    SubWeapon,
    Count
}

/// <summary>
/// None at 0 keeps OptionChange at 1 through DeathMatchPoint at 4, lined up with
/// fcE_CONTENTS_POINT_TYPE. GuildPoint is 5 and has no match there.
/// </summary>
public enum fcE_ITEM_GAMEPOINT_TYPE
{
    None,
    OptionChange,       //장비 옵션 변경
    BuddyPoint,         //버디 포인트
    WorldBossPoint,     //월드보스 포인트
    DeathMatchPoint,    //데스 매치 포인트
    GuildPoint,         //길드 포인트
    Count
}

/// <summary>
/// Grades run from Common 0 to SixStar 5 in rising order, and Count is 6.
/// </summary>
public enum fcE_ITEM_GRADE
{
    Common,
    Rare,
    Epic,
    Legend,
    FiveStar,
    SixStar,
    Count
}

/// <summary>
/// None is 0 and Count is 5.
/// </summary>
public enum fcE_ITEM_SKILLSTONE_TYPE
{
    None,
    Active,
    Summon,
    Passive,
    Ultimate,
    Count
}

/// <summary>
/// None is 0, Attribution 1 and Lock 2.
/// </summary>
public enum fcE_ITEM_STATE
{
    None,           // 없음
    Attribution,    // 귀속
    Lock,           // 잠금
}

/// <summary>
/// None is 0 and Count is 6.
/// </summary>
public enum fcE_ITEM_TYPE
{
    None,           //none
    Equip,          //장비
    Consumable,     //소모품
    Use,            //사용품
    Artifact,       //유물
    Avatar,         //아바타
    Count
}

public enum fcE_ITEM_USE_TYPE
{
    None,           //none
    Box,            //상자
    RandomBox,      //랜덤 상자
    EnterMission,   //임무 진입
    Count
}

/// <summary>
/// There is no Count member. ENG is 0 and THA is 14, so there are 15 languages.
/// </summary>
public enum fcE_LANGUAGE_TYPE
{
    ENG,     //English
    KOR,     //Korean
    JPN,     //Japanese
    CHN,     //Chinese (Simplified)
    TWN,     //Chinese (Traditional, MKT123)
    DEU,     //German
    ESP,     //Spanish
    FRA,     //French
    ITA,     //Italian
    RUS,     //Russian
    SWE,     //Swedish
    TUR,     //Türkçe
    IDN,     //Indonesia
	PRT,	 //Portuguesa
	THA,		 //Thai
	NONE
}

public enum fcE_MAIN_QUEST_STATE
{
    Complete = 0,       //완료
    Ready,              //준비
    Ready_Battle,       //보스 전투 준비
    Running,            //진행중
    End                 //끝
}

/// <summary>
/// Every reason carries an explicit number from 0 to 63. Removing a name leaves a gap rather than
/// renumbering the rest. New reasons need the next free number.
/// </summary>
public enum fcE_MAKE_MONEY_REASON {
    UNKNOWN = 0,                // 알수 없음
    DEFAULT = 1,                // 기본
    ADMIN = 2,                  // 운영자
    ITEM_SELL = 3,              // 아이템 판매
    RESET_OPTION = 4,           // 옵션 재조율
    CLEAR_PLAYER_SKILL = 5,     // 플레이어 스킬 초기화
    RESET_REINFORCE = 6,        // 강화 초기화
    CREATE_GUILD = 7,           // 길드 생성
    UPGRADE = 8,                // 업그레이드
    PRESENT = 9,                // 선물
    PURCHASE = 10,              // 구매
    MISSION_CLEAR = 11,         // 미션 보상 획득
    STMINA_CHARGE = 12,         // 임무 스태미너 충전
    REINFORCE = 13,             // 강화
    REOPTION = 14,              // 재옵션
    RESURRECTION = 15,          // 부활
    WORLDBOSS = 16,             // 월드보스 소환
    CARAT_PURCHASE = 17,        // 암석 구매
    BUFF = 18,                  // 버프
    BATTLEZONE_TIME_EXTEND = 19,    // 전장 시간 연장
    EXPAND_SLOT = 20,           // 스킬 슬롯 확장
    ANGELSTONE_GRADE_UP = 21,   // 스킬스톤 승급
    ANGELSTONE_LEVEL_UP = 22,   // 스킬스톤 레벨업
    MISSION_SKIP = 23,          // 임무 스킵
    REINFORCE_CHANGE = 24,      // 강화 갈아타기
    MISSION_INIT = 25,          // 임무 초기화
    COMBINATION = 26,           // 조합
    RANDOM_SHOP = 27,           // 랜덤 상점
    PURCHASE_BONUS = 28,        // 구매 보너스
    ACHIEVEMENT_COMPLETE = 29,  // 업적 완료
    BUDDY_REWARD = 30,          // 버디 상자 보상
    DAILY_QUEST_REWARD = 31,    // 일일 업무 보상
    LOGIN_EVENT_REWARD = 32,    // 출석 보상
    MAIN_QUEST_COMPLETE = 33,   // 메인퀘스트 완료
    RANDOMBOX_OPEN = 34,        // 랜덤상자 오픈
    TUTORIAL_COMPLETE = 35,     // 튜토리얼 완료
    MILEAGE = 36,               // 마일리지 보상
    SHOP_BUFF = 37,             // 선무원 버프
    RANDOM_EXPAND_SLOT = 38,    // 무작위 스킬칸 확장
    SHOP_PURCHASE = 39,         // 상점 구매
    SELECT_ABNORMAL_SKILL = 40,   // 어빌리티 선택 스킬
    EXPAND_SKIP_CNT = 41,       // 기다림 시간 확장
    SKIP = 42,                  // 기다림
    COUPON = 43,                // 쿠폰
    MILEAGE_SHOP_POINT = 44,    // 첨탑 상점 구매시 포인트
    RETURN_USER = 45,           // 복귀 유저
    HERO_LEVEL_UP_REWARD = 46,  // 캐릭터 보상 획득
    EVENT = 47,                 // 이벤트
    PACKAGE_PURCHASE = 48,      // 패키지 구매
    ARTIFACT_EXP_LEVEL_UPDATE = 49,     // 유물 경험치 및 레벨 업데이트
    ARTIFACT_COMBINATION = 50,      //유물 조합
    ARTIFACT_GRADEUP = 51,          //유물 승급
    PLAYER_GUILDNAME_CHANGE = 52,   //플레이어 길드이름 변경
    PLAYER_NICKNAME_CHANGE = 53,   //플레이어 닉네임 변경
    HERO_SEX_CHANGE = 54,           //캐릭터 성별 변경
    DEATH_MATCH_ARTIFACT_PURCHASE = 55,     //데쓰매치 포인트 상점 구매
    CASH_PACKAGE_PURCHASE = 56,     //캐시 패키지 구매
    ARTIFACT_TRANS = 57,            //유물 초월
    PLAYER_NATIONCODE_CHANGE = 58,  //국가코드 변경
    ANGELSTONE_REINFOCE = 59,       //스킬스톤 강화
    ENDLESS = 60,                   //무한던전 보상
    ITEM_PURCHASE = 61,             //일반 아이템 구매
    COMBINATION_CONSUMABLE = 62,    //소모품 조합
    DEATHMATCH_REWARD = 63,         //데쓰매치 보상
}

//마나 증가 방법
public enum fcE_MANA_PLUS_TYPE
{
    None = 0,
    Time,
    AttackAndHit,
    Count
}

public enum fcE_MESSAGE_BOX_CONFIRM_TYPE
{
    OK = 0,
    CANCEL
}

/// <summary>
/// OK 0 and CANCEL 1 match fcE_MESSAGE_BOX_CONFIRM_TYPE. OK_CANCEL is 2 and NONE is 3.
/// </summary>
public enum fcE_MESSAGE_BOX_TYPE
{
    OK = 0,
    CANCEL,
    OK_CANCEL,
    NONE
}

/// <summary>
/// Every value is implicit. USER_REWARD_1 is 33, USER_REWARD_14 is 46, COUPON_REWARD is 47 and
/// MESSAGE_VALUE is 66. Append new kinds at the end, or stored and sent message kinds shift
/// meaning.
/// </summary>
public enum fcE_MESSAGE_TYPE
{
    NONE = 0,
    REJECTED_REQUEST_TO_JOIN_GUILD,
    EXPEL_FROM_GUILD,
    DAILY_COMPLETE,
    ATTENDANCE,
    PLAYER_LEVELUP,
    ACHIEVEMENT_COMPLETE,
    MISSION_ACHIEVEMENT_REWARD,
    ACCEPTED_TO_JOIN_GUILD,
    BUDDY_REWARD,
    START_ITEM,
    WORLDBOSS_REWARD,
    ADMIN,
    TUTORIAL_REWARD,
    DAILY_RANDOM_BOX,
    MAIN_QUEST_COMPLETE,
    RANDOM_BOX,
    PURCHASE_CARAT,
    PURCHASE_BONUS_CARAT,
    USE_COUPON,
    MILEAGE_SHOP,
    RETURN_PLAYER,
    PENSION_CARAT,
    SUPPLIES_ARRIVED,
    RESISTANCE_ARISE,
    APOLOGIZES,
    PARTICIPATION_IN_TEST,
    ITEM_RESTORED,
    PURCHASED_ITEM_ARRIVED,
    THANKS_FOR_PARTICIPATION_IN_EVENT,
    THANKS_FOR_PRECIOUS_OPINIONS,
    GIFT_FOR_MAINTENANCE,
    PACKAGE_PURCHASE,
    USER_REWARD_1,
    USER_REWARD_2,
    USER_REWARD_3,
    USER_REWARD_4,
    USER_REWARD_5,
    USER_REWARD_6,
    USER_REWARD_7,
    USER_REWARD_8,
    USER_REWARD_9,
    USER_REWARD_10,
    USER_REWARD_11,
    USER_REWARD_12,
    USER_REWARD_13,
    USER_REWARD_14,
    COUPON_REWARD,
    CASH_PACKAGE_PURCHASE,
    GUILD_WAR_WON,
    GUILD_WAR_LOST,
    CASH_PACKAGE_PENSION_PURCHASE,
    GUILD_WAR_KILL_REWARD,
    ACHIEVEMENT_REWARD,
    DAILY_REWARD,
    WEEKLY_REWARD,
    MONTHLY_REWARD,
    MESSAGE_VALUE,
}

/// <summary>
/// None is 0, then C 1 up to S 4. A higher value is a better grade, and Count is 5.
/// </summary>
public enum fcE_MISSION_CLEAR_GRADE
{
    None,       //없음
    C,
    B,
    A,
    S,
    Count
}
