/*
 * Reacts to a notice that a death-match party search has begun by showing the party loading window
 * in death-match mode.
 */
using UnityEngine;

public class fcGM_Packet_NotifyFindDeathMatchPartyPlayersAck : fcGameMessage
{

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyFindDeathMatchPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyFindingDeathMatchPartyAck packet = new fcPacket_NotifyFindingDeathMatchPartyAck();
        // The packet is parsed, but nothing from it is kept.
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        // Passes true as the second argument every time, whereas the raid notice computes it from
        // the master flag.
        fcSingleton<fcUIManager>.Instance.p_party_loading.Show(fcE_Party_Loading_Type.DeathMatch, true);

        return false;
    }
};
