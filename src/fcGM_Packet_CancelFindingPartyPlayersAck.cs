/*
 * Handles the server's answer to cancelling a party search, for raid or death match. Both
 * subclasses parse their own packet in SetData but keep none of its fields, so the variants behave
 * the same. The shared Update closes the party loading window if one exists and returns false.
 */
using UnityEngine;

public class fcGM_Packet_CancelFindingPartyPlayersAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_CancelFindingPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override bool Update()
    {
        // The null check lets the acknowledgement arrive when no loading window exists, in which
        // case nothing happens.
        if (fcSingleton<fcUIManager>.Instance.p_party_loading != null)
        {
            fcSingleton<fcUIManager>.Instance.p_party_loading.Close();
        }

        return false;
    }
};

public class fcGM_Packet_CancelFindingRaidPartyPlayersAck : fcGM_Packet_CancelFindingPartyPlayersAck
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_CancelFindingRaidPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        // The raid packet is parsed only to consume its data; nothing from it is stored.
        fcPacket_CancelFindingRaidPartyPlayersAck packet = new fcPacket_CancelFindingRaidPartyPlayersAck();
        packet.ByteToPacket(pData);
    }
};

public class fcGM_Packet_CancelFindingDeathMatchPartyPlayersAck : fcGM_Packet_CancelFindingPartyPlayersAck
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_CancelFindingDeathMatchPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        // Parses the death-match cancel packet and, like the raid variant, stores nothing from it.
        fcPacket_CancelFindingDeathMatchPartyAck packet = new fcPacket_CancelFindingDeathMatchPartyAck();
        packet.ByteToPacket(pData);
    }
};
