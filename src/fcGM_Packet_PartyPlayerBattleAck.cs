/*
 * Parses a party player battle acknowledgement and does nothing else: no field is stored, and
 * Update returns false.
 */
using UnityEngine;

public class fcGM_Packet_PartyPlayerBattleAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_PartyPlayerBattleAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_PartyPlayerBattleAck packet = new fcPacket_PartyPlayerBattleAck();
        packet.ByteToPacket(pData);
    }

    /// <summary>
    /// There is no stored state, so Update has no work to do.
    /// </summary>
    public override bool Update()
    {
        return false;
    }
};
