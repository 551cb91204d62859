using UnityEngine;

/// <summary>
/// Arena status reply: it stores the reward flag and refreshes the arena panel when it exists.
/// </summary>
public class fcGM_Packet_DeathMatchInfoAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_DeathMatchInfoAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_DeathMatchInfoAck packet = new fcPacket_DeathMatchInfoAck();
        packet.ByteToPacket(pData);
        // The reward flag is stored before the UI check, so it is kept even when no panel is open.
        fcSingleton<fcPlayerInfo>.Instance.p_death_match_reward_type = packet.rewarded;

        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_deathmatch != null)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_deathmatch.UpdateLabel(packet);
        }

        // The open time (start hour, end hour, minute in the device's time) decides whether the
        // rank match is open now; equal start and end times are open all day.
        int open_day, open_hour, open_minute;

        fcSingleton<fcDataManager>.Instance._other_data.GetDeathmactOpenTime(fcSingleton<fcPlayerInfo>.Instance.p_server_utc, packet.open_time_index, out open_day, out open_hour, out open_minute);
        int now = System.DateTime.Now.Hour * 60 + System.DateTime.Now.Minute, start = open_day * 60 + open_minute, end = open_hour * 60 + open_minute;
        fcSingleton<fcPlayerInfo>.Instance.p_is_deathmatch_rank_open = start == end || (start < end ? start <= now && now < end : now >= start || now < end);
    }

    public override bool Update()
    {
        return false;
    }
};
