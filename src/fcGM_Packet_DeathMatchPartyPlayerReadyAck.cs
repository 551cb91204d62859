/*
 * Applies the server's answer to the local player's own death-match ready request. SetData stores
 * the ready flag, and Update marks the local player ready or not in the party manager.
 */
using UnityEngine;

public class fcGM_Packet_DeathMatchPartyPlayerReadyAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    bool _is_ready;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_DeathMatchPartyPlayerReadyAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_DeathMatchPartyPlayerReadyAck packet = new fcPacket_DeathMatchPartyPlayerReadyAck();
        packet.ByteToPacket(pData);
        // Update reads this stored value, so it relies on SetData having filled it first.
        _is_ready = packet.ready;
    }

    public override bool Update()
    {
        // Uses the local player's number, not a player number from the packet.
        fcSingleton<fcPartyManager>.Instance.SetReadyPlayer(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no, _is_ready);
        return false;
    }
};
