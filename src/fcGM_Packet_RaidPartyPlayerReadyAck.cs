/*
 * Applies the answer to the local player's raid ready request. SetData keeps the ready flag, and
 * Update sets it for the local player in the party manager, as the death-match ready handler does.
 */
using UnityEngine;

public class fcGM_Packet_RaidPartyPlayerReadyAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    bool _is_ready;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_RaidPartyPlayerReadyAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_RaidPartyPlayerReadyAck packet = new fcPacket_RaidPartyPlayerReadyAck();
        packet.ByteToPacket(pData);
        // Update reads this stored value, so it relies on SetData running first.
        _is_ready = packet.ready;
    }

    public override bool Update()
    {
        // The player number comes from the local player's info, not from the packet.
        fcSingleton<fcPartyManager>.Instance.SetReadyPlayer(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no, _is_ready);

        return false;
    }
};
