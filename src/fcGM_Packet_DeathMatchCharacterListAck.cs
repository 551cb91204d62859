/*
 * Replaces the party manager's death-match loading list with the players from a character list
 * packet; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_DeathMatchCharacterListAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_DeathMatchCharacterListAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_DeathMatchCharacterListAck packet = new fcPacket_DeathMatchCharacterListAck();
        packet.ByteToPacket(pData);
        // Clearing first means the list holds only this packet's players, with nothing left from
        // an earlier response. An empty packet leaves the list empty.
        fcSingleton<fcPartyManager>.Instance.p_death_match_loading_info.Clear();
        foreach(DeathMatchPlayer player in packet.players)
        {
            fcSingleton<fcPartyManager>.Instance.p_death_match_loading_info.Add(player);
        }
    }

    public override bool Update()
    {
        return false;
    }
};
