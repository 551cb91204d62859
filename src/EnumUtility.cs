public enum fcE_SORT_TYPE
{
	None = 0,

	Normal,
	Level,
	LoginTime,

	Count
}

public enum fcE_PopupType
{
	PlayerInfo = 0,
	GuildInfo,
	Whisper,
	DeleteFriend,
}

public enum fcE_Party_Player_State
{
	Normal = 0,
	Inviting,
	Loading,
	PlayerInfo,
	Battle,
	Ready,
	None
}

public enum fcE_QUEST_TYPE
{
	/// <summary>
	/// Quest codes are grouped in blocks of 100; each block opens with a *Start marker and closes
	/// with a *Count marker, so DailyCount = 14 and a kind's block is the range between its
	/// markers.
	/// </summary>
	DailyStart = 0,

	ItemReinforce,
	ItemResolution,
	NormalMissionClear,
	RaidMissionClear,
	BattlezoneMissionClear,
	WorldbossMissionClear,
	SendBuddyHelpPoint,
	UseRandomBox,
	DeathMatchMissionClear,
	ArtifactReinforce,
	UserHelper,
    DailyDungeonClear,
	InfinityTowerClear,

	/// <summary>
	/// The daily block may grow only while DailyCount stays below 100; crossing it would collide
	/// with AchievementStart.
	/// </summary>
	DailyCount,

	/// <summary>
	/// Explicit block bases keep later groups at fixed values when entries are added to an earlier
	/// block.
	/// </summary>
	AchievementStart = 100,

	GetHeroLevel,
	WornLegendEquip,
	GetRareSkillstone,
	GetEpicSkillstone,
	GetLegendSkillstone,
	GetFiveStarSkillstone,
	GetSixStarSkillstone,
	HardMissionClear,
	NormalMissionBossMonsterKill,
	ImpKill,
	MissionPerfectClear_1,
	MissionPerfectClear_2,
	MissionPerfectClear_3,
	MissionPerfectClear_4,
	MissionPerfectClear_5,
	MissionPerfectClear_6,
	BattlezoneBossMonsterKill,
	BattlezonePlayerKill,
	RaidBossMonsterKill,
	WorldbossRanking,
	BuddyRegister,
	UseBuddyHelpPoint,
	DeathMatchWin,
	WornArtifactSixStar,

	AchievementCount,

	WeeklyStart = 200,

	WeeklyDailyQuestComplete,
	WeeklyBattleZoneMonsterKill,
	WeeklyDeathMatchMissionClear,
	WeeklyRaidMissionClear,
	WeeklyUserHelper,
	WeeklyNonePvpZoneMonsterKill,

	WeeklyCount,

	MonthlyStart = 300,

	MonthlyDailyQuestComplete,
	MonthlyWeeklyQuestComplete,
	MonthlyRaidMissionBossKill,
	MonthlyBattleZoneBossKill,
	MonthlyUserHelper,
	MonthlyBattleZonePlayerKill,
	MonthlyGuildMatchMonsterKill,

	MonthlyCount,

	LevelUpPackageStart = 400,

	OnceLevelUpPakage_10,
	OnceLevelUpPakage_20,
	OnceLevelUpPakage_25,
	OnceLevelUpPakage_30,
	OnceLevelUpPakage_35,
	OnceLevelUpPakage_40,
	OnceLevelUpPakage_45,
	OnceLevelUpPakage_50,
	OnceLevelUpPakage_55,
	OnceLevelUpPakage_60,
	LevelUpPackageCount,

	LevelUpRewardStart = 500,

	GetHeroLevel_10,
	GetHeroLevel_13,
	GetHeroLevel_15,
	GetHeroLevel_17,
	GetHeroLevel_19,
	GetHeroLevel_20,
	GetHeroLevel_22,
	GetHeroLevel_24,
	GetHeroLevel_25,
	GetHeroLevel_30,
	GetHeroLevel_35,
	GetHeroLevel_40,
	GetHeroLevel_45,
	GetHeroLevel_46,
	GetHeroLevel_47,
	GetHeroLevel_48,
	GetHeroLevel_49,
	GetHeroLevel_50,
	GetHeroLevel_51,
	GetHeroLevel_52,
	GetHeroLevel_53,
	GetHeroLevel_54,
	GetHeroLevel_55,
	GetHeroLevel_56,
	GetHeroLevel_57,
	GetHeroLevel_58,
	GetHeroLevel_59,
	GetHeroLevel_60,
	LevelUpRewardCount,

	/// <summary>
	/// This block holds a single entry: FirstPurchase = 601, FirstPurchaseCount = 602.
	/// </summary>
	FirstPurchaseStart = 600,

	FirstPurchase,
	FirstPurchaseCount,

	TutorialStart = 700,

