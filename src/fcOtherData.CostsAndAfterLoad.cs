/*
 * Turns rows of the OtherDataList sheet into lookup tables and answers queries on them. Each Add
 * method parses Param1..Param5, kept as text, through _ToInts, _ToFloats or _ToIntList, which
 * report a bad row with PrintError and return false. It then files the values in a dictionary or
 * list keyed by grade, type or level, and the matching Get method reads them back with 0, null or
 * 1 when no row exists. DoAfterLoad must run after every sheet is loaded. The drop helpers pick
 * random entries with UnityEngine.Random.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// The OtherDataList parsers (Param1..5 as text) with their getters, DoAfterLoad and the drop helpers.
public partial class fcOtherData
{
	/// <summary>
	/// Index 0 is Param1, so the start offsets the parsers take count from Param1.
	/// </summary>
	static string[] _Params( fcDataInfoOtherDataList data )
	{
		return new string[] { data._param1, data._param2, data._param3, data._param4, data._param5 };
	}

	// Reads count params from start (0 = Param1) as ints; a bad value prints the row error.
	static bool _ToInts( fcDataInfoOtherDataList data, int start, int count, out int[] values )
	{
		string[] param = _Params( data );
		// The out array is always allocated, so callers never get null. Convert.ToInt32 turns a
		// null param into 0 but throws on empty or non-numeric text, so an empty cell in a
		// required column fails the row.
		values = new int[ count ];
		try
		{
			for ( int i = 0; i < count; ++i )
				values[ i ] = Convert.ToInt32( param[ start + i ] );
		}
		catch
		{
			data.PrintError( "Param value is error", true );
			return false;
		}
		return true;
	}

	static bool _ToFloats( fcDataInfoOtherDataList data, int start, int count, out float[] values )
	{
		string[] param = _Params( data );
		// Same contract as _ToInts, for float cells such as scales, rates and character state
		// values.
		values = new float[ count ];
		try
		{
			for ( int i = 0; i < count; ++i )
				values[ i ] = Convert.ToSingle( param[ start + i ] );
		}
		catch
		{
			data.PrintError( "Param value is error", true );
			return false;
		}
		return true;
	}

	static bool _ToIntList( fcDataInfoOtherDataList data, string text, out List<int> values )
	{
		// One bad part fails the whole row. The callers return false at once, so a partly filled
		// list is never stored.
		values = new List<int>();
		try
		{
			foreach ( string value in text.GetSplitStringList() )
				values.Add( Convert.ToInt32( value ) );
		}
		catch
		{
			data.PrintError( "Param value is error", true );
			return false;
		}
		return true;
	}

	/// ====================================== after load ======================================

	/// <summary>
	/// Runs once every sheet is loaded: turns the stored keys into data objects and derives the
	/// entry levels and stage numbers from the mission table.
	/// </summary>
	public bool DoAfterLoad()
	{
		// Every lookup below needs its sheet loaded already, which is why this runs only after
		// every sheet.
		fcDataManager data_manager = fcSingleton<fcDataManager>.Instance;

		_invincible_data_abnormal = data_manager.GetDataInfo<fcDataInfoAbnormal>( _invincible_abnormal_key, fcE_DATAINFO_TYPE.Abnormal );
		_immunity_data_abnormal = data_manager.GetDataInfo<fcDataInfoAbnormal>( _immunity_abnormal_key, fcE_DATAINFO_TYPE.Abnormal );
		_add_guildmatch_data_abnormal = data_manager.GetDataInfo<fcDataInfoAbnormal>( _add_guildmatch_abnormal_key, fcE_DATAINFO_TYPE.Abnormal );
		_battlezone_debuff_abnormal_1 = data_manager.GetDataInfo<fcDataInfoAbnormal>( _battlezone_debuff_key_1, fcE_DATAINFO_TYPE.Abnormal );
		_battlezone_debuff_abnormal_2 = data_manager.GetDataInfo<fcDataInfoAbnormal>( _battlezone_debuff_key_2, fcE_DATAINFO_TYPE.Abnormal );

		// Random shop and random group keys are resolved through this class's own lookups, the
		// same way.
		_normal_random_shop = GetRandomShopData( _normal_random_shop_key );
		_world_boss_random_shop = GetRandomShopData( _world_boss_random_shop_key );
		_event_drop_group_data = GetRandomGroupData( _event_drop_group_key );

		// A sub type with no missions gets -1 from GetSubMissionRestrictionLevel.
		_raid_restriction_level = GetSubMissionRestrictionLevel( fcE_SUB_MISSION_TYPE.Raid );
		_battlezone_restriction_level = GetSubMissionRestrictionLevel( fcE_SUB_MISSION_TYPE.BattleZone );
		_worldboss_restriction_level = GetSubMissionRestrictionLevel( fcE_SUB_MISSION_TYPE.WorldBoss );
		_daily_dungeon_restriction_level = GetSubMissionRestrictionLevel( fcE_SUB_MISSION_TYPE.DailyDungeon );
		_endless_dungeon_restriction_level = GetSubMissionRestrictionLevel( fcE_SUB_MISSION_TYPE.EndlessDungeon );

		// Single pass over every mission. For normal story missions it keeps the highest stage
		// and, within that stage, the highest mission index; with starting values below these,
		// stages (3,2), (4,1), (4,5) end at stage 4, mission 5.
		foreach ( fcDataInfoBase info in data_manager._data_list[ (int)fcE_DATAINFO_TYPE.Mission ].Values )
		{
			fcDataInfoMission mission = (fcDataInfoMission)info;
			if ( mission._mission_type == fcE_MISSION_TYPE.Normal && mission._sub_mission_type == fcE_SUB_MISSION_TYPE.Normal )
			{
				if ( mission._stage_level > _last_normal_stage_index )
				{
					// A higher stage also replaces the mission index, so the index never comes
					// from a lower stage.
					_last_normal_stage_index = mission._stage_level;
					_last_normal_mission_index = mission._mission_index;
				}
				else if ( mission._stage_level == _last_normal_stage_index && mission._mission_index > _last_normal_mission_index )
				{
					_last_normal_mission_index = mission._mission_index;
				}
			}
			else if ( mission._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission )
			{
				// When several MaxLevelMission rows exist, the last one visited wins.
				_max_level_hero_stage = mission._stage_level;
			}
		}

		return true;
	}

	/// <summary>
	/// Lowest entry level among the missions of this sub type, or -1 when there is none.
	/// </summary>
	public int GetSubMissionRestrictionLevel( fcE_SUB_MISSION_TYPE sub_mission_type )
	{
		// -1 marks that no mission of this type was seen. The first match replaces it even with an
		// entry level of 0; later matches replace it only when lower.
		int level = -1;
		foreach ( fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[ (int)fcE_DATAINFO_TYPE.Mission ].Values )
		{
			fcDataInfoMission mission = (fcDataInfoMission)info;
			if ( mission._sub_mission_type != sub_mission_type )
				continue;

			if ( level < 0 || mission._start_enter_level < level )
				level = mission._start_enter_level;
		}
		return level;
	}

	/// ====================================== items ======================================

	public bool AddReinforceCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Param1 is the key matched against the item's _drop_group_level, Param2 the reinforce
		// count, Param3 the material count and Param4 the gold. Rows with the same key add entries
		// to one list, which _FindCost searches.
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;
		return _AddCostInfo( _reinforce_cost_list, v[ 0 ], v[ 1 ], v[ 2 ], v[ 3 ] );
	}

	public bool AddOptionChangeCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Same layout as the reinforce cost, but Param2 is the reoption count that
		// GetOptionChangeCost matches.
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;
		return _AddCostInfo( _option_change_cost_list, v[ 0 ], v[ 1 ], v[ 2 ], v[ 3 ] );
	}

	// Param1 item grade, Param2 material count, Param3 carat.
	public bool AddOptionSkillChangeCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 2, out v ) )
			return false;
		// Count is stored as 0 because GetOptionSkillChangeCost always asks for count 0. The _cost
		// slot holds carat here.
		return _AddCostInfo( _option_skill_change_cost_list, (int)fcDataType.GetItemGrade( data._param1 ), 0, v[ 0 ], v[ 1 ] );
	}

	bool _AddCostInfo( Dictionary<int, List<fcReinforceCostInfo>> cost_list, int key, int count, int material_count, int cost )
	{
		List<fcReinforceCostInfo> list;
		// The list for a new key is created on demand.
		if ( !cost_list.TryGetValue( key, out list ) )
		{
			list = new List<fcReinforceCostInfo>();
			cost_list.Add( key, list );
		}

		fcReinforceCostInfo info = new fcReinforceCostInfo();
		info._count = count;
		info._material_count = material_count;
		info._cost = cost;
		// Rows are appended in sheet order and duplicates are kept, so among equal counts
		// _FindCost keeps the first row.
		list.Add( info );
		return true;
	}

	// The entry with the highest count not above the asked one, so counts past the table use its last row.
	static fcReinforceCostInfo _FindCost( Dictionary<int, List<fcReinforceCostInfo>> cost_list, int key, int count )
	{
		List<fcReinforceCostInfo> list;
		if ( !cost_list.TryGetValue( key, out list ) )
			return null;

		fcReinforceCostInfo result = null;
		foreach ( fcReinforceCostInfo info in list )
		{
			// Rows with counts 0, 5, 10: count 7 gives the 5 row, count 12 gives the 10 row, and a
			// count below every row, such as -1, gives null.
			if ( info._count <= count && ( result == null || info._count > result._count ) )
				result = info;
		}
		return result;
	}

	/// <summary>
	/// Material and gold for reinforcing to reinforce_level. Levels past the base maximum use the
	/// tier-up table; a repeated reinforce pays the ReReinforceGoldCost percent of the gold.
	/// </summary>
	public bool GetReinforceCost( fcDataInfoItem item, bool is_again, ref int material_count, ref int gold, int reinforce_level )
	{
		reinforce_tierup_cost tierup;
		// Above the base maximum (tier rating 0), a tier-up row for that exact level wins. Any
		// level without such a row falls back to the drop-group table.
		if ( reinforce_level > GetMaxItemReinforceTierup( 0 ) && _reinforce_tierup_cost_list.TryGetValue( reinforce_level, out tierup ) )
		{
			material_count = tierup._material_count;
			gold = tierup._gold;
		}
		else
		{
			fcReinforceCostInfo info = _FindCost( _reinforce_cost_list, item._drop_group_level, reinforce_level );
			if ( info == null )
				return false;

			material_count = info._material_count;
			gold = info._cost;
		}

		if ( is_again )
			gold = (int)( gold * _re_reinforce_gold_cost * 0.01f );

		return true;
	}

	public bool GetOptionChangeCost( fcDataInfoItem item, int reoption_count, ref int material_count, ref int gold )
	{
		// reoption_count picks the row by the same highest-not-above rule, so counts past the last
		// row keep its price.
		fcReinforceCostInfo info = _FindCost( _option_change_cost_list, item._drop_group_level, reoption_count );
		if ( info == null )
			return false;

		material_count = info._material_count;
		gold = info._cost;
		return true;
	}

	public bool GetOptionSkillChangeCost( fcDataInfoItem item, ref int material_count, ref int carat )
	{
		// Keyed by grade with count 0, matching the rows AddOptionSkillChangeCost stores.
		fcReinforceCostInfo info = _FindCost( _option_skill_change_cost_list, (int)item.p_item_grade, 0 );
		if ( info == null )
			return false;

		material_count = info._material_count;
		carat = info._cost;
		return true;
	}

	// Param1 reinforce level, Param2 material count, Param3 gold.
	public bool AddReinforceTierupCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		reinforce_tierup_cost cost = new reinforce_tierup_cost();
		cost._material_count = v[ 1 ];
		cost._gold = v[ 2 ];
		// Keyed by exact reinforce level; a later row for the same level replaces the earlier one.
		_reinforce_tierup_cost_list[ v[ 0 ] ] = cost;
		return true;
	}

	// Param1 tier rating (0 = base), Param2 reinforce count.
	public bool AddMaxItemReinforceTierup( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		// A later row for the same tier overwrites the earlier one.
		_max_item_reinforce_tierup[ v[ 0 ] ] = v[ 1 ];
		return true;
	}

	/// <summary>
	/// Reinforce count for the tier rating; a tier without a row uses the base one, and the base
	/// falls back to MaxItemReinforce.
	/// </summary>
	public int GetMaxItemReinforceTierup( int tier_rating )
	{
		int count;
		if ( _max_item_reinforce_tierup.TryGetValue( tier_rating, out count ) )
			return count;

		// With only tier 0 = 15, tier 2 falls back to tier 0 and gets 15. With no rows, every tier
		// gets _max_item_reinforce. Tier 0 never recurses, so the recursion is at most one level
		// deep.
		return ( tier_rating != 0 ) ? GetMaxItemReinforceTierup( 0 ) : _max_item_reinforce;
	}

	/// <summary>
	/// Bonus stat rate of a reinforce rate: the Lv2 bonus from its threshold, else the Lv1 bonus,
	/// else none.
	/// </summary>
	public float GetReinforceBounusStatRate( int reinforce_rate )
	{
		// Scans from the last slot down, so the highest threshold the rate reaches wins, and a
		// threshold of 0 or less counts as unset. Thresholds {10,20} with bonuses {1.5,3}: rate 25
		// gives 3, 15 gives 1.5, 5 gives 0.
		for ( int i = _max_reinforce_bonus_rate.Length - 1; i >= 0; --i )
		{
			if ( _max_reinforce_bonus_rate[ i ] > 0 && reinforce_rate >= _max_reinforce_bonus_rate[ i ] )
				return _max_reinforce_bonus_stat[ i ];
		}
		return 0f;
	}

	/// <summary>
	/// Value added to every reinforce step of a special upgrade: the start percent of the item's
	/// per-step maximum, kept so that a step does not pass the Inc-Max percent of it.
	/// </summary>
	public int GetReinforceUpgradeBounus( fcDataInfoItem item, int reinforce_level, int reinforce_value )
	{
		// Level 0 or below returns no bonus, which also keeps the division below from running on
		// zero.
		if ( reinforce_level <= 0 )
			return 0;

		int bonus = Mathf.CeilToInt( item.p_max_reinforce_value * _apply_reinforce_upgrade_start_rate * 0.01f );
		// reinforce_value / reinforce_level is integer division, the average value per step. With
		// max 100, start 10 percent, Inc-Max 30 percent, and value 50 at level 2: bonus 10, limit
		// 30 - 25 = 5, result 5. A negative limit clamps to 0.
		int limit = Mathf.CeilToInt( item.p_max_reinforce_value * _apply_reinforce_upgrade_Inc_Max_rate * 0.01f ) - reinforce_value / reinforce_level;
		return Mathf.Max( 0, Mathf.Min( bonus, limit ) );
	}

	public int GetEquipItemSalePrice( int drop_group_level, fcE_ITEM_GRADE grade )
	{
		// Reads the EquipItemSalesPrice category through _GetGradeDataList, using the drop group
		// level and the grade number.
		return _GetGradeDataList( fcE_OTHER_CATEGORY_TYPE.EquipItemSalesPrice, drop_group_level, (int)grade );
	}

	public void AddLegendEquipItemList( fcDataInfoItem item )
	{
		Dictionary<int, List<fcDataInfoItem>> level_list;
		// Buckets are created on demand, first by character type, then by drop group level. An
		// item added twice appears twice.
		if ( !_legend_item_list.TryGetValue( item.p_character_type, out level_list ) )
		{
			level_list = new Dictionary<int, List<fcDataInfoItem>>();
			_legend_item_list.Add( item.p_character_type, level_list );
		}

		List<fcDataInfoItem> list;
		if ( !level_list.TryGetValue( item._drop_group_level, out list ) )
		{
			list = new List<fcDataInfoItem>();
			level_list.Add( item._drop_group_level, list );
		}
		list.Add( item );
	}

	/// <summary>
	/// Registers the set under each of its item keys.
	/// </summary>
	public void AddSetOption( fcDataInfoItemSetOption set_option )
	{
		// An item key maps to one set. A key already registered is reassigned to the set added
		// last.
		foreach ( int item_key in set_option._item_list.Keys )
			_set_item_option_info_list[ item_key ] = set_option;
	}

	public fcDataInfoItemSetOption GetSetOption( int item_key )
	{
		fcDataInfoItemSetOption set_option;
		// Null when the item is in no set.
		_set_item_option_info_list.TryGetValue( item_key, out set_option );
		return set_option;
	}

	/// <summary>
	/// Adds the options of every set the items complete: slot i of a set holds the bonus for i+2
	/// pieces, and only the slot of the equipped count applies.
	/// </summary>
	public void GetEquipItemSetOption( List<int> item_key_list, ref List<fcDataInfoItemOption> set_option_list )
	{
		// Counts equipped pieces per set object. Items in no set are skipped, and repeated keys
		// count again.
		Dictionary<fcDataInfoItemSetOption, int> set_count = new Dictionary<fcDataInfoItemSetOption, int>();
		foreach ( int item_key in item_key_list )
		{
			fcDataInfoItemSetOption set_option = GetSetOption( item_key );
			if ( set_option == null )
				continue;

			int count;
			set_count.TryGetValue( set_option, out count );
			set_count[ set_option ] = count + 1;
		}

		foreach ( KeyValuePair<fcDataInfoItemSetOption, int> pair in set_count )
		{
			// Three pieces of one set use slot 1 only. One piece gives index -1 and adds nothing,
			// as does a count past the last slot. Options are appended, so the caller's earlier
			// entries stay.
			int index = pair.Value - 2;
			if ( index >= 0 && index < pair.Key._option_list.Length )
				set_option_list.AddRange( pair.Key._option_list[ index ] );
		}
	}

	/// ====================================== artifact / avatar ======================================

	// Param1 grade, Param2 reinforce material cost, Param3 mix and grade-up cost, Param4 ancient decompose reward count.
	public bool AddArtifactReinforceCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Param1 is read as a grade name, so only Param2..Param4 must be numbers. A later row for
		// the same grade replaces all three values.
		if ( !_ToInts( data, 1, 3, out v ) )
			return false;

		fcE_ITEM_GRADE grade = fcDataType.GetItemGrade( data._param1 );
		_artifact_reinforce_cost[ grade ] = v[ 0 ];
		_artifact_mix_and_grade_up_cost_list[ grade ] = v[ 1 ];
		_ancient_artifact_decompose_reword_count[ grade ] = v[ 2 ];
		return true;
	}

	public int GetArtifactReinforceCost( fcE_ITEM_GRADE grade )
	{
		int cost;
		// Grades without a row read 0, here and in the two getters below.
		_artifact_reinforce_cost.TryGetValue( grade, out cost );
		return cost;
	}

	public int GetArtifactMixAndGradeUpCost( fcE_ITEM_GRADE grade )
	{
		int cost;
		_artifact_mix_and_grade_up_cost_list.TryGetValue( grade, out cost );
		return cost;
	}

	public int GetAncientArtifactDecomposeRewardCount( fcE_ITEM_GRADE grade )
	{
		int count;
		_ancient_artifact_decompose_reword_count.TryGetValue( grade, out count );
		return count;
	}

	// Param1 target grade, Param2 material grade, Param3 base exp, Param4 exp per material reinforce level.
	public bool AddArtifactReinforceApplyExp( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 2, 2, out v ) )
			return false;

		fcE_ITEM_GRADE grade = fcDataType.GetItemGrade( data._param1 );
		Dictionary<fcE_ITEM_GRADE, KeyValuePair<int, int>> list;
		// Two-level table: the target grade, then the material grade, holding the base exp and the
		// exp per level as a pair.
		if ( !_artifact_reinforce_apply_exp_list.TryGetValue( grade, out list ) )
		{
			list = new Dictionary<fcE_ITEM_GRADE, KeyValuePair<int, int>>();
			_artifact_reinforce_apply_exp_list.Add( grade, list );
		}
		list[ fcDataType.GetItemGrade( data._param2 ) ] = new KeyValuePair<int, int>( v[ 0 ], v[ 1 ] );
		return true;
	}

	public int GetArtifactReinforceApplyExp( fcE_ITEM_GRADE target_grade, fcE_ITEM_GRADE material_grade, int material_reinforce_level )
	{
		Dictionary<fcE_ITEM_GRADE, KeyValuePair<int, int>> list;
		KeyValuePair<int, int> exp;
		if ( !_artifact_reinforce_apply_exp_list.TryGetValue( target_grade, out list ) || !list.TryGetValue( material_grade, out exp ) )
			return 0;

		// Base 100 and 20 per level, with the material at reinforce level 3, gives 100 + 60 = 160.
		// A missing grade pair gives 0.
		return exp.Key + exp.Value * material_reinforce_level;
	}

	// Param1 grade, Param2 reinforce level, Param3 exp needed for that level.
	public bool AddArtifactMaxExp( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 2, out v ) )
			return false;

		fcE_ITEM_GRADE grade = fcDataType.GetItemGrade( data._param1 );
		Dictionary<int, int> list;
		if ( !_artifact_max_exp_list.TryGetValue( grade, out list ) )
		{
			list = new Dictionary<int, int>();
			_artifact_max_exp_list.Add( grade, list );
		}
		// A later row for the same grade and level overwrites the earlier one.
		list[ v[ 0 ] ] = v[ 1 ];
		return true;
	}

	public int GetArtifactMaxExp( fcE_ITEM_GRADE grade, int reinforce_level )
	{
		Dictionary<int, int> list;
		int exp = 0;
		// A missing grade or level leaves exp at 0.
		if ( _artifact_max_exp_list.TryGetValue( grade, out list ) )
			list.TryGetValue( reinforce_level, out exp );
		return exp;
	}

	// Param1 transcendence count, Param2 cost, Param3 added max reinforce level.
	public bool AddArtifactTrans( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcArtifactTransInfo info = new fcArtifactTransInfo();
		info._cost = v[ 1 ];
		info._add_reinforce_count = v[ 2 ];
		// Keyed by transcendence count; a later row for the same count replaces the earlier one.
		_artifact_trans_list[ v[ 0 ] ] = info;
		return true;
	}

	public int GetArtifactTrans_Cost( int trans_count )
	{
		fcArtifactTransInfo info;
		return _artifact_trans_list.TryGetValue( trans_count, out info ) ? info._cost : 0;
	}

	public int GetArtifactTrans_MaxCount()
	{
		// Counts rows, so it equals the highest transcendence only when the counts run 1..n
		// without gaps.
		return _artifact_trans_list.Count;
	}

	// Sum of the added reinforce levels of transcendences 1..trans_count.
	public int GetArtifactTrans_AddReinforceCount( int trans_count )
	{
		int count = 0;
		foreach ( KeyValuePair<int, fcArtifactTransInfo> pair in _artifact_trans_list )
		{
			// Rows 1:+5, 2:+5, 3:+10 with trans_count 2 give 10; trans_count 0 gives 0.
			if ( pair.Key <= trans_count )
				count += pair.Value._add_reinforce_count;
		}
		return count;
	}

	// Param1 option level, Param2 exp to the next level, Param3 gold cost.
	public bool AddAvatarOptionUpgrade( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcAvatarOptionUpgrade info = new fcAvatarOptionUpgrade();
		info._next_exp = v[ 1 ];
		info._cost = v[ 2 ];
		// Keyed by option level; both values for a level come from one row.
		_avatar_option_upgrade[ v[ 0 ] ] = info;
		return true;
	}

	public int GetAvatarOptionUpgradeNextExp( int level )
	{
		fcAvatarOptionUpgrade info;
		// Levels without a row read 0 for both the exp and the cost.
		return _avatar_option_upgrade.TryGetValue( level, out info ) ? info._next_exp : 0;
	}

	public int GetAvatarOptionUpgradeCost( int level )
	{
		fcAvatarOptionUpgrade info;
		return _avatar_option_upgrade.TryGetValue( level, out info ) ? info._cost : 0;
	}

	public bool AddAvatarUpgradeCost( fcDataInfoOtherDataList data )
	{
		return _AddGradeValue( _avatar_upgrade_cost, data );
	}

	public bool AddAvatarTransferOptionCost( fcDataInfoOtherDataList data )
	{
		return _AddGradeValue( _avatar_transfer_option_cost, data );
	}

	public int GetAvatarUpgradeCost( fcE_ITEM_GRADE grade )
	{
		int cost;
		_avatar_upgrade_cost.TryGetValue( grade, out cost );
		return cost;
	}

	public int GetAvatarTransferOptionCost( fcE_ITEM_GRADE grade )
	{
		int cost;
		_avatar_transfer_option_cost.TryGetValue( grade, out cost );
		return cost;
	}

	// Param1 grade, Param2 value.
	bool _AddGradeValue( Dictionary<fcE_ITEM_GRADE, int> list, fcDataInfoOtherDataList data )
	{
		int[] v;
		// Shared by both avatar cost tables: Param1 is a grade name and Param2 the number.
		if ( !_ToInts( data, 1, 1, out v ) )
			return false;

		list[ fcDataType.GetItemGrade( data._param1 ) ] = v[ 0 ];
		return true;
	}

	/// ====================================== drop lists ======================================

	public static int ConvertDropGroupLevel( int character_level )
	{
		// Rounds down to a multiple of 10 with a floor of 1. Levels 0..9 give 1, 27 gives 20, 30
		// gives 30.
		return Mathf.Max( 1, character_level / 10 * 10 );
	}

	// Items of the grade in the drop group; drop_group_level 0 takes every level.
	static void _AddGroupItems( Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>> drop_list, fcE_ITEM_GRADE grade, int group_index, int drop_group_level, List<fcDataInfoItem> item_list )
	{
		Dictionary<int, List<fcDataInfoItem>[]> level_list;
		if ( !drop_list.TryGetValue( group_index, out level_list ) )
			return;

		// The table is keyed by group index, then by drop group level. Each level holds one item
		// list per grade, indexed by the grade's number.
		foreach ( KeyValuePair<int, List<fcDataInfoItem>[]> pair in level_list )
		{
			if ( drop_group_level == 0 || pair.Key == drop_group_level )
				item_list.AddRange( pair.Value[ (int)grade ] );
		}
	}

	// Items for no particular character (slot 0) and for the character.
	void _AddCharacterGroupItems( Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>>[] drop_list, fcE_CHARACTER_TYPE character_type, fcE_ITEM_GRADE grade, int group_index, int drop_group_level, List<fcDataInfoItem> item_list )
	{
		// Slot 0 holds the shared drops and is always added. The character's own slot is added
		// when its type is not None and falls inside the array.
		_AddGroupItems( drop_list[ 0 ], grade, group_index, drop_group_level, item_list );
		if ( character_type != fcE_CHARACTER_TYPE.None && (int)character_type < drop_list.Length )
			_AddGroupItems( drop_list[ (int)character_type ], grade, group_index, drop_group_level, item_list );
	}

	static T _PickOne<T>( List<T> list ) where T : class
	{
		// The int overload of Random.Range excludes its upper bound, so every index can be picked
		// and none overruns. An empty list gives null.
		return ( list.Count > 0 ) ? list[ UnityEngine.Random.Range( 0, list.Count ) ] : null;
	}

	public bool GetGroupEquipItemList( fcE_CHARACTER_TYPE character_type, fcE_ITEM_GRADE grade, int group_index, ref List<fcDataInfoItem> item_list )
	{
		// Compares counts, so the result tells whether anything was added even when the caller's
		// list already held items.
		int count = item_list.Count;
		_AddCharacterGroupItems( _drop_equip_item_list, character_type, grade, group_index, 0, item_list );
		return item_list.Count > count;
	}

	public bool GetGroupAvatarItemList( fcE_CHARACTER_TYPE character_type, fcE_ITEM_GRADE grade, int group_index, ref List<fcDataInfoItem> item_list )
	{
		int count = item_list.Count;
		_AddCharacterGroupItems( _drop_avatar_item_list, character_type, grade, group_index, 0, item_list );
		return item_list.Count > count;
	}

	public bool GetGroupCombineMaterialItemList( fcE_ITEM_GRADE grade, int group_index, ref List<fcDataInfoItem> item_list )
	{
		int count = item_list.Count;
		_AddGroupItems( _drop_combine_material_item_list, grade, group_index, 0, item_list );
		return item_list.Count > count;
	}

	public bool GetGroupArtifactItemList( fcE_ITEM_GRADE grade, int group_index, ref List<fcDataInfoItem> item_list )
	{
		int count = item_list.Count;
		_AddGroupItems( _drop_artifact_item_list, grade, group_index, 0, item_list );
		return item_list.Count > count;
	}

	public bool GetGroupSkillList( fcE_CHARACTER_TYPE character_type, int group_index, ref List<fcDataInfoSkill> skill_list )
	{
		// A character type past the skill array returns false without calling GetDropSkillList.
		List<fcDataInfoSkill> list = ( (int)character_type < _drop_skill_list.Length ) ? GetDropSkillList( character_type, group_index ) : null;
		if ( list == null || list.Count == 0 )
			return false;

		skill_list.AddRange( list );
		return true;
	}

	/// <summary>
	/// One random equip item of the grade; a target level limits it to that level's drop group.
	/// </summary>
	public fcDataInfoItem GetOneEquipItem( fcE_CHARACTER_TYPE character_type, int target_level, fcE_ITEM_GRADE grade, int group_index )
	{
		List<fcDataInfoItem> list = new List<fcDataInfoItem>();
		// A target level of 0 or below searches every drop group level. Otherwise only one group
		// is searched: level 37 searches group 30.
		_AddCharacterGroupItems( _drop_equip_item_list, character_type, grade, group_index, ( target_level > 0 ) ? ConvertDropGroupLevel( target_level ) : 0, list );
		return _PickOne( list );
	}

	public fcDataInfoItem GetOneAvatarItem( fcE_CHARACTER_TYPE character_type, fcE_ITEM_GRADE grade, int group_index )
	{
		List<fcDataInfoItem> list = new List<fcDataInfoItem>();
		_AddCharacterGroupItems( _drop_avatar_item_list, character_type, grade, group_index, 0, list );
		return _PickOne( list );
	}

	public fcDataInfoItem GetOneArtifactItem( fcE_ITEM_GRADE grade, int group_index )
	{
		List<fcDataInfoItem> list = new List<fcDataInfoItem>();
		_AddGroupItems( _drop_artifact_item_list, grade, group_index, 0, list );
		return _PickOne( list );
	}

	public fcDataInfoItem GetOneCombineMaterialItem( fcE_ITEM_GRADE grade, int group_index )
	{
		List<fcDataInfoItem> list = new List<fcDataInfoItem>();
		_AddGroupItems( _drop_combine_material_item_list, grade, group_index, 0, list );
		return _PickOne( list );
	}

	public fcDataInfoSkill GetOneSkill( fcE_CHARACTER_TYPE character_type, int group_index )
	{
		List<fcDataInfoSkill> list = new List<fcDataInfoSkill>();
		// Gathers through GetGroupSkillList so the same range check applies.
		GetGroupSkillList( character_type, group_index, ref list );
		return _PickOne( list );
	}

	/// <summary>
	/// Rolls the reward group once for the character.
	/// </summary>
	public bool GetGroupKeyRewardOne( fcE_CHARACTER_TYPE character_type, int group_key, ref fcRewardData reward )
	{
		fcDataRandomGroup random_data = GetRandomGroupData( group_key );
		// An unknown group key returns false before any roll.
		if ( random_data == null )
			return false;

		return random_data.GetData( new fcRandomGroupParam( character_type, 0, true, false ), ref reward );
	}

	public bool GetEndlessDungeonClearReward( fcE_CHARACTER_TYPE character_type, int key, ref fcRewardData reward )
	{
		fcEndlessDungeonRewardInfo info;
		if ( !_endless_dungeon_reward_info.TryGetValue( key, out info ) )
			return false;

		// Gold takes precedence over carat, and carat over the group roll: a row with both gold
		// and carat pays gold only.
		if ( info.p_gold > 0 )
		{
			reward.type = fcE_REWARD_TYPE.Gold;
			reward.count = info.p_gold;
			return true;
		}
		if ( info.p_carat > 0 )
		{
			reward.type = fcE_REWARD_TYPE.CaratReward;
			reward.count = info.p_carat;
			return true;
		}
		return GetGroupKeyRewardOne( character_type, info.p_group_key, ref reward );
	}

	/// ====================================== skills ======================================

	// Param1 character type, Param2 skill key.
	public bool AddTutorialSkillKey( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 1, out v ) )
			return false;

		fcE_CHARACTER_TYPE character_type = fcDataType.GetCharacterType( data._param1 );
		List<int> list;
		if ( !_tutorial_skill_key.TryGetValue( character_type, out list ) )
		{
			list = new List<int>();
			_tutorial_skill_key.Add( character_type, list );
		}
		// Keys accumulate per character type in sheet order, duplicates included.
		list.Add( v[ 0 ] );
		return true;
	}

	public List<int> GetTutorialSkillKey( fcE_CHARACTER_TYPE character_type )
	{
		List<int> list;
		_tutorial_skill_key.TryGetValue( character_type, out list );
		// Null, not an empty list, for a character type without rows.
		return list;
	}

	// Param1 skill grade, Param2 battle point, Param3 endless dungeon point.
	public bool AddAngelstonePoint( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcIntParams param = new fcIntParams();
		param._param1 = v[ 1 ];
		param._param2 = v[ 2 ];
		// Keyed by skill grade; _param1 holds the battle point and _param2 the endless dungeon
		// point.
		_angelstone_point[ v[ 0 ] ] = param;
		return true;
	}

	public int GetAngelstoneBattlePoint( int skill_grade )
	{
		fcIntParams param;
		return _angelstone_point.TryGetValue( skill_grade, out param ) ? param._param1 : 0;
	}

	public int GetEndlessDungeonAngelstonePoint( int skill_grade )
	{
		fcIntParams param;
		return _angelstone_point.TryGetValue( skill_grade, out param ) ? param._param2 : 0;
	}

	// Param1 skill grade, Param2 max reinforce level; the lowest grade with a level opens reinforcing.
	public bool AddSkillReinforceMaxLevel( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		_skill_reinforce_max_level[ v[ 0 ] ] = v[ 1 ];
		// The limit grade only moves down, to a grade with a positive max level. A row with level
		// 0 is stored but leaves the limit alone; rows (3,10), (2,0), (4,5) set the limit to 3 if
		// it started above 3.
		if ( v[ 1 ] > 0 && v[ 0 ] < _skill_reinforce_limit_grade )
			_skill_reinforce_limit_grade = v[ 0 ];
		return true;
	}

	public int GetSkillReinforceMaxLevel( int skill_grade )
	{
		int level;
		_skill_reinforce_max_level.TryGetValue( skill_grade, out level );
		return level;
	}

	// Param1 reinforce level, Param2 normal material count, Param3 special material count, Param4 gold.
	public bool AddSkillReinforceNeedCount( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;

		fcSkillReinforceNeedCount info = new fcSkillReinforceNeedCount();
		info._level = v[ 0 ];
		info._normal_material_count = v[ 1 ];
		info._special_material_count = v[ 2 ];
		info._reinforce_cost = v[ 3 ];
		// Rows are appended, so for repeated levels the first row wins in
		// GetSkillReinforceNeedCount.
		_skill_reinforce_need_count.Add( info );
		return true;
	}

	public fcSkillReinforceNeedCount GetSkillReinforceNeedCount( int reinforce_level )
	{
		// Null when no row has this reinforce level.
		return _skill_reinforce_need_count.Find( item => item._level == reinforce_level );
	}

	// Param1 skillstone type, Param2 normal material key, Param3 special material key, Param4 attack, Param5 hp per level.
	public bool AddSkillReinforceNeedMaterial( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Param1 is the skillstone type name; the four numbers come from Param2..Param5.
		if ( !_ToInts( data, 1, 4, out v ) )
			return false;

		fcSkillReinforceNeedMaterial info = new fcSkillReinforceNeedMaterial();
		info._normal_material_key = v[ 0 ];
		info._special_material_key = v[ 1 ];
		info._increase_attack = v[ 2 ];
		info._increase_hp = v[ 3 ];
		_skill_reinforce_need_material[ fcDataType.GetItemSkillStoneType( data._param1 ) ] = info;
		return true;
	}

	public fcSkillReinforceNeedMaterial GetSkillReinforceNeedMaterial( fcE_ITEM_SKILLSTONE_TYPE skillstone_type )
	{
		fcSkillReinforceNeedMaterial info;
		_skill_reinforce_need_material.TryGetValue( skillstone_type, out info );
		return info;
	}

	// Param1 skillstone type, Param2 material item key.
	public bool AddSkillTranscendenceMaterial( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 1, out v ) )
			return false;

		_skill_transcendence_material[ fcDataType.GetItemSkillStoneType( data._param1 ) ] = v[ 0 ];
		return true;
	}

	public bool GetSkillTranscendenceMaterial( fcE_ITEM_SKILLSTONE_TYPE skillstone_type, ref int material_key )
	{
		// TryGetValue always writes its out parameter, so on a miss material_key becomes 0 and the
		// result is false.
		return _skill_transcendence_material.TryGetValue( skillstone_type, out material_key );
	}

	/// ====================================== character / hero view ======================================

	// Param1 character type, Param2 attack, Param3 defense, Param4 difficulty.
	public bool AddCharacterStateInfo( fcDataInfoOtherDataList data )
	{
		float[] v;
		// Param1 is a character type name; the three floats come from Param2..Param4.
		if ( !_ToFloats( data, 1, 3, out v ) )
			return false;

		fcCharacterStateInfo info = new fcCharacterStateInfo();
		info._attack = v[ 0 ];
		info._defense = v[ 1 ];
		info._difficulty = v[ 2 ];
		_character_state_info[ fcDataType.GetCharacterType( data._param1 ) ] = info;
		return true;
	}

	public bool GetCharacterStateInfo( fcE_CHARACTER_TYPE character_type, ref float attack, ref float defense, ref float difficulty )
	{
		fcCharacterStateInfo info;
		// On a miss the ref values are left as passed.
		if ( !_character_state_info.TryGetValue( character_type, out info ) )
			return false;

		attack = info._attack;
		defense = info._defense;
		difficulty = info._difficulty;
		return true;
	}

	// Param1 character type, Param2 sex, Param3 item keys "k1,k2,...".
	public bool AddCreateHeroEquipItem( fcDataInfoOtherDataList data )
	{
		List<int> keys;
		// The key list is parsed first, so a bad list fails the row before the type and sex are
		// read. Any sex other than Man goes to the woman table.
		if ( !_ToIntList( data, data._param3, out keys ) )
			return false;

		fcE_CHARACTER_TYPE character_type = fcDataType.GetCharacterType( data._param1 );
		if ( fcDataType.GetCharacterSexType( data._param2 ) == fcE_CHARACTER_SEX.Man )
			_create_hero_man_equip_item_key_list[ character_type ] = keys;
		else
			_create_hero_woman_equip_item_key_list[ character_type ] = keys;
		return true;
	}

	public List<int> GetCreateHeroEquipItem( fcE_CHARACTER_TYPE character_type, fcE_CHARACTER_SEX sex )
	{
		List<int> keys;
		// Null when the character type has no row for that sex.
		if ( sex == fcE_CHARACTER_SEX.Man )
			_create_hero_man_equip_item_key_list.TryGetValue( character_type, out keys );
		else
			_create_hero_woman_equip_item_key_list.TryGetValue( character_type, out keys );
		return keys;
	}

	// Param1 view type, Param2 character type, Param3 woman scale, Param4 man scale.
	public bool AddHeroCharacterViewScale( fcDataInfoOtherDataList data )
	{
		float[] v;
		if ( !_ToFloats( data, 2, 2, out v ) )
			return false;

		fcE_CHARACTER_VIEW_TYPE view_type = fcDataType.GetCharacterViewType( data._param1 );
		Dictionary<fcE_CHARACTER_TYPE, List<float>> list;
		if ( !_hero_character_view_scale.TryGetValue( view_type, out list ) )
		{
			list = new Dictionary<fcE_CHARACTER_TYPE, List<float>>();
			_hero_character_view_scale.Add( view_type, list );
		}
		// Both scales are stored in column order, so index 0 is the woman scale and index 1 the
		// man scale, matching the sex number the getter uses.
		list[ fcDataType.GetCharacterType( data._param2 ) ] = new List<float>( v );
		return true;
	}

	// Scale by sex (Woman 0, Man 1); 1 when there is no row.
	public float GetHeroCharacterViewScale( fcE_CHARACTER_VIEW_TYPE view_type, fcE_CHARACTER_TYPE character_type, fcE_CHARACTER_SEX sex )
	{
		Dictionary<fcE_CHARACTER_TYPE, List<float>> list;
		List<float> scale;
		// A missing view type or character type, or a sex number past the list, gives 1, an
		// unchanged scale.
		if ( !_hero_character_view_scale.TryGetValue( view_type, out list ) || !list.TryGetValue( character_type, out scale ) || (int)sex >= scale.Count )
			return 1f;

		return scale[ (int)sex ];
	}

	// Param1 character type, Param2 sex, Param3 equip type, Param4 bone name, Param5 effect name.
	public bool AddHeroCharacterViewReinforceEffect( fcDataInfoOtherDataList data, int level_index )
	{
		fcE_CHARACTER_SEX sex = fcDataType.GetCharacterSexType( data._param2 );
		// Only Woman and Man are accepted, because the sex number indexes the two-slot array
		// below.
		if ( sex != fcE_CHARACTER_SEX.Woman && sex != fcE_CHARACTER_SEX.Man )
		{
			data.PrintError( "Param2 is not sex type", true );
			return false;
		}

		// level_index picks one slot of the table array, whose table is created on first use.
		if ( _hero_character_view_reinforce_effect[ level_index ] == null )
			_hero_character_view_reinforce_effect[ level_index ] = new Dictionary<fcE_CHARACTER_TYPE, Dictionary<fcE_ITEM_EQUIP_TYPE, List<fcCharacterView_ReinforceEffect>[]>>();

		fcE_CHARACTER_TYPE character_type = fcDataType.GetCharacterType( data._param1 );
		Dictionary<fcE_ITEM_EQUIP_TYPE, List<fcCharacterView_ReinforceEffect>[]> equip_list;
		if ( !_hero_character_view_reinforce_effect[ level_index ].TryGetValue( character_type, out equip_list ) )
		{
			equip_list = new Dictionary<fcE_ITEM_EQUIP_TYPE, List<fcCharacterView_ReinforceEffect>[]>();
			_hero_character_view_reinforce_effect[ level_index ].Add( character_type, equip_list );
		}

		fcE_ITEM_EQUIP_TYPE equip_type = fcDataType.GetItemEquipType( data._param3 );
		List<fcCharacterView_ReinforceEffect>[] sex_list;
		if ( !equip_list.TryGetValue( equip_type, out sex_list ) )
		{
			sex_list = new List<fcCharacterView_ReinforceEffect>[] { new List<fcCharacterView_ReinforceEffect>(), new List<fcCharacterView_ReinforceEffect>() };
			equip_list.Add( equip_type, sex_list );
		}

		fcCharacterView_ReinforceEffect effect = new fcCharacterView_ReinforceEffect();
		effect.p_bone_name = data._param4;
		effect.p_effect_name = data._param5;
		// Several rows may add effects for the same sex and equip type; all are kept in order.
		sex_list[ (int)sex ].Add( effect );
		return true;
	}

	public fcCharacterView_ReinforceEffect[] GetHeroCharacterViewReinforceEffect( fcE_CHARACTER_SEX sex, fcE_CHARACTER_TYPE character_type, fcE_ITEM_EQUIP_TYPE equip_type, int level_index )
	{
		Dictionary<fcE_ITEM_EQUIP_TYPE, List<fcCharacterView_ReinforceEffect>[]> equip_list;
		List<fcCharacterView_ReinforceEffect>[] sex_list;
		// Null for a missing level table, character, equip type or sex slot. Otherwise a new
		// array, so callers cannot change the stored list.
		if ( _hero_character_view_reinforce_effect[ level_index ] == null
			|| !_hero_character_view_reinforce_effect[ level_index ].TryGetValue( character_type, out equip_list )
			|| !equip_list.TryGetValue( equip_type, out sex_list ) || (int)sex >= sex_list.Length )
			return null;

		return sex_list[ (int)sex ].ToArray();
	}

	// Param1 hero level, Param2..Param5 text keys of the talk lines.
	public bool AddHeroLevelDesc( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 1, out v ) )
			return false;

		List<string> lines = new List<string>();
		string[] param = _Params( data );
		// Starts at 1 to skip the level in Param1. Empty params are dropped, so a row can carry
		// one to four lines.
		for ( int i = 1; i < param.Length; ++i )
		{
			if ( !string.IsNullOrEmpty( param[ i ] ) )
				lines.Add( param[ i ] );
		}
		_hero_level_desc[ v[ 0 ] ] = lines;
		return true;
	}

	public List<string> GetHeroLeveDesc( int level )
	{
		List<string> lines;
		_hero_level_desc.TryGetValue( level, out lines );
		return lines;
	}

	// Param1 character type, Param2 percent applied to the clear-grade times.
	public bool AddMIssionClearTimeRate( fcDataInfoOtherDataList data )
	{
		float[] v;
		if ( !_ToFloats( data, 1, 1, out v ) )
			return false;

		int index = (int)fcDataType.GetCharacterType( data._param1 );
		if ( index >= _mission_clear_time_rate.Length )
		{
			data.PrintError( "Param1 is not hero type", true );
			return false;
		}
		// Stored as a fraction: 80 becomes 0.8.
		_mission_clear_time_rate[ index ] = v[ 0 ] * 0.01f;
		return true;
	}

	// 1 (times unchanged) for a character type without a row.
	public float GetMIssionClearTimeRate( fcE_CHARACTER_TYPE character_type )
	{
		// A type past the array reads 0, and 0 or any negative rate reads as 1.
		float rate = ( (int)character_type < _mission_clear_time_rate.Length ) ? _mission_clear_time_rate[ (int)character_type ] : 0f;
		return ( rate > 0f ) ? rate : 1f;
	}

	/// ====================================== missions ======================================

	// Seconds per sector, or for the whole match in the modes that play on one clock.
	public int GetClearTime( fcE_MISSION_TYPE mission_type, fcE_SUB_MISSION_TYPE sub_mission_type )
	{
		// Checked first, so guild matches and guild battle zones use one match clock whatever the
		// other type says. The stored value is multiplied by 60: 15 gives 900 seconds.
		if ( mission_type == fcE_MISSION_TYPE.GuildMatch || sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone )
			return _guildmatch_play_time * 60;

		switch ( mission_type )
		{
			case fcE_MISSION_TYPE.DeathMatch:		return _deathmatch_play_time;
			case fcE_MISSION_TYPE.EndlessDungeon:	return _endlessdungeon_play_time;
			case fcE_MISSION_TYPE.DailyDungeon:		return _daily_dungeon_clear_time;
			case fcE_MISSION_TYPE.Raid:				return _raid_clear_time;
			case fcE_MISSION_TYPE.Treasure:			return _treasure_clear_time;
			case fcE_MISSION_TYPE.WorldBoss:		return _world_boss_clear_time;
		}
		// Every other mission type uses the per-sector time.
		return _secter_clear_time;
	}

	// Param1 stamina type, Param2 week days "0,..,6" (0 = Sunday), Param3 mission keys.
	public bool AddDailyDungeon( fcDataInfoOtherDataList data )
	{
		List<int> days;
		List<int> keys;
		// Both lists must parse before anything is stored.
		if ( !_ToIntList( data, data._param2, out days ) || !_ToIntList( data, data._param3, out keys ) )
			return false;

		fcE_STAMINA_TYPE stamina_type = fcDataType.GetStaminaType( data._param1 );
		foreach ( int day in days )
		{
			// A day outside the week array fails the row, but the days stored before it stay.
			if ( day < 0 || day >= _daily_dungeon.Length )
			{
				data.PrintError( "Param2 day value is error", true );
				return false;
			}
			// Each day holds the stamina types open that day, so one row can open a dungeon on
			// several days.
			_daily_dungeon[ day ].Add( stamina_type );
		}

		List<fcDataInfoMission> missions;
		if ( !_daily_dungeon_key.TryGetValue( stamina_type, out missions ) )
		{
			missions = new List<fcDataInfoMission>();
			_daily_dungeon_key.Add( stamina_type, missions );
		}
		foreach ( int key in keys )
		{
			// Every key must exist in the Mission sheet, so that sheet must be loaded before this
			// one.
			fcDataInfoMission mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>( key, fcE_DATAINFO_TYPE.Mission );
			if ( mission == null )
			{
				data.PrintError( "Can not find mission by [Param3] : " + key, true );
				return false;
			}
			missions.Add( mission );
		}
		return true;
	}

	public void GetDailyDungeon( fcE_STAMINA_TYPE stamina_type, ref List<fcDataInfoMission> mission_list )
	{
		List<fcDataInfoMission> missions;
		// Appends to the caller's list rather than replacing it.
		if ( _daily_dungeon_key.TryGetValue( stamina_type, out missions ) )
			mission_list.AddRange( missions );
	}

	// Days of the week (DayOfWeek values) on which the dungeon is open.
	public void GetDailyDungeonWeek( fcE_STAMINA_TYPE stamina_type, ref List<int> day_list )
	{
		for ( int day = 0; day < _daily_dungeon.Length; ++day )
		{
			if ( _daily_dungeon[ day ].Contains( stamina_type ) )
				day_list.Add( day );
		}
	}

	// Param1 mission type, Param2 reset count, Param3 carat cost.
	public bool AddMissionInitCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 2, out v ) )
			return false;

		fcE_MISSION_TYPE mission_type = fcDataType.GetMissionType( data._param1 );
		Dictionary<int, int> list;
		if ( !_mission_init_cost.TryGetValue( mission_type, out list ) )
		{
			list = new Dictionary<int, int>();
			_mission_init_cost.Add( mission_type, list );
		}
		// Keyed by mission type, then by reset count; GetMissionInitCost returns 0 for a missing
		// pair.
		list[ v[ 0 ] ] = v[ 1 ];
		return true;
	}

	public int GetMissionInitCost( fcE_MISSION_TYPE mission_type, int count )
	{
		Dictionary<int, int> list;
		int cost = 0;
		if ( _mission_init_cost.TryGetValue( mission_type, out list ) )
			list.TryGetValue( count, out cost );
		return cost;
	}

	// Param1 stamina type, Param2 purchase count, Param3 carat cost.
	public bool AddStaminaPurchaseCost( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 2, out v ) )
			return false;

		fcE_STAMINA_TYPE stamina_type = fcDataType.GetStaminaType( data._param1 );
		Dictionary<int, int> list;
		if ( !_stamina_purchase_cost.TryGetValue( stamina_type, out list ) )
		{
			list = new Dictionary<int, int>();
			_stamina_purchase_cost.Add( stamina_type, list );
		}
		// Same shape as the mission reset costs, keyed by stamina type, then by purchase count.
		list[ v[ 0 ] ] = v[ 1 ];
		return true;
	}

	public int GetStaminaPurchaseCost( fcE_STAMINA_TYPE stamina_type, int count )
	{
		Dictionary<int, int> list;
		int cost = 0;
		if ( _stamina_purchase_cost.TryGetValue( stamina_type, out list ) )
			list.TryGetValue( count, out cost );
		return cost;
	}

	/// <summary>
	/// Gold for expand_count more skip slots above cur_skip_count: each slot past the daily base
	/// costs MissionSkipCostDefault times its number, at most SkipMaxGoldCost.
	/// </summary>
	public int GetMissionSkipCost( int cur_skip_count, int expand_count )
	{
		int cost = 0;
		for ( int i = 1; i <= expand_count; ++i )
			cost += Mathf.Min( _mission_skip_cost_default * ( cur_skip_count - _max_battle_skip_count + i ), _skip_max_gold_cost );
		return cost;
	}

	// Param1 sub mission type, Param2 auto replay (TRUE/FALSE), Param3 auto resurrection, Param4 skip cards used.
	public bool AddMissionAutoFunctionActive( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Only Param4 must be a number. Param2 and Param3 are true only for the exact text TRUE,
		// so "true" or an empty cell reads as false.
		if ( !_ToInts( data, 3, 1, out v ) )
			return false;

		fcE_SUB_MISSION_TYPE sub_mission_type = fcDataType.GetSubMissionType( data._param1 );
		_mission_auto_replay[ sub_mission_type ] = ( data._param2 == "TRUE" );
		_mission_auto_resurrection[ sub_mission_type ] = ( data._param3 == "TRUE" );
		_mission_skip_count[ sub_mission_type ] = v[ 0 ];
		return true;
	}

	public bool GetMissionAutoReplayActive( fcE_SUB_MISSION_TYPE sub_mission_type )
	{
		bool active;
		// Sub types without a row read false here, and 0 in GetMissionSkipCount.
		_mission_auto_replay.TryGetValue( sub_mission_type, out active );
		return active;
	}

	public bool GetMissionAutoResurrectionActive( fcE_SUB_MISSION_TYPE sub_mission_type )
	{
		bool active;
		_mission_auto_resurrection.TryGetValue( sub_mission_type, out active );
		return active;
	}

	public int GetMissionSkipCount( fcE_SUB_MISSION_TYPE sub_mission_type )
	{
		int count;
		_mission_skip_count.TryGetValue( sub_mission_type, out count );
		return count;
	}

	// Param1 mission key.
	public bool AddMissionMonsterStat( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Four numbers: the mission key, then the attack, defense and hp stored under it.
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;

		monster_stat stat = new monster_stat();
		stat._attack = v[ 1 ];
		stat._defense = v[ 2 ];
		stat._hp = v[ 3 ];
		_mission_monster_stat_list[ v[ 0 ] ] = stat;
		return true;
	}

	// Params: up to five raid mission keys of one rotation day, numbered from 1 in row order.
	public bool AddRaidOpenIndex( fcDataInfoOtherDataList data )
	{
		int[] v = new int[ 5 ];
		string[] param = _Params( data );
		try
		{
			for ( int i = 0; i < param.Length; ++i )
				v[ i ] = string.IsNullOrEmpty( param[ i ] ) ? 0 : Convert.ToInt32( param[ i ] );
		}
		catch
		{
			data.PrintError( "Param value is error", true );
			return false;
		}

		fcIntParams keys = new fcIntParams();
		keys._param1 = v[ 0 ];
		keys._param2 = v[ 1 ];
		keys._param3 = v[ 2 ];
		keys._param4 = v[ 3 ];
		keys._param5 = v[ 4 ];
		// The day number is the row count plus one, so the first row is day 1 and rows must come
		// in rotation order.
		_raid_open_info.Add( _raid_open_info.Count + 1, keys );
		return true;
	}

	public fcIntParams GetRaidOpenIndexInfo( int raid_index )
	{
		fcIntParams keys;
		_raid_open_info.TryGetValue( raid_index, out keys );
		return keys;
	}

	// True when the raid mission is on any rotation day.
	public bool IsUseRaid( int mission_key )
	{
		foreach ( fcIntParams keys in _raid_open_info.Values )
		{
			// Searches all five slots of every rotation day and stops at the first match.
			if ( keys._param1 == mission_key || keys._param2 == mission_key || keys._param3 == mission_key
				|| keys._param4 == mission_key || keys._param5 == mission_key )
				return true;
		}
		return false;
	}

	// Param1 min level, Param2 max level, Param3 text key, Param4 tip prefab name (may be empty).
	public bool AddGameTip( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		fcGameTipInfo tip = new fcGameTipInfo();
		tip._min_level = v[ 0 ];
		tip._max_level = v[ 1 ];
		tip._text = data._param3;
		// A missing prefab name becomes empty text, so GetGameTip hands out empty text rather than
		// null.
		tip._object = data._param4 ?? string.Empty;
		_game_tip_list.Add( tip );
		return true;
	}

	/// <summary>
	/// A random tip for the hero level. Its prefab is used only in GameTipImageRate percent of the
	/// loadings.
	/// </summary>
	public bool GetGameTip( int hero_level, ref string text, ref string tip_object )
	{
		// Tips are filtered by the inclusive level range, then one is picked at random. No match
		// returns false and leaves both ref values as passed.
		fcGameTipInfo tip = _PickOne( _game_tip_list.FindAll( item => item._min_level <= hero_level && hero_level <= item._max_level ) );
		if ( tip == null )
			return false;

		text = tip._text;
		// Random.Range(0, 100) gives 0..99, so a rate of 30 keeps the prefab in about 30 of 100
		// calls, and a rate of 100 always keeps it.
		tip_object = ( UnityEngine.Random.Range( 0, 100 ) < _game_tip_image_rate ) ? tip._object : string.Empty;
		return true;
	}

	// Param1 title key, Param2 contents key.
	public bool AddOptionGameTip( fcDataInfoOtherDataList data )
	{
		// A later row with the same title replaces the earlier one; the same holds for the
		// currency images.
		_option_game_tip[ data._param1 ] = data._param2;
		return true;
	}

	// Param1 currency name, Param2 image name.
	public bool AddCurrencyImage( fcDataInfoOtherDataList data )
	{
		_currency_image_list[ data._param1 ] = data._param2;
		return true;
	}

	// Param1 contents type, Param2 TRUE/FALSE.
	public bool AddGameContentsOnOff( fcDataInfoOtherDataList data )
	{
		// Only the exact text TRUE switches contents on. Contents without a row read as off in
		// IsGameContentsOn.
		_game_contents_onoff_list[ fcDataType.GetGameContentsType( data._param1 ) ] = ( data._param2 == "TRUE" );
		return true;
	}

	public bool IsGameContentsOn( fcE_GAME_CONTENTS_TYPE contents_type )
	{
		bool on;
		_game_contents_onoff_list.TryGetValue( contents_type, out on );
		return on;
	}

	// Param1 game point type, Param2 item key.
	public bool AddGamePointType( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 1, out v ) )
			return false;

		_gamepoint_type_list[ fcDataType.GetItemGamePointType( data._param1 ) ] = v[ 0 ];
		return true;
	}

	public bool GetGamePointType( fcE_ITEM_GAMEPOINT_TYPE gamepoint_type, ref int item_key )
	{
		// On a miss item_key becomes 0 and the result is false.
		return _gamepoint_type_list.TryGetValue( gamepoint_type, out item_key );
	}

	public bool AddQuestList( fcDataInfoQuest quest )
	{
		Dictionary<fcE_QUEST_TYPE, fcDataInfoQuest> list;
		if ( !_quests.TryGetValue( quest._sub_type, out list ) )
		{
			list = new Dictionary<fcE_QUEST_TYPE, fcDataInfoQuest>();
			_quests.Add( quest._sub_type, list );
		}

		// The first quest of a type heads its chain; later ones are reached by next_quest_key.
		if ( !list.ContainsKey( quest.type ) )
			list.Add( quest.type, quest );
		return true;
	}

	/// ====================================== shop ======================================

	// Param1 random shop key, Param2 refresh count, Param3 cost.
	public bool AddShopInitCost( fcDataInfoOtherDataList data )
	{
		return _AddShopCost( _shop_init_cost, data );
	}

	public bool AddShopSlotExpandCost( fcDataInfoOtherDataList data )
	{
		return _AddShopCost( _shop_slot_expand_cost, data );
	}

	bool _AddShopCost( Dictionary<int, Dictionary<int, int>> cost_list, fcDataInfoOtherDataList data )
	{
		int[] v;
		// Param1 shop key, Param2 count, Param3 cost, in a two-level table shared by refresh and
		// slot expansion costs. A later row for the same pair replaces the earlier one.
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		Dictionary<int, int> list;
		if ( !cost_list.TryGetValue( v[ 0 ], out list ) )
		{
			list = new Dictionary<int, int>();
			cost_list.Add( v[ 0 ], list );
		}
		list[ v[ 1 ] ] = v[ 2 ];
		return true;
	}

	public int GetShopInitCost( int shop_key, int count )
	{
		Dictionary<int, int> list;
		int cost = 0;
		// A missing shop or count costs 0.
		if ( _shop_init_cost.TryGetValue( shop_key, out list ) )
			list.TryGetValue( count, out cost );
		return cost;
	}

	// Number of refreshes a day: one per cost row.
	public int GetShopInitCount( int shop_key )
	{
		Dictionary<int, int> list;
		// Counts rows, so a shop with refresh rows for counts 1..5 allows five refreshes; an
		// unknown shop gets 0.
		return _shop_init_cost.TryGetValue( shop_key, out list ) ? list.Count : 0;
	}

	// Param1 random shop key, Param2 default slots, Param3 max slots.
	public bool AddShopInfo( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcShopInfo info = new fcShopInfo();
		info._default_slot = v[ 1 ];
		info._max_slot = v[ 2 ];
		_shop_info[ v[ 0 ] ] = info;
		return true;
	}

	public int GetShopDefaultSlot( int shop_key )
	{
		fcShopInfo info;
		// Unknown shops read 0 slots here and in GetShopMaxSlot.
		return _shop_info.TryGetValue( shop_key, out info ) ? info._default_slot : 0;
	}

	public int GetShopMaxSlot( int shop_key )
	{
		fcShopInfo info;
		return _shop_info.TryGetValue( shop_key, out info ) ? info._max_slot : 0;
	}

	// Shop tab of a shop type, from the active ShopPart rows.
	public fcE_UI_PART GetShopTypePart( fcE_SHOP_TYPE shop_type )
	{
		foreach ( fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[ (int)fcE_DATAINFO_TYPE.ShopPart ].Values )
		{
			fcDataInfoShopPart part = (fcDataInfoShopPart)info;
			// The first active row of the type wins, in the table's enumeration order.
			if ( part._active && part._type == shop_type )
				return part._part;
		}
		return fcE_UI_PART.None;
	}

	public fcE_SHOP_TYPE GetShopType( fcE_UI_PART ui_part )
	{
		foreach ( fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[ (int)fcE_DATAINFO_TYPE.ShopPart ].Values )
		{
			fcDataInfoShopPart part = (fcDataInfoShopPart)info;
			// Unlike GetShopTypePart, this does not check _active, so an inactive tab still maps
			// to its type.
			if ( part._part == ui_part )
				return part._type;
		}
		return fcE_SHOP_TYPE.None;
	}

	// The active tab with the lowest sort.
	public fcE_UI_PART GetFirstShopType()
	{
		fcDataInfoShopPart first = null;
		foreach ( fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[ (int)fcE_DATAINFO_TYPE.ShopPart ].Values )
		{
			fcDataInfoShopPart part = (fcDataInfoShopPart)info;
			// Among tabs with the same sort, the first one seen is kept.
			if ( part._active && ( first == null || part._sort < first._sort ) )
				first = part;
		}
		return ( first != null ) ? first._part : fcE_UI_PART.None;
	}

	// Param1 monthly carat threshold, Param2 mileage reward; rows in rising order.
	public bool AddBuyCaratRewardPoint( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		// Rows are appended in sheet order and are not sorted here.
		_buy_carat_reward_point_list.Add( new KeyValuePair<int, int>( v[ 0 ], v[ 1 ] ) );
		return true;
	}

	public int GetBuyCaratRewardMaxPoint()
	{
		int max = 0;
		// Highest threshold over all rows, or 0 when there are none.
		foreach ( KeyValuePair<int, int> point in _buy_carat_reward_point_list )
			max = Mathf.Max( max, point.Key );
		return max;
	}

	// No reader uses the recommended products, so the rows are only accepted.
	public bool AddRecommendShopProduct( fcDataInfoOtherDataList data )
	{
		return true;
	}

	/// ====================================== death match / ranking / training ======================================

	// Param1 open time index, Param2 start hour, Param3 end hour, Param4 minute (server time).
	public bool AddDeathMatchOpenTime( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;

		// Rows that share an open time index collect in one list, but GetDeathmactOpenTime reads
		// only the first.
		List<fcDeathMatchOpenTime> list;
		if ( !_deathmatch_open_time.TryGetValue( v[ 0 ], out list ) )
		{
			list = new List<fcDeathMatchOpenTime>();
			_deathmatch_open_time.Add( v[ 0 ], list );
		}

		fcDeathMatchOpenTime open_time = new fcDeathMatchOpenTime();
		open_time._start_hour = v[ 1 ];
		open_time._end_hour = v[ 2 ];
		open_time._minute = v[ 3 ];
		list.Add( open_time );
		return true;
	}

	/// <summary>
	/// Start hour, end hour and minute of the open time, moved from server time (server_utc
	/// seconds from UTC) to the device's time zone.
	/// </summary>
	public void GetDeathmactOpenTime( int server_utc, int index, out int start_hour, out int end_hour, out int minute )
	{
		start_hour = end_hour = minute = 0;

		List<fcDeathMatchOpenTime> list;
		if ( !_deathmatch_open_time.TryGetValue( index, out list ) || list.Count == 0 )
			return;

		// Offset in minutes from server time to device time; server_utc / 60 is integer division.
		// With the server at 32400 seconds and the device at UTC+1, the shift is 60 - 540 = -480.
		int shift = (int)( TimeZoneInfo.Local.GetUtcOffset( DateTime.Now ).TotalMinutes - server_utc / 60 );
		// Adding 1440 before the second modulo wraps negatives into one day. With a shift of -480,
		// 20:30 becomes 12:30, and 03:00 gives -300, which wraps to 1140, that is 19:00.
		int start = ( ( list[ 0 ]._start_hour * 60 + list[ 0 ]._minute + shift ) % 1440 + 1440 ) % 1440;
		int end = ( ( list[ 0 ]._end_hour * 60 + list[ 0 ]._minute + shift ) % 1440 + 1440 ) % 1440;
		start_hour = start / 60;
		end_hour = end / 60;
		// Start and end share the row's minute and the same shift, so their minutes match and one
		// value is returned.
		minute = start % 60;
	}

	// Param1 rating from, Param2 start point.
	public bool DeathMatchStartRating( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		// Rows keep sheet order, one pair of rating and start point each.
		_deathmatch_start_rating.Add( new KeyValuePair<int, int>( v[ 0 ], v[ 1 ] ) );
		return true;
	}

	// Param1 monster key.
	public bool TrainingZoneMonsterList( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 1, out v ) )
			return false;

		// Keys are appended; IsTrainingZoneMonsterList checks membership with Contains.
		_training_zone_monster_key.Add( v[ 0 ] );
		return true;
	}

	public bool IsTrainingZoneMonsterList( int monster_key )
	{
		return _training_zone_monster_key.Contains( monster_key );
	}

	// Param1 kill count.
	public bool TrainingZoneKillCount( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 1, out v ) )
			return false;

		// Kill counts are appended in sheet order.
		_training_zone_kill_count.Add( v[ 0 ] );
		return true;
	}

	// Param1 rank, Param2 point, Param3 carat.
	public bool AddDeathMatchRankingReward( fcDataInfoOtherDataList data )
	{
		return _AddIntParams( _deathmatch_ranking_reward, data );
	}

	public bool AddRankingMatchRankingReward( fcDataInfoOtherDataList data )
	{
		return _AddIntParams( _rankingmatch_ranking_reward, data );
	}

	bool _AddIntParams( List<fcIntParams> list, fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcIntParams param = new fcIntParams();
		param._param1 = v[ 0 ];
		param._param2 = v[ 1 ];
		param._param3 = v[ 2 ];
		list.Add( param );
		return true;
	}

	// Param1 kill count, Param2 added point.
	public bool AddDeathMatchAddPoint( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		// Keyed by exact kill count; a later row replaces the earlier one.
		_death_match_kill_add_point[ v[ 0 ] ] = v[ 1 ];
		return true;
	}

	public int GetDeathMatchAddPoint( int kill_count )
	{
		// Only kill counts with their own row add points; any other count gives 0.
		int point;
		_death_match_kill_add_point.TryGetValue( kill_count, out point );
		return point;
	}

	// Param1 rank class, Param2..Param5 matching rates.
	public bool AddRankingMatchMatchingRate( fcDataInfoOtherDataList data )
	{
		int[] v;
		// Keyed by rank class, with the four rates in _param1.._param4.
		if ( !_ToInts( data, 0, 5, out v ) )
			return false;

		fcIntParams param = new fcIntParams();
		param._param1 = v[ 1 ];
		param._param2 = v[ 2 ];
		param._param3 = v[ 3 ];
		param._param4 = v[ 4 ];
		_rankingmatch_matching_rate[ v[ 0 ] ] = param;
		return true;
	}

	// Param1 min rank, Param2 max rank, Param3 character key, Param4 level, Param5 battle point.
	public bool AddRankingMatchDummy( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 5, out v ) )
			return false;

		fcRankingMatchDummy dummy = new fcRankingMatchDummy();
		dummy._min_rank = v[ 0 ];
		dummy._max_rank = v[ 1 ];
		dummy._character_key = v[ 2 ];
		dummy._level = v[ 3 ];
		dummy._battle_point = v[ 4 ];
		_rankingmatch_dummy_list.Add( dummy );
		return true;
	}

	/// <summary>
	/// Builds the stand-in opponent for a rank without a real player.
	/// </summary>
	public bool GetRankingMatchDummyData( int rank, ref fcCharacter character, ref int battle_point )
	{
		// The first row whose inclusive rank range holds the rank is used, so overlapping rows
		// resolve in sheet order.
		fcRankingMatchDummy dummy = _rankingmatch_dummy_list.Find( item => item._min_rank <= rank && rank <= item._max_rank );
		if ( dummy == null )
			return false;

		fcCharacterInfo info = new fcCharacterInfo();
		info._data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>( dummy._character_key, fcE_DATAINFO_TYPE.Character );
		// An unknown character key fails before character is assigned, so the ref value stays as
		// passed.
		if ( info._data_character == null )
			return false;

		info._level = dummy._level;
		info._name = info._data_character._name;
		// The dummy is always built as a man, named after its character data.
		info._sex = fcE_CHARACTER_SEX.Man;

		character = new fcCharacter( info._data_character );
		character.p_is_other_player = true;
		character.Init( info );
		battle_point = dummy._battle_point;
		return true;
	}

	// Param1 mission type, Param2 start hour, Param3 end hour.
	public bool AddTimeContentsInfo( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 1, 2, out v ) )
			return false;

		fcTimeContentsInfo info = new fcTimeContentsInfo();
		info._start_hour = v[ 0 ];
		info._end_hour = v[ 1 ];
		// One row per mission type; a later row replaces the earlier one.
		_time_contents_info[ fcDataType.GetMissionType( data._param1 ) ] = info;
		return true;
	}

	/// ====================================== guild match ======================================

	// Param1 continent key, Param2 guild match mission key.
	public bool AddGuildMatchMap( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		// Both guild match map readers fill the same per-continent entry, created on first use, so
		// either row may come first.
		_GetGuildMatchMapInfo( v[ 0 ] )._guildmatch_key = v[ 1 ];
		return true;
	}

	// Param1 continent key, Param2 battle zone mission key.
	public bool AddGuildMatchMapKeyInfo( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 2, out v ) )
			return false;

		_GetGuildMatchMapInfo( v[ 0 ] )._guildmatch_battlezone_key = v[ 1 ];
		return true;
	}

	fcGuildMatchMapInfo _GetGuildMatchMapInfo( int continent_key )
	{
		fcGuildMatchMapInfo info;
		if ( !_guildmatch_map_info.TryGetValue( continent_key, out info ) )
		{
			info = new fcGuildMatchMapInfo();
			_guildmatch_map_info.Add( continent_key, info );
		}
		return info;
	}

	// Param1 key, Param2 rank, Param3 coin.
	public bool AddGuildMatchReward( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcGuildMatchReward reward = new fcGuildMatchReward();
		reward._rank = v[ 1 ];
		reward._coin = v[ 2 ];
		_guildmatch_reward_info[ v[ 0 ] ] = reward;
		return true;
	}

	// Param1 stage mission key.
	public bool AddGuildMatchStage( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 1, out v ) )
			return false;

		// Stage mission keys are appended in sheet order.
		_guildmatch_stage_info._stage_list.Add( v[ 0 ] );
		return true;
	}

	// Param1 world number, Param2 time key, Param3 start hour (server time).
	public bool AddGuildMatchTime( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 3, out v ) )
			return false;

		fcGuildMatchTime time;
		if ( !_guildmatch_time_info.TryGetValue( v[ 0 ], out time ) )
		{
			time = new fcGuildMatchTime();
			_guildmatch_time_info.Add( v[ 0 ], time );
		}
		// Per world number, each time key maps to a start hour. GetGuildMatchTime returns 0 for an
		// unknown world or key.
		time._hour_list[ v[ 1 ] ] = v[ 2 ];
		return true;
	}

	public int GetGuildMatchTime( int world_no, int time_key )
	{
		fcGuildMatchTime time;
		int hour = 0;
		if ( _guildmatch_time_info.TryGetValue( world_no, out time ) )
			time._hour_list.TryGetValue( time_key, out hour );
		return hour;
	}

	// Param1 step, Param2 buff point needed, Param3 attack percent, Param4 defence percent.
	public bool AddGuildMatchBuffList( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;

		fcGuildMatchBuff buff = new fcGuildMatchBuff();
		buff._step = v[ 0 ];
		buff._point = v[ 1 ];
		buff._attack = v[ 2 ];
		buff._deffence = v[ 3 ];
		_guildmatch_buff_info.Add( buff );
		return true;
	}

	// The highest buff step the points reach, or null.
	fcGuildMatchBuff _GetGuildMatchBuff( int buff_point )
	{
		fcGuildMatchBuff result = null;
		foreach ( fcGuildMatchBuff buff in _guildmatch_buff_info )
		{
			// Steps 1:100, 2:300, 3:600 with 350 points give step 2; under 100 points gives null.
			if ( buff._point <= buff_point && ( result == null || buff._step > result._step ) )
				result = buff;
		}
		return result;
	}

	public int GetGuildMatchBuffInfo( int buff_point )
	{
		fcGuildMatchBuff buff = _GetGuildMatchBuff( buff_point );
		// 0 means no buff step is reached.
		return ( buff != null ) ? buff._step : 0;
	}

	public bool GetGuildMatchBuffList( int buff_point, ref int attack, ref int defense )
	{
		fcGuildMatchBuff buff = _GetGuildMatchBuff( buff_point );
		// When no step is reached, the ref values stay as passed.
		if ( buff == null )
			return false;

		attack = buff._attack;
		defense = buff._deffence;
		return true;
	}

	// Param1 continent key, Param2 step, Param3 kill count, Param4 coin.
	public bool AddGuildMatchHeroKillReward( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 4, out v ) )
			return false;

		List<fcGuildMatchHeroKillReward> list;
		if ( !_guildmatch_herokill_reward_info.TryGetValue( v[ 0 ], out list ) )
		{
			list = new List<fcGuildMatchHeroKillReward>();
			_guildmatch_herokill_reward_info.Add( v[ 0 ], list );
		}

		fcGuildMatchHeroKillReward reward = new fcGuildMatchHeroKillReward();
		reward._step = v[ 1 ];
		reward._kill = v[ 2 ];
		reward._coin = v[ 3 ];
		// Rows are grouped by continent key and kept in sheet order.
		list.Add( reward );
		return true;
	}

	// Param1 tower number, Param2 tower name.
	public bool AddGuildMatchTower( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 0, 1, out v ) )
			return false;

		fcGuildMatchTower tower = new fcGuildMatchTower();
		tower._no = v[ 0 ];
		tower._tower_name = data._param2;
		// Towers are appended in sheet order; only the number must parse.
		_guildmatch_tower.Add( tower );
		return true;
	}

	// Param1 PVP or PVE, Param2 title key, Param3 mission key.
	public bool AddQuickMenuInfo( fcDataInfoOtherDataList data )
	{
		int[] v;
		if ( !_ToInts( data, 2, 1, out v ) )
			return false;

		fcQuickMenuInfo menu = new fcQuickMenuInfo();
		menu._name = data._param2;
		// Param3 is the mission key. Only the exact text PVP goes to the PVP list; any other text
		// goes to PVE.
		menu._map_key = v[ 0 ];
		if ( data._param1 == "PVP" )
			_pvp_menu_list.Add( menu );
		else
			_pve_menu_list.Add( menu );
		return true;
	}
}
