/*
 * Applies a server notice naming a new party master. SetData keeps the master's player number, and
 * Update passes it to the party list.
 */
using UnityEngine;

public class fcGM_Packet_NotifyPartyMasterChangedAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    ulong _master_player_no;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyPartyMasterChangedAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyPartyMasterChangedAck packet = new fcPacket_NotifyPartyMasterChangedAck();
        packet.ByteToPacket(pData);
        _master_player_no = packet.master_player_no;
    }

    public override bool Update()
    {
        // 월드 중일경우
        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
        {
            // Outside the main scene, Update sets _delay_time to 0.2 and returns true without
            // applying the change on this call.
            _delay_time = 0.2f;
            return true;
        }

        // In the main scene, the list changes only when the UI type is 50; otherwise the notice
        // has no effect.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 50)
        {
            fcSingleton<fcPartyManager>.Instance.p_party_list.ChangeMaster(_master_player_no);
        }

        return false;
    }
};