	OnceEquipReinforce,
	OnceMissionClear_Normal_1_10,
	OnceArtifactReinforce,
	OnceAddBuddy,
	OnceMissionClear_Normal_2_10,
	OnceEquipDismantle,
	OnceEquipAlchemy,
	OnceMissionClear_Normal_3_10,
	OnceGuildJoin,
	OnceAngelStoneGradeUp,
	OnceMissionClear_Normal_4_10,
	OnceAvatarGradeUp,
	OnceMissionClear_Normal_5_10,
	OnceMissionClear_Normal_6_10,
	OnceDeathMatchWin,
	OnceMissionClear_Crack_1,
	OnceEquipReOptoin,
	OnceEquipGradeUp,
	OnceArtifactGradeUp,
	OnceAvatarReOptoin,
	OnceAngelStoneReinforce,
	OnceMissionClear_Raid_1,
	OnceMissionClear_Crack_6,
	OnceHeroLevel,

	TutorialCount,

	StackPurchaseStart = 800,

	StackPurchase_1,
	StackPurchase_2,
	StackPurchase_3,
	StackPurchase_4,
	StackPurchase_5,
	StackPurchase_6,
	StackPurchase_7,
	StackPurchase_8,
	StackPurchase_9,
	StackPurchase_10,
	StackPurchase_11,
	StackPurchase_12,
	StackPurchase_13,
	StackPurchase_14,
	StackPurchaseCount,

	/// <summary>
	/// Count follows StackPurchaseCount (815) and is 816, so it is not the number of quest kinds.
	/// </summary>
	Count
}

public enum fcE_MapEvent_State                         // 체크
{
	Disable = 0,
	Active
}

public enum fcE_MapEvent_Operator_Type
{
	And = 0,
	Or,
}

public enum fcE_MapEvent_Display_Type
{
	None = 0,
	Prefab,
}

public enum fcE_MapEvent_Execution_Type
{
	MonsterActive = 0,
    EventActive,
    CutScene,
    ProcessClear,
    ActiveObstacle,
    WarpPosition,
}

public enum fcE_MapEvent_Condition_Type
{
	SectorStart = 0,
	SectorEnd,
	InBoundCircle,
	NotExistEnemyGroup,
	KillEnemy
}

public enum fcE_SERVICE_TYPE
{
	Global = 0,
	CHN,
}

public enum fcE_TestEffectAttack_Type
{
	ShortAttack = 0,
	Missile,
	Parabola
}

public enum fcE_TestEffectDirection_Type
{
	Fixed = 0,
	Follow
}

public enum fcE_MISSION_TYPE
{
	None = 0,

	Normal,
	BattleZone,
	Raid,
	WorldBoss,
	Tutorial,
	Treasure,
	DailyDungeon,
	DeathMatch,
	TrainingZone,
    EndlessDungeon,
    GuildRaid,
	GuildMatch,
	RankingMatch,

	Count
}

public enum fcE_TARGET_TYPE
{
    None = 0,

    Myself,
    Our,
    OurExceptMe,
    Enemy,
    All,
    AllExceptMe,

    Count
}

public enum fcE_SKILL_TYPE
{
    None = 0,

    Target,
    Passive,
    Aura,
    Position,
	RangeMoving,
	Range,
	Rush,
	ForceMove,
	MovingShoot,

    Count
}

/// <summary>
/// Values are powers of two, so attributes can be combined with | and tested with &amp;, e.g.
/// TargetSkill | Poison = 17.
/// </summary>
public enum fcE_SKILL_ATTRIBUTE
{
    TargetSkill = 1,
    NoneTargetSkill = 2,

    RangeSkill = 4,
    SingSkill = 8,

    Poison = 16,
    Bleeding = 32,
    Burn = 64,
    Curse = 128,
}

public enum fcE_UI_PART
{
    None = 0,

	/////////////////////////////////
	// 확성기 index
	/////////////////////////////////
	WorldMap,
	Mission,
	BattleZone,
	WorldBoss,
	Treasure,
	DailyDungeon,
	DeathMatch,
	TrainingZone,
    EndlessDungeon,
	GuildMatch,
	GuildRaid,
	RankingMatch,

	/////////////////////////////////
	// 환경설정 index
	/////////////////////////////////
	Normal,
	GameQuality,
	Sound,
	GamePlay,
	Language,
	AccountLinking,
	OptionHelp,

	/////////////////////////////////
	// 내역서 index
	/////////////////////////////////
	Attack,
	Defense,
	Resource,
	Contents,

	/////////////////////////////////
	// 친구 index
	/////////////////////////////////
	GameFriend,
	Notify,
	FriendBlock,

	/////////////////////////////////
	// 상점 index
	/////////////////////////////////
	ShopPart_1,
	ShopPart_2,
	ShopPart_3,
	ShopPart_4,
	ShopPart_5,
	ShopPart_6,
	ShopPart_7,
	ShopPart_8,
	ShopPart_9,
	ShopPart_10,
	ShopPart_11,
	ShopPart_12,
	ShopPart_13,
	ShopPart_14,
	ShopPart_15,
	ShopPart_16,
	ShopPart_17,
	ShopPart_18,
	ShopPart_19,
	ShopPart_20,

	/////////////////////////////////
	// 퀘스트 index
	/////////////////////////////////
	ScrollView,
	DetailView,
	Daily,
	Weekly,
	Monthly,
	Achievements,

	////////////////////////////////
	// 길드 UI
	/////////////////////////////////
	GuildInfo,
	GuildSkill,
	GuildRank,

