/*
 * Keeps the battle manager's per-stage record dictionary in step with server acks. Each message
 * decodes its bytes in SetData through the matching fcPacket type's ByteToPacket, and Update then
 * does follow-up or UI work and returns false. The full-list ack rebuilds the dictionary grouped
 * by stage. The grade, play-count and reset-count acks patch one mission's record in place,
 * creating the stage list first when it is missing. List and grade changes finish by calling
 * SetInitData on the main quest manager so it sees the new records.
 */
using System.Collections.Generic;

public class fcGM_Packet_GetPlayerBattleRecordAck : fcGameMessage
{
    public fcGM_Packet_GetPlayerBattleRecordAck()
    {

    }

    /// <summary>
    /// Builds the dictionary from a supplied list instead of packet bytes. It clears first so
    /// records from an earlier load don't remain, then groups by stage: items with stages 1, 1 and
    /// 2 give key 1 with two records and key 2 with one.
    /// </summary>
    public fcGM_Packet_GetPlayerBattleRecordAck(List<BattleRecordInfo> info_list)
    {
        fcSingleton<fcBattleManager>.Instance.p_battle_record_info.Clear();
        foreach (var item in info_list)
        {
            int stage = item.stage;
            if (!fcSingleton<fcBattleManager>.Instance.p_battle_record_info.ContainsKey(stage))
            {
                fcSingleton<fcBattleManager>.Instance.p_battle_record_info[stage] = new List<BattleRecordInfo>();
            }
            fcSingleton<fcBattleManager>.Instance.p_battle_record_info[stage].Add(item);
        }

        // Runs after grouping so the quest manager reads the rebuilt records.
        fcSingleton<fcMainQuestManager>.Instance.SetInitData(false); 
    }

    /// <summary>
    /// Does the same grouping as the list constructor, but also stores the server's refresh day.
    /// Only the first record_count entries of record_info are read.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerBattleRecordAck packet = new fcPacket_GetPlayerBattleRecordAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_battle_record_refresh_day = packet.refresh_day;

        fcSingleton<fcBattleManager>.Instance.p_battle_record_info.Clear();
        for (int i = 0; i < packet.record_count; i++)
        {
            // Null slots are skipped, so a stage key is created only for records that are present.
            if (packet.record_info[i] != null)
            {
                int stage = packet.record_info[i].stage;
                if (!fcSingleton<fcBattleManager>.Instance.p_battle_record_info.ContainsKey(stage))
                {
                    fcSingleton<fcBattleManager>.Instance.p_battle_record_info[stage] = new List<BattleRecordInfo>();
                }
                fcSingleton<fcBattleManager>.Instance.p_battle_record_info[stage].Add(packet.record_info[i]);
            }
        }

