/*
 * Parses a party player connected acknowledgement and keeps nothing from it; Update returns false.
 */
using UnityEngine;

public class fcGM_Packet_PartyPlayerConnectedAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_PartyPlayerConnectedAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_PartyPlayerConnectedAck packet = new fcPacket_PartyPlayerConnectedAck();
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
