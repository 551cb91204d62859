/*
 * Holds all game table data after loading it from one binary data file, and answers lookups,
 * filtered lists and display strings from it. LoadData builds one keyed dictionary per
 * fcE_DATAINFO_TYPE through _LoadDataInfo and _CreateDataInfo, then runs every entry's DoAfterLoad
 * and DoSubAfterLoad passes in a fixed order. Skill and Abnormal rows are also copied into
 * separate PVP dictionaries, with any PVPSkill or PVPAbnormal row of the same key applied to the
 * copy through _SetConvertData. Level, player-level and VIP lists are filled from outside through
 * SetCharacterLevel, SetPlayerLevel and AddVipData. Getters return null, 0 or an empty result when
 * nothing matches.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class fcDataManager : fcSingleton<fcDataManager>
{
    /// <summary>
    /// Read through p_service_type and used to build the dummy-name file name.
    /// </summary>
    fcE_SERVICE_TYPE _service_type;
    /// <summary>
    /// Zero until LoadData has read the data file; any non-zero value makes LoadData return at
    /// once.
    /// </summary>
    public int _data_version = 0;
    /// <summary>
    /// One dictionary per fcE_DATAINFO_TYPE, indexed by the enum's int value and keyed by each
    /// entry's _key.
    /// </summary>
    public Dictionary<int, fcDataInfoBase>[] _data_list = new Dictionary<int, fcDataInfoBase>[(int)fcE_DATAINFO_TYPE.Count];
    /// <summary>
    /// PVP copies of every Skill row, keyed by the same _key as the ordinary skill and flagged
    /// _is_pvp.
    /// </summary>
    public Dictionary<int, fcDataInfoSkill> _pvp_skill_data_list = new Dictionary<int, fcDataInfoSkill>();
    /// <summary>
    /// PVP copies of every Abnormal row, built the same way as the PVP skill copies.
    /// </summary>
    public Dictionary<int, fcDataInfoAbnormal> _pvp_abnormal_data_list = new Dictionary<int, fcDataInfoAbnormal>();
    /// <summary>
    /// Indexed by level minus one, so level 1 sits at index 0; filled by SetCharacterLevel.
    /// </summary>
    List<fcDataInfoCharacterLevel> _CharacterMaxExpTable = new List<fcDataInfoCharacterLevel>();
    /// <summary>
    /// Indexed by level minus one, like the character level table; filled by SetPlayerLevel.
    /// </summary>
    List<fcDataInfoPlayerLevel> _PlayerLevelInfo = new List<fcDataInfoPlayerLevel>();
    public fcOtherData _other_data = new fcOtherData();
    /// <summary>
    /// Lets LoadRewardInfo run its mission pass once only.
    /// </summary>
    bool _load_reward_info = false;
    /// <summary>
    /// Sorted by _level at the end of LoadData; the VIP getters treat a level as a position in this
    /// list.
    /// </summary>
    List<fcDataInfoVIP> _vip_list = new List<fcDataInfoVIP>();
    List<string> _dummy_name_list = new List<string>();

    /// <summary>
    /// Creates every per-type dictionary up front, so lookups and _Clear never find an empty slot
    /// in the array.
    /// </summary>
    public fcDataManager ()
    {
        for(int index = 0; index < (int)fcE_DATAINFO_TYPE.Count; index ++)
        {
            _data_list[index] = new Dictionary<int, fcDataInfoBase>();
        }
    }

    public fcE_SERVICE_TYPE p_service_type
    {
        get
        {
            return _service_type;
        }
    }
    public int p_character_max_info_count
    {
        get { return _CharacterMaxExpTable.Count; }
    }

    public int p_player_max_info_count
    {
        get { return _PlayerLevelInfo.Count; }
    }

    /// <summary>
    /// A key that isn't present gives null, because casting null to T succeeds. Asking for a T that
    /// doesn't match the entries of dataType throws an invalid cast exception.
    /// </summary>
    public T GetDataInfo<T>(int iKey, fcE_DATAINFO_TYPE dataType) where T : fcDataInfoBase
    {
        return (T)_GetDataInfo(iKey, dataType);
    }

    /// <summary>
    /// Scans the dictionary linearly and returns the first exact _name match in the dictionary's
    /// enumeration order, or null.
    /// </summary>
    public T GetDataInfoByName<T>(string name, fcE_DATAINFO_TYPE dataType) where T : fcDataInfoBase
    {
        foreach(fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[(int)dataType].Values)
        {
            if(info._name == name)
            {
                return (T)info;
            }
        }
        return null;
    }

    /// <summary>
    /// bError is accepted but never read; a missing key simply gives null.
    /// </summary>
    fcDataInfoBase _GetDataInfo(int iKey, fcE_DATAINFO_TYPE eDataInfoType, bool bError = true)
    {
        fcDataInfoBase dataInfo;
        if (_data_list[(int)eDataInfoType].TryGetValue(iKey, out dataInfo) == true)
            return dataInfo;

        return null;
    }

    public fcDataInfoSkill GetDataInfoPVPSkill(int iKey)
    {
        fcDataInfoSkill dataInfo;
        if (_pvp_skill_data_list.TryGetValue(iKey, out dataInfo) == true)
            return dataInfo;

        return null;
    }

    public fcDataInfoAbnormal GetDataInfoPVPAbnormal(int iKey)
    {
        fcDataInfoAbnormal dataInfo;
        if (_pvp_abnormal_data_list.TryGetValue(iKey, out dataInfo) == true)
            return dataInfo;

        return null;
    }

    /// <summary>
    /// Matches skills whose _name contains name as a substring (case-sensitive) and whose
    /// _character_type is equal. Matches are appended to the caller's list without clearing it
    /// first, so the result is true whenever the list is non-empty afterwards, even if it already
    /// held entries before the call.
    /// </summary>
    public bool GetDataInfoSkillByName(string name, fcE_CHARACTER_TYPE character_type, ref List<fcDataInfoSkill> skill_list)
    {
        foreach(fcDataInfoBase id in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Skill].Values)
        {
            fcDataInfoSkill skill = (fcDataInfoSkill)id;

            if(skill._name.Contains(name) && skill._character_type == character_type)
            {
                skill_list.Add(skill);
            }
        }
        return skill_list.Count > 0 ? true : false;
    }

    /// <summary>
    /// Empties only the per-type dictionaries; the PVP dictionaries and the level and VIP lists are
    /// left as they are.
    /// </summary>
    private void _Clear()
    {
        for(int index = 0; index < (int)fcE_DATAINFO_TYPE.Count; index ++)
        {
            _data_list[index].Clear();
        }
    }

    /// <summary>
    /// load_progress is advanced in fixed bands: up to 0.3 while the binary file is read, 0.3 to
    /// 0.75 across the sheets, 0.75 to 0.85 for DoAfterLoad, then 0.9, 0.95 and 1.0. Any false from
    /// a step returns false at once, and the progress value keeps whatever it had reached.
    /// </summary>
    public bool LoadData(ref float load_progress, bool load_text = true)
    {
        if (_data_version != 0)
            return true;

        load_progress = 0.0f;
        _Clear();

        fcDataLoader dataLoader = new fcDataLoader();
        // The last argument gives the loader the share of the progress bar it may fill, here the
        // first 0.3.
        if (dataLoader.LoadBinary(fcDataName.SERVICE_GAMEDATA, ref load_progress, 0.3f) == false)
            return false;

        load_progress = 0.3f;
        _data_version = dataLoader.p_iDataVersion;

        // Sheets are read in enum order, and each one adds 0.45 / Count; with 30 types that is
        // 0.015 per sheet.
        for (int index = 0; index < (int)fcE_DATAINFO_TYPE.Count; index++)
        {
            if (_LoadDataInfo(dataLoader, (fcE_DATAINFO_TYPE)index) == false)
                return false;

            load_progress += (0.45f / (float)fcE_DATAINFO_TYPE.Count);
        }
        load_progress = 0.75f;

        // DoAfterLoad runs only after every sheet is in memory, so an entry can look up entries of
        // any other type here.
        for (int index = 0; index < (int)fcE_DATAINFO_TYPE.Count; index ++)
        {
            foreach(fcDataInfoBase dataInfo in _data_list[index].Values)
            {
                if (dataInfo.DoAfterLoad() == false)
                    return false;
            }

            load_progress += (0.1f / (float)fcE_DATAINFO_TYPE.Count);
        }
        load_progress = 0.85f;

        // Other data is finished after the per-entry DoAfterLoad pass and before DoSubAfterLoad.
        if (_other_data.DoAfterLoad() == false)
            return false;

        load_progress = 0.9f;

        // The second pass runs after every entry and the other data have finished DoAfterLoad, for
        // work that depends on those results.
        for (int index = 0; index < (int)fcE_DATAINFO_TYPE.Count; index ++)
        {
            foreach(fcDataInfoBase dataInfo in _data_list[index].Values)
            {
                if (dataInfo.DoSubAfterLoad() == false)
                    return false;
            }
        }
        load_progress = 0.95f;

        // The PVP copies get the same two passes, all DoAfterLoad calls before any DoSubAfterLoad
        // call.
        foreach(fcDataInfoSkill dataInfo in _pvp_skill_data_list.Values)
        {
            if (dataInfo.DoAfterLoad() == false)
                return false;
        }

        foreach(fcDataInfoAbnormal dataInfo in _pvp_abnormal_data_list.Values)
        {
            if (dataInfo.DoAfterLoad() == false)
                return false;
        }

        foreach (fcDataInfoSkill dataInfo in _pvp_skill_data_list.Values)
        {
            if (dataInfo.DoSubAfterLoad() == false)
                return false;
        }

        foreach(fcDataInfoAbnormal dataInfo in _pvp_abnormal_data_list.Values)
        {
            if (dataInfo.DoSubAfterLoad() == false)
                return false;
        }

        // The PVPSkill and PVPAbnormal dictionaries only feed _SetConvertData and their own
        // after-load passes. They are emptied here, so GetDataInfo finds nothing for these two
        // types afterwards, and PVP data must be read through GetDataInfoPVPSkill and
        // GetDataInfoPVPAbnormal.
        _data_list[(int)fcE_DATAINFO_TYPE.PVPSkill].Clear();
        _data_list[(int)fcE_DATAINFO_TYPE.PVPAbnormal].Clear();

        // Sorting by _level puts the lowest level at index 0, which GetVipData,
        // GetVipContentsValue and GetVipLevel rely on.
        _vip_list.Sort((x, y) => { return x._level.CompareTo(y._level); });

        load_progress = 1.0f;

        return true;
    }

    /// <summary>
    /// Factory mapping each table type to its entry class. Any type not listed gives null, which
    /// makes _LoadDataInfo fail, so each new enum value needs a case here.
    /// </summary>
    fcDataInfoBase _CreateDataInfo(fcE_DATAINFO_TYPE eDataInfoType)
    {
        switch (eDataInfoType)
        {
            case fcE_DATAINFO_TYPE.OtherDataOne: return new fcDataInfoOtherDataOne();
            case fcE_DATAINFO_TYPE.Mission: return new fcDataInfoMission();
            case fcE_DATAINFO_TYPE.CharacterLevelStat: return new fcDataInfoCharacterLevelStat();
            case fcE_DATAINFO_TYPE.Character: return new fcDataInfoCharacter();
            case fcE_DATAINFO_TYPE.PlayerLevel: return new fcDataInfoPlayerLevel();
            case fcE_DATAINFO_TYPE.CharacterLevel: return new fcDataInfoCharacterLevel();
            case fcE_DATAINFO_TYPE.Item: return new fcDataInfoItem();
            case fcE_DATAINFO_TYPE.ItemOption: return new fcDataInfoItemOption();
            case fcE_DATAINFO_TYPE.ItemSetOption: return new fcDataInfoItemSetOption();
            case fcE_DATAINFO_TYPE.Skill: return new fcDataInfoSkill();
            case fcE_DATAINFO_TYPE.Abnormal: return new fcDataInfoAbnormal();
            case fcE_DATAINFO_TYPE.PVPSkill: return new fcDataInfoPVPSkill();
            case fcE_DATAINFO_TYPE.PVPAbnormal: return new fcDataInfoPVPAbnormal();
            case fcE_DATAINFO_TYPE.RandomGroup: return new fcDataInfoRandomGroup();
            case fcE_DATAINFO_TYPE.Combine: return new fcDataInfoCombine();
            case fcE_DATAINFO_TYPE.CombineGroup: return new fcDataInfoCombineGroup();
            case fcE_DATAINFO_TYPE.PlayerSkill: return new fcDataInfoPlayerSkill();
            case fcE_DATAINFO_TYPE.Shop: return new fcDataInfoShop();
            case fcE_DATAINFO_TYPE.RandomShop: return new fcDataInfoRandomShop();
            case fcE_DATAINFO_TYPE.VIP: return new fcDataInfoVIP();
            case fcE_DATAINFO_TYPE.OtherDataList: return new fcDataInfoOtherDataList();
            case fcE_DATAINFO_TYPE.GuildIcon: return new fcDataInfoGuildIcon();
            case fcE_DATAINFO_TYPE.Attendance: return new fcDataInfoAttendance();
            case fcE_DATAINFO_TYPE.TutorialCondition: return new fcDataInfoTutorialCondition();
            case fcE_DATAINFO_TYPE.Tutorial: return new fcDataInfoTutorial();
            case fcE_DATAINFO_TYPE.MainQuest: return new fcDataInfoMainQuest();
            case fcE_DATAINFO_TYPE.PlayerBuff: return new fcDataInfoPlayerBuff();
            case fcE_DATAINFO_TYPE.GuildSkill: return new fcDataInfoGuildSkill();
            case fcE_DATAINFO_TYPE.GuildLevel: return new fcDataInfoGuildLevel();
            case fcE_DATAINFO_TYPE.Flag: return new fcDataInfoFlag();
            case fcE_DATAINFO_TYPE.Quest: return new fcDataInfoQuest();
            case fcE_DATAINFO_TYPE.ShopPart: return new fcDataInfoShopPart();

        }
        return null;
    }

    /// <summary>
    /// Reads every row of the sheet named after the enum value (its ToString text). A missing
    /// sheet, a failed row load or a repeated _key fails the whole load.
    /// </summary>
    bool _LoadDataInfo(fcDataLoader dataLoader, fcE_DATAINFO_TYPE eDataInfoType)
    {
        fcDataSheet dataSheet = dataLoader.FindSheet(eDataInfoType.ToString());
        if (dataSheet == null)
            return false;

        dataSheet.Begin();
        while (dataSheet.Next())
        {
            fcDataInfoBase dataInfo = _CreateDataInfo(eDataInfoType);
            if (dataInfo == null)
                return false;

            if (dataInfo.Load(dataSheet) == false)
                return false;

            // Rows of these two types are loaded and then dropped from this method. They skip
            // translation, the duplicate-key check and storage in _data_list.
            if(eDataInfoType == fcE_DATAINFO_TYPE.OtherDataOne || eDataInfoType == fcE_DATAINFO_TYPE.OtherDataList)
            {
                continue;
            }

            // During loading the translation step is called with the sheet and false;
            // LoadGameDataText later calls it again with null and true.
            if (dataInfo.Load_Trans(dataSheet, false) == false)
                return false;

            // Duplicate keys are rejected here, before Add, which would otherwise throw.
            if (_GetDataInfo(dataInfo._key, eDataInfoType, false) != null)
                return false;

            _data_list[(int)eDataInfoType].Add(dataInfo._key, dataInfo);

            // A PVP copy of each skill row is made while the sheet is still on that row. It picks
            // up PVPSkill overrides only if that type's sheet was read earlier, which depends on
            // the order of the fcE_DATAINFO_TYPE values.
            if (eDataInfoType == fcE_DATAINFO_TYPE.Skill)
            {
                fcDataInfoBase convert_data = _SetConvertData(dataSheet, dataInfo, eDataInfoType, fcE_DATAINFO_TYPE.PVPSkill);
                if(convert_data != null)
                {
                    fcDataInfoSkill pvp_skill = (fcDataInfoSkill)convert_data;
                    pvp_skill._is_pvp = true;
                    // Keys here match the main Skill dictionary, which already refused duplicates,
                    // so this Add meets no repeated key within one load.
                    _pvp_skill_data_list.Add(pvp_skill._key, pvp_skill);
                }
            }
            if (eDataInfoType == fcE_DATAINFO_TYPE.Abnormal)
            {
                fcDataInfoBase convert_data = _SetConvertData(dataSheet, dataInfo, eDataInfoType, fcE_DATAINFO_TYPE.PVPAbnormal);
                if (convert_data != null)
                {
                    fcDataInfoAbnormal pvp_abnormal = (fcDataInfoAbnormal)convert_data;
                    pvp_abnormal._is_pvp = true;
                    _pvp_abnormal_data_list.Add(pvp_abnormal._key, pvp_abnormal);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Builds a fresh base-type entry from the sheet's current row and translates it. If an entry
    /// of convert_type with the same key exists, that entry's SetConvertData receives the fresh
    /// copy. The copy is returned whether or not such an entry was found, and null only when
    /// creating or loading it fails.
    /// </summary>
    fcDataInfoBase _SetConvertData(fcDataSheet dataSheet, fcDataInfoBase dataInfo, fcE_DATAINFO_TYPE base_type, fcE_DATAINFO_TYPE convert_type)
    {
        fcDataInfoBase convert = _GetDataInfo(dataInfo._key, convert_type, false);

        fcDataInfoBase convert_bace = _CreateDataInfo(base_type);
        if (convert_bace == null)
            return null;

        if (convert_bace.Load(dataSheet) == false)
            return null;

        if (convert_bace.Load_Trans(dataSheet, false) == false)
            return null;

        if (convert != null)
        {
            convert.SetConvertData(convert_bace);
        }
        return convert_bace;
    }

    /// <summary>
    /// Runs the text-loading pass over every stored entry and both PVP dictionaries after LoadData;
    /// the first failure stops it and returns false.
    /// </summary>
    public bool LoadGameDataText()
    {
        for (int index = 0; index < (int)fcE_DATAINFO_TYPE.Count; index++)
        {
            foreach(fcDataInfoBase dataInfo in _data_list[index].Values)
            {
                if (dataInfo.Load_Trans(null, true) == false)
                    return false;
            }
        }

        foreach(fcDataInfoSkill dataInfo in _pvp_skill_data_list.Values)
        {
            if (dataInfo.Load_Trans(null, true) == false)
                return false;
        }

        foreach(fcDataInfoAbnormal dataInfo in _pvp_abnormal_data_list.Values)
        {
            if (dataInfo.Load_Trans(null, true) == false)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Keys are 1-based levels. When the key lies past the end, the list is padded with this same
    /// object up to the key, then the object is put in its own slot. Example: an empty list and key
    /// 3 add three references and then set index 2, so indexes 0 and 1 point at level 3 until
    /// levels 1 and 2 arrive.
    /// </summary>
    public void SetCharacterLevel(fcDataInfoCharacterLevel characterLevel)
    {
        if((characterLevel._key - 1) >= _CharacterMaxExpTable.Count)
        {
            for(int index = _CharacterMaxExpTable.Count; index < characterLevel._key; index ++)
            {
                _CharacterMaxExpTable.Add(characterLevel);
            }
        }

        _CharacterMaxExpTable[characterLevel._key - 1] = characterLevel;
    }

    /// <summary>
    /// Gives 0 for any level outside 1..count; otherwise the level's _hero_max_exp, cast to uint.
    /// </summary>
    public uint GetCharacterMaxExp(int level)
    {
        if (level > p_character_max_info_count)
            return 0;

        if (level <= 0)
            return 0;

        return (uint)_CharacterMaxExpTable[level - 1]._hero_max_exp;
    }

    /// <summary>
    /// Gives null outside 1..count, the same range as GetCharacterMaxExp.
    /// </summary>
    public fcDataInfoCharacterLevel GetCharacterLevelData(int level)
    {
        if(level < 1 || level > _CharacterMaxExpTable.Count)
        {
            return null;
        }

        return _CharacterMaxExpTable[level - 1];
    }

    /// <summary>
    /// Same padding rule as SetCharacterLevel, applied to the player level list.
    /// </summary>
    public void SetPlayerLevel(fcDataInfoPlayerLevel playerLevel)
    {
        if ((playerLevel._key - 1) >= _PlayerLevelInfo.Count)
        {
            for (int index = _PlayerLevelInfo.Count; index < playerLevel._key; index++)
            {
                _PlayerLevelInfo.Add(playerLevel);
            }
        }

        _PlayerLevelInfo[playerLevel._key - 1] = playerLevel;
    }

    /// <summary>
    /// A level above the count gives 0. A level of 0 or below gives the first entry's _exp, which
    /// needs at least one entry to be loaded.
    /// </summary>
    public uint GetPlayerMaxExp(int iLevel)
    {
        if (iLevel > p_player_max_info_count)
            return 0;

        if (iLevel <= 0)
            return (uint)_PlayerLevelInfo[0]._exp;

        return (uint)_PlayerLevelInfo[iLevel - 1]._exp;
    }

    /// <summary>
    /// Keeps missions that match both stage_level and type, then orders them by _mission_index.
    /// List.Sort isn't stable, so missions with equal indexes have no fixed order.
    /// </summary>
    public fcDataInfoMission[] GetMissionList(int stage_level, fcE_MISSION_TYPE type = fcE_MISSION_TYPE.Normal)
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach(fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._stage_level != stage_level)
                continue;

            if (mission._mission_type != type)
                continue;

            mission_list.Add(mission);
        }

        mission_list.Sort((m1, m2) => { return m1._mission_index.CompareTo(m2._mission_index); });

        return mission_list.ToArray();
    }

    /// <summary>
    /// Filters on _sub_mission_type rather than _mission_type, so raids of any mission type are
    /// included.
    /// </summary>
    public fcDataInfoMission[] GetRaidMissionList()
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach(fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._sub_mission_type != fcE_SUB_MISSION_TYPE.Raid)
                continue;

            mission_list.Add(mission);
        }

        mission_list.Sort((m1, m2) => { return m1._mission_index.CompareTo(m2._mission_index); });

        return mission_list.ToArray();
    }

    public fcDataInfoMission[] GetWorldbossMissionList()
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach(fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._mission_type != fcE_MISSION_TYPE.WorldBoss)
                continue;

            mission_list.Add(mission);
        }

        mission_list.Sort((m1, m2) => { return m1._mission_index.CompareTo(m2._mission_index); });
    
        return mission_list.ToArray();
    }

    /// <summary>
    /// Returns the first DeathMatch mission in dictionary enumeration order. If there are several,
    /// which one comes back isn't tied to any key order.
    /// </summary>
    public fcDataInfoMission GetDeathMatchMission()
    {
        foreach (fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._mission_type != fcE_MISSION_TYPE.DeathMatch)
                continue;

            return mission;
        }

        return null;
    }

    public fcDataInfoMission[] GetGuildMatchMissionList()
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach (fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._mission_type != fcE_MISSION_TYPE.GuildMatch)
                continue;

            mission_list.Add(mission);
        }

        mission_list.Sort((m1, m2) => { return m1._mission_index.CompareTo(m2._mission_index); });

        return mission_list.ToArray();
    }

    public fcDataInfoMission[] GetGuildRaidMissionList()
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach (fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._mission_type != fcE_MISSION_TYPE.GuildRaid)
                continue;

            mission_list.Add(mission);
        }

        mission_list.Sort((m1, m2) => { return m1._mission_index.CompareTo(m2._mission_index); });

        return mission_list.ToArray();
    }

    public fcDataInfoMission[] GetDailyDungeonMissionList()
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach (fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._mission_type != fcE_MISSION_TYPE.DailyDungeon)
                continue;

            mission_list.Add(mission);
        }

        // Orders by stamina type first, then by starting entry level, then by mission index.
        // Example: two missions with equal stamina type and entry levels 10 and 5 come out as 5
        // then 10, whatever their indexes.
        mission_list.Sort((m1, m2) => 
        {
            int compare = m1._stamina_type.CompareTo(m2._stamina_type);
            if (compare != 0)
                return compare;

            compare = m1._start_enter_level.CompareTo(m2._start_enter_level);
            if (compare != 0)
                return compare;

            return m1._mission_index.CompareTo(m2._mission_index);
        });

        return mission_list.ToArray();
    }

    public fcDataInfoMission[] GetEndlessDungeonMissionList()
    {
        List<fcDataInfoMission> mission_list = new List<fcDataInfoMission>();

        foreach (fcDataInfoMission mission in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            if (mission._mission_type != fcE_MISSION_TYPE.EndlessDungeon)
                continue;

            mission_list.Add(mission);
        }

        mission_list.Sort((m1, m2) => { return m1._mission_index.CompareTo(m2._mission_index); });

        return mission_list.ToArray();
    }

    /// <summary>
    /// Lists the stat types that are handled as converted values; IsPercentValue counts every one
    /// of them as a percentage.
    /// </summary>
    public static bool IsConvertStatValue(fcE_CHARACTER_STAT_TYPE stat_type)
    {
        switch(stat_type)
        {
            case fcE_CHARACTER_STAT_TYPE.CriticalChance:
            case fcE_CHARACTER_STAT_TYPE.CriticalDamage:
            case fcE_CHARACTER_STAT_TYPE.DecSkillCooltime:
            case fcE_CHARACTER_STAT_TYPE.AddDamage:
            case fcE_CHARACTER_STAT_TYPE.BossAddDamage:
            case fcE_CHARACTER_STAT_TYPE.NormalEvade:
            case fcE_CHARACTER_STAT_TYPE.DecBossDamage:
            case fcE_CHARACTER_STAT_TYPE.DecShortDamage:
            case fcE_CHARACTER_STAT_TYPE.DecLongDamage:
            case fcE_CHARACTER_STAT_TYPE.DecCCAbnormalTime:
            case fcE_CHARACTER_STAT_TYPE.PotionDropRate:
            case fcE_CHARACTER_STAT_TYPE.PotionRecoveryHp:
            case fcE_CHARACTER_STAT_TYPE.DefensePenetration:
            case fcE_CHARACTER_STAT_TYPE.CriticalChanceResistance:
            case fcE_CHARACTER_STAT_TYPE.CriticalDamageResistance:
            case fcE_CHARACTER_STAT_TYPE.PoisonAddDamage:
            case fcE_CHARACTER_STAT_TYPE.BleedingAddDamage:
            case fcE_CHARACTER_STAT_TYPE.BurnAddDamage:
            case fcE_CHARACTER_STAT_TYPE.CurseAddDamage:
            case fcE_CHARACTER_STAT_TYPE.AddHeroDamage:
            case fcE_CHARACTER_STAT_TYPE.DecHeroDamage:
            case fcE_CHARACTER_STAT_TYPE.AddBattlezoneDamage:
            case fcE_CHARACTER_STAT_TYPE.DecBattlezoneDamage:
                return true;
        }
        return false;
    }

    /// <summary>
    /// True for the union of the float-to-int set and the converted-stat set.
    /// </summary>
    public static bool IsPercentValue(fcE_CHARACTER_STAT_TYPE stat_type)
    {
        if (IsFloatToIntValue(stat_type))
            return true;

        return IsConvertStatValue(stat_type);
    }

    /// <summary>
    /// The four status resistance stats.
    /// </summary>
    public static bool IsAttributeStatValue(fcE_CHARACTER_STAT_TYPE stat_type)
    {
        switch(stat_type)
        {
            case fcE_CHARACTER_STAT_TYPE.PoisonResistance:
            case fcE_CHARACTER_STAT_TYPE.BleedingResistance:
            case fcE_CHARACTER_STAT_TYPE.BurnResistance:
            case fcE_CHARACTER_STAT_TYPE.CurseResistance:
                return true;
        }
        return false;
    }

    public static bool IsFloatToIntValue(fcE_CHARACTER_STAT_TYPE stat_type)
    {
        switch (stat_type)
        {
            case fcE_CHARACTER_STAT_TYPE.DecUseMana:
            case fcE_CHARACTER_STAT_TYPE.AttackSpeed:
            case fcE_CHARACTER_STAT_TYPE.MoveSpeed:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Appends without sorting; LoadData sorts the list by _level afterwards.
    /// </summary>
    public void AddVipData(fcDataInfoVIP vip_data)
    {
        _vip_list.Add(vip_data);
    }

    /// <summary>
    /// The level is used as a position in the sorted list, so it lines up with _level only when
    /// levels run 0, 1, 2 and so on without gaps.
    /// </summary>
    public fcDataInfoVIP GetVipData(int level)
    {
        if (level < 0 || level >= _vip_list.Count)
            return null;

        return _vip_list[level];
    }

    /// <summary>
    /// Uses the same position rule as GetVipData and gives 0 when out of range. The type's int
    /// value indexes _contents directly.
    /// </summary>
    public int GetVipContentsValue(int level, fcE_VIP_CONTENTS_TYPE type)
    {
        if (level < 0 || level >= _vip_list.Count)
            return 0;

        return _vip_list[level]._contents[(int)type];
    }

    /// <summary>
    /// Walks levels from lowest to highest and stops at the first entry whose threshold is above
    /// point, giving the level below it (never below 0). This expects thresholds that rise with
    /// level. Example: levels 0, 1, 2 with points 0, 100, 500 and a point of 250 stop at level 2
    /// and give 1, while 600 passes every entry and the check below gives 2. The list must not be
    /// empty.
    /// </summary>
    public int GetVipLevel(int point)
    {
        for (int index = 0; index < _vip_list.Count; index ++)
		{
            fcDataInfoVIP info = _vip_list[index];
            if (point < info._point)
            {
                return Mathf.Max(info._level - 1, 0);
            }
		}

        fcDataInfoVIP info_last = _vip_list[_vip_list.Count - 1];
        if(point >= info_last._point)
        {
            return info_last._level;
        }

        return 0;
    }

    /// <summary>
    /// Reads the last entry, which is the highest level after LoadData's sort; the list must not be
    /// empty.
    /// </summary>
    public int GetMaxVipLevel()
    {
        return _vip_list[_vip_list.Count - 1]._level;
    }

    /// <summary>
    /// Lists the deck types for which a deck list is enabled; every other value gives false.
    /// </summary>
    public static bool EnableDeckList(fcE_DECK_TYPE type)
    {
        switch(type)
        {
            case fcE_DECK_TYPE.Treasure:
            case fcE_DECK_TYPE.DailyDungeon1:
            case fcE_DECK_TYPE.DailyDungeon2:
            case fcE_DECK_TYPE.DailyDungeon3:
            case fcE_DECK_TYPE.DailyDungeonReset1:
            case fcE_DECK_TYPE.DailyDungeonReset2:
            case fcE_DECK_TYPE.DailyDungeonReset3:
            case fcE_DECK_TYPE.DailyDungeonReset4:
            case fcE_DECK_TYPE.DailyDungeonReset5:
            case fcE_DECK_TYPE.DailyDungeonReset6:
            case fcE_DECK_TYPE.DailyDungeonReset7:
            case fcE_DECK_TYPE.Normal:
            case fcE_DECK_TYPE.BattleZone:
            case fcE_DECK_TYPE.Party:
            case fcE_DECK_TYPE.DeathMatch:
            case fcE_DECK_TYPE.TrainingZone:
            case fcE_DECK_TYPE.EndlessDungeon:
            case fcE_DECK_TYPE.GuildRaid:
            case fcE_DECK_TYPE.GuildMatch:
            case fcE_DECK_TYPE.NonePVPZone:
			case fcE_DECK_TYPE.GuildMatch2:
			case fcE_DECK_TYPE.WorldBoss1:
			case fcE_DECK_TYPE.WorldBoss2:
			case fcE_DECK_TYPE.WorldBoss3:
			case fcE_DECK_TYPE.WorldBoss4:
			case fcE_DECK_TYPE.Raid1:
			case fcE_DECK_TYPE.Raid2:
			case fcE_DECK_TYPE.Raid3:
			case fcE_DECK_TYPE.Raid4:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Gives an empty string for an unknown character key. A sex of 0 means Woman and any other
    /// value means Man, and the result has the form "UI_" + character type name + "_" + sex name.
    /// </summary>
    public static string GetHeroIconName(int key, int sex)
    {
        fcDataInfoCharacter info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(key, fcE_DATAINFO_TYPE.Character);
        if (info == null)
            return string.Empty;

        fcE_CHARACTER_SEX char_sex = fcE_CHARACTER_SEX.Woman;
        if (sex != 0)
            char_sex = fcE_CHARACTER_SEX.Man;

        fcE_CHARACTER_TYPE type = info._character_type;

        return "UI_" + type.ToString() + "_" + char_sex.ToString();
    }

    /// <summary>
    /// Collects the keys of combine groups flagged as alchemy, in dictionary enumeration order.
    /// </summary>
    public int[] GetCombineAlchemyKeyList()
    {
        List<int> alchemy_list = new List<int>();
        foreach(fcDataInfoCombineGroup data in _data_list[(int)fcE_DATAINFO_TYPE.CombineGroup].Values)
        {
            if(data._is_alchemy == true)
            {
                alchemy_list.Add(data._key);
            }
        }
        return alchemy_list.ToArray();
    }

    /// <summary>
    /// Builds one text line per reward. The rate shown for a reward is its group's _rate as a share
    /// of the summed rates, turned into a band label by GetItemRateString. Example: rates 30 and 70
    /// give 30% and 70%. In gamble mode, grade lines that repeat an earlier grade are left out.
    /// </summary>
    public string GetRandomGroupString(bool is_gamble, ref List<fcDataInfoRandomGroup> reward_list, fcE_CHARACTER_TYPE character_type, bool show_rate, bool show_lozenge = true, bool show_shop_info = false)
    {
        StringBuilder builder = new StringBuilder();

        int count = 0;
        int total_rate = 0;

        // The total is only needed for rate text, so it is summed in gamble mode only.
        if(is_gamble == true)
        {
            foreach(fcDataInfoRandomGroup random_group in reward_list)
            {
                total_rate += random_group._rate;
            }
        }

        // In gamble mode these record grades already listed. Artifacts are keyed by grade plus
        // special type, so an Ancient and a plain artifact of one grade each get a line.
        List<KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>> artifact_grade_list = new List<KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>>();
        List<fcE_ITEM_GRADE> equip_grade_list = new List<fcE_ITEM_GRADE>();

        foreach (fcDataInfoRandomGroup random_group in reward_list)
        {
            if(random_group._type == fcE_RANDOM_GROUP_TYPE.Gold)
            {
                ++count;

                if (show_lozenge == true)
                    builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                builder.AppendFormat("{0} x{1}", fcSingleton<fcGameText>.Instance.GetText("GT_Gold", true), fcSingleton<fcGameText>.Instance.GetNumberComma(random_group._count));
                // A rate is shown only in gamble mode, with show_rate set and more than one reward
                // group, because a single group would always show the full rate.
                if (is_gamble == true && show_rate == true && reward_list.Count > 1)
                    builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");
                builder.Append("\n");
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.Stamina)
            {
                // The group's _value_key carries the stamina type. Stamina rewards never show a
                // rate, and a None type writes nothing.
                fcE_STAMINA_TYPE stamina_type = (fcE_STAMINA_TYPE)random_group._value_key;
                
                if(stamina_type != fcE_STAMINA_TYPE.None)
                {
                    if (show_lozenge == true)
                        builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                    builder.Append(fcSingleton<fcGameText>.Instance.GetText("GT_" + stamina_type.ToString(), true) + " " + fcSingleton<fcGameText>.Instance.GetText("GT_Stamina", true));
                    builder.AppendFormat(" {0}", fcSingleton<fcGameText>.Instance.GetNumberComma(random_group._count));
                    builder.Append("\n");
                }
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.Carat)
            {
                ++count;

                if (show_lozenge == true)
                    builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                builder.AppendFormat("{0} x{1}", fcSingleton<fcGameText>.Instance.GetText("GT_Carat", true), fcSingleton<fcGameText>.Instance.GetNumberComma(random_group._count));
                if (is_gamble == true && show_rate == true && reward_list.Count > 1)
                    builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");
                builder.Append("\n");
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.Item)
            {
                List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                // One reward group can expand into several items for the character type, each
                // written on its own line with the group's count and rate.
                random_group.GetItemInfoList(character_type, ref item_list);

                foreach(fcDataInfoItem item in item_list)
                {
                    ++count;

                    if (show_lozenge == true)
                        builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                    // Equipment, artifacts and avatars are prefixed with their grade text in
                    // brackets.
                    if (item.p_is_equip_item == true || item.p_is_artifact == true || item.p_is_avatar == true)
                        builder.AppendFormat("[{0}]{1}", item.GetString_GradeType(), item._name);
                    else
                        builder.Append(item._name);

                    if (random_group._count > 1)
                        builder.AppendFormat(" x{0}", fcSingleton<fcGameText>.Instance.GetNumberComma(random_group._count));

                    if (is_gamble == true && show_rate == true)
                        if(reward_list.Count > 1 || item_list.Count > 1)
                            builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");

                    builder.Append("\n");
                }
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.AngelStone || random_group._type == fcE_RANDOM_GROUP_TYPE.AngelStoneGroup)
            {
                List<fcDataInfoSkill> skill_list = new List<fcDataInfoSkill>();
                // Same expansion as the Item branch, but into skills.
                random_group.GetSkillInfoList(character_type, ref skill_list);

                foreach(fcDataInfoSkill angel_stone in skill_list)
                {
                    ++count;
                    if (show_lozenge == true)
                        builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                    builder.Append(angel_stone._name);

                    if (random_group._count > 1)
                        builder.AppendFormat(" x{0}", fcSingleton<fcGameText>.Instance.GetNumberComma(random_group._count));

                    if (is_gamble == true && show_rate == true)
                        if(reward_list.Count > 1 || skill_list.Count > 1)
                            builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");

                    builder.Append("\n");
                }
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.EquipItemGrade)
            {
                ++count;

                List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                bool result = random_group.GetItemInfoList(character_type, ref item_list);

                if(result == true)
                {
                    if(item_list.Count > 0)
                    {
                        // The grade string is written before either branch, and the "[-]" below
                        // closes it, so even a grade line skipped as a repeat leaves this pair in
                        // the output.
                        builder.Append(fcItemManager.GetItemGradeColorString(item_list[0].p_item_grade));
                        if(item_list[0]._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                        {
                            if (show_lozenge == true)
                                builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");
                            builder.Append(item_list[0]._name);
                            builder.Append("\n");
                        }
                        else
                        {
                            // Outside gamble mode every grade line is written; in gamble mode only
                            // the first line for each grade is.
                            if (is_gamble == false || equip_grade_list.Contains(item_list[0].p_item_grade) == false)
                            {
                                if (show_lozenge == true)
                                    builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                                string text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_GRADE");
                                text = text.Replace("{Grade}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_" + item_list[0].p_item_grade.ToString()));
                                builder.Append(text);
                                if (is_gamble == true && show_rate == true && reward_list.Count > 1)
                                    builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");
                                builder.Append("\n");
                            }
                            equip_grade_list.Add(item_list[0].p_item_grade);
                        }

                        builder.Append("[-]");
                    }
                }
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.ArtifactGrade)
            {
                ++count;

                List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                bool result = random_group.GetItemInfoList(character_type, ref item_list);

                if(result == true)
                {
                    // Reads the first item without checking that GetItemInfoList returned any.
                    KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE> artifact_grade_key = new KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>(item_list[0].p_item_grade, item_list[0]._special_item_type);
                    if (is_gamble == false || artifact_grade_list.Contains(artifact_grade_key) == false)
                    {
                        builder.Append(fcItemManager.GetItemGradeColorString(item_list[0].p_item_grade));

                        if (show_lozenge == true)
                            builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                        string text = string.Empty;
                        if (item_list[0]._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                            text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Ancient_ARTIFACT_GRADE");
                        else
                            text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ARTIFACT_GRADE");

                        text = text.Replace("{Grade}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_" + item_list[0].p_item_grade.ToString()));
                        builder.Append(text);
                        if (is_gamble == true && show_rate == true && reward_list.Count > 1)
                            builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");
                        builder.Append("\n");

                        builder.Append("[-]");
                        artifact_grade_list.Add(artifact_grade_key);
                    }
                }
            }
            else if(random_group._type == fcE_RANDOM_GROUP_TYPE.AvatarGrade)
            {
                ++count;

                List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                bool result = random_group.GetItemInfoList(character_type, ref item_list);

                if(result == true && item_list.Count > 0)
                {
                    builder.Append(fcItemManager.GetItemGradeColorString(item_list[0].p_item_grade));

                    if (item_list[0]._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                    {
                        if (show_lozenge == true)
                            builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                        builder.Append(item_list[0]._name);
                        builder.Append("\n");
                    }
                    else
                    {
                        // Shares equip_grade_list with the EquipItemGrade branch, so in gamble
                        // mode a grade already listed by either branch is not listed again by the
                        // other.
                        if (is_gamble == false || equip_grade_list.Contains(item_list[0].p_item_grade) == false)
                        {
                            if (show_lozenge == true)
                                builder.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " ");

                            string text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_AVATAR_GRADE");
                            text = text.Replace("{Grade}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_" + item_list[0].p_item_grade.ToString()));
                            builder.Append(text);
                            if (is_gamble == true && show_rate == true && reward_list.Count > 1)
                                builder.Append(" (" + GetItemRateString(((float)random_group._rate) / ((float)total_rate) * 100.0f, show_shop_info) + ")");

                            builder.Append("\n");
                        }
                        equip_grade_list.Add(item_list[0].p_item_grade);
                    }
                    builder.Append("[-]");
                }
            }
        }

        return builder.ToString();
    }

    /// <summary>
    /// The second parameter isn't read. Bands are checked from the highest threshold down and the
    /// first one the rate reaches wins. Example: with thresholds 50, 20, 10 and 5, a rate of 30
    /// gives the High text and a rate of 3 gives the VeryLow text.
    /// </summary>
    public string GetItemRateString(float rate, bool show_rate)
    {
        string rateResultString = string.Empty;

        if (rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_very_high)
        {
            rateResultString = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryHigh");
        }
        else if (rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_high)
        {
            rateResultString = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_High");
        }
        else if (rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_normal)
        {
            rateResultString = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Normal");
        }
        else if (rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_low)
        {
            rateResultString = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Low");
        }
        else
        {
            rateResultString = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryLow");
        }
		
		return rateResultString;
    }

    /// <summary>
    /// Builds a five-line legend from the same thresholds GetItemRateString uses, one line per band
    /// from very high down to very low, wrapped between "[a4a4a4]" and "[-]".
    /// </summary>
    public string GetItemRateContentsString()
    {
        string contents = string.Empty;

        contents += "[a4a4a4]";
        contents += fcSingleton<fcDataManager>.Instance._other_data._rate_very_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryHigh") + "\n";
        contents += fcSingleton<fcDataManager>.Instance._other_data._rate_very_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding") + 
                    " ~ " + fcSingleton<fcDataManager>.Instance._other_data._rate_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_High") + "\n";
        contents += fcSingleton<fcDataManager>.Instance._other_data._rate_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding") +
                    " ~ " + fcSingleton<fcDataManager>.Instance._other_data._rate_normal + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Normal") + "\n";
        contents += fcSingleton<fcDataManager>.Instance._other_data._rate_normal + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding") +
                    " ~ " + fcSingleton<fcDataManager>.Instance._other_data._rate_low + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Low") + "\n";
        contents += fcSingleton<fcDataManager>.Instance._other_data._rate_low + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryLow");
        contents += "[-]";

        return contents;
    }

    /// <summary>
    /// Loads reward info for every mission once. The flag is set only after all missions finish, so
    /// an exception part way leaves it unset and the next call runs the whole pass again.
    /// </summary>
    public void LoadRewardInfo()
    {
        if (_load_reward_info == true)
            return;

        foreach(fcDataInfoBase info in _data_list[(int)fcE_DATAINFO_TYPE.Mission].Values)
        {
            fcDataInfoMission mission = info as fcDataInfoMission;
            mission.LoadRewardInfo();
        }

        _load_reward_info = true;
    }

    /// <summary>
    /// Reads a text resource named after the service type and splits it into the name list; empty
    /// text gives false and leaves the list unchanged.
    /// </summary>
    bool _LoadDummyNameList()
    {
        string file_name = "DummyNameList_" + _service_type.ToString() + ".txt";
        string text = fcSingleton<fcResourceManager>.Instance.LoadText(file_name);
        if (text.Length == 0)
            return false;

        _dummy_name_list = text.GetSplitStringList();
        return true;
    }

    public string GetDummyName(string name)
    {
        if(name.Length > 0)
        {
            if(name.Contains("#@") == true)
            {
                name = name.Replace("#@", string.Empty);
                int dummy_value = 0;
                try
                {
                    dummy_value = System.Convert.ToInt32(name);
                }
                catch
                {
                    return fcSingleton<fcGameText>.Instance.GetText("GT_DummyName");
                }
                if(dummy_value > 0 && _dummy_name_list.Count > 0)
                {
                    // The remainder is 1-based: 0 stands for the last element and any other value
                    // r for index r - 1.
                    int index = dummy_value % _dummy_name_list.Count;
                    if (index == 0)
                        index = _dummy_name_list.Count - 1;
                    else
                        --index;

                    return _dummy_name_list[index];
                }
            }
            else
            {
                return name;
            }
        }
        return fcSingleton<fcGameText>.Instance.GetText("GT_DummyName");
    }
    
    /// <summary>
    /// Takes the Normal missions provided by the other data's hero-level lookup and keeps those on
    /// stage_level, in the order that lookup gives. A false result from the lookup gives an empty
    /// array.
    /// </summary>
    public fcDataInfoMission[] GetNormalMissionStageList(int stage_level)
    {
        List<fcDataInfoMission> stage_mission_list = new List<fcDataInfoMission>();

        List<fcDataInfoMission> mission_key_list = new List<fcDataInfoMission>();
        if (_other_data.GetMapKeyByHeroLevelList(fcE_MISSION_TYPE.Normal, ref mission_key_list) == true)
        {
            foreach (fcDataInfoMission mission in mission_key_list)
            {
                if (mission._stage_level == stage_level)
                {
                    stage_mission_list.Add(mission);
                }
            }
        }
        
        return stage_mission_list.ToArray();
    }

    /// <summary>
    /// Linear search by _mission_index within the stage; gives null when no mission matches.
    /// </summary>
    public fcDataInfoMission GetNormalMissionData(int stage, int index)
    {
        fcDataInfoMission[] mission_list = GetNormalMissionStageList(stage);

        foreach(fcDataInfoMission mission in mission_list)
        {
            if (index != mission._mission_index)
                continue;

            return mission;
        }

        return null;
    }

    /// <summary>
    /// Does not filter by stage, so if several stages share an index, the first match in the
    /// lookup's order is returned.
    /// </summary>
    public fcDataInfoMission GetMissionByIndex(fcE_MISSION_TYPE mission_type, int mission_index)
    {
        List<fcDataInfoMission> mission_key_list = new List<fcDataInfoMission>();
        if(_other_data.GetMapKeyByHeroLevelList(mission_type, ref mission_key_list) == true)
        {
            foreach(fcDataInfoMission mission in mission_key_list)
            {
                if (mission._mission_index == mission_index)
                    return mission;
            }
        }
        return null;
    }
}
