/*
 * Writes daily activity values into p_base_info.m_daily_stamina. The list ack copies all entries
 * along with the refresh day. The consume ack overwrites the single slot picked by daily_type,
 * then refreshes the title bar and the stage mission info so the new value appears.
 */
using UnityEngine;


//일일 활동력 보상
public class fcGM_Packet_DailyActivityAck : fcGameMessage
{
    public fcGM_Packet_DailyActivityAck()
    {

    }

    override public void SetData(byte[] pData)
    {
        fcPacket_DailyActivityAck packet = new fcPacket_DailyActivityAck();
        packet.ByteToPacket(pData);

        // Copies exactly 14 entries, so both arrays must hold at least 14.
        for (int i = 0; i < 14; i++)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[i] = packet.daily_activity[i];
        }

        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_activity_refresh_day = packet.refresh_day;
    }

    override public bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_ConsumeDailyActivityAck : fcGameMessage
{
    public fcGM_Packet_ConsumeDailyActivityAck() { }

    override public void SetData(byte[] pData)
    {
        fcPacket_ConsumeDailyActivityAck packet = new fcPacket_ConsumeDailyActivityAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)packet.daily_type] = packet.result_activity_value;

        if (fcSingleton<fcUIManager>.Instance.p_titlebar != null)
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.UpdateUI();
        }

        // The mission label and stage info are refreshed only when both the stage UI and its
        // mission info exist.
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info != null)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.UpdateLabel();
            fcSingleton<fcUIManager>.Instance.p_stage_ui.UpdateInfo(false);
        }
    }

    override public bool Update()
    {
        return false;
    }
}
