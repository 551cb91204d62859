/*
 * Loads named settings rows from the game data tables into fields of fcOtherData, and builds and
 * reads back several keyed collections. SetData takes one row at a time, matches its _name against
 * a fixed set of keys and copies the row's integer, float or string column into the matching
 * field, sometimes scaled, split or parsed on the way. The remaining Add methods group other row
 * types by key: player heroes by character type, random groups, random shop products, and
 * reinforce ranges per equip type. The Get and Enable methods read those collections back, so they
 * only see data once the matching Add calls or SetData rows have run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class fcOtherData
{
	/// <summary>
	/// Each row is matched by an exact, case-sensitive comparison of _name in one if/else chain,
	/// and only the first matching branch runs; a name that matches no branch is ignored without
	/// any error. Scalar fields are overwritten, so when two rows share a name the later row wins.
	/// The list-building branches add to whatever earlier rows already put in their collections
	/// rather than replacing it.
	/// </summary>
	public void SetData( fcDataInfoOtherDataOne otherData )
	{
		// Integer settings take _int_data1 unchanged and float settings take _float_data1, but
		// several branches change units on the way. Multiplying by 0.01f turns a table percentage
		// into a fraction, so AutoUsePotionHpRate 30 becomes 0.3. DecRunRateValue and
		// MinDecRunRateValue are multiplied by 10, so 5 becomes 50.
		if		( otherData._name == "MaxHeroLevel" )				_max_hero_level							= otherData._int_data1;
		else if	( otherData._name == "MaxPlayerLevel" )				_max_player_level						= otherData._int_data1;
		else if	( otherData._name == "SkillInitializationCash" )	_skill_initialization_cash				= otherData._int_data1;
		else if	( otherData._name == "MaxItemReinforce" )			_max_item_reinforce						= otherData._int_data1;	
		else if ( otherData._name == "MaxArtifactReinforce" )		_max_artifact_reinforce					= otherData._int_data1;
		else if	( otherData._name == "ApplyReinforceUpgradeStartRate" ) _apply_reinforce_upgrade_start_rate	= otherData._int_data1;
		else if	( otherData._name == "ApplyReinforceUpgradeIncMaxRate" ) _apply_reinforce_upgrade_Inc_Max_rate	= otherData._int_data1;
		else if	( otherData._name == "MaxItemReOption" )			_max_item_reoption						= otherData._int_data1;	
		else if	( otherData._name == "MaxSkillstoneReinforce" )		_max_skillstone_reinforce				= otherData._int_data1;	
		else if	( otherData._name == "SkillStoneUnpluggingMaxPoint" )_skillstone_unplugging_max_point		= otherData._int_data1;
		else if	( otherData._name == "GoldCostForCreateGuild" )		_goldcost_for_create_guild				= otherData._int_data1;
		else if	( otherData._name == "ResurrectionCost" )			_resurrection_cost						= otherData._int_data1;
		else if	( otherData._name == "ResurrectionCostInBattlezone" )_resurrection_cost_in_battlezone		= otherData._int_data1;
		else if	( otherData._name == "RaidInviteTime" )				_raid_invite_time						= otherData._int_data1;
		else if ( otherData._name == "SearchMonsterDistance" )		_search_monster_distance				= otherData._float_data1;
		else if ( otherData._name == "AlertEnemyDistance" )			_alert_enemy_distance					= otherData._float_data1;
		else if ( otherData._name == "HeroTraceTargetDistance" )	_hero_trace_target_distance				= otherData._float_data1;
		else if ( otherData._name == "HeroTraceTargetHeroDistance" )_hero_trace_target_hero_distance		= otherData._float_data1;
		else if ( otherData._name == "MonsterTraceTargetDistance" )	_monster_trace_target_distance			= otherData._float_data1;
		else if ( otherData._name == "MonsterTraceTargetDistanceInBattlezone" )		_monster_trace_target_distance_in_battlezone = otherData._float_data1;
		else if	( otherData._name == "AddEventDistance" )			_add_event_distance						= otherData._float_data1;
		else if ( otherData._name == "InvincibleAbnormalKey" )
		{
			_invincible_abnormal_key = otherData._int_data1;
			// One row holds two keys: the invincible key in the integer column and the immunity
			// key in the float column. The cast to int drops any fractional part toward zero, so
			// 7.9 becomes 7.
			_immunity_abnormal_key	 = (int)otherData._float_data1;
		}
		else if ( otherData._name == "AddGuildmatchAbnormalKey" )	_add_guildmatch_abnormal_key			= otherData._int_data1;
		else if ( otherData._name == "ForceMoveSpeed" )				_force_move_speed						= otherData._float_data1;
		else if ( otherData._name == "DamgeAIRate" )				_damage_ai_rate							= otherData._int_data1;
		else if ( otherData._name == "FriendGamblePoint" )			_friend_gamble_point					= otherData._int_data1;
		else if ( otherData._name == "FriendHelpPoint" )			_friend_help_point						= otherData._int_data1;
		else if ( otherData._name == "FriendMaximum" )				_friend_maximum							= otherData._int_data1;
		else if ( otherData._name == "FriendRequestMaximum" )		_friend_request_maximum					= otherData._int_data1;
		else if ( otherData._name == "FriendReceiveMaximum" )		_friend_receive_maximum					= otherData._int_data1;
		else if ( otherData._name == "FriendRecommendMaximum" )		_friend_recommend_maximum				= otherData._int_data1;
		else if ( otherData._name == "FriendHelpRemainTime" )		_friend_help_remain_time				= otherData._int_data1;
		else if ( otherData._name == "FriendDeleteCount" )			_friend_delete_count					= otherData._int_data1;
		else if ( otherData._name == "MonsterRecoveryHpPerSecond" )	_monster_recovery_hp_per_second			= otherData._float_data1 * 0.01f;
		else if ( otherData._name == "MonsterReturnMoveSpeed" )		_monster_return_move_speed				= otherData._float_data1;
		else if ( otherData._name == "MonsterFearMoveSpeed" )		_monster_fear_move_speed				= otherData._float_data1;
		else if ( otherData._name == "RaidRewardItemDistance" )		_raid_reward_item_distance				= otherData._int_data1;
		else if ( otherData._name == "StartPotionDropRate" )		_start_potion_drop_rate					= otherData._int_data1;
		else if ( otherData._name == "StartPotionRecoveryRate" )	_start_potion_recovery_rate				= otherData._int_data1;	
		else if ( otherData._name == "AttributeResistanceValue" )	_attribute_resistance_value				= otherData._int_data1;
		else if ( otherData._name == "TutorialMapKey" )				_tutorial_map_key						= otherData._int_data1;
		else if ( otherData._name == "BattleZoneTakeGoldRate" )		_battlezone_take_gold_rate				= otherData._int_data1;
		else if ( otherData._name == "BattleZoneReturnTime" )		_battlezone_return_time					= otherData._float_data1;
		else if ( otherData._name == "BattleZoneGetRewardTime" )	_battlezone_get_reward_time				= otherData._float_data1;
		else if ( otherData._name == "NonePVPZoneGetRewardTime" )	_nonepvpzone_get_reward_time			= otherData._float_data1;
		else if ( otherData._name == "GuildBattleZoneGetRewardTime" )_guild_battlezone_get_reward_time		= otherData._float_data1;
		else if ( otherData._name == "DefaultInvenSlot" )			_default_inven_slot						= otherData._int_data1;
		else if ( otherData._name == "MaxInvenSlot" )				_max_inven_slot							= otherData._int_data1;
		else if ( otherData._name == "InvenSlotExpandCost" )		_inven_slot_expand_cost					= otherData._int_data1;
		else if ( otherData._name == "DefaultWarehouseSlot" )		_default_warehouse_slot					= otherData._int_data1;
		else if ( otherData._name == "MaxWarehouseSlot" )			_max_warehouse_slot						= otherData._int_data1;
		else if ( otherData._name == "WarehouseSlotExpandCost" )	_warehouse_slot_expand_cost				= otherData._int_data1;
		else if ( otherData._name == "DefaultHeroSlot" )			_default_hero_slot						= otherData._int_data1;
		else if ( otherData._name == "MaxHeroSlot" )				_max_hero_slot							= otherData._int_data1;
		else if ( otherData._name == "HeroSlotExpandCost" )			_hero_slot_expand_cost					= otherData._int_data1;
		else if ( otherData._name == "SecterClearTime" )			_secter_clear_time						= otherData._int_data1;
		else if ( otherData._name == "StartBoxItemKey" )			_start_item_box_key						= otherData._int_data1;
		else if ( otherData._name == "DecRunRateValue" )			_dec_run_rate_value						= otherData._int_data1 * 10;
		else if ( otherData._name == "MinDecRunRateValue" )			_min_dec_run_rate_value					= otherData._int_data1 * 10;		
		else if ( otherData._name == "ConvertStatValuePerLevel" )	_convert_stat_value_per_level			= otherData._float_data1;
		else if ( otherData._name == "ConvertStatFormulaValue" )	_convert_stat_formula_value				= otherData._float_data1;
		else if ( otherData._name == "ReReinforceGoldCost" )		_re_reinforce_gold_cost					= otherData._float_data1;
		else if ( otherData._name == "PlayCountInitValue" )			_play_count_init_value					= otherData._int_data1;
		else if ( otherData._name == "EndTutorialKeyOfMainQuestStart" )	_end_tutorial_key_of_mainquest_start = otherData._int_data1;
		else if ( otherData._name == "AIPatrolDistance" )			_ai_patrol_distance						= otherData._float_data1;
		else if ( otherData._name == "FearPatrolDistance" )			_fear_patrol_distance					= otherData._float_data1;
		else if ( otherData._name == "SalesPriceRate" )				_sales_price_rate						= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "GoldToCaratRate" )			_gold_to_carat_rate						= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "GoldToWorldbossPointRate" )	_gold_to_worldboss_point_rate			= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "MaxBattleSkipCount" )			_max_battle_skip_count					= otherData._int_data1;
		else if ( otherData._name == "NormalRandomShopKey" )		_normal_random_shop_key					= otherData._int_data1;
		else if ( otherData._name == "WorldBossRandomShopKey" )		_world_boss_random_shop_key				= otherData._int_data1;
		else if ( otherData._name == "DailyCaratPensionCount" )		_daily_carat_pension_count				= otherData._int_data1;
		else if ( otherData._name == "GoldBonusBGrade" )			_gold_bonus_b_grade						= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "GoldBonusAGrade" )			_gold_bonus_a_grade						= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "GoldBonusSGrade" )			_gold_bonus_s_grade						= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "ShopAngelStoneCountKey" )		_shop_angelstone_count_key				= otherData._int_data1;
		else if ( otherData._name == "ShopVIPFreeGambleKey" )		_shop_vip_free_gamble_key				= otherData._int_data1;
		else if ( otherData._name == "TreasureClearTime" )			_treasure_clear_time					= otherData._int_data1;
		else if ( otherData._name == "DecomposeRewardReinforce" )	_decompose_reward_reinforce				= otherData._float_data1;
		else if ( otherData._name == "PlayerStartGold" )			_player_start_gold						= otherData._int_data1;
		else if ( otherData._name == "PlayerStartCarat" )			_player_start_carat						= otherData._int_data1;
		else if ( otherData._name == "ComputeDamageValue" )			_compute_damage_value					= otherData._int_data1;
		else if ( otherData._name == "DailyDungeonClearTime" )		_daily_dungeon_clear_time				= otherData._int_data1;
		else if ( otherData._name == "RaidClearTime" )				_raid_clear_time						= otherData._int_data1;
		else if ( otherData._name == "RestrictionLevelReinforceAndDismantle" )	_restriction_level_reinforce_and_dismantle = otherData._int_data1;
		else if ( otherData._name == "RestrictionLevelMaking" )		_restriction_level_making				= otherData._int_data1;
		else if ( otherData._name == "RestrictionLevelChangeOption" )_restriction_level_change_option		= otherData._int_data1;
		else if ( otherData._name == "RestrictionLevelGuildCreate" )_restriction_level_guild_create			= otherData._int_data1;
		else if ( otherData._name == "RestrictionLevelAlchemy" )	_restriction_level_alchemy				= otherData._int_data1;
		else if ( otherData._name == "TutorialGambleAngelstoneCount" )	_tutorial_gamble_angelstone_count	= otherData._int_data1;
		else if ( otherData._name == "PlayerToPlayerDamageRate" )	_player_to_player_damage_rate			= otherData._float_data1 * 0.01f;
		else if ( otherData._name == "UsePotionCooltime" )			_use_potion_cooltime					= otherData._float_data1;
		else if ( otherData._name == "UsePotionAI" )				_use_potion_ai							= otherData._float_data1 * 0.01f;
		else if ( otherData._name == "GameTipImageRate" )	
		{
			// Unlike the other numeric settings, this value is read from the string column and
			// parsed, so the integer column of this row is not used.
			try
			{
				// Convert.ToInt32 returns 0 for a null string. It throws for text that is not an
				// integer or that lies outside the int range.
				_game_tip_image_rate = System.Convert.ToInt32( otherData._string_data1 );
			}
			catch
			{
				// On a failed parse the error is reported and _game_tip_image_rate keeps the value
				// it held before. SetData then returns normally, and later rows still load.
				otherData.PrintError( "Param value is error", true );
			}
		}
		else if ( otherData._name == "MissionSkipCostDefault" )		_mission_skip_cost_default				= otherData._int_data1;
		else if ( otherData._name == "SkipMaxGoldCost" )			_skip_max_gold_cost						= otherData._int_data1;
		else if ( otherData._name == "Score_GoogleGamePlay" )		_score_googlegameplay					= otherData._string_data1;
		else if ( otherData._name == "Score_GameCenter" )			_score_gamecenter						= otherData._string_data1;
		else if ( otherData._name == "NotSupportLanguage" )
		{
			// Tokens are compared exactly as split, without trimming. Each one must spell an
			// fcE_LANGUAGE_TYPE name with the same case and no surrounding spaces, so "A,B"
			// matches both names but "A, B" only matches the first. Tokens that match no name are
			// dropped silently.
			string[] arrList = otherData._string_data1.Split( ',' );
			if( arrList.Length > 0 )
			{
				// Each token is checked against every enum value in declaration order, so the cost
				// grows with the token count times the number of languages.
				foreach( string strNotSupportLang in arrList )
				{
					// The enum values are fetched again for each token; only the matching step
					// below uses them.
					Array arr = Enum.GetValues( typeof( fcE_LANGUAGE_TYPE ) );
					foreach( fcE_LANGUAGE_TYPE type in arr )
					{
						// ToString on an enum value gives its declared name. When a value has
						// several names, the name returned is not fixed, so such values are best
						// avoided in this list.
						if( type.ToString() == strNotSupportLang )
						{
							_not_supprt_language_list.Add( type );
							// Stops at the first matching value, so one token adds at most one
							// language.
							break;
						}
					}
				}
			}
		}
		else if ( otherData._name == "MaxMissionSkipCount" )		_max_mission_skip_count					= otherData._int_data1;
		else if ( otherData._name == "SkipCardCostInRandomShop" )	_skip_card_cost_in_random_shop			= otherData._int_data1;
		else if ( otherData._name == "MaxReinforceBonusRate_Lv1" )	_max_reinforce_bonus_rate[ 0 ]			= otherData._int_data1;
		else if ( otherData._name == "MaxReinforceBonusStat_Lv1" )	_max_reinforce_bonus_stat[ 0 ]			= otherData._int_data1 * 0.01f;	
		else if ( otherData._name == "MaxReinforceBonusRate_Lv2" )	_max_reinforce_bonus_rate[ 1 ]			= otherData._int_data1;
		else if ( otherData._name == "MaxReinforceBonusStat_Lv2" )	_max_reinforce_bonus_stat[ 1 ]			= otherData._int_data1 * 0.01f;	
		else if ( otherData._name == "MainUI_HeroView" )			_main_ui_heroview						= otherData._string_data1;
		else if ( otherData._name == "DecomposeRewardReinforceBonus" ) _decompose_reward_bonus				= otherData._float_data1;
		else if ( otherData._name == "WorldBossClearTime" )		_world_boss_clear_time					= otherData._int_data1;
		else if ( otherData._name == "AutoUsePotionHpRate" )		_auto_use_potion_hp_rate				= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "AutoReturnBattlezoneHpRate" )_auto_return_battlezone_hp_rate			= otherData._int_data1 * 0.01f;
		else if ( otherData._name == "ReturnToSummonerDistance" )	_return_to_summoner_distance			= otherData._float_data1;
		else if ( otherData._name == "MaxChatChannelCount" )		_max_chat_channel_count					= otherData._int_data1;
		else if ( otherData._name == "UseAutoSkillLevel" )			_use_auto_skill_level					= otherData._int_data1;
		else if ( otherData._name == "MaxStaminaCount" )			_max_stamina_count						= otherData._int_data1;
		else if ( otherData._name == "ReinforceCheckValue" )		_reinforce_check_value					= otherData._int_data1;
		else if ( otherData._name == "ReinforceStartCurrentRate" )	_reinforce_start_current_rate			= otherData._int_data1;
		else if ( otherData._name == "ReinforceEndCurrentRate" )	_reinforce_end_current_rate				= otherData._int_data1;
		else if ( otherData._name == "ReinforceStartMaxRate" )		_reinforce_start_max_rate				= otherData._int_data1;
		else if ( otherData._name == "ReinforcePlusRandomValue" )	_reinforce_plus_random_value			= otherData._int_data1;
		else if ( otherData._name == "DecDamageRateKnightPartyMission" ) _dec_damage_rate_knight_party_mission = otherData._float_data1 * 0.01f;
		else if ( otherData._name == "BattlezoneResurrectionTime" )	_battlezone_resurrection_time			= otherData._float_data1;
		else if ( otherData._name == "PartyPotionDropRate" )		_party_potion_drop_rate					= otherData._float_data1 * 0.01f;
		else if ( otherData._name == "NextTargetDistance" )			_next_target_distance					= otherData._float_data1;
		else if ( otherData._name == "CountryCode" )
		{
			// Country codes stay raw strings, untrimmed and case-sensitive, so "KR" and " KR"
			// count as different codes.
			string[] arrCountryCode = otherData._string_data1.Split( ',' );
			if( arrCountryCode.Length > 0 )
			{
				foreach( string strCode in arrCountryCode )
				{
					// The Contains check stores each distinct string once, whether it repeats
					// inside one list or across several CountryCode rows.
					if( !_country_codes.Contains( strCode ) )
					{
						_country_codes.Add( strCode );
					}
				}
			}
		}
		else if ( otherData._name == "MaxFriendPoint" )				_max_friend_point						= otherData._int_data1;
		else if ( otherData._name == "NickNameChangeCost" )			_nick_name_change_cost					= otherData._int_data1;
		else if ( otherData._name == "SexChangeCost" )				_sex_change_cost						= otherData._int_data1;
		else if ( otherData._name == "DeathMatchRankWinPoint" )		_deathmatch_rank_win_point				= otherData._int_data1;
		else if ( otherData._name == "DeathMatchRankLosePoint" )	_deathmatch_rank_lose_point				= otherData._int_data1;
		else if ( otherData._name == "DeathMatchNormalMaxPoint" )	_deathmatch_normal_max_point			= otherData._int_data1;
		else if ( otherData._name == "DeathMatchApplyPoint" )		_deathmatch_apply_point					= otherData._int_data1;
		else if ( otherData._name == "DeathMatchELOGap" )			_deathmatch_ELO_gap						= otherData._int_data1;
		else if ( otherData._name == "DeathMatchMatchingRefreshTime" ) _deathmatch_matching_refresh_time	= otherData._int_data1;
		else if ( otherData._name == "DeathMatchResurrectionTime" ) _deathmatch_resurrection_time			= otherData._float_data1;
		else if ( otherData._name == "DeathMatchPlayTime" )			_deathmatch_play_time					= otherData._int_data1;
		else if ( otherData._name == "DeathMatchKillCount" )		_deathmatch_kill_count					= otherData._int_data1;
		else if ( otherData._name == "DeathMatchPlacementGameCount" ) _deathmacth_placement_game_count		= otherData._int_data1;
		else if ( otherData._name == "DeathMatchLoseApplyPoint" )	_deathmatch_lose_apply_point			= otherData._int_data1;
		else if ( otherData._name == "GuildRequestTime" )			_guild_request_time						= otherData._int_data1;
		else if ( otherData._name == "GuildMaxLevel" )				_guild_max_level						= otherData._int_data1;
		else if ( otherData._name == "MaxTrainingzonePlayerCount" )	_max_trainingzone_player_count			= otherData._int_data1;
		else if ( otherData._name == "GuildNameChangeCost" )		_guild_name_change_cost					= otherData._int_data1;
		else if ( otherData._name == "RateVeryHigh" )				_rate_very_high							= otherData._float_data1;
		else if ( otherData._name == "RateHigh" )					_rate_high								= otherData._float_data1;
		else if ( otherData._name == "RateNormal" )					_rate_normal							= otherData._float_data1;
		else if ( otherData._name == "RateLow" )					_rate_low								= otherData._float_data1;
		else if ( otherData._name == "MaxTrainingzoneMonsterCount")	_max_trainingzone_monster_count			= otherData._int_data1;
		else if ( otherData._name == "GuildMasterChangeTime" )		_guild_master_change_time				= otherData._int_data1;
		else if ( otherData._name == "DecAbnormalTimeRate" )		_dec_abnormal_time_rate					= otherData._float_data1 * 0.01f;
		else if ( otherData._name == "MaxDecAbnormalTimeRate" )		_max_dec_abnormal_time_rate				= otherData._float_data1 * 0.01f;
		else if ( otherData._name == "RecommandRewardCarat" )		_recommand_reward_carat					= otherData._int_data1;
		else if ( otherData._name == "PlayerSkillAddHeroExpMinLevel" )	_player_skill_add_hero_exp_min_level	= otherData._int_data1;
		else if ( otherData._name == "MaxBlockName" )				_max_block_user_name					= otherData._int_data1;
		else if ( otherData._name == "ChangeCountryCost" )			_change_country_cost					= otherData._int_data1;
		else if ( otherData._name == "MaxPartyMissionSkipCount" )	_max_party_mission_skip_count			= otherData._int_data1;
		else if ( otherData._name == "RaidStartDate" )				
		{
			// The integer packs a calendar date as year * 10000 + month * 100 + day. Each part is
			// peeled off in turn and applied to the existing _dt_raid_start_date as a difference
			// from its current part, so the time of day and the DateTimeKind already held are
			// kept.
			int iDate = otherData._int_data1;
			
			int year = iDate / 10000;
			// AddYears moves by the gap between the wanted year and the current year. It leaves
			// month and day as they are, except that February 29 becomes February 28 in a non-leap
			// target year.
			_dt_raid_start_date = _dt_raid_start_date.AddYears( year - _dt_raid_start_date.Year );

			iDate -= year * 10000;
			// Once the year is removed, the four remaining digits split into month and day; for
			// example, 0712 gives month 7 and day 12.
			int month = iDate / 100;
			// AddMonths clamps the day to the length of the new month, so day 31 becomes 30 in a
			// 30-day month. The year has to be set before the month so that February is clamped
			// against the right year's length.
			_dt_raid_start_date = _dt_raid_start_date.AddMonths( month - _dt_raid_start_date.Month );

			// What is left after taking off the month is the day of the month.
			iDate -= month * 100;
			// The day is set last, relative to the day left after the month step, so any clamping
			// from AddMonths cannot shift the result. A day number beyond the month's length rolls
			// into the next month instead of throwing.
			_dt_raid_start_date = _dt_raid_start_date.AddDays( iDate - _dt_raid_start_date.Day );
		}
		else if ( otherData._name == "CompleteDailyQuestGetMileageRate" )	
			_complete_daily_quest_get_mileage = otherData._int_data1;
		else if ( otherData._name == "DeathMatchRewardWin" )		_deathmatch_reward_win					= otherData._int_data1;
		else if ( otherData._name == "DeathMatchRewardLose" )		_deathmatch_reward_lose					= otherData._int_data1;
		else if ( otherData._name == "MaxSkillGrade" )				_max_skill_grade						= otherData._int_data1;
		else if ( otherData._name == "AttendanceReturnDay" )		_attendance_return_day					= otherData._int_data1;
		else if ( otherData._name == "AttendanceNewUserKey" )		_attendance_new_user_key				= otherData._int_data1;
		else if ( otherData._name == "AttendanceReturnUserKey" )	_attendance_return_user_key				= otherData._int_data1;
		else if ( otherData._name == "AttendanceNormalUserKey" )	_attendance_normal_user_key				= otherData._int_data1;
		else if ( otherData._name == "AttendanceNewUserRewardKey" )	_attendance_new_user_reward_key			= otherData._int_data1;
		else if ( otherData._name == "EventDropGroupKey" )			_event_drop_group_key					= otherData._int_data1;
		else if ( otherData._name == "GuildMatchPlayTime" )			_guildmatch_play_time					= otherData._int_data1;
		else if ( otherData._name == "GuildMatchWaitTime" )			_guildmatch_wait_time					= otherData._int_data1;
		else if ( otherData._name == "GuildMatchRestTime" )			_guildmatch_rest_time					= otherData._int_data1;
		else if ( otherData._name == "GuildMatchRedMonsterKey" )	_guildmatch_red_monster_key				= otherData._int_data1;
		else if ( otherData._name == "GuildMatchBlueMonsterKey" )	_guildmatch_blue_monster_key			= otherData._int_data1;
		else if ( otherData._name == "GuildMatchNormalMonsterKey" )	_guildmatch_normal_monster_key			= otherData._int_data1;
		else if ( otherData._name == "GuildMatchGetPointTime" )		_guildmatch_get_point_time				= otherData._int_data1;
		else if ( otherData._name == "GuildMatchGetPointMonster" )	_guildmatch_get_point_monster			= otherData._int_data1;
		else if ( otherData._name == "GuildMatchGetPointPlayer" )	_guildmatch_get_point_player			= otherData._int_data1;
		else if ( otherData._name == "GuildMatchBattleZoneEndTime" )_guildmatch_battlezone_end_time			= otherData._int_data1;
		else if ( otherData._name == "GuildMatchResurrectionTime" )	_guildmatch_resurrection_time			= otherData._float_data1;
		else if ( otherData._name == "GuildMatchGetRewardTime" )	_guildmatch_get_reward_time				= otherData._int_data1;
		else if ( otherData._name == "GuildMatchShowMessageTimes" )	
		{
			// Each comma token must parse as an int. This branch has no try/catch, unlike
			// GameTipImageRate, so a non-numeric token throws out of SetData after any earlier
			// tokens in the list were already added.
			string[] times = otherData._string_data1.Split( ',' );
			
			if ( times.Length > 0 )
			{
				foreach ( string time in times )
				{
					// Convert.ToInt32 on a string accepts surrounding whitespace, so "10, 20"
					// parses as 10 and 20.
					int iKey = Convert.ToInt32( time );
					// Values already present are skipped, so a time repeated inside one list or
					// across rows is kept only once.
					if ( _guildmatch_show_message_times.Contains( iKey ) == false )
					{
						_guildmatch_show_message_times.Add( iKey );
					}
				}
			}			
		}
		else if ( otherData._name == "GuildCoinItemKey" )			_guild_coin_item_key					= otherData._int_data1;
		else if ( otherData._name == "EndlessDungeonPlayTime" )		_endlessdungeon_play_time				= otherData._int_data1;
		else if ( otherData._name == "BattleZoneDebuffAbnormalKey" )
		{
			_battlezone_debuff_key_1 = otherData._int_data1;
			// Same packing as InvincibleAbnormalKey: the second debuff key comes from the float
			// column and is truncated to int.
			_battlezone_debuff_key_2 = (int)otherData._float_data1;				
		}
		else if ( otherData._name == "BattleZoneDebuffAccumulationTime" )_battlezone_debuff_accumulation_time= otherData._float_data1;
		else if ( otherData._name == "HelperRequestTime" )			_helper_request_time					= otherData._int_data1;
		else if ( otherData._name == "HelperStaminaValue" )			_helper_stamina_value					= otherData._int_data1;
		else if ( otherData._name == "HelperBattlePoint" )			_helper_battle_point					= otherData._int_data1;
		else if ( otherData._name == "CompleteWeeklyQuestGetMileageRate" )			
			_complete_weekly_quest_get_mileage = otherData._int_data1;
		else if ( otherData._name == "CompleteMonthlyQuestGetMileageRate" )	
			_complete_monthly_quest_get_mileage = otherData._int_data1;
		else if ( otherData._name == "BattleZoneResurrectionItemKey" )
			_battlezone_resurrection_item_key = otherData._int_data1;
		else if ( otherData._name == "ArtifactDecomposeRewardCount" )		_artifact_decompose_reward_count = otherData._int_data1;
		else if ( otherData._name == "ArtifactDecomposeRewardKey"	)		_artifact_decompose_reward_key = otherData._int_data1;
		else if ( otherData._name == "ArtifactPointTranscend" )				_artifact_point_transcend = otherData._int_data1;
		else if ( otherData._name == "AngelStonePointAddReinforceValue" )	_angelstone_point_add_reinforce_value = otherData._int_data1;
		else if ( otherData._name == "MaxAvatarReinforceOption" )			_max_avatar_reinforce_option = otherData._int_data1;
		else if ( otherData._name == "AvatarReinforceOptionExp" )			_avatar_reinforce_option_exp = otherData._int_data1;
		else if ( otherData._name == "PackagePensionShopKey" )				_package_pension_shop_key = otherData._int_data1;
		else if ( otherData._name == "ArtifactAncientDecomposeRewardKey" )	_artifact_ancient_decompose_reward_key = otherData._int_data1;
		else if ( otherData._name == "RankingPersentValue" )				_ranking_persent_value = otherData._int_data1;
		else if ( otherData._name == "BattlePointValue" )
		{
			// One row carries three scale values and a list of deck types. Battle points per
			// player level come from the integer column. Points per skill level come from the
			// first float column, truncated to int. Points per skill reinforce come from the
			// second float column and stay fractional.
			_battle_point_per_player_level = otherData._int_data1;
			_battle_point_per_skill_level	 = (int)otherData._float_data1;				
			_battle_point_per_skill_reinforce = otherData._float_data2;

			// The string column is cut into pieces by string_Expension.GetSplitStringList, and
			// each piece is then mapped to a deck type.
			List<string> typeList = string_Expension.GetSplitStringList( otherData._string_data1 );

			foreach( string type in typeList )
			{
				// fcDataType.GetDeckType returns fcE_DECK_TYPE.None for a piece it cannot map.
				// Such pieces are skipped, so no None entry is added in this branch.
				fcE_DECK_TYPE eDeckType = fcDataType.GetDeckType( type );
				if( eDeckType != fcE_DECK_TYPE.None )
				{
					// New types are added after those from any earlier BattlePointValue row,
					// because the collection is not cleared first.
					_battle_point_use_deck_type.Add( eDeckType );
				}
			}
		}
		else if ( otherData._name == "RankingMatchWaitTime" )
			_rankingmatch_wait_time = otherData._int_data1;
		else if ( otherData._name == "RankingMatchRemoveWaitTimeCost" )
			_rankingmatch_remove_wait_time_cost = otherData._int_data1;
		else if ( otherData._name == "RankingMatchMatchingMinValue" )
			_rankingmatch_matching_min_value = otherData._int_data1;
		else if ( otherData._name == "LevelUpPackageKey" )
			_package_levelup_shop_key = otherData._int_data1;
		else if ( otherData._name == "PurchaseItemMaxWarehouseCount" )
			_purchase_item_max_warehouse_count = otherData._int_data1;
	}
	
	/// <summary>
	/// Membership test against the deck types collected by the BattlePointValue branch of SetData.
	/// </summary>
	public bool EnableBattlePointUseDeckType( fcE_DECK_TYPE type )
	{
		return _battle_point_use_deck_type.Contains( type );
	}

	/// <summary>
	/// Registers at most one character per fcE_CHARACTER_TYPE, and only player heroes whose level
	/// stats are not flagged _use_admin. It returns false only when a second qualifying character
	/// of an already registered type arrives, and the first one stays in place. Characters that do
	/// not qualify are skipped but still return true, so true means no conflict rather than added.
	/// </summary>
	public bool AddPlayerCharacter( fcDataInfoCharacter character )
	{
		if( character.p_IsPlayerHero && character._level_stat._use_admin == false )
		{
			// A duplicate type is detected before Add, because Dictionary.Add would otherwise
			// throw for an existing key.
			if( _player_character_list.ContainsKey( character._character_type ) )
			{
				return false;
			}
			else
			{
				_player_character_list.Add( character._character_type, character );
			}
		}
		// Reached both after a successful add and after a character that was skipped.
		return true;
	}
	/// <summary>
	/// Looks up the player hero registered for the type and returns its _key, or 0 when no hero of
	/// that type was registered.
	/// </summary>
	public int GetPlayerCharacterKey( fcE_CHARACTER_TYPE type )
	{
		fcDataInfoCharacter character = null;
		if( _player_character_list.TryGetValue( type, out character ) )
		{
			return character._key;
		}
		return 0;
	}

	/// <summary>
	/// Groups reward rows by _group_key. The first row of a group creates its fcDataRandomGroup,
	/// and every row, including that first one, is then handed to the group, so one group collects
	/// all rows that share the key.
	/// </summary>
	public void AddRandomGroupData( fcDataInfoRandomGroup dataReward )
	{		
		fcDataRandomGroup data = null;
		// TryGetValue followed by Add only on a miss keeps one fcDataRandomGroup per key; calling
		// Add for an existing key would throw.
		if( !_DataRandomGroupList.TryGetValue( dataReward._group_key, out data ) )
		{
			data = new fcDataRandomGroup();
			_DataRandomGroupList.Add( dataReward._group_key, data );
		}
		data.AddRandomGroupData( dataReward );
	}
	/// <summary>
	/// Returns null for a group key no row was added under, so callers must check the result before
	/// using it.
	/// </summary>
	public fcDataRandomGroup GetRandomGroupData( int iKey )
	{		
		fcDataRandomGroup data = null;
		if( _DataRandomGroupList.TryGetValue( iKey, out data ) )
		{
			return data;
		}
		return null;
	}
	/// <summary>
	/// Same get-or-create pattern as AddRandomGroupData, keyed by _shop_key. Each row becomes one
	/// product of its shop through AddProductData.
	/// </summary>
	public void AddRandomShopData( fcDataInfoRandomShop data_shop )
	{		
		fcDataRandomShop data = null;
		if( !_data_random_shop_list.TryGetValue( data_shop._shop_key, out data )	)
		{
			data = new fcDataRandomShop();
			_data_random_shop_list.Add( data_shop._shop_key, data );
		}

		data.AddProductData( data_shop );		
	}
	/// <summary>
	/// Returns null for a shop key that no AddRandomShopData call created.
	/// </summary>
	public fcDataRandomShop GetRandomShopData( int iKey )
	{	
		fcDataRandomShop data = null;
		if( _data_random_shop_list.TryGetValue( iKey, out data ) )
		{
			return data;
		}

		return null;
	}
	
	/// <summary>
	/// Validates one row of reinforce percentages for an equip type and stores them in three arrays
	/// indexed by the enum's integer value. Any failed check reports through PrintError and returns
	/// false before anything is written, so a rejected row leaves all three arrays unchanged.
	/// </summary>
	public bool AddItemReinfoceValue( fcDataInfoOtherDataList data )
	{
		// _param1 names the equip type; a name that is not recognised maps to None and the row is
		// rejected.
		fcE_ITEM_EQUIP_TYPE equipType = fcDataType.GetItemEquipType( data._param1 );
		if( equipType == fcE_ITEM_EQUIP_TYPE.None )
		{
			data.PrintError( "Can not find ItemEquipType : " + data._param1, true );
			return false;
		}

		// These zeros are only initial values for the compiler; if parsing fails, the catch
		// returns before they could be stored.
		float minValue	= 0;
		float maxValue	= 0;
		float tierupMaxValue = 0;
		try
		{
			// Convert.ToSingle parses with the current culture, so the decimal separator in the
			// data has to match it. A null parameter converts to 0 and is then rejected by the
			// positivity check below.
			minValue		= Convert.ToSingle( data._param2 );
			maxValue		= Convert.ToSingle( data._param3 );
			tierupMaxValue	= Convert.ToSingle( data._param4 );
		}
		catch
		{
			data.PrintError( "Param2 or Param3 or Param4 value is error", true );
			// All three parameters are parsed inside one try, so the message cannot say which of
			// them failed.
			return false;
		}

		// The minimum must lie strictly below both the normal maximum and the tier-up maximum, but
		// the two maximums are not compared with each other. For example, 3, 10, 15 passes, while
		// 10, 10, 15 fails here because the minimum equals the maximum.
		if( minValue >= maxValue || minValue >= tierupMaxValue )
		{
			data.PrintError( "Param2 or Param3 or Param4 value is error", true );
			return false;
		}
		else if( minValue <= 0 || maxValue <= 0 || tierupMaxValue <= 0 )
		{
			// This is reached only when the minimum is already below both maximums, so in practice
			// it rejects a minimum of 0 or below, such as 0, 10, 15 or -2, 5, 8.
			data.PrintError( "Param2 or Param3 or Param4 value is 0", true );	
			return false;
		}

		// A later valid row for the same equip type overwrites the values from earlier rows.
		_item_reinforce_min_value[ (int)equipType ] = minValue;
		_item_reinforce_max_value[ (int)equipType ] = maxValue;
		_item_reinforce_max_value_tierup[ (int)equipType ] = tierupMaxValue;
		return true;
	}

	/// <summary>
	/// Returns the raw percentage that AddItemReinfoceValue stored for the equip type.
	/// </summary>
	public float GetItemReinforceMinValue( fcE_ITEM_EQUIP_TYPE equip_type )
	{
		return _item_reinforce_min_value[ (int)equip_type ];
	}
	
	public int GetItemReinforceMinValue( fcE_ITEM_EQUIP_TYPE equip_type, int value )
	{
		// Turns the stored percentage into an amount of value, rounded up and never below 1. With
		// a minimum of 3, value 250 gives 7.5, rounded up to 8; value 10 gives 0.3, rounded up to
		// 1; value 0 gives 0, which is raised to 1.
		return Mathf.Max( 1, Mathf.CeilToInt( value * _item_reinforce_min_value[ (int)equip_type ] * 0.01f ) );
	}
	
	public float GetItemReinforceMaxValue( fcE_ITEM_EQUIP_TYPE equip_type )
	{		
		// Returns the raw normal maximum percentage for the equip type.
		return _item_reinforce_max_value[ (int)equip_type ];		
	}
	
	public int GetItemReinforceMaxValue( fcE_ITEM_EQUIP_TYPE equip_type, int value )
	{		
		// Uses the same rounded-up value * percent / 100 as the minimum but without the floor of
		// 1. With a maximum of 10, value 250 gives 25 and value 0 gives 0, which can fall below
		// the minimum's result of 1.
		return Mathf.CeilToInt( value * _item_reinforce_max_value[ (int)equip_type ] * 0.01f );		
	}

	public float GetItemReinforceMaxValueTierup( fcE_ITEM_EQUIP_TYPE equip_type )
	{		
		// Returns the raw tier-up maximum percentage for the equip type.
		return _item_reinforce_max_value_tierup[ (int)equip_type ];		
	}

	public int GetItemReinforceMaxValueTierup( fcE_ITEM_EQUIP_TYPE equip_type, int value )
	{		
		// Computed the same way as the normal maximum: with a tier-up maximum of 15, value 250
		// gives 37.5, rounded up to 38.
		return Mathf.CeilToInt( value * _item_reinforce_max_value_tierup[ (int)equip_type ] * 0.01f );		
	}
}