	/////////////////////////////////
	// UI Reward Part index
	/////////////////////////////////
	RewardPartStart,
	AttendanceMonthly,
	AttendancePlayTime,
	AttendanceNew,
	LevelUpRewardQuest,
	FirstPurchaseQuest,
	StackPurchaseQuest,
	DailyPurchaseQuest,
	UseCaratQuest,
	RewardPartCount,

    Count,

	// shop tabs: the ShopPart sheet's PartType names and the shop tab screens
	Gold,
	Magic,
	Carat,
	Boost,
	Artifact,
	Mileage,
	Cash_Gold,
	Cash_Glow,
	Shop_DeathMatch,
}

public enum fcE_SUB_MISSION_TYPE
{
    None = 0,

    Normal,
    BattleZone,
    Raid,
    WorldBoss,
    Tutorial,
    Treasure,
    DailyDungeon,
    DeathMatch,
    TrainingZone,
    EndlessDungeon,
    GuildRaid,
    GuildMatch,
    PartyMission,
    MaxLevelMission,
    NonePVPZone,
    DailyDungeonReset,
    GuildBattleZone,
	RankingMatch,

    Count
}

public enum fcE_RANDOM_GROUP_TYPE
{
    None = 0,

    Item,
    ItemOption,
    Abnormal,
    EquipItemGrade,
    ArtifactGrade,
    AvatarGrade,
    AngelStone,
    AngelStoneGroup,
    CombineMaterialGrade,
    Gold,
    Carat,
    Stamina,
    SkipCard,
    ShopProduct,

    Count
}

// 랜덤 상점에서 구매 가능한 화폐 타입을 종류별로 관리
public enum fcE_RANDOMSHOP_BUY_TYPE
{
	None = 0,
	GoldAndCarat,
	WorldBossPoint,
	Gold,
	Carat,

	Count
}

public enum fcE_ORDER_TYPE
{
    And = 0,
    Or,
}

//--------------------------------------------------------------//
//////////////////////////////////////////////////////////////////
//                            C# Frame
//////////////////////////////////////////////////////////////////

public enum fcFrameTargetMoveType
{
    None = 0,
	TargetToThis,			// Target -> This
	ThisToTarget,			// This -> Target
}

public enum fcE_TUTORIAL_STATE
{
    Ready = 0,
    Running,
    Success,
}

//--------------------------------------------------------------//
// UI
//--------------------------------------------------------------//
public enum fcE_UI_LAYER { UI = 8, GLOBAL = 9, };

/// <summary>
/// Screens are grouped by prefix with explicit block bases; the G_ block runs 1..22 so G_Count =
/// 23, one below S_Count = 24.
/// </summary>
public enum fcE_UI_TYPE
{
    None = 0,

    G_Index = 1,
    G_MessageBox,                           // 전역 MsgBox (Alert, Confirm)
    G_Chat,                                 // Chat, Party, 신청, 직접 초청
    G_Loading,                              // Loading
    G_NotifyMessage,                        // 간략한 정보 표시. 내용만 출력
    G_Quest,                                // Title Text의 전역 화 된 QuestUI
    G_TitleBar,                             // 일반적인 화면 TitleBar
    G_FadeInOut,
    G_Tooltip,                              // Tooltip
    G_SelectSkill,                          // SelectSkill Quick, Long Press
    G_TalkBox,                              // 대화상자 Sprite + Text
    G_InputBox,                             // InputField 자가용
    G_DragObject,                           // 드래그시 보이는 오브젝트
    G_RewardPopup,                          // Reward Popup
    G_OpenContents,                         // OpenContents Popup
    G_Purchase,                             // 스크래치 구매 Popup
    G_TopMessageBox,                        // 긴급 조건을 위한 탑 메시지 박스
    G_TimeBox,                              // 일일 계산되는 TimeBox UI
    G_Party_Loading,						// 파티 기능 중 로딩 UI
	G_Shop_popup,							// 상점 팝업
	G_PlayerSelect,							// 플레이어 선택 팝업
	G_PopupList,							// 리스트으로된 팝업

    G_Count,

    /////////////////////////////////
    // -
    // Server Select
    /////////////////////////////////
    S_Count = 24,

    /////////////////////////////////
    // -
    // Login
    /////////////////////////////////
    L_Login = 25,
    L_GameStart,
    L_PlatformLogin,

    L_Count,

    /////////////////////////////////
    // -
    // 서버 가기 전 Ready
    /////////////////////////////////
    SS_SelectServer = 29,

    SS_Count,

    /////////////////////////////////
    // -
    // Main Game
    /////////////////////////////////
    M_Loading = 31,
    M_NickName,                             // 닉네임 설정
    M_CreateHero,                           // 영웅 생성
    M_SelectHero,                           // 영웅 선택 ?

    M_HeroInfo_Equip,                       // 영웅 정보 : 장비창
    M_HeroInfo_SkillStone,                  // 영웅 정보 : 스킬스톤
    M_HeroInfo_Smithing,                    // 영웅 정보 : 대장간
    M_HeroInfo_Artifact,                    // 영웅 정보 : 유물창
    M_HeroInfo_Warehouse,                   // 영웅 정보 : 창고
    M_HeroInfo_Avatar,                      // 영웅 정보 : Avatar UI

