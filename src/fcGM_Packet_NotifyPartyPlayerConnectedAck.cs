/*
 * Applies a party member's connection-status notice entirely in SetData. It updates the stored
 * member info when the player is in the party, and refreshes that player's row in the party list
 * in the main scene with UI type 50.
 */
using UnityEngine;

public class fcGM_Packet_NotifyPartyPlayerConnectedAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyPartyPlayerConnectedAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyPartyPlayerConnectedAck packet = new fcPacket_NotifyPartyPlayerConnectedAck();
        packet.ByteToPacket(pData);

        // A player not found in member info leaves the stored info unchanged.
        if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(packet.connected_player_no))
        {
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[packet.connected_player_no].player_info.connected = packet.connected;
        }

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 50)
        {
            // The list update runs whether or not the player was found in member info.
            fcSingleton<fcPartyManager>.Instance.p_party_list.SetConnected(packet.connected_player_no, packet.connected);
        }
    }

    public override bool Update()
    {
        return false;
    }
};
