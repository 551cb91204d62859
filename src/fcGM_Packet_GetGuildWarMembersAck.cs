/*
 * Passes the guild war member list from the reply to the guild match panel during SetData. Update
 * does no further work.
 */
using UnityEngine;

public class fcGM_Packet_GetGuildWarMembersAck : fcGameMessage
{
    public fcGM_Packet_GetGuildWarMembersAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_GetGuildWarMembersAck   _packet = new fcPacket_GetGuildWarMembersAck();
                      _packet.ByteToPacket(pData);

        // Unlike the other guild match replies, this one checks neither the scene nor whether the
        // panel is active; it checks only that the stage UI and panel exist.
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.SetGuildMemberList(_packet);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