    M_Option,                               // 설정
    M_PlayerSkill,                          // 플레이어 스킬
    M_Quest,                                // 퀘스트
    M_Shop,                                 // 상점  

    M_MailBox,

    M_Main,                                 // UI_Main
    M_Stage,                                // Stage UI
    M_Guild,
	M_Guild_GuildList,						// 길드 가입 화면
    M_Raid,									// Party UI

    M_Friend,                               // 친구관리창

	M_Ranking,								// 랭킹

    M_Notify,                               // 인게임 공지
    M_Reward,                               // UI 차원의 보상 팝업

    M_ContinueityQuest,

    M_Count,

    /////////////////////////////////
    // -
    // BattleScene
    /////////////////////////////////
    B_Loading = 57,
    B_Battle,

    B_Count,

    // screens of other versions, never opened here
    M_GuildWar,
    M_GuildWarDeckSetup,
    MISSION_RESULT,
    UIG_ITEMMaker_100,
}


public enum fcE_UI_REWARD_TYPE
{
	worldboss_all_reward = 0,
	worldboss_step,
	deathmatch_all_reward,
	deathmatch_title,
	deathmatch_game
}

public enum fcE_ContentsState                       // 체크
{
	Locked = 0,     // 잠김,
	UnLocked,       // 잠금 해제.
	Clear,          // 클리어.
}

public enum fcE_PLAYER_INFO_CHANGE_TYPE
{
	NickName,
	GuildName,
	Sex,
	Nation,

	Count
}

public enum fcE_Preload_Type
{
	None,
	Global,
	SkillIcon,
}

public enum fcE_REWARD_GOLD_TYPE
{
	Normal = 0,
	Sector,     // 섹터 보상.
	Buff,       // 보상 증가 버프.
	Grade,      // 전투 등급 배수.
	Event,      // 이벤트 배수.
	GuildSkill, // 길드 스킬 보너스 (GuildBonus)

	count
}

public enum fcE_OpenContents_Type                       // 체크
{
	None,

	Normal,
	BattleZone,
	Raid,
	WorldBoss,
	DailyDungeon,
	MaxLevelMission,
    EndlessDungeon,
}

public enum fcE_VIP_CONTENTS_TYPE
{
    None = 0,

    Relive, // 부활 횟수
    GoldPurchaseRight, // 골드 구매 횟수
    NormalMissionPurchaseRight, // 미션 구매 횟수
    RaidMissionPurchaseRight,   // 미션 구매 횟수
    BattlezoneMissionPurchaseRight, // 미션 구매 횟수
    AngelstonePurchaseRight, // 천사의돌 구매 횟수
    EquipReinforceInitRight, // 장비 강화 초기화 횟수
    EquipMagicInitRigtht,      // 장비 마법효과 초기화 횟수
    WorldbossMissionPurchaseRight, // 미션 구매 횟수
    DeathMatchPurchaseRight, // 미션 구매 횟수
    DailyDungeonPurchaseRight, // 미션 구매 횟수
    EndlessDungeonPurchaseRight, // 미션 구매 횟수
    NonePVPZoneMissionPurchaseRight, // 미션 구매 횟수
    DailyDungeonReset1PurchaseRight,
    DailyDungeonReset2PurchaseRight,
    DailyDungeonReset3PurchaseRight,
    DailyDungeonReset4PurchaseRight,
    DailyDungeonReset5PurchaseRight,
    DailyDungeonReset6PurchaseRight,
    DailyDungeonReset7PurchaseRight,
    GuildMatchPurchaseRight,

    /// <summary>
    /// Entries above this marker form a counted range; those after it fall outside PacketCount.
    /// </summary>
    PacketCount, // 여기 위에까지만ㅋ

    FreeRandomBoxTime, // 랜덤 상점 무료 구매 시간
    BuddyRandomBoxGrade,
    NormalMissionInitRight,
    NormalShopExpandSlot,

    Count
}

public enum fcE_RECOMMEND_SHOP_TYPE
{
	None = 0,
	AncientArtifact,
	AncientAvatar,
	TwoTierEquip10Upgrade,
	AncientArtifact10Upgrade,
	ClearRaid,
	SkillGradeUp,
	SkillUpgrade,
	ArtifactUpgrade,
}

public enum fcE_SHOP_TYPE
{
	None = 0,

	Carat,
	Gold,
	Random,
	Mileage,
	DeathMatch,
	Guild,
	WorldBoss,
	Event,
	Test,

	Count
}

public enum fcE_SHOP_BUY_TYPE
{
    None = 0,

    Gold,
    Carat,
    Free,
    Purchase,
    Mileage,
    FreePurchase,
    GamePoint,
    PublicGuildPoint,

    Count,
}

public enum fcE_SHOP_SELL_TYPE
{
    None = 0,

    Gold,
    Carat,
    CaratPension,
    FreeBox,
    Stamina,
    Item,
    AngelStone,
    Buff,
    SkipCard,
    Mileage,
    Package,
    Artifact,
    CashPackage,
    SkipCardExpand,
    PackagePension,
    JumpingBox,
    LevelUpPackage,

