/// <summary>
/// Maps each packet kind to a fixed integer code, with the codes grouped into numeric blocks by
/// feature area, and separately defines a small internal enum with two ranking categories. Almost
/// every member has an explicit value, so inserting or reordering members does not shift existing
/// codes. Only the trailing ranking-match members take implicit values, counting up by one from
/// 20900. Most members ending in Req have a matching Ack member, often at Req + 1, but several Ack
/// or Req members stand alone and some pairs do not follow that spacing. Neither enum holds state
/// or declares methods.
/// </summary>
public enum fcPacketType
	{
		/// <summary>
		/// Zero is the default value of any fcPacketType field and of default(fcPacketType),
		/// because C# enums default to zero. No other member here uses 0, so an unset field reads
		/// as Packet_None.
		/// </summary>
		Packet_None = 0,
		
		///AUTHORIZE PACKET
		Packet_AuthorizeReq = 9001,
		
		/// SYSTEM PACKET < 10000 >
		Packet_Start                                        = 10000,
		/// <summary>
		/// System codes proper begin one hundred above Packet_Start (10000), while
		/// Packet_AuthorizeReq at 9001 sits below the system range. In this 101xx run each request
		/// is odd and its Ack is the next even value: login is 10101 and its Ack is 10102, and
		/// keep-alive is 10107 and its Ack is 10108.
		/// </summary>
		Packet_PlayerLoginReq                               = 10101,
		Packet_PlayerLoginAck                               = 10102,
		Packet_PlayerLogoutReq                              = 10103,
		Packet_PlayerLogoutAck                              = 10104,
		Packet_CheckCredentialsReq                          = 10105,
		Packet_CheckCredentialsAck                          = 10106,
		Packet_KeepAliveReq                                 = 10107,
		Packet_KeepAliveAck                                 = 10108,
		/// <summary>
		/// Numbering jumps here from 10108 to 10201, so the system block has a 101xx run and a
		/// 102xx run. Packet_Nak has no Req counterpart.
		/// </summary>
		Packet_Nak                                          = 10201,
		Packet_DisconnectAck                                = 10202,
		/// <summary>
		/// Packet_PlayerConnectedReq and Packet_PlayerDisconnectedReq have their Ack counterparts
		/// in the gateway block, at 19007 and 19008. A Req and its Ack can therefore lie in
		/// different numeric blocks.
		/// </summary>
		Packet_PlayerConnectedReq                           = 10203,
		Packet_PlayerDisconnectedReq                        = 10204,
		Packet_CreatePlayerReq								= 10205,
		Packet_CreatePlayerAck								= 10206,
		Packet_GetPlayerListReq								= 10207,
		Packet_GetPlayerListAck								= 10208,
		Packet_GetPlayerBasicInfoReq						= 10209,
		Packet_GetPlayerBasicInfoAck						= 10210,
		Packet_GetPlayerAdditoryInfoReq						= 10211,
		Packet_GetPlayerAdditoryInfoAck						= 10212,
		Packet_GetPlayerExpandableInfoReq					= 10213,
		Packet_GetPlayerExpandableInfoAck					= 10214,
		Packet_GetPlayerQuestReq							= 10215,
		Packet_GetPlayerQuestAck							= 10216,												
		/// <summary>
		/// Packet_SetCompleteQuestAck has no matching Req member. From this point the odd-request
		/// pattern no longer holds: RewardCompleteQuestReq is 10218 (even) and its Ack is 10219.
		/// </summary>
		Packet_SetCompleteQuestAck							= 10217,
		Packet_RewardCompleteQuestReq						= 10218,
		Packet_RewardCompleteQuestAck						= 10219,
		Packet_PlayerInfoFinishAck							= 10220,
		Packet_GetLatestActivityReq							= 10221,
		Packet_GetLatestActivityAck							= 10222,
		Packet_NotEnoughEnergyStaminaAck					= 10223,
		Packet_ConsumeActivityAck							= 10224,
		Packet_NotifyOutOfSyncAck							= 10225,
		Packet_SetPlayerSkillPointReq						= 10226,
		Packet_SetPlayerSkillPointAck						= 10227,
		Packet_GetPlayerSkillPointReq						= 10228,
		Packet_GetPlayerSkillPointAck						= 10229,
		Packet_ClearPlayerSkillPointReq						= 10230,
		Packet_ClearPlayerSkillPointAck						= 10231,
		/// <summary>
		/// Packet_DisconnectReq is 10232, while Packet_DisconnectAck is 10202. These two codes are
		/// thirty apart, so this pair cannot be found by adding one to the request value.
		/// </summary>
		Packet_DisconnectReq								= 10232,
		Packet_EventDataInfoAck								= 10233,
		Packet_ExpandItemSlotReq							= 10234,
		Packet_ExpandItemSlotAck							= 10235,
		Packet_GetPlayerBattleRecordReq						= 10236,
		Packet_GetPlayerBattleRecordAck						= 10237,
		Packet_UpdatePlayerBattleRecordGradeAck 			= 10238,
		Packet_UpdatePlayerBattleRecordPlayCountAck			= 10239,
		Packet_UpdatePlayerBattleRecordInitCountAck			= 10240,
		Packet_UpdateDeckInfoReq							= 10241,
		Packet_UpdateDeckInfoAck							= 10242,
		Packet_UpdateDeckInfoListAck						= 10243,
		Packet_TutorialCompleteReq							= 10244,
		Packet_TutorialCompleteAck							= 10245,
		Packet_TutorialCompleteListAck						= 10246,
		Packet_BuffListAck									= 10247,
		Packet_BuffAddAck									= 10248,
		Packet_BuffRemoveAck								= 10249,
		Packet_DailyRandomBoxOpenReq						= 10250,
		Packet_DailyRandomBoxOpenAck						= 10251,
		Packet_VipContentsListReq							= 10252,
		Packet_VipContentsListAck							= 10253,
		Packet_VipContentsAck								= 10254,
		Packet_VipRefreshListAck							= 10255,
		Packet_SkipMissionReq								= 10256,
		Packet_ContentsPointAck								= 10257,
		Packet_BattleRecordInitReq							= 10258,
		Packet_DailyActivityAck								= 10259,
		Packet_ConsumeDailyActivityAck						= 10260,
		Packet_ConfigContentsDataAck						= 10261,
		Packet_AttendanceReceiveReq							= 10262,
		Packet_ExpandSkipCntReq								= 10263,
		Packet_ExpandSkipCntAck								= 10264,
		Packet_UseCouponReq									= 10265,
		Packet_UseCouponAck									= 10266,
		/// <summary>
		/// Packet_ApplyCouponReq and Packet_ReLoadContentsReq, at 10267 and 10268, have no Ack
		/// members, unlike the coupon-use pair just above them.
		/// </summary>
		Packet_ApplyCouponReq								= 10267,
		Packet_ReLoadContentsReq							= 10268,
		Packet_ReceiveStaminaReq							= 10269,
		Packet_ReceiveStaminaAck							= 10270,
		Packet_PlayerInfoChangeReq							= 10271,
		Packet_PlayerInfoChangeAck							= 10272,
		Packet_GetPlayerRankingReq							= 10273,
		Packet_GetPlayerRankingAck							= 10274,
		Packet_GetPlayerEndlessScoreReq						= 10275,
		Packet_GetPlayerEndlessScoreAck						= 10276,
		Packet_RaidAndPartySkipListAck						= 10277,
		Packet_RaidAndPartySkipReq							= 10278,
		Packet_RaidAndPartySkipAck							= 10279,
		Packet_ReviewAck									= 10280,
		Packet_ReviewWriteReq								= 10281,
		Packet_ReviewWriteAck								= 10282,
		/// <summary>
		/// The system block ends at 10283. The next explicit value is Packet_AdminCommandReq at
		/// 10401, so 10284 through 10400 are unused by this enum, and a new system code can take
		/// 10284 without colliding.
		/// </summary>
		Packet_CombinationRemainTimeListAck					= 10283,
		
		/// ADMIN PACKET < 10400 >
		Packet_AdminCommandReq                              = 10401,
	
		/// BATTLE PACKET < 11000 >
		Packet_StartBattleReq                               = 11001,
		/// <summary>
		/// Battle codes start one above the block's hundred, with the start-battle request at 11001
		/// and its Ack at 11002. They then rise by one without gaps through 11054, so adding a
		/// battle code means taking 11055 or later.
		/// </summary>
		Packet_StartBattleAck                               = 11002,
		/// <summary>
		/// Packet_BattleClientStateReq has no Ack member, and neither do several other battle
		/// requests such as MovePositionReq, UseSkillReq and AutoTargetReq. Not every request code
		/// has a reply code.
		/// </summary>
		Packet_BattleClientStateReq							= 11003,
		Packet_FinishBattleReq                              = 11004,
		Packet_FinishBattleAck                              = 11005,
		Packet_BattleRoomStateAck                           = 11006,
		Packet_CharacterListAck								= 11007,
		Packet_PlayerHeroBattleInfoListAck					= 11008,
		Packet_ChangeTargetReq								= 11009,
		Packet_ChangeTargetAck								= 11010,
		Packet_AttackListAck								= 11011,
		Packet_MovePositionReq								= 11012,
		Packet_UseSkillReq									= 11013,
		Packet_AbnormalInfoAck								= 11014,
		Packet_UpdateHpAndManaAck							= 11015,
		Packet_BattleSpeedAck								= 11016,
		Packet_UpdateStatInfoAck							= 11017,
		Packet_CharacterAIInfoAck							= 11018,
		Packet_SkillListInfoAck								= 11019,
		Packet_BattleRewardAck								= 11020,
		Packet_BattleRewardListAck							= 11021,
		Packet_BattleRewardExpAck							= 11022,
		Packet_MovePathAck									= 11023,
		Packet_HeroEnterOrLeaveInfoAck						= 11024,
		Packet_AutoTargetReq								= 11025,
		Packet_AutoSkillReq									= 11026,
		Packet_AutoSkillAck									= 11027,
		Packet_NormalAttackTargetReq						= 11028,
		Packet_SetNextTargetReq								= 11029,
		Packet_ResurrectionReq								= 11030,
		Packet_ResurrectionAck								= 11031,
		Packet_UsePotionReq									= 11032,
		Packet_SetPotionInfoAck								= 11033,
		Packet_PlayCutSceneAck								= 11034,
		Packet_EndCutSceneReq								= 11035,
		Packet_EndCutSceneAck								= 11036,
		Packet_SetBattleSpeedReq							= 11037,
		Packet_ActiveObstacleAck							= 11038,
		Packet_ActiveObstacleListAck						= 11039,
		Packet_WarpPositionAck								= 11040,
		Packet_BattleScoreReq								= 11041,
		Packet_BattleScoreAck								= 11042,
		Packet_BattleZoneReturnReq							= 11043,
		Packet_BattleZoneRemainTimeAck						= 11044,
		Packet_ActiveMapEventAck							= 11045,
		Packet_ActiveMapEventListAck						= 11046,
		Packet_BattleRunAck									= 11047,
		Packet_SetNormalPlayTimeAck							= 11048,
		Packet_NotifyUpdateTeamScoreAck						= 11049,
		Packet_NotifyFinishedDeathMatchAck					= 11050,
		Packet_MoveDirectionReq								= 11051,
		Packet_HeroTargetTypeReq							= 11052,
		Packet_SetBattleLocationPointReq					= 11053,
		Packet_SetBattleLocationPointAck					= 11054,
		
		/// BOOTH PACKET < 11100 >
		
		// HERO
		Packet_GetHeroListReq                               = 11101,
		/// <summary>
		/// Hero codes run 11101 through 11115, one above the block's round hundred, like the admin
		/// and battle blocks. Item codes then restart at 11201 rather than continuing from 11116.
		/// </summary>
		Packet_GetHeroListAck                               = 11102,
		Packet_CreateHeroReq                                = 11103,
		Packet_CreateHeroAck                                = 11104,
		Packet_DeleteHeroReq                                = 11105,
		Packet_DeleteHeroAck                                = 11106,
		Packet_AddHeroAck                                   = 11107,
		Packet_ChangeHeroReq                                = 11108,
		Packet_ChangeHeroAck                                = 11109,
		Packet_UpdateHeroLevelAndExpAck						= 11110,
		Packet_UpdatePlayerLevelAndExpAck					= 11111,
		Packet_SetLeaderHeroReq								= 11112,
		Packet_SetLeaderHeroAck								= 11113,
		Packet_RestoreHeroReq								= 11114,
		Packet_RestoreHeroAck								= 11115,
		// ITEM
		Packet_ItemListAck                                  = 11201,
		Packet_AddItemAck                                   = 11202,
		Packet_RemoveItemAck                                = 11203,
		/// <summary>
		/// The equip pairs follow the odd-request rule: EquipOnReq is 11204 and its Ack is 11205,
		/// and EquipOffReq is 11206 and its Ack is 11207. This rule holds only until 11217.
		/// </summary>
		Packet_EquipOnReq                                   = 11204,
		Packet_EquipOnAck                                   = 11205,
		Packet_EquipOffReq                                  = 11206,
		Packet_EquipOffAck                                  = 11207,
		Packet_SellItemReq                                  = 11208,
		Packet_SellItemAck                                  = 11209,
		Packet_ReOptionReq                                  = 11210,
		Packet_ReOptionAck                                  = 11211,
		Packet_DismantleReq									= 11212,
		Packet_DismantleAck									= 11213,	
		Packet_ReinforceReq									= 11214,
		Packet_ReinforceAck									= 11215,
		Packet_InitOptionCountReq							= 11216,
		Packet_InitOptionCountAck							= 11217,
		/// <summary>
		/// Packet_SelectReOptionInfoAck (11218) comes before Packet_SelectReOptionReq (11219), and
		/// their names differ. Pairing here cannot be derived from the numbers alone.
		/// </summary>
		Packet_SelectReOptionInfoAck						= 11218,
		Packet_SelectReOptionReq							= 11219,
		Packet_CharacterEquipListReq						= 11220,
		Packet_CharacterEquipListAck						= 11221,
		Packet_GetHeroInfoReq								= 11222,
		Packet_GetHeroInfoAck								= 11223,
		Packet_GetHeroEquipItemListAck						= 11224,
		Packet_GetHeroSkillListReq							= 11225,
		Packet_GetHeroSkillListAck							= 11226,
		Packet_UseItemReq									= 11227,		
		Packet_UseItemAck									= 11228,
		Packet_SwapItemPositionReq							= 11229,
		Packet_SwapItemPositionAck							= 11230,
		Packet_MoveItemPositionReq							= 11231,
		Packet_MoveItemPositionAck							= 11232,
		Packet_SellItemMultiReq								= 11233,
		Packet_SellItemMultiAck								= 11234,
		Packet_ReinforceChangeReq							= 11235,
		Packet_ReinforceChangeAck							= 11236,
		Packet_CombinationItemReq							= 11237,
		Packet_CombinationItemAck							= 11238,
		Packet_UpdateStateItemReq							= 11239,
		Packet_UpdateStateItemAck							= 11240,
		Packet_SelectAbnormalKeyItemReq						= 11241,
		Packet_SelectAbnormalKeyItemAck						= 11242,
		Packet_SellEquipItemMultiReq						= 11243,
		Packet_SellEquipItemMultiAck						= 11244,
		Packet_ArtifactLevelUpReq							= 11245,
		Packet_ArtifactLevelUpAck							= 11246,
		Packet_ArtifactCombinationReq						= 11247,
		Packet_ArtifactCombinationAck						= 11248,
		Packet_ArtifactGradeUpReq							= 11249,
		Packet_ArtifactGradeUpAck							= 11250,
		Packet_ArtifactTransReq								= 11251,
		Packet_ArtifactTransAck								= 11252,
		Packet_CombinationConsumableReq						= 11253,
		Packet_CombinationConsumableAck						= 11254,
		/// <summary>
		/// Packet_GetRankingHeroInfoReq at 11255 has no Ack member, so the avatar pairs after it
		/// start on an even request value (11256).
		/// </summary>
		Packet_GetRankingHeroInfoReq						= 11255,
		Packet_AvatarCombinationReq							= 11256,
		Packet_AvatarCombinationAck							= 11257,
		Packet_AvatarOptionChangeReq						= 11258,
		Packet_AvatarOptionChangeAck						= 11259,
		/// <summary>
		/// In the avatar variant the Ack at 11260 also comes before its Req at 11261, the reverse
		/// of most pairs.
		/// </summary>
		Packet_AvatarSelectReOptionInfoAck					= 11260,
		Packet_AvatarSelectReOptionInfoReq					= 11261,
		Packet_AvatarOptionRelocationReq					= 11262,
		Packet_AvatarOptionRelocationAck					= 11263,
		/// <summary>
		/// This is the last item code. The reward list code that follows takes 11265, directly
		/// continuing this run instead of opening a hundred of its own.
		/// </summary>
		Packet_JumpingBoxPurchaseCashAck					= 11264,

		// REWARD
		Packet_RewardListAck                                = 11265,
		
		/// NETWORK GATEWAY PACKET < 19000 >
		
		// Gateway
		Packet_RegisterGatewayReq                           = 19001,
		/// <summary>
		/// Gateway codes jump from 11265 to 19001. The registration request at 19001 has no Ack,
		/// while status updates and info queries are Req/Ack pairs at 19002 through 19005.
		/// </summary>
		Packet_UpdateGatewayStatusReq                       = 19002,
		Packet_UpdateGatewayStatusAck                       = 19003,
		Packet_GetGatewayInfoReq                            = 19004,
		Packet_GetGatewayInfoAck                            = 19005,
		Packet_WaitingInfoAck                               = 19006,
		/// <summary>
		/// These two Ack members answer the connected and disconnected requests at 10203 and 10204
		/// in the system block, so each pair spans roughly nine thousand values.
		/// </summary>
		Packet_PlayerConnectedAck                           = 19007,
		Packet_PlayerDisconnectedAck                        = 19008,
		
		// Gameplay
		Packet_RegisterGameplayReq                          = 19009,
		/// <summary>
		/// Gameplay codes continue the same 190xx run without a new hundred and end at 19024. Like
		/// the gateway, registration at 19009 has no Ack.
		/// </summary>
		Packet_UpdateGameplayStatusReq                      = 19010,
		Packet_UpdateGameplayStatusAck                      = 19011,
		Packet_MoveToGameplayReq                            = 19012,
		Packet_MoveToGameplayAck                            = 19013,
		Packet_CheckGameplayReq                             = 19014,
		Packet_CheckGameplayAck                             = 19015,
		Packet_GetAccountGameplayReq                        = 19016,
		Packet_GetAccountGameplayAck                        = 19017,
		Packet_NotifyEnterBattleRoomAck						= 19018,
		Packet_NotifyLeaveBattleRoomAck						= 19019,
		Packet_GetPlayerGameplayAck							= 19020,
		/// <summary>
		/// The retry and complete steps of moving to gameplay are ordinary adjacent pairs:
		/// 19021/19022 and 19023/19024.
		/// </summary>
		Packet_RetryMoveToGameplayReq						= 19021,
		Packet_RetryMoveToGameplayAck						= 19022,
		Packet_CompleteMoveToGameplayReq					= 19023,
		Packet_CompleteMoveToGameplayAck					= 19024,
		
		
		/// NETWORK COMMUTITY PACKET < 19100 >
		
		// Community Gateway
		Packet_RegisterCommunityGatewayReq                  = 19101,
		/// <summary>
		/// Community gateway codes open at 19101 and copy the gateway layout: a lone registration
		/// request, then status and info Req/Ack pairs.
		/// </summary>
		Packet_UpdateCommunityGatewayStatusReq              = 19102,
		Packet_UpdateCommunityGatewayStatusAck              = 19103,
		Packet_GetCommunityGatewayInfoReq                   = 19104,
		Packet_GetCommunityGatewayInfoAck                   = 19105,
		
		// Group
		Packet_RegisterToStringGroupReq                     = 19106,
		/// <summary>
		/// String and Scalar group operations come in parallel. Each register request is followed
		/// by its Ack, and the two Notify Ack members at 19110 and 19111 have no requests.
		/// </summary>
		Packet_RegisterToStringGroupAck                     = 19107,
		Packet_RegisterToScalarGroupReq                     = 19108,
		Packet_RegisterToScalarGroupAck                     = 19109,
		Packet_NotifyRegisteredToStringGroupAck             = 19110,
		Packet_NotifyRegisteredToScalarGroupAck             = 19111,
		
		/// <summary>
		/// Packet_UnregisterFromAllGroupsReq has no Ack and no separate string and scalar forms.
		/// The per-kind unregister pairs and their notify Acks follow, up to 19118.
		/// </summary>
		Packet_UnregisterFromAllGroupsReq                   = 19112,
		Packet_UnregisterFromStringGroupReq                 = 19113,
		Packet_UnregisterFromStringGroupAck                 = 19114,
		Packet_UnregisterFromScalarGroupReq                 = 19115,
		Packet_UnregisterFromScalarGroupAck                 = 19116,
		Packet_NotifyUnregisteredFromStringGroupAck         = 19117,
		Packet_NotifyUnregisteredFromScalarGroupAck         = 19118,

		Packet_EnableNotificationToStringGroupReq           = 19119,
		Packet_EnableNotificationToStringGroupAck           = 19120,
		Packet_EnableNotificationToScalarGroupReq           = 19121,
		Packet_EnableNotificationToScalarGroupAck           = 19122,
		
		// Cast
		Packet_UnicastStringReq                             = 19123,
		/// <summary>
		/// Unicast has string, scalar and Binary16 forms. String groupcast (19129 to 19132) has
		/// only string and scalar forms, while scalar groupcast adds all five Binary variants.
		/// </summary>
		Packet_UnicastStringAck                             = 19124,
		Packet_UnicastScalarReq                             = 19125,
		Packet_UnicastScalarAck                             = 19126,
		Packet_UnicastBinary16Req                           = 19127,
		Packet_UnicastBinary16Ack                           = 19128,

		Packet_StringGroupcastStringReq                     = 19129,
		Packet_StringGroupcastStringAck                     = 19130,
		Packet_StringGroupcastScalarReq                     = 19131,
		Packet_StringGroupcastScalarAck                     = 19132,

		Packet_ScalarGroupcastStringReq                     = 19133,
		Packet_ScalarGroupcastStringAck                     = 19134,
		Packet_ScalarGroupcastScalarReq                     = 19135,
		Packet_ScalarGroupcastScalarAck                     = 19136,
		/// <summary>
		/// The scalar groupcast Binary variants run from Binary16 to Binary256 as five adjacent
		/// Req/Ack pairs, 19137 through 19146, each Req odd and its Ack the next even value.
		/// </summary>
		Packet_ScalarGroupcastBinary16Req                   = 19137,
		Packet_ScalarGroupcastBinary16Ack                   = 19138,
		Packet_ScalarGroupcastBinary32Req                   = 19139,
		Packet_ScalarGroupcastBinary32Ack                   = 19140,
		Packet_ScalarGroupcastBinary64Req                   = 19141,
		Packet_ScalarGroupcastBinary64Ack                   = 19142,
		Packet_ScalarGroupcastBinary128Req                  = 19143,
		Packet_ScalarGroupcastBinary128Ack                  = 19144,
		Packet_ScalarGroupcastBinary256Req                  = 19145,
		Packet_ScalarGroupcastBinary256Ack                  = 19146,

		/// <summary>
		/// Broadcast has only string and scalar forms, at 19147 through 19150. The lone HeraldAck
		/// that follows at 19151 has no request.
		/// </summary>
		Packet_BroadcastStringReq                           = 19147,
		Packet_BroadcastStringAck                           = 19148,
		Packet_BroadcastScalarReq                           = 19149,
		Packet_BroadcastScalarAck                           = 19150,
		
		Packet_HeraldAck                                    = 19151,

		// Group session
		Packet_GetStringGroupSessionListReq                 = 19152,
		Packet_GetStringGroupSessionListAck                 = 19153,
		Packet_GetScalarGroupSessionListReq                 = 19154,
		Packet_GetScalarGroupSessionListAck                 = 19155,
		
		// Community Listener
		Packet_RegisterListenerReq                          = 19156,
		/// <summary>
		/// The listener and notify-listener registration codes, 19156 through 19159, are requests
		/// only; no Ack member exists for any of them.
		/// </summary>
		Packet_UnregisterListenerReq                        = 19157,
		
		Packet_RegisterNotifyListenerReq                    = 19158,
		Packet_UnregisterNotifyListenerReq                  = 19159,
		
		// Present
		Packet_GetPresentListReq                            = 19160,
		Packet_GetPresentListAck                            = 19161,
		
		/// <summary>
		/// Packet_GetNewPresentAck at 19162 sits between the present list pair and the send pair
		/// and has no Req counterpart.
		/// </summary>
		Packet_GetNewPresentAck                             = 19162,
		
		Packet_SendPresentReq                               = 19163,
		Packet_SendPresentAck                               = 19164,
		
		Packet_OpenPresentReq                               = 19165,
		Packet_OpenPresentAck                               = 19166,
		
		// Buddy
		Packet_BuddyListReq                                 = 19167,
		/// <summary>
		/// Every buddy code from 19167 through 19192 forms a pair with an odd Req and the next even
		/// Ack, for example 19191 and 19192 for the recommendation list.
		/// </summary>
		Packet_BuddyListAck                                 = 19168,

		Packet_RequestBuddyReq                              = 19169,
		Packet_RequestBuddyAck                              = 19170,

		Packet_DeleteBuddyReq                               = 19171,
		Packet_DeleteBuddyAck                               = 19172,
		
		Packet_GetBuddyRequestListReq                       = 19173,
		Packet_GetBuddyRequestListAck                       = 19174,

		Packet_GetBuddyReceiveListReq                       = 19175,
		Packet_GetBuddyReceiveListAck                       = 19176,

		Packet_AcceptBuddyReq                               = 19177,
		Packet_AcceptBuddyAck                               = 19178,

		Packet_RefuseBuddyReq                               = 19179,
		Packet_RefuseBuddyAck                               = 19180,

		Packet_CancelBuddyRequestReq                        = 19181,
		Packet_CancelBuddyRequestAck                        = 19182,
		
		Packet_SearchBuddyReq                               = 19183,
		Packet_SearchBuddyAck                               = 19184,
		
		Packet_HelpBuddyReq                                 = 19185,
		Packet_HelpBuddyAck                                 = 19186,

		Packet_ReceiveBuddyHelpReq = 19187,
		Packet_ReceiveBuddyHelpAck = 19188,

		Packet_BuddyRewardReq                               = 19189,
		Packet_BuddyRewardAck                               = 19190,

		Packet_RecommendBuddyListReq = 19191,
		Packet_RecommendBuddyListAck = 19192,
		
		/// <summary>
		/// Guild codes start at 19301 under the community header, leaving 19193 through 19300
		/// unused. Pairs again use an odd Req and an even Ack up to 19318.
		/// </summary>
		Packet_GetGuildListReq                              = 19301,
		Packet_GetGuildListAck                              = 19302,
		
		Packet_SearchGuildReq                               = 19303,
		Packet_SearchGuildAck                               = 19304,
		
		Packet_SearchGuildAdvancedReq                       = 19305,
		Packet_SearchGuildAdvancedAck                       = 19306,
		
		Packet_CreateGuildReq                               = 19307,
		Packet_CreateGuildAck                               = 19308,
		
		Packet_RequestToJoinGuildReq                        = 19309,
		Packet_RequestToJoinGuildAck                        = 19310,
		
		Packet_AcceptRequestToJoinGuildReq                  = 19311,
		Packet_AcceptRequestToJoinGuildAck                  = 19312,
		
		Packet_QuitGuildReq                                 = 19313,
		Packet_QuitGuildAck                                 = 19314,
		
		Packet_DeleteGuildReq                               = 19315,
		Packet_DeleteGuildAck                               = 19316,
		
		Packet_GetGuildInfoReq                              = 19317,
		Packet_GetGuildInfoAck                              = 19318,

		/// <summary>
		/// The guild symbol and member list Acks, at 19319 and 19320, have no requests. Since they
		/// take one value each, the pairs that follow still use an odd Req.
		/// </summary>
		Packet_GetGuildSymbolAck                            = 19319,
		
		Packet_GetGuildMemberListAck                        = 19320,
		
		Packet_SetGuildMemberGradeReq                       = 19321,
		Packet_SetGuildMemberGradeAck                       = 19322,
		
		Packet_HandOverGuildMasterReq                       = 19323,
		Packet_HandOverGuildMasterAck                       = 19324,
		
		Packet_SetGuildInfoReq                              = 19325,
		Packet_SetGuildInfoAck                              = 19326,		
		
		Packet_GetRequestsToJoinGuildReq                    = 19327,	
		Packet_GetRequestsToJoinGuildAck                    = 19328,
		
		Packet_RejectRequestToJoinGuildReq                  = 19329,
		Packet_RejectRequestToJoinGuildAck                  = 19330,
		
		Packet_SetGuildIntroductionReq                      = 19331,
		Packet_SetGuildIntroductionAck                      = 19332,
		
		Packet_SetGuildNoticeReq                            = 19333,
		Packet_SetGuildNoticeAck                            = 19334,

		Packet_SetGuildNationCodeReq                        = 19335,
		Packet_SetGuildNationCodeAck                        = 19336,
		
		Packet_GetNewRequestToJoinGuildAck                  = 19337,

		/// <summary>
		/// After the lone Packet_GetNewRequestToJoinGuildAck at 19337, the remaining guild pairs
		/// begin on even values: level-up is 19338 and 19339, and take-over is 19344 and 19345.
		/// </summary>
		Packet_GuildLevelUpReq							    = 19338,
		Packet_GuildLevelUpAck							    = 19339,
		
		Packet_GuildSkillListReq						    = 19340,
		Packet_GuildSkillListAck						    = 19341,
		
		Packet_GuildSkillLevelUpReq						    = 19342,
		Packet_GuildSkillLevelUpAck						    = 19343,

		Packet_TakeOverGuildMasterReq						= 19344,
		Packet_TakeOverGuildMasterAck						= 19345,

		// SHOP
		Packet_PurchaseShopItemReq                          = 19401,
		Packet_PurchaseShopItemAck                          = 19402,

		Packet_ExchangeCaratToGoldAck                       = 19403,
		Packet_ChargeActivityAck                            = 19404,

		Packet_PurchaseCashItemReq                          = 19405,
		Packet_PurchaseCashItemAck                          = 19406,
		/// <summary>
		/// The three store-specific consume requests at 19408 through 19410 have no Ack members.
		/// The shared consume pair sits at 19412 and 19413, after the lone failure request at
		/// 19411.
		/// </summary>
		Packet_PurchaseCashItemXsollaAck                    = 19407,

		Packet_ConsumeGooglePlayCashItemReq                 = 19408,
		Packet_ConsumeAppStoreCashItemReq                   = 19409,
		Packet_ConsumeXsollaCashItemReq                     = 19410,

		Packet_FailPurchaseCashItemReq                      = 19411,
		Packet_ConsumePurchaseCashItemReq                   = 19412,
		Packet_ConsumePurchaseCashItemAck                   = 19413,

		Packet_RandomShopListReq							= 19414,
		Packet_RandomShopListAck							= 19415,
		Packet_RandomShopPurchaseReq						= 19416,
		Packet_RandomShopPurchaseAck						= 19417,
		Packet_RandomShopRefreshReq							= 19418,
		Packet_RandomShopRefreshAck							= 19419,
		Packet_RandomShopExpandSlotReq						= 19420,
		Packet_RandomShopExpandSlotAck						= 19421,
		Packet_CaratPurchaseInfoListAck						= 19422,
		/// <summary>
		/// From 19422 onward the shop block mostly holds Ack members without requests, such as list
		/// and update notices. The block ends at 19429.
		/// </summary>
		Packet_AddCaratPurchaseInfoAck						= 19423,
		Packet_FreePurchaseListAck							= 19424,
		Packet_UpdateFreePurchaseAck						= 19425,
		Packet_PackagePurchaseListAck						= 19426,
		Packet_UpdatePackagePurchaseAck						= 19427,
		Packet_ArtifacePurchaseMultiAck						= 19428,
		Packet_ItemPurchaseMultiAck							= 19429,

		/// PARTY PACKET < 20000 >
		Packet_NotifyPartyChangedAck						= 20000,
		/// <summary>
		/// The party block opens at exactly 20000 rather than at one above the hundred, unlike the
		/// earlier blocks. Raid, death match, training, world boss and later blocks also open on
		/// their round hundred.
		/// </summary>
		Packet_NotifyPartyMasterChangedAck					= 20001,
		Packet_NotifyPartyPlayerReadyAck					= 20002,
		Packet_PartyPlayerBattleReq							= 20003,
		Packet_PartyPlayerBattleAck							= 20004,
		Packet_NotifyPartyPlayerBattleAck					= 20005,
		Packet_PartyPlayerConnectedReq						= 20006,
		Packet_PartyPlayerConnectedAck						= 20007,
		Packet_NotifyPartyPlayerConnectedAck				= 20008,
		
		// RAIDPARTY
		Packet_CreateRaidPartyReq                           = 20100,
		/// <summary>
		/// Raid party codes start at 20100 and pair an even Req with the next odd Ack, for example
		/// create at 20100 and 20101.
		/// </summary>
		Packet_CreateRaidPartyAck                           = 20101,
		
		Packet_GetRaidPartyPlayersReq                       = 20102,
		Packet_GetRaidPartyPlayersAck                       = 20103,
		
		Packet_AddRaidPartyPlayerReq                        = 20104,
		Packet_AddRaidPartyPlayerAck                        = 20105,
		
		Packet_RemoveRaidPartyPlayerReq                     = 20106,
		Packet_RemoveRaidPartyPlayerAck                     = 20107,
		
		Packet_RaidPartyPlayerReadyReq                      = 20108,
		Packet_RaidPartyPlayerReadyAck                      = 20109,

		Packet_FindRaidPartyPlayersReq                      = 20110,
		Packet_FindRaidPartyPlayersAck                      = 20111,

		Packet_NotifyFindingRaidPartyPlayersAck             = 20112,
		
		Packet_CancelFindingRaidPartyPlayersReq             = 20113,
		Packet_CancelFindingRaidPartyPlayersAck             = 20114,
		
		Packet_StartRaidBattleReq                           = 20115,
		Packet_StartRaidBattleAck                           = 20116,

		Packet_ReserveRaidBattleRoomReq						= 20117,
		Packet_ReserveRaidBattleRoomAck						= 20118,
		
		Packet_GetNeedsOfHelpRaidReq        			    = 20119,
		Packet_GetNeedsOfHelpRaidAck						= 20120,

		/// <summary>
		/// Packet_HelpRaidReq is 20121 but its Ack is 20123, with the finding notification at 20122
		/// between them.
		/// </summary>
		Packet_HelpRaidReq									= 20121,
		Packet_NotifyFindingHelpRaidPartyPlayersAck			= 20122,
		Packet_HelpRaidAck									= 20123,

		Packet_CancelHelpRaidReq							= 20124,
		Packet_CancelHelpRaidAck							= 20125,
		
		// DEATHMATCH
		Packet_CreateDeathMatchPartyReq                     = 20200,
		/// <summary>
		/// Death match codes start at 20200. Nothing in this enum uses 20300 through 20399, and
		/// training codes begin at 20400.
		/// </summary>
		Packet_CreateDeathMatchPartyAck                     = 20201,
		
		Packet_GetDeathMatchPartyPlayersReq                 = 20202,
		Packet_GetDeathMatchPartyPlayersAck                 = 20203,
		
		Packet_AddDeathMatchPartyPlayerReq                  = 20204,
		Packet_AddDeathMatchPartyPlayerAck                  = 20205,
		
		Packet_RemoveDeathMatchPartyPlayerReq               = 20206,
		Packet_RemoveDeathMatchPartyPlayerAck               = 20207,
		
		Packet_DeathMatchPartyPlayerReadyReq                = 20208,
		Packet_DeathMatchPartyPlayerReadyAck                = 20209,
		
		Packet_FindDeathMatchPartyReq                       = 20210,
		Packet_FindDeathMatchPartyAck                       = 20211,
		
		Packet_NotifyFindingDeathMatchPartyAck              = 20212,
		
		Packet_CancelFindingDeathMatchPartyReq              = 20213,
		Packet_CancelFindingDeathMatchPartyAck              = 20214,
		
		Packet_ReserveDeathMatchBattleRoomReq               = 20215,
		Packet_ReserveDeathMatchBattleRoomAck               = 20216,

		/// <summary>
		/// Packet_DeathMatchCharacterListAck at 20217 has no request. After it the ranking and
		/// reward queries form pairs from 20218 through 20229, each with an even Req.
		/// </summary>
		Packet_DeathMatchCharacterListAck					= 20217,

		Packet_DeathMatchInfoReq							= 20218,
		Packet_DeathMatchInfoAck							= 20219,
		Packet_DeathMatchPlayerRankingReq					= 20220,
		Packet_DeathMatchPlayerRankingAck					= 20221,
		Packet_DeathMatchGuildRankingReq					= 20222,
		Packet_DeathMatchGuildRankingAck					= 20223,
		Packet_DeathMatchBuddyRankingReq					= 20224,
		Packet_DeathMatchBuddyRankingAck					= 20225,
		Packet_DeathMatchGuildMemberRankingReq				= 20226,
		Packet_DeathMatchGuildMemberRankingAck				= 20227,
		Packet_GetDeathMatchRewardReq						= 20228,
		Packet_GetDeathMatchRewardAck						= 20229,
		
		// TrainingZone
		Packet_UpdateTrainingzoneAck						= 20400,
		/// <summary>
		/// Training codes run 20400 through 20409, opening with two Ack members that have no
		/// requests. The final add-monster request has no Ack.
		/// </summary>
		Packet_UpdateTrainingzoneListAck					= 20401,
		Packet_EnterTrainingzoneReq							= 20402,
		Packet_EnterTrainingzoneAck							= 20403,
		Packet_EnterTrainingzoneServerReq					= 20404,
		Packet_EnterTrainingzoneServerAck                   = 20405,
		Packet_SetTrainingzoneHostUidAck                    = 20406,
		Packet_SetTrainingzoneHeroInfoReq                   = 20407,
		Packet_SetTrainingzoneHeroInfoAck                   = 20408,
		Packet_AddMonsterTrainingzoneReq                    = 20409,
		
		// WORLD BOSS
		Packet_GetWorldBossInfoReq							= 20500,
		Packet_GetWorldBossInfoAck							= 20501,
		Packet_GetPlayerWorldBossInfoAck					= 20502,
		Packet_RequestWorldBossRewardReq                    = 20503,
		Packet_RequestWorldBossRewardAck                    = 20504,
		Packet_RequestWorldBossRankingInfoReq				= 20505,
		Packet_RequestWorldBossRankingInfoAck				= 20506,
		/// <summary>
		/// Packet_RequestWorldBossGuildRankingInfoAck at 20507 has no Req of its own and directly
		/// follows the player ranking pair.
		/// </summary>
		Packet_RequestWorldBossGuildRankingInfoAck			= 20507,

		/// <summary>
		/// The angel stone codes, 20508 through 20516, share the world boss hundred without their
		/// own block header. Only AngelStoneUpdateAck, at 20510, lacks a request.
		/// </summary>
		Packet_AngelStoneListReq							= 20508,
		Packet_AngelStoneListAck							= 20509,
		Packet_AngelStoneUpdateAck							= 20510,
		Packet_AngelStoneGradeUpReq							= 20511,
		Packet_AngelStoneGradeUpAck							= 20512,
		Packet_AngelStoneLevelUpReq							= 20513,
		Packet_AngelStoneLevelUpAck							= 20514,
		Packet_AngelStoneReinforceReq						= 20515,
		Packet_AngelStoneReinforceAck						= 20516,
		
		/// WORLD PACKET < 20600 >
		Packet_GetActiveEventsReq                           = 20600,
		/// <summary>
		/// World codes start at 20600: one query pair, then activation and deactivation notices at
		/// 20602 and 20603 with no requests.
		/// </summary>
		Packet_GetActiveEventsAck                           = 20601,
		
		Packet_NotifyEventActivatedAck                      = 20602,
		Packet_NotifyEventDeactivatedAck                    = 20603,
		
		/// WORLD MANAGER PACKET < 20700 >
		Packet_RegisterWorldManagerReq                      = 20700,
		/// <summary>
		/// After the world manager registration pair, the codes at 20702 through 20705 are Ack
		/// members only.
		/// </summary>
		Packet_RegisterWorldManagerAck                      = 20701,
		
		Packet_ReloadEventsAck                              = 20702,
		Packet_AnnounceAck                                  = 20703,
		Packet_KickPlayerAck                                = 20704,
		
		Packet_BlockChatAck                                 = 20705,
		
		/// GUILD WAR PACKET < 20800 >
		Packet_GetGuildWarInfoReq							= 20800,
		/// <summary>
		/// One request at 20800 is followed by five Ack members, 20801 through 20805, named None,
		/// Queued, Matched, Battle and BattleMembers. By name, one request code relates to several
		/// Ack codes here.
		/// </summary>
		Packet_GetGuildWarInfoNoneAck						= 20801,
		Packet_GetGuildWarInfoQueuedAck						= 20802,
		Packet_GetGuildWarInfoMatchedAck					= 20803,
		Packet_GetGuildWarInfoBattleAck						= 20804,
		Packet_GetGuildWarInfoBattleMembersAck				= 20805,
		Packet_RequestGuildWarReq							= 20806,
		Packet_RequestGuildWarAck							= 20807,
		Packet_CancelGuildWarReq							= 20808,
		Packet_CancelGuildWarAck							= 20809,
		Packet_GetGuildWarMembersReq						= 20810,
		Packet_GetGuildWarMembersAck						= 20811,
		Packet_CreateGuildWarBattleRoomReq                  = 20812,
		Packet_CreateGuildWarBattleRoomAck					= 20813,
		/// <summary>
		/// Packet_EnterGuildWarReq at 20814 has no Ack, so the reserve pair after it starts on an
		/// odd Req (20815).
		/// </summary>
		Packet_EnterGuildWarReq								= 20814,
		Packet_ReserveGuildWarBattleRoomReq					= 20815,
		Packet_ReserveGuildWarBattleRoomAck					= 20816,
		Packet_NotifyGuildWarBuffPointChangedAck			= 20817,
		Packet_NotifyGuildWarBuffPointAck					= 20818,
		Packet_NotifyGuildWarTowerCreatedAck				= 20819,
		Packet_NotifyGuildWarScoreChangedAck				= 20820,
		Packet_NotifyGuildWarKillPointChangedAck			= 20821,
		Packet_NotifyGuildWarKillPointAck					= 20822,
		Packet_NotifyGuildWarFinishedAck					= 20823,
		Packet_NotifyGuildWarPlayerEnteredAck				= 20824,
		Packet_NotifyGuildWarPlayerLeftAck					= 20825,
		/// <summary>
		/// The guild war block ends at 20830 after two query pairs. The ranking block then opens at
		/// 20900.
		/// </summary>
		Packet_NotifyGuildWarFinishedToWorldManagerAck		= 20826,

		Packet_GetGuildWarBattleRoomTotalMissionTimeReq		= 20827,
		Packet_GetGuildWarBattleRoomTotalMissionTimeAck		= 20828,
		
		Packet_GetGuildWarBattleZoneTeamScoreReq			= 20829,
		Packet_GetGuildWarBattleZoneTeamScoreAck			= 20830,

		/// RANKING_MATCH
		Packet_PlayerRewardAck								= 20900,

		/// <summary>
		/// From here values are implicit: each member is one more than the one before it. This
		/// member is therefore 20901, and Packet_RankingMatchRewardReq, the last member, is 20913.
		/// Inserting, removing or reordering any member in this run renumbers every member after
		/// it.
		/// </summary>
		Packet_StartRankingMatchReq,
		Packet_GetRankingMatchInfoReq,
		Packet_GetRankingMatchInfoAck,
		Packet_RefreshRankingMatchInfoReq,
		Packet_UpdateRankingMatchDeckInfoReq,
		Packet_UpdateRankingMatchDeckInfoAck,
		Packet_GetRankingMatchHistoryReq,
		Packet_GetRankingMatchHistoryAck,
		Packet_RemoveRankingMatchCooltimeReq,
		Packet_RemoveRankingMatchCooltimeAck,

		/// <summary>
		/// The blank line above does not affect numbering, so this member continues from 20910 and
		/// is 20911.
		/// </summary>
		Packet_RankingMatchCharacterListAck,
		Packet_RankingMatchResultAck,
		Packet_RankingMatchRewardReq,
	}

/// <summary>
/// Internal, so only code in the same assembly can name it. The members have no explicit values, so
/// WorldBoss is 0, DeathMatch is 1, and a default value of this type reads as WorldBoss.
/// </summary>
internal enum fcRankingPartSort
{
    WorldBoss,
    DeathMatch,
}
