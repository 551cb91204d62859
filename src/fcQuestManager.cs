/*
 * Keeps the client's record of quest progress in two views: _quest_list keyed by quest key, and
 * _quest_type_list grouping the same fcQuestInfo objects by quest type. Server packets fill both
 * views through SetQuestInfo, and CompleteQuest and SetQuestStatus change single entries, show the
 * completion popup and queue achievement completions. QuestCompleteEvent hands those completions
 * to the main UI one at a time. The query methods read the views against the quest table in
 * fcDataManager to decide red-dot notices, the featured continuity quest and progress text.
 * Platform achievements are reported through Unity's Social API.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcQuestManager : fcSingleton<fcQuestManager>
{
    // 업적퀘스트 알림 
    private List<KeyValuePair<int, fcDataInfoQuest>> _achievements_quest_complete = new List<KeyValuePair<int, fcDataInfoQuest>>();
  
    // 클라 저장
    Dictionary<int, fcQuestInfo> _quest_list;
    /// <summary>
    /// Both getters return the live dictionaries themselves, so a caller that edits them skips the
    /// pairing that the setters below keep.
    /// </summary>
    public Dictionary<int, fcQuestInfo> p_quest_list { get { return _quest_list; } }
    Dictionary<fcE_QUEST_TYPE, Dictionary<int, fcQuestInfo>> _quest_type_list;
    public Dictionary<fcE_QUEST_TYPE, Dictionary<int, fcQuestInfo>> p_quest_type_list { get { return _quest_type_list; } }
    
    public fcQuestManager()
    {
        _quest_list = new Dictionary<int, fcQuestInfo>();
        _quest_type_list = new Dictionary<fcE_QUEST_TYPE, Dictionary<int, fcQuestInfo>>();
    }

    /// <summary>
    /// Needs a quest row that exists and is active. It marks the row Complete and reports it with
    /// complete set, which skips the level check in SocialReportProgress. LevelUpPackage quests
    /// stop there without a popup.
    /// </summary>
    public void CompleteQuest(int Key)
    {
        fcDataInfoQuest data = fcDataManager.Instance.GetDataInfo<fcDataInfoQuest>(Key, fcE_DATAINFO_TYPE.Quest);
        if (data == null || data.is_active == false) return;

        SetQuestStatus(Key, fcE_QUEST_STATUS.Complete);

        SocialReportProgress(data, true);

        if (data._sub_type == fcE_SUB_QUEST_TYPE.LevelUpPackage) return;

        // The title may hold {Value}, filled with the comma-formatted target, and {Point}, filled
        // with the helper battle point. The popup shows that title, a space and the
        // GT_Quest_Complete_Popup text.
        fcGameText.Reset();
        fcGameText.Append(data.title); // {Value}
        fcGameText.Replace("{Value}", fcGameText.Instance.GetNumberComma(data.value));
        fcGameText.Replace("{Point}", fcDataManager.Instance._other_data._helper_battle_point.ToString());
        fcUIManager.Instance.p_quest.CompletePopup(fcGameText.p_temp_text + " " + fcGameText.Instance.GetText("GT_Quest_Complete_Popup", true));

        // Only achievements are queued for QuestCompleteEvent; the other subtypes just get the
        // popup.
        if (data._sub_type == fcE_SUB_QUEST_TYPE.Achievement)
        {
            // 업적 퀘스트 완료
            _achievements_quest_complete.Add(new KeyValuePair<int, fcDataInfoQuest>(data.level, data));
        }
    }

    public void AchievenmentListClear()
    {
        _achievements_quest_complete.Clear();
    }

    public bool CheckCurQuest()
    {
        return _achievements_quest_complete.Count > 0;
    }

    /// <summary>
    /// Shows at most one queued achievement per call, oldest first. Callers call again, using
    /// CheckCurQuest to see if more are waiting, to drain the queue.
    /// </summary>
    public void QuestCompleteEvent() // 업적 퀘스트
    {
        if (_achievements_quest_complete.Count <= 0) return; 

        fcUIManager.Instance.p_main_ui.CompleteQuest(_achievements_quest_complete[0]);
        // List.Remove deletes the first pair equal to the head, which is the head itself, so the
        // next completion moves to index 0.
        _achievements_quest_complete.Remove(_achievements_quest_complete[0]);
    }

    /// <summary>
    /// Sets one quest's status and creates its entry when the key is new; keys with no quest data
    /// are ignored.
    /// </summary>
    public void SetQuestStatus(int key, fcE_QUEST_STATUS type)
    {
        fcDataInfoQuest data = fcDataManager.Instance.GetDataInfo<fcDataInfoQuest>(key, fcE_DATAINFO_TYPE.Quest);
        if (data == null) return;

        if (_quest_list.ContainsKey(data._key) == false)
        {
            // Arguments follow the order used in SetQuestInfo (key, count, status, date), so a new
            // entry starts with its count at the target value and its date at 0.
            _quest_list.Add(data._key, new fcQuestInfo(data._key, data.value, (int)type, 0));
        }
        else
        {
            _quest_list[data._key].status = (int)type;
            // Complete and Reward pin the count to the target, so the progress text reads e.g.
            // 15/15; other statuses keep the old count.
            if(type == fcE_QUEST_STATUS.Complete ||
                type == fcE_QUEST_STATUS.Reward)
                _quest_list[data._key].count = data.value;
        }

        if (_quest_type_list.ContainsKey(data.type) == false)
        {
            _quest_type_list.Add(data.type, new Dictionary<int, fcQuestInfo>());
        }
        // The type view is refilled with the object from _quest_list so both views hold one
        // instance; calling Add without the Remove would throw on a key that is already there.
        if (_quest_type_list[data.type].ContainsKey(data._key))
        {
            _quest_type_list[data.type].Remove(data._key);
        }
        _quest_type_list[data.type].Add(data._key, _quest_list[data._key]);
    }

    /// <summary>
    /// Loads a quest list that can arrive over several packets. The packet with start set wipes
    /// both views first, every packet adds or replaces its rows, and the packet with end set
    /// refreshes whichever main-scene screen is open. Rows whose key has no quest data are skipped.
    /// </summary>
    public void SetQuestInfo(fcPacket_GetPlayerQuestAck ack)
    {
        if (ack.start)
        {
            _quest_list.Clear();
            _quest_type_list.Clear();
        }
        for (int i = 0; i < ack.info_count; i++)
        {
            fcDataInfoQuest data = fcDataManager.Instance.GetDataInfo<fcDataInfoQuest>(ack.info_list[i].key, fcE_DATAINFO_TYPE.Quest);
            if (data == null) continue;

            fcQuestInfo quest_info = new fcQuestInfo(data._key, ack.info_list[i].count, ack.info_list[i].status, ack.info_list[i].date);

            // If the key is already in _quest_list, the old object is replaced there as well, so
            // both views hold the same object for the same key.
            if (_quest_list.ContainsKey(data._key) == false)
            {
                _quest_list.Add(data._key, quest_info);
            }
            else
            {
                _quest_list[data._key] = quest_info;
            }
            if (_quest_type_list.ContainsKey(data.type) == false)
            {
                _quest_type_list.Add(data.type, new Dictionary<int, fcQuestInfo>());
            }
            if (_quest_type_list[data.type].ContainsKey(data._key))
            {
                _quest_type_list[data.type].Remove(data._key);
            }
            _quest_type_list[data.type].Add(data._key, quest_info);

            // The complete flag comes from GetStatusQuest(data, ...), which reads the entry that
            // GetQuestInfo picks for the quest's type, not this key's own entry.
            SocialReportProgress(data, GetStatusQuest(data, fcE_QUEST_STATUS.Complete));
        }

        // Screens are refreshed once per list, after the last packet and only in the main scene.
        // Each check matches one open UI type, and for the stage screen the world map part as
        // well.
        if (ack.end == true && fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            {
                fcUIManager.Instance.p_main_ui.CheckNewNotice();
                fcUIManager.Instance.p_main_ui.UpdateContinuityQuestUI();
            }
            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Reward)
            {
                fcUIManager.Instance.p_reward_ui.UpdatePart();
                fcUIManager.Instance.p_reward_ui.UpdateInfo();
            }
                    
            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Quest)
                fcUIManager.Instance.p_quest_ui.Reflesh();

            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage && fcUIManager.Instance.m_iCurPart == (int)fcE_UI_PART.WorldMap)
                fcUIManager.Instance.p_stage_ui.UpdateContinuityQuestUI();
            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_ContinueityQuest)
                fcUIManager.Instance.p_continuity_quest_ui.Reflesh();
        }
    }

    /// <summary>
    /// Called after the reward for key has been received; it refreshes the screen that is open in
    /// the main scene and does nothing in other scenes.
    /// </summary>
    public void GetRewardQuestItemUpdate(int key)
    {
        if (fcGameManager.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene) return;

        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            fcUIManager.Instance.p_main_ui.UpdateContinuityQuestUI();
        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage && fcUIManager.Instance.m_iCurPart == (int)fcE_UI_PART.WorldMap)
            fcUIManager.Instance.p_stage_ui.UpdateContinuityQuestUI();
        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Quest)
        {
            fcUIManager.Instance.p_quest_ui.p_scr.SetComplete(key);
            fcUIManager.Instance.p_quest_ui.SetNotify();
        }
        // 선물함 아이템 받기 , 이벤트 성공보상, 메일 수령
        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Reward)
        {
            fcUIManager.Instance.p_reward_ui.GetRewardInfo(key);
        }
        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_ContinueityQuest)
        {
            fcUIManager.Instance.p_continuity_quest_ui.CreateItem();
        }
    }

    /// <summary>
    /// Reports a platform achievement as fully done (100) when the quest row has a key for the
    /// running platform. Nothing is sent when Social.Active is null or the row is missing. A quest
    /// of level 1 or below is sent only when complete is true, while e.g. a level 3 quest is sent
    /// from SetQuestInfo even when it is not complete. Other platforms get an empty key and return.
    /// The result callback ignores success.
    /// </summary>
    void SocialReportProgress(fcDataInfoQuest data, bool complete = false)
    {
        if (null == Social.Active) return;
        if (data == null) return;

        if (data.level <= 1 && complete == false) return;

        string achi_key;
        if (Application.platform == RuntimePlatform.Android)
            achi_key = data._android;
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            achi_key = data._ios;
        else
            achi_key = string.Empty;

        if (string.IsNullOrEmpty(achi_key)) return;

        Social.ReportProgress(achi_key, 100, (bool success) =>
        {
        });
    }

    /// <summary>
    /// Checks a whole subtype from the quest table. For Reward it is an all-check: false at the
    /// first quest not rewarded, and true when every quest is rewarded, including a subtype with no
    /// quests. For any other status it is an any-check that returns true at the first match. A
    /// subtype missing from the table gives false.
    /// </summary>
    public bool GetStatusQuest(fcE_SUB_QUEST_TYPE type, fcE_QUEST_STATUS status)
    {
        if (fcDataManager.Instance._other_data.p_quests.ContainsKey(type) == false) return false;

        foreach (fcDataInfoQuest data in fcDataManager.Instance._other_data.p_quests[type].Values)
        {
            if (status == fcE_QUEST_STATUS.Reward)
            {
                if (GetStatusQuest(data, status) == false)
                    return false;
            }
            else
            {
                if (GetStatusQuest(data, status))
                    return true;
            }
        }
        if (status == fcE_QUEST_STATUS.Reward) return true;

        return false;
    }

    /// <summary>
    /// A quest whose type has no tracked entry counts as Run, so asking for Run gives true and
    /// asking for any other status gives false.
    /// </summary>
    public bool GetStatusQuest(fcDataInfoQuest data, fcE_QUEST_STATUS status)
    {
        if (data == null) return false;
        fcQuestInfo info = GetQuestInfo(data);
        if (info == null) return status == fcE_QUEST_STATUS.Run;

        return info.status == (int)status;
    }

    /// <summary>
    /// Picks one representative among all tracked quests of data.type, not the entry for data._key.
    /// Complete entries win, lowest level first. Otherwise a Run entry of lower or equal level
    /// replaces a non-Complete pick, and an entry of another status replaces the pick only when the
    /// pick is Reward and the entry's level is equal or higher. Example: Run level 2, then Complete
    /// level 3, gives Complete level 3. Ties go to the later entry, so the result follows
    /// dictionary enumeration order.
    /// </summary>
    public fcQuestInfo GetQuestInfo(fcDataInfoQuest data)
    {
        if (data == null) return null;
        // Null when the data is null or no quest of that type is tracked; GetStatusQuest reads
        // this as Run.
        if (_quest_type_list.ContainsKey(data.type) == false) return null;

        fcQuestInfo return_data = null;
        foreach (KeyValuePair<int, fcQuestInfo> d in _quest_type_list[data.type])
        {
            if (return_data == null)
            {
                return_data = d.Value;
                continue;
            }

            fcE_QUEST_STATUS type = (fcE_QUEST_STATUS)d.Value.status;
            fcE_QUEST_STATUS p_type = (fcE_QUEST_STATUS)return_data.status;

            if (type == fcE_QUEST_STATUS.Complete)
            {
                if (p_type == fcE_QUEST_STATUS.Complete)
                {
                    if (return_data._data.level >= d.Value._data.level)
                        return_data = d.Value;
                }
                else
                {
                    return_data = d.Value;
                }
            }
            else if (type == fcE_QUEST_STATUS.Run)
            {
                if (p_type != fcE_QUEST_STATUS.Complete)
                {
                    if (return_data._data.level >= d.Value._data.level)
                    return_data = d.Value;
                }
            }
            else if (p_type == fcE_QUEST_STATUS.Reward)
            {
                if (return_data._data.level <= d.Value._data.level)
                    return_data = d.Value;
            }
        }
        return return_data;
    }

    /// <summary>
    /// Walks the fcE_UI_PART values as numbers from AttendanceMonthly to StackPurchaseQuest,
    /// inclusive, so those parts must have consecutive values; a part in between that
    /// GetNoticeActive does not handle gives false.
    /// </summary>
    public bool GetAllNoticeActive()
    {
        int start = (int)fcE_UI_PART.AttendanceMonthly;
        int end = (int)fcE_UI_PART.StackPurchaseQuest;

        for (int i = start; i <= end; ++i)
        {
            fcE_UI_PART type = (fcE_UI_PART)i;
            if (GetNoticeActive(type) == true) return true;
        }
        return false;
    }

    /// <summary>
    /// True while the server hour is inside the receive window, with server time taken as device
    /// UTC shifted by p_server_utc seconds. Example: receive_time 12 and restrict_time 2 give
    /// re_time 14, so hours 12 and 13 are true. Hours are not wrapped, so receive_time 23 with
    /// restrict_time 2 matches only hour 23.
    /// </summary>
    public bool GetDailyStamainaNotice()
    {
        // 건강관리 보상확인
        if (fcPlayerInfo.Instance.p_daily_stamina_data == null) return false;

        System.DateTime time = System.DateTime.Now.ToUniversalTime().AddSeconds(fcPlayerInfo.Instance.p_server_utc);
        int hour = time.Hour;
        int re_time = fcPlayerInfo.Instance.p_daily_stamina_data.receive_time + fcPlayerInfo.Instance.p_daily_stamina_data.restrict_time;
        if (hour >= fcPlayerInfo.Instance.p_daily_stamina_data.receive_time &&
            re_time > hour)
            return true;
        return false;
    }

    /// <summary>
    /// True when the stamina reward is ready or any daily, weekly, monthly or achievement quest is
    /// Complete, checked in that order; the first hit returns.
    /// </summary>
    public bool GetMainSceneNoticeActive()
    {
        // 건강관리
        if (GetDailyStamainaNotice()) return true;
        // 일일
        if (GetStatusQuest(fcE_SUB_QUEST_TYPE.Daily, fcE_QUEST_STATUS.Complete)) return true;
        // 주간
        else if (GetStatusQuest(fcE_SUB_QUEST_TYPE.Weekly, fcE_QUEST_STATUS.Complete)) return true;
        // 월간
        else if (GetStatusQuest(fcE_SUB_QUEST_TYPE.Monthly, fcE_QUEST_STATUS.Complete)) return true;
        // 업적
        else if (GetStatusQuest(fcE_SUB_QUEST_TYPE.Achievement, fcE_QUEST_STATUS.Complete)) return true;
        return false;
    }

    /// <summary>
    /// Red-dot check for one reward-screen part; any part not listed here gives false.
    /// </summary>
    public bool GetNoticeActive(fcE_UI_PART type)
    {
        if (type == fcE_UI_PART.AttendanceMonthly)
        {
            // Monthly attendance needs a table key above 0 and no attendance recorded yet.
            return !fcPlayerInfo.Instance.p_attendance_info._is_attendance && fcPlayerInfo.Instance.p_attendance_info._table_key > 0;
        }
        else if (type == fcE_UI_PART.AttendanceNew)
        {
            if (fcPlayerInfo.Instance.p_attendance_info._is_new_player == false) return false;
            return !fcPlayerInfo.Instance.p_attendance_info._new_is_attendance;
        }
        else if (type == fcE_UI_PART.LevelUpRewardQuest)
        {
            // Lights when a LevelUpReward quest is Complete, or when a LevelUpPackage quest is
            // Complete and the package has been bought; otherwise it falls through to false.
            if (fcQuestManager.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.LevelUpReward, fcE_QUEST_STATUS.Complete))
                 return true;
            else if (fcQuestManager.Instance.GetLevelUpPackagePurchase() && fcQuestManager.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.LevelUpPackage, fcE_QUEST_STATUS.Complete))
                 return true;
        }
        else if (type == fcE_UI_PART.FirstPurchaseQuest)
        {
            return GetStatusQuest(fcE_SUB_QUEST_TYPE.FirstPurchase, fcE_QUEST_STATUS.Complete);
        }
        else if (type == fcE_UI_PART.StackPurchaseQuest)
        {
            return GetStatusQuest(fcE_SUB_QUEST_TYPE.StackPurchase, fcE_QUEST_STATUS.Complete);
        }
        return false;
    }

    /// <summary>
    /// The reset time is read only from the first quest enumerated for the subtype; None when the
    /// subtype is missing or empty.
    /// </summary>
    public fcE_TIME_TYPE GetQuestResetTime(fcE_SUB_QUEST_TYPE type)
    {
        if (fcDataManager.Instance._other_data.p_quests.ContainsKey(type) == false) return fcE_TIME_TYPE.None;

        foreach (fcDataInfoQuest data in fcDataManager.Instance._other_data.p_quests[type].Values)
        {
            return data.reset_time;
        }
        return fcE_TIME_TYPE.None;
    }

    /// <summary>
    /// Picks the tutorial quest to feature from those not yet rewarded. A Complete one beats any
    /// other, and within the same group the lowest order wins, with ties going to the later quest.
    /// Complete is judged through GetStatusQuest, which uses GetQuestInfo's pick for the quest's
    /// type. Example: Run order 1 and Complete order 5 give the Complete one. Returns null when
    /// every tutorial quest is rewarded or left out.
    /// </summary>
    public fcDataInfoQuest GetSelectContinuityQuest()
    {
        List<fcDataInfoQuest> complete_data;
        List<fcDataInfoQuest> run_data;
        complete_data = new List<fcDataInfoQuest>();
        run_data = new List<fcDataInfoQuest>();
        fcQuestManager.Instance.GetContinuityQuest(ref complete_data, ref run_data);

        fcDataInfoQuest return_data = null;
        foreach (fcDataInfoQuest data in run_data)
        {
            if (return_data == null)
            {
                return_data = data;
                continue;
            }

            if (GetStatusQuest(data, fcE_QUEST_STATUS.Complete))
            {
                if (GetStatusQuest(return_data, fcE_QUEST_STATUS.Complete) == false || return_data.order >= data.order)
                    return_data = data;
            }
            else if (GetStatusQuest(return_data, fcE_QUEST_STATUS.Complete) == false)
            {
                if (return_data.order >= data.order)
                    return_data = data;
            }
        }
        return return_data;
    }

    /// <summary>
    /// Splits the active tutorial quests into rewarded ones and all others, appending to the given
    /// lists without clearing them. Status comes from GetQuestStat by key, so an untracked quest
    /// lands in item_list as Run. The Tutorial subtype must be in the table, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public void GetContinuityQuest(ref List<fcDataInfoQuest> complete_item_list, ref List<fcDataInfoQuest> item_list)
    {
        foreach (fcDataInfoQuest data in fcDataManager.Instance._other_data.p_quests[fcE_SUB_QUEST_TYPE.Tutorial].Values)
        {
            // When GetContentsOnOff returns true, the quest goes into neither list.
            if (GetContentsOnOff(data.type)) 
                continue;
            if (data.is_active == false) 
                continue;

            fcE_QUEST_STATUS status = GetQuestStat(data);
            if (status == fcE_QUEST_STATUS.Reward)
            {
                complete_item_list.Add(data);
                continue;
            }
            else
            {
                item_list.Add(data);
                continue;
            }
        }
    }

    /// <summary>
    /// Builds two-line progress text, the title and then count/target, counting an untracked quest
    /// as 0. The count is clamped to the target, so count 20 with value 15 prints 15/15.
    /// </summary>
    public string GetContinuityQuestString(fcDataInfoQuest data)
    {
        if (data == null) return string.Empty;
        fcQuestInfo info = _quest_list.ContainsKey(data._key) ? _quest_list[data._key] : null;

        // 이수 갯수
        int count = info == null ? 0 : info.count;
        count = count >= data.value ? data.value : count;

        fcGameText.Reset();
        fcGameText.Append(data.title + "\n");
        fcGameText.Append(count + "/" + data.value);//강화 하기(15/15)
        return fcGameText.p_temp_text;
    }

    /// <summary>
    /// Status of the entry for this exact key, or Run when the key is not tracked; unlike
    /// GetStatusQuest, it does not go through GetQuestInfo.
    /// </summary>
    public fcE_QUEST_STATUS GetQuestStat(fcDataInfoQuest quest)
    {
        if (_quest_list.ContainsKey(quest._key))
        {
            return (fcE_QUEST_STATUS)_quest_list[quest._key].status;
        }
        else
        {
            return fcE_QUEST_STATUS.Run;
        }
    }

    /// <summary>
    /// True only for WeeklyNonePvpZoneMonsterKill quests while the NonePVPZone content is off;
    /// every other case gives false.
    /// </summary>
    public bool GetContentsOnOff(fcE_QUEST_TYPE type)
    {
        if(fcDataManager.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.NonePVPZone) == false
            && type == fcE_QUEST_TYPE.WeeklyNonePvpZoneMonsterKill)
            return true;

        return false;
    }

    /// <summary>
    /// Maps a quest type to the restriction level of its sub-mission; types not listed give 0.
    /// </summary>
    public int GetRestrictionLevel(fcE_QUEST_TYPE type)
    {
        switch (type)
        {
            case fcE_QUEST_TYPE.WorldbossMissionClear:
            case fcE_QUEST_TYPE.WorldbossRanking:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.WorldBoss);
            case fcE_QUEST_TYPE.BattlezoneMissionClear:
            case fcE_QUEST_TYPE.BattlezoneBossMonsterKill:
            case fcE_QUEST_TYPE.BattlezonePlayerKill:
            case fcE_QUEST_TYPE.WeeklyBattleZoneMonsterKill:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.BattleZone);
            case fcE_QUEST_TYPE.RaidMissionClear:
            case fcE_QUEST_TYPE.RaidBossMonsterKill:
            case fcE_QUEST_TYPE.WeeklyRaidMissionClear:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.Raid);
            case fcE_QUEST_TYPE.DailyDungeonClear:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.DailyDungeon);
            case fcE_QUEST_TYPE.InfinityTowerClear:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.EndlessDungeon);
            case fcE_QUEST_TYPE.DeathMatchMissionClear:
            case fcE_QUEST_TYPE.DeathMatchWin:
            case fcE_QUEST_TYPE.WeeklyDeathMatchMissionClear:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.DeathMatch);
            case fcE_QUEST_TYPE.ImpKill:
                return fcDataManager.Instance._other_data.GetSubMissionRestrictionLevel(fcE_SUB_MISSION_TYPE.Treasure);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Counts the steps of a quest chain. It starts at 1 for the table entry stored under the
    /// quest's subtype and type, then follows next_quest_key, adding 1 for each row found until a
    /// row is missing or its next key is 0 or less. Example: main, then A, then B with next key 0
    /// gives 3. A missing subtype or type gives 1.
    /// </summary>
    public int GetLastStep(fcDataInfoQuest data)
    {
        int return_val = 1;
        if (fcDataManager.Instance._other_data.p_quests.ContainsKey(data._sub_type) == false) return return_val;
        if (fcDataManager.Instance._other_data.p_quests[data._sub_type].ContainsKey(data.type) == false) return return_val;

        fcDataInfoQuest main = fcDataManager.Instance._other_data.p_quests[data._sub_type][data.type];

        if (main.next_quest_key > 0)
        {
            int next = main.next_quest_key;

            while (true)
            {
                fcDataInfoQuest info = fcDataManager.Instance.GetDataInfo<fcDataInfoQuest>(next, fcE_DATAINFO_TYPE.Quest);
                if (info == null) break;
                return_val++;
                if (info.next_quest_key <= 0) break;
                next = info.next_quest_key;
            }
        }
        return return_val;
    }

    /// <summary>
    /// True when the player's package purchase list holds the key of the shop row named by
    /// _package_levelup_shop_key; false when that shop row does not exist.
    /// </summary>
    public bool GetLevelUpPackagePurchase()
    {
        int shop_key = fcDataManager.Instance._other_data._package_levelup_shop_key;
        fcDataInfoShop data = fcDataManager.Instance.GetDataInfo<fcDataInfoShop>(shop_key, fcE_DATAINFO_TYPE.Shop);
        if (data == null) return false;
        return fcPlayerInfo.Instance.p_shop_package_purchase_list.ContainsKey(data._key);
    }
}