    Count,
    SoldRandomItem,
}

public enum fcE_PURCHASE_STORE_TYPE
{
    /// <summary>
    /// Values start at 1, so 0 is not a store code.
    /// </summary>
    GOOGLE_PLAY = 1,
    APP_STORE = 2,
    TEMP1 = 3,
	XSOLLA = 4,
}

public enum fcE_SECTOR_REWARD_TYPE
{
	None = 0,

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
	EquipItemAll,
	Gold,
	Exp,
	AngelStone,
	CombineMaterial,

	Count
}

public enum fcE_REWARD_TYPE
{
    None = 0,

    Gold,
    CaratPurchase,
    CaratReward,
    Stamina,
    PlayerExp,
    Item,               // 서버 보상창에서는 보이지 않는 아이템을 가지고 옴. 해제했을때엔 사라지는 아이템.
    AngelStone,
    SkipCard,
    ShopProduct,

    /// <summary>
    /// Count is 10 and Potion follows as 11, so Potion lies outside the 1..Count range that ends at
    /// Count.
    /// </summary>
    Count,

    Potion
}

public enum fcE_TIME_TYPE
{
    None = 0,

    Day,
    Week,
    Month,

    Count
}

public enum fcE_ANGELSTONE_GROUP_TYPE
{
    None = 0,

    Rear,
    Мiddle,
    Core,
    Special,

    Count
}

public enum fcE_Party_Loading_Type
{
    None = 0,
    Raid,
    DeathMatch,
	/// <summary>
	/// Explicit 3 equals the value implicit numbering would give after DeathMatch (2).
	/// </summary>
	PartyHelper = 3
}

public enum fcE_QUEST_STATUS
{
    Run = 0,
    Complete,
    Reward
}

public enum fcE_SUB_QUEST_TYPE
{
    None = 0,

    Daily,
    Weekly,
    Monthly,
    Achievement,
    Tutorial,
    LevelUpPackage,
    LevelUpReward,
    FirstPurchase,
    StackPurchase,

    Count
}

public enum fcE_FIRST_PURCHASE_PRODUCT
{
    firstpurchase_pakage_a = 1,
    firstpurchase_pakage_b,
    firstpurchase_pakage_c,
    firstpurchase_pakage_d,
}

public enum fcE_NET_TYPE
{
    Game = 0,
    Community = 1,
}

public enum fcE_NAK_TYPE
{
    None = 0,

    Error_DataVerion,               // 버전 다릅니다.
    Error_ClientVerion,             // 버전 다릅니다.

    NotUseSkill_WrongInfo,          // 스킬사용 잘못된 전문
    NotUseSkill_Action,             // 스킬 사용할수 없는 상태
    NotUseSkill_Cooltime,           // 스킬 사용할수 없는 상태
    NotUseSkill_Mana,               // 스킬 사용할수 없는 상태
    NotUseSkill_NoTarget,           // 스킬 사용할수 없는 상태
    NotUseSkill_Long_Distance,      // 스킬 사용할수 없는 상태

    BattleMove_CanNotMove,

    NotUsePotion_HP,                // 포션 사용할수 없는 상태
    NotUsePotion_Cooltime,          // 포션 사용할수 없는 상태

    Battleroom_NotFound,
    NoGameplaySession,
    DifferentAppId,
    InvalidCredentials,
    InvalidAccountNo,
    InternalServerError,
    StartBattleError,
    Error_ServiceType,
    PartyAlreadyExist,
    StartBattleEnterTime,
    NotFoundHero,
    NotFoundGroup,
}

public enum fcE_SET_POTION_TYPE
{
    GET = 0,
    USE,
    SET
}

public enum fcE_Fixed_Rate
{
    /// <summary>
    /// Explicit 1001 sets this code apart from the small ordinal values in the other enums.
    /// </summary>
    Fixed100 = 1001,
}

public enum fcE_PLAYER_INFO_TYPE
{
    Nomal = 0,
    InfoPopup,

    Count,
}

public enum fcE_CashBuffType                       // 체크
{
    None = 0,

    // 기획서 참고 하세요 4.14일부터 뿌려준 캐쉬로 구현됨.
    Experience_1,                       // 영웅 획득 경험치 20% 증가
    Experience_2,                       // 영웅 획득 경험치 20% 증가
    Experience_3,                       // 영웅 획득 경험치 20% 증가
    Experience_4,                       // 영웅 획득 경험치 20% 증가

    Gold_1,                             // 골드 획득량 20% 증가
    Gold_2,                             // 골드 획득량 20% 증가
    Gold_3,                             // 골드 획득량 20% 증가
    Gold_4,                             // 골드 획득량 20% 증가

    Drop_1,                             // 드랍 레어 등급 확률 증가
    Drop_2,                             // 드랍 유니크 등급 확률 증가
    Drop_3,                             // 드랍 에픽 등급 확률 증가
    Drop_4,                             // 드랍 레전드 등급 확률 증가

    Upgrade_1,                          // 장비 강화 확률 20% 증가
    Upgrade_2,                          // 장비 강화 확률 20% 증가
    Upgrade_3,                          // 장비 강화 확률 20% 증가
    Upgrade_4,                          // 장비 강화 확률 20% 증가

