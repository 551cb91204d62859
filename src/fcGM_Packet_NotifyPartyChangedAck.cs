/*
 * Applies a server notice that the party number changed. SetData stores the new number and asks
 * for the member list that matches the battle manager's mission type. It then registers the party
 * group with the community handler under the new number.
 */
using UnityEngine;

public class fcGM_Packet_NotifyPartyChangedAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyPartyChangedAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyPartyChangedAck packet = new fcPacket_NotifyPartyChangedAck();
        packet.ByteToPacket(pData);

        // Stored first because both requests below read the number back from party info.
        fcSingleton<fcPartyManager>.Instance.p_party_info._no = packet.new_party_no;

        // No member list is requested when the battle manager has no mission. Raid asks for raid
        // players, and every other type asks for death-match players.
        if(fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Raid)
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_GetRaidPartyPlayersReq(fcSingleton<fcPartyManager>.Instance.p_party_info._no);
            }
            else
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_GetDeathMatchPartyPlayersReq(fcSingleton<fcPartyManager>.Instance.p_party_info._no);
            }
        }

        // Registration happens whether or not a mission exists.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY, (long)fcSingleton<fcPartyManager>.Instance.p_party_info._no, true);
    }

    public override bool Update()
    {
        return false;
    }
};
