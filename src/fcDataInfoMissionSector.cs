/*
 * Describes one sector of a mission map and links it into the mission, reward and skill data. Load
 * reads the sector's columns, resolves its mission through fcDataManager and registers itself with
 * that mission, so mission rows must already be loaded. DoAfterLoad resolves the reward monster,
 * groups the angelstone skills it can drop by character type, and computes the four neighbouring
 * sector indices. DoSubAfterLoad then uses that monster to derive an equipment level for
 * equip-reward sectors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcDataInfoMissionSector : fcDataInfoBase
{
    public int                                                  _sector_index;
    public fcE_SECTOR_REWARD_TYPE                               _sector_reward_type;
    public int                                                  _reward_gold;
    public int                                                  _reward_monster_key;
    public fcDataInfoCharacter                                  _reward_monster = null;
    public fcDataInfoMission                                    _mission_data = null;
    /// <summary>
    /// Equip level of the first item found for this sector's reward groups. Stays 0 when
    /// DoSubAfterLoad finds no item or the sector is not an equip reward.
    /// </summary>
    public int                                                  _euip_item_level = 0;
    public int                                                  _monster_level = 1;

    /// <summary>
    /// Neighbour indices by fcE_AROUND_SECTOR_TYPE value, filled by MakeSectorIndex; 0 marks a side
    /// with no neighbour.
    /// </summary>
    public int[] _around_sector_index = new int[4];
    /// <summary>
    /// Angelstone skills the reward monster can drop, keyed by each skill's character type and
    /// filled by DoAfterLoad. Entries are appended without a duplicate check.
    /// </summary>
    public Dictionary<fcE_CHARACTER_TYPE, List<fcDataInfoSkill>> _angelstone_reward_data_list = new Dictionary<fcE_CHARACTER_TYPE, List<fcDataInfoSkill>>();
    
    /// <summary>
    /// Dereferences _mission_data, so it is only usable after Load has resolved the mission.
    /// </summary>
    public int p_mission_key
    {
        get { return _mission_data._key; }
    }

    public int GetAroundSectorIndex( fcE_AROUND_SECTOR_TYPE type )
    {
        return _around_sector_index[ (int)type ];
    }
    
    /// <summary>
    /// True for reward-type values 1 through 11 inclusive.
    /// </summary>
    public bool p_is_equip_item_reward_type
    {
        get { return 0 < (int)_sector_reward_type && 11 >= (int)_sector_reward_type; }
    }

    public bool p_is_gem_item_reward_type
    {
        get { return _sector_reward_type == fcE_SECTOR_REWARD_TYPE.Gem; }
    }

    public bool p_is_angelstone_reward_type
    {
        get { return _sector_reward_type == fcE_SECTOR_REWARD_TYPE.AngelStone; }
    }

    public bool p_is_combinematerial_reward_type
    {
        get { return _sector_reward_type == fcE_SECTOR_REWARD_TYPE.CombineMaterial; }
    }

    public bool IsRewardSector()
    {
        if( true == p_is_equip_item_reward_type || true == p_is_angelstone_reward_type || true == p_is_gem_item_reward_type || true == p_is_combinematerial_reward_type )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Casts the reward type straight to the equip type for every value below 11, including 0; 11
    /// and above return None.
    /// </summary>
    public fcE_ITEM_EQUIP_TYPE GetItemEquipType()
    {
        if( (int)_sector_reward_type < 11 )
        {
            return (fcE_ITEM_EQUIP_TYPE)_sector_reward_type;
        }

        return fcE_ITEM_EQUIP_TYPE.None;
    }

    public override bool Load( fcDataSheet dataSheet )
    {
        if( false == base.Load( dataSheet ) )
        {
            return false;
        }

        int mission_key = 0;

        if( false == dataSheet.GetData<int>( "MissionKey", ref mission_key, false ) )                           { return false; }
        if( false == dataSheet.GetData<int>( "SectorIndex", ref _sector_index, false ) )                        { return false; }
        if( false == dataSheet.GetData<int>("MonsterLevel", ref _monster_level, false) ) { return false; }

        string temp_sector_reward_type = string.Empty;
        if( false == dataSheet.GetData<string>( "SectorRewardType", ref temp_sector_reward_type, false ) )     { return false; }
        _sector_reward_type = fcDataType.GetSectorRewardType( temp_sector_reward_type );

        if( false == dataSheet.GetData<int>( "RewardGold", ref _reward_gold, false ) )                          { return false; }
        if( false == dataSheet.GetData<int>( "RewardMonsterKey", ref _reward_monster_key, false ) )             { return false; }             

        // Requires the Mission table to be loaded already; a missing key fails this row.
        _mission_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>( mission_key, fcE_DATAINFO_TYPE.Mission );
        if( null == _mission_data )
        {
            PrintError( "Can not find [MissionKey]. : " + mission_key.ToString(), true );
            return false;
        }
        
        // Registers the sector with its mission. A false result is reported as a duplicate sector
        // index and fails the row.
        if( false == _mission_data.AddSector( this ) )
        {
            PrintError( "Already [SectorIndex] exists. : " + _sector_index.ToString(), true );
            return false;
        }

        return true;
    }

    public override bool DoAfterLoad()
    {
        // A key of 0 or less means no reward monster, so _reward_monster stays null and only the
        // neighbour indices are computed.
        if( _reward_monster_key > 0 )
        {
            _reward_monster = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>( _reward_monster_key, fcE_DATAINFO_TYPE.Character );
            if( null == _reward_monster )
            {
                PrintError( "Can not find character.[RewardMonsterKey :" + _reward_monster_key.ToString() + "]", true );
                return false;
            }

            // A reward monster must have at least one random group, because rewards are derived
            // from those groups.
            if( _reward_monster._reward_random_group_data.Count <= 0 )
            {
                PrintError( "[RewardRandomGroupData] of [RewardMonster] is null[RewardMonsterKey :" + _reward_monster_key.ToString() + "]", true );
                return false;
            }

            List<fcDataInfoMission.RewardAngelStone> temp_list = new List<fcDataInfoMission.RewardAngelStone>();
            foreach( fcDataRandomGroup data in _reward_monster._reward_random_group_data )
            {
                data.GetDataInfoRandomGroupAngelstone( ref temp_list );
            }

            foreach( fcDataInfoMission.RewardAngelStone skill_data in temp_list )
            {
                // Only Normal, Raid and BattleZone missions mark the skill as a mission drop;
                // other mission types still record the drop below.
                if( _mission_data._mission_type == fcE_MISSION_TYPE.Normal || _mission_data._mission_type == fcE_MISSION_TYPE.Raid || _mission_data._mission_type == fcE_MISSION_TYPE.BattleZone )
                {
                    skill_data._skill_data._is_drop_mission = true;
                }

                List<fcDataInfoSkill> temp_list2 = null;
                if( _angelstone_reward_data_list.TryGetValue( skill_data._skill_data._character_type, out temp_list2 ) == false )
                {
                    temp_list2 = new List<fcDataInfoSkill>();
                    _angelstone_reward_data_list.Add( skill_data._skill_data._character_type, temp_list2 );
                }

                temp_list2.Add( skill_data._skill_data );

                // The link is two-way: the skill records this sector's mission as a place where it
                // drops.
                skill_data._skill_data.AddDropMission( _mission_data );
            }
        }

        // Runs whether or not a reward monster exists, so every sector that reaches this point
        // gets its neighbour table.
        MakeSectorIndex();
        return true;
    }

    /// <summary>
    /// Second pass that needs _reward_monster from DoAfterLoad. Only equip-reward sectors do any
    /// work, and for them a missing monster or an empty group list fails the load.
    /// </summary>
    public override bool DoSubAfterLoad()
    {
        if( true == p_is_equip_item_reward_type )
        {
            if( null == _reward_monster )
            {
                PrintError( "[RewardMonsterKey] is 0.", true );
                return false;
            }

            if( _reward_monster._reward_random_group_data.Count <= 0 )
            {
                PrintError("Reward Random Group Data is Error! [RewardMonsterKey]", true );
                return false;
            }

            List<fcDataInfoRandomGroup> item_group_list = new List<fcDataInfoRandomGroup>();
            foreach( fcDataRandomGroup data in _reward_monster._reward_random_group_data )
            {
                data.GetDataInfoRandomGroupList( ref item_group_list );
            }

            List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
            foreach( fcDataInfoRandomGroup data in item_group_list )
            {
                // Only EquipItemGrade and AvatarGrade groups are searched; other group types are
                // skipped.
                if( data._type == fcE_RANDOM_GROUP_TYPE.EquipItemGrade )
                {
                    // Tries character types 1 to 3, and grades 0 to 5 within each. For each grade
                    // that IsItemRandomGrade allows, the first lookup returning true ends the
                    // grade loop. If that lookup added items, the character and group loops stop
                    // too; otherwise the next character type is tried. Example: if character 1
                    // yields nothing and character 2 adds items at an allowed grade, the search
                    // ends holding those items.
                    for( int j = 1; j < 4; ++j )
                    {
                        fcE_CHARACTER_TYPE character_type = (fcE_CHARACTER_TYPE)j;
                        for( int k = 0; k < 6; ++k )
                        {
                            fcE_ITEM_GRADE item_grade = (fcE_ITEM_GRADE)k;
                            if( false == fcSingleton<fcDataManager>.Instance._other_data.IsItemRandomGrade( data._drop_grade_rate_index, item_grade ) )
                            {
                                continue;
                            }

                            if( false == fcSingleton<fcDataManager>.Instance._other_data.GetGroupEquipItemList( character_type, item_grade, data._drop_group_index, ref item_list ) )
                            {
                                continue;
                            }
                            break;
                        }
                        if( item_list.Count > 0 ) { break; }
                    }
                    if( item_list.Count > 0 ) { break; }
                }
                else if( data._type == fcE_RANDOM_GROUP_TYPE.AvatarGrade )
                {
                    // Same search as the equip branch, but it asks for avatar item lists.
                    for( int j = 1; j < 4; ++j )
                    {
                        fcE_CHARACTER_TYPE character_type = (fcE_CHARACTER_TYPE)j;
                        for( int k = 0; k < 6; ++k )
                        {
                            fcE_ITEM_GRADE item_grade = (fcE_ITEM_GRADE)k;
                            if( false == fcSingleton<fcDataManager>.Instance._other_data.IsItemRandomGrade( data._drop_grade_rate_index, item_grade ) )
                            {
                                continue;
                            }

                            if( false == fcSingleton<fcDataManager>.Instance._other_data.GetGroupAvatarItemList( character_type, item_grade, data._drop_group_index, ref item_list ) )
                            {
                                continue;
                            }
                            break;
                        }
                        if( item_list.Count > 0 ) { break; }
                    }
                    if( item_list.Count > 0 ) { break; }
                }
            }
          
            if( item_list.Count > 0 )
            {
                _euip_item_level = item_list[0]._equip_level;
            }
        }
       
        return true;
    }

    public void MakeSectorIndex()
    {
        for( int i = 0; i < 4; ++i )
        {
            _around_sector_index[ i ] = _GetSectorIndex( (fcE_AROUND_SECTOR_TYPE)i );
        }
    }

    /// <summary>
    /// Reverse lookup that returns the first direction whose neighbour equals sector_index, or
    /// Count when none does. Passing 0 matches the first side without a neighbour.
    /// </summary>
    public fcE_AROUND_SECTOR_TYPE GetAroundSectorType( int sector_index )
    {
        for( int i = 0; i < 4; ++i )
        {
            if( _around_sector_index[ i ] == sector_index )
            {
                return (fcE_AROUND_SECTOR_TYPE)i;
            }
        }

        return fcE_AROUND_SECTOR_TYPE.Count;
    }

    /// <summary>
    /// Treats sector indices as a three-column grid numbered from 1 in row order, with rows
    /// starting at 1, 4 and 7. Returns 0 when the sector sits on that edge. Example: sector 5 gives
    /// Top 2, Bottom 8, Left 4, Right 6; sector 7 gives Top 4, Bottom 0, Left 0, Right 8.
    /// </summary>
    private int _GetSectorIndex( fcE_AROUND_SECTOR_TYPE type )
    {
        int sector = 0;

        switch( type )
        {

            case fcE_AROUND_SECTOR_TYPE.Top:
                if( _sector_index > 3 )
                {
                    sector = _sector_index - 3;
                }
                break;

            case fcE_AROUND_SECTOR_TYPE.Bottom:
                if( _sector_index < 7 )
                {
                    sector = _sector_index + 3;
                }
                break;

            case fcE_AROUND_SECTOR_TYPE.Left:
                // A remainder of 1 marks the first column (1, 4, 7).
                if( _sector_index % 3 != 1 )
                {
                    sector = _sector_index - 1;
                }
                break;

            case fcE_AROUND_SECTOR_TYPE.Right:
                // A remainder of 0 marks the last column (3, 6, 9).
                if( _sector_index % 3 != 0 )
                {
                    sector = _sector_index + 1;
                }
                break;
        }

        return sector;
    }

    /// <summary>
    /// Returns the first stored skill for the character type, or null when the type has no list or
    /// an empty one.
    /// </summary>
    public fcDataInfoSkill GetAngelstoneRewardDataOne( fcE_CHARACTER_TYPE character_type )
    {
        List<fcDataInfoSkill> list = null;
        if( _angelstone_reward_data_list.TryGetValue( character_type, out list ) && list.Count > 0 )
        {
            return list[ 0 ];
        }

        return null;
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by the caller alter this sector's data.
    /// Returns null when the type has no entry.
    /// </summary>
    public List<fcDataInfoSkill> GetAngelstoneRewardDataList( fcE_CHARACTER_TYPE character_type )
    {
        List<fcDataInfoSkill> list = null;
        if( _angelstone_reward_data_list.TryGetValue( character_type, out list ) )
        {
            return list;
        }

        return null;
    }
}