    DamageIncrease,                     // 투기장 최대 피해 증가
    DamageDecrease,                     // 투기장 최대 피해 감소

    Cooltime,                           // 쿨타임 20% 감소

    Sweep,                              // 소탕권
};

public enum fcE_TUTORIAL_CONDITION_TYPE
{
    None,

    TutorialMap,                        // 해금된 Sector
    HeroLevel,                          // 영웅 Level
    MainQuest,                          // 일일퀘스트
    PrevTutorial,                       // 이전 튜토리얼
    Order,                              // 튜토리얼 등장 순서
    UIScene,                            // UIScene 내에서만 등장
    Mission,                            // 미션 내에서만 등장.
    FirstOpenUIScene,                   // UIScene 첫 진입시
    UpgradeItem,                        // 아이템 강화
    ArtifactReinforce,

    Count
}

public enum fcE_POTION_DROP_TYPE
{
    Normal = 0,                         // Default, 서버에서 처리한 대로
    NoDrop,
    Drop,

    Count
}

public enum fcE_SOUND_TYPE
{
    Button = 0,         // 버튼 터치 사운드

    Hit1,               // 타격 사운드
    Hit2,
    Hit3,
    Hit4,
    Hit5,

    Btn_Cancel,         // 버튼 취소
    Btn_Battle,         // 버튼 전투시작
    Btn_Mission_Start,
    Btn_Mission_2,
    Btn_Mission_3,
    Btn_Mission_4,
    Btn_Mission_5,
    Btn_Mission_Finish,

    WorldMapSection_1,
    WorldMapSection_2,
    WorldMapSection_3,

    MainSound,          // 메인인터페이스 사운드

    Resurrection,		// 부활

    GetItem,            // 아이템 획득
    Levelup,            // 레벨업
    Equip_Item,         // 아이템 착용
    Sell_Item,          // 아이템 판매
    Chains,             // 족쇄
    Enter_Smithing,     // 대장간 UI
    Heal_Ball,          // 토템의 치료구슬
    Sky_Thunder,		// 하늘의 심판

    Exp_Progressbar,    // Exp Progressbar 가득차는 사운드

    ResultSmithing_ReOption,    // 대장간 UI Script
    ResultSmithing_Reinforce,   // 대장간 UI Script
    ResultSmithing_Dismantle,   // 대장간 UI Script
    ResultSmithing_Combination, // 대장간 UI Script

    ResultUI_Victory,   // 전투

    ResultUI_Failed,    // 전투
    RewardPopup,

    ShopAngelstone,     // 상점에서 천사의 돌 구입.
    ShopFreeGameble,

    SkillLearn,         // 몬스터 제작

    Result_Ani_Sound,       // 빠르게 회전
    SkillLevelup,           // 스킬 레벨업
    FriendReward,           // 친구 보상 받기

    ResultBonusGold,        // 보너스 골드 올라가는 사운드

    ExpandSlot,             // 장비창 확장 사운드

    Count
}

public enum fcE_SPECIAL_ITEM_TYPE
{
    Normal = 0,
    Admin = 1,
    Sell = 2,           // 정해진 방식으로 판매 가능.(실로 판매)
    Ancient = 3,        // 유서깊은 것들.
    Alchemy = 4,        // 연금처리 품목

    Count
}

public enum fcE_RankingPart
{
    /// <summary>
    /// Parts are spaced 100000 apart to leave room for tab offsets added in fcE_RANKING_TYPE.
    /// </summary>
    WorldBoss = 100000,
    DeathMatch = 200000,

    /// <summary>
    /// Count is one above the highest part base, not the number of parts.
    /// </summary>
    Count = 200001
}

public enum fcE_Ranking_SubPart
{
    none = 0,

    /// <summary>
    /// Tab_Total shares value 0 with none, so a zero ranking tab reads as both names; tab offsets
    /// start at 0 so a part's total ranking equals its base code.
    /// </summary>
    Tab_Total = 0,      // 전체 랭킹 순위
    Tab_Friend,         // 친구 랭킹 순위
    Tab_Guild,          // 길드 랭킹 순위
    Tab_GuildMember,    // 길드원 랭킹 순위

    /// <summary>
    /// count is 4 and sets the sub part range added to fcE_RankingPart.Count; adding a tab above it
    /// changes fcE_RANKING_TYPE.Count too.
    /// </summary>
    count
}

public enum fcE_RANKING_TYPE
{
    None = 0,

    /// <summary>
    /// Each ranking code is a part base plus a tab offset, so WorldBoss (100000) + Tab_Guild (2) =
    /// 100002; the part and the tab can be recovered with / and % by the part base as long as tab
    /// offsets stay below 100000.
    /// </summary>
    WorldBossTotal = fcE_RankingPart.WorldBoss + fcE_Ranking_SubPart.Tab_Total,
    WorldBossFriend = fcE_RankingPart.WorldBoss + fcE_Ranking_SubPart.Tab_Friend,
    WorldBossGuild = fcE_RankingPart.WorldBoss + fcE_Ranking_SubPart.Tab_Guild,
    worldBossGuildMember = fcE_RankingPart.WorldBoss + fcE_Ranking_SubPart.Tab_GuildMember,
    /// <summary>
    /// Implicit, so this follows worldBossGuildMember: 100003 + 1 = 100004, one past the last world
    /// boss tab.
    /// </summary>
    WorldBossCount,