        fcSingleton<fcMainQuestManager>.Instance.SetInitData(false);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_UpdatePlayerBattleRecordGradeAck : fcGameMessage
{
    /// <summary>
    /// Holds one mission's stage, mission and grade, filled by either the value constructor or
    /// SetData, and applied to the dictionary in Update.
    /// </summary>
    private BattleRecordInfo _info = new BattleRecordInfo();

    public fcGM_Packet_UpdatePlayerBattleRecordGradeAck() 
    {

    }

    /// <summary>
    /// The values are narrowed to byte, so in the default unchecked context 256 would be stored as
    /// 0.
    /// </summary>
    public fcGM_Packet_UpdatePlayerBattleRecordGradeAck(int stage, int mission, int grade)
    {
        this._info.stage = (byte)stage;
        this._info.mission = (byte)mission;
        this._info.grade = (byte)grade;

        fcSingleton<fcMainQuestManager>.Instance.SetInitData(true);
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdatePlayerBattleRecordGradeAck packet = new fcPacket_UpdatePlayerBattleRecordGradeAck();
        packet.ByteToPacket(pData);

        this._info.stage = packet.stage;
        this._info.mission = packet.mission;
        this._info.grade = packet.grade;
    }

    public override bool Update()
    {
        // Taken before the grade is applied, so the later comparison can detect a stage that this
        // grade unlocks.
        int before_stage = fcSingleton<fcBattleManager>.Instance.GetEnableStage();

        // Ensures the stage list exists so the Add below can't fail on a missing key.
        if (!fcSingleton<fcBattleManager>.Instance.p_battle_record_info.ContainsKey(this._info.stage))
        {
            fcSingleton<fcBattleManager>.Instance.p_battle_record_info[this._info.stage] = new List<BattleRecordInfo>();
        }
        
        // Stays 0 for a mission with no record yet, which makes any nonzero grade count as a first
        // clear.
        int before_grade = 0;

        BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(this._info.stage, this._info.mission);
        if(info != null)
        {
            before_grade = info.grade;
        }

        if (info == null)
        {
            // The stored record is this message's own _info object.
            fcSingleton<fcBattleManager>.Instance.p_battle_record_info[this._info.stage].Add(this._info);
        }
        else
        {
            info.grade = _info.grade;
        }

        int cur_stage = fcSingleton<fcBattleManager>.Instance.GetEnableStage();
        // Open-contents unlocks for a stage are queued only when the enabled stage actually rose.
        if (before_stage < cur_stage)
        {
            fcUIM_OpenContents.AddOpenContentsEnableStage(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, cur_stage);
        }

        // Fires only on the change from grade 0 to nonzero. The tracking label pads both parts to
        // two digits, e.g. stage 3 mission 7 gives "03_07".
        if (before_grade == 0 && _info.grade != 0)
        {
            fcTrackEvent.TrackEvent("stage", "clear_", _info.stage.ToString("00") + "_" + _info.mission.ToString("00"));
            fcUIM_OpenContents.AddOpenContentsEnableMission(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, _info.stage, _info.mission);
        }

        fcSingleton<fcMainQuestManager>.Instance.SetInitData(true);

        return false;
    }
}

public class fcGM_Packet_UpdatePlayerBattleRecordPlayCountAck : fcGameMessage
{
    public fcGM_Packet_UpdatePlayerBattleRecordPlayCountAck()
    {

    }

    /// <summary>
    /// Upserts play_count for one mission, creating a record with only stage, mission and
    /// play_count when none exists.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_UpdatePlayerBattleRecordPlayCountAck packet = new fcPacket_UpdatePlayerBattleRecordPlayCountAck();
        packet.ByteToPacket(pData);

        if (!fcSingleton<fcBattleManager>.Instance.p_battle_record_info.ContainsKey(packet.stage))
        {
            fcSingleton<fcBattleManager>.Instance.p_battle_record_info[packet.stage] = new List<BattleRecordInfo>();
        }

        BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(packet.stage, packet.mission);
        if (info == null)
        {
            info = new BattleRecordInfo();
            info.stage = packet.stage;
            info.mission = packet.mission;
            info.play_count = packet.play_count;
            fcSingleton<fcBattleManager>.Instance.p_battle_record_info[packet.stage].Add(info);
        }
        else
        {
            info.play_count = packet.play_count;
        }

    }

    public override bool Update()
    {
        // Stage UI refreshes run only in the main scene, and each step checks that its UI object
        // exists.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.UpdateInfo(false);
            }

            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null
                && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.SetResultData();
            }
        }

        return false;
    }
}

public class fcGM_Packet_UpdatePlayerBattleRecordInitCountAck : fcGameMessage
{
    public fcGM_Packet_UpdatePlayerBattleRecordInitCountAck()
    {

    }

    /// <summary>
    /// Expects the record to exist already, since the lookup result is dereferenced without a null
    /// check. Both counts are zeroed locally.
    /// </summary>
    public fcGM_Packet_UpdatePlayerBattleRecordInitCountAck(int stage, int mission)
    {
        BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(stage, mission);
        info.init_count = 0;
        info.play_count = 0;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdatePlayerBattleRecordInitCountAck packet = new fcPacket_UpdatePlayerBattleRecordInitCountAck();
        packet.ByteToPacket(pData);

        // Takes init_count from the server and always zeroes play_count. Like the constructor, it
        // requires an existing record.
        BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(packet.stage, packet.mission);
        info.init_count = packet.init_count;
        info.play_count = 0;
    }

    public override bool Update()
    {
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.UpdateInfo(false);
        }

        return false;
    }
}