    DeathMatchTotal = fcE_RankingPart.DeathMatch + fcE_Ranking_SubPart.Tab_Total,
    DeathMatchFriend = fcE_RankingPart.DeathMatch + fcE_Ranking_SubPart.Tab_Friend,
    DeathMatchGuild = fcE_RankingPart.DeathMatch + fcE_Ranking_SubPart.Tab_Guild,
    DeathMatchGuildMember = fcE_RankingPart.DeathMatch + fcE_Ranking_SubPart.Tab_GuildMember,
    /// <summary>
    /// Implicit: 200003 + 1 = 200004, one past the last death match tab.
    /// </summary>
    DeathMatchCount,

    /// <summary>
    /// fcE_RankingPart.Count (200001) + fcE_Ranking_SubPart.count (4) = 200005, which lies above
    /// every other value here.
    /// </summary>
    Count = fcE_RankingPart.Count + fcE_Ranking_SubPart.count
}

public enum fcE_UNIT_SIZE_TYPE
{
	Size05 = 0,
	Size07,
	Size09,
	Size10,
	Size15,
	Size20,
	Size25,
	Size30,
	NoAgent,
	Count
}

public enum fcE_WORLD_BOSS_TYPE
{
    WBT_NONE = 0,
    WBT_FINTA = 1,
    WBT_BIGNOSE = 2,
    WBT_POISONNOSE = 3,
    WBT_LIBAKVAN = 4,
    WBT_MAX,
}

public enum fcE_PLAYERSKILL_TITLE
{
    Attack = 0,
    Defense,
    Resource,
    Contents,

    Count
}

public enum fcE_PLAYERSKILL_TYPE
{
    BattlezoneAddDamage = 0,            // 투기장 보스 : 입히는 피해 증가.
    WorldbossAddDamage,                 // 세계 보스 : 입히는 피해 증가.
    AddHeroExp,                         // 획득 경험치 증가.
    BattlezoneDamageResistance,         // 투기장 보스의 피해 감소.
    CurseResistance,                    // 마법 저항 효과
    PoisonResistance,                   // 중독 저항 효과
    BleedingResistance,                 // 출혈 저항 효과
    BurnResistance,                     // 화염 저항 효과
    AddAttack,                          // 공격력 증가
    AddAttackSpeed,                     // 공격 속도 증가
    AddCriticalChance,                  // 치명타 확률 증가
    CriticalAddDamage,                  // 치명타 피해 증가
    AddHeroDamage,                      // 입히는 피해 증가
    DefensePenetration,                 // 방어구 관통력
    AddDefense,                         // 방어력 증가
    AddVitality,                        // 체력 증가
    ShotRangeDamageDown,                // 근접무기 공격시 피해 감소
    LongRnageDamageDown,                // 원거리무시 공격시 피해 감소
    DecHeroDamage,                      // 받는 피해 감소
    CriticalDamageResistance,           // 치명타 피해 감소
    AddMoveSpeed,                       // 이동 속도 증가
    AddManaInrease,                     // 마나 회복력 증가
    DownCooldown,                       // 스킬 재사용 대기시간 단축
    PotionDropRate,                     // 포션 드랍율
    CurseAddDamage,                     // 마법 효과 피해 증가
    PoisonAddDamage,                    // 중독 효과 피해 증가
    BleedingAddDamage,                  // 출혈 효과 피해 증가
    BurnAddDamage,                      // 화염 효과 피해 증가

    Count
}

public enum fcE_GamePointType
{
    /// <summary>
    /// Explicit codes start at 1 and are not ordered by metal, so Gold (2) sorts above Brass and
    /// below Silver.
    /// </summary>
    Brass = 1,
    Gold = 2,
    Silver = 3
}

internal enum fcE_Skill_Desc_Tab
{
    Skill = 0,
    PVP = 1,
}
/// <summary>
/// Team codes are sparse and not in declaration order, so they cannot be used as array indices;
/// Monster is 1 though declared last.
/// </summary>
internal enum fcE_TrainingZoneTeam_Type
{
    Red = 10,
    Blue = 11,
    Observer = 100,
    Monster = 1,
}

public enum fcE_OTHER_CATEGORY_TYPE
{
	ItemReinforceValue = 0,
    DecomposeRewardReinforce = 1,
    DecomposeRewardOptionChange = 2,
    ReinforceCost = 3,
    ReinforceResetCaratCost = 4,
    OptionChangeCost = 5,
	OptionChangeResetCaratCost = 6,
    MissionInfo = 7,
    ItemGradeDropProbability = 8,
	CharacterStartSkill = 9,
	SkillstoneIndexRestrictionLevel = 10,
	SkillstoneReinforceAndGradeUpgradeGoldCost = 11,
	StatMinMaxValue = 12,
    BossInfo = 13,
    WorldBossRankingReward = 14,
    WorldBossStepClearReward = 15,
    TutorialSkillKey = 16,
    CharacterStateInfo = 17,
    ShopInitCost = 18,
    ShopSlotExpandCost = 19,
    ShopInfo = 20,
    DailyDungeon = 21,
    MissionInitCost = 22,
    StaminaPurchaseCost = 23,
    OptionSkillChangeCost = 24,
    GameTip = 25,

    OptionGameTip = 26,

    CurrencyImage = 27,
    GameContentsOnOff = 28,
    BuyCaratRewardPoint = 29,
    CreateHeroEquipItem = 30,
    HeroCharacterViewScale = 31,
    EquipItemSalesPrice = 32,
    HeroCharacterViewReinforceEffect_Lv1 = 33,
    HeroCharacterViewReinforceEffect_Lv2 = 34,
    DeathMatchOpenTime = 35,
    DeathMatchStartRating = 36,
    TrainingZoneMonsterList = 37,
    TrainingZoneKillCount = 38,
    DeathMatchRankingReward = 39,

    ArtifactReinforceCost = 40,
    ArtifactReinforceApplyExp = 41,
    ArtifactMaxExp = 42,
    ArtifactTrans = 43,
    MissionClearTimeRate = 44,
    HeroLevelDescription = 45,
    RaidOpenIndex = 46,

	AngelStonePoint = 47,
	DefenceMissionStepReward = 48,

    /// <summary>
    /// Explicit values stop here; from SkillReinforceNeedCount on, each code is one above the line
    /// before, so inserting an entry shifts every later code.
    /// </summary>
    SkillReinforceMaxLevel = 49,
    SkillReinforceNeedCount,
    SkillReinforceNeedMaterial,
    GuildMatchMap,
    GuildMatchReward,
    GuildMatchTime,
	GuildMatchStage,
	GuildMatchBuffList,
	GuildMatchTower,
	GuildMatchMapKey,
	GuildMatchHeroKillReward,
	MatchGameModeStartItem,
    SkillTranscendenceMaterial,
    GamePointType,
	MissionMonsterStat,
	MaxItemReinforceTierup,
	ReinforceTierupCost,
	MatchGameModeStartSkill,

	AvatarOptionUpgrade,		// 아바타 옵션 강화
	AvatarUpgradeCost,			// 아바타 강화 비용
	AvatatTransferOptionCost,	// 아바타 옵션 양도 비용

	MissionAutoFunctionActive,
	QuickMenuInfo,
	DeathMatchAddPoint,
    RecommendShopProduct,
    DeathmatchBattleRevise,

	RankingMatchDummy,
	RankingMatchRankingReward,
	RankingMatchMatchingRate,
	TimeContentsInfo,

	Count
}

public enum fcE_STAMINA_TYPE
{
    None = 0,

    Normal = 1,
    BattleZone = 2,
    Raid = 3,
    EndlessDungeon = 4,
    NonePVPZone = 5,
    GuildMatch = 6,
    RankingMatch = 7,
    ActivityCount = 8,

    /// <summary>
    /// Codes from 100 form a second range apart from 1..8; values after DeathMatch (105) continue
    /// implicitly, so DailyDungeonReset1 = 106 and DailyDungeonReset7 = 112.
    /// </summary>
    WorldBoss = 100,        // 1회 이용 비용 소비(회복량 한계 출력, 전용 스킨 사용)
    Treasure = 101,
    DailyDungeon1 = 102,
    DailyDungeon2 = 103,
    DailyDungeon3 = 104,
    DeathMatch = 105,

    DailyDungeonReset1,
    DailyDungeonReset2,
    DailyDungeonReset3,
    DailyDungeonReset4,
    DailyDungeonReset5,
    DailyDungeonReset6,
    DailyDungeonReset7,     // Dungeon Reset7 까지 추가됨

    /// <summary>
    /// Count is 113, one past DailyDungeonReset7; it counts codes only up to the highest value.
    /// </summary>
    Count
}

internal enum fcE_ArtifactGradeReinforceTab
{
    CurrentIsBetterThanNext = 0,
    CurrentIsWorseThanNext = 1
}

public enum fcE_CHANGE_COMMAND
{
    EquipReinforce,
    SmithingTab,
    ShowAd,
    SkillLearn,
    BattleStart,
    ChangeUI,
    WorldMap,        // 미션 진입
    StageChange,
    Mission,
    OpenUI,         // 각 UI 별 팝업된 창을 Open (Battle Quick Menu  = Battle )
    CloseUI,
    PurchasePackage,
    TrainingZone,
    DailyDungeon,
    Shop,
    QuestDaily,
    LevelUpPackage,                 // 첫 시작 패키지 소개
    BackBattle,                     // 전투에 다시 돌아 가기
    EnterNickName,                  // 닉네임 설정 창
    QuestAchievement,
    ArtifactGradeUp,                // 유물 등급 업
    AvatarGradeUp,                  // 아바타 등급 업
    AngelStoneGradeUp,              // 천사의 돌 등급 업
    EquipGradeUp
}

internal enum fcE_Blink_Prefab_Type
{
    Angel, Artifact, Enforce, Equip, EquipBook, Gold
}

public enum fcE_AttackType
{
    Melee = 1,
    Range
}
