/*
 * Handles a notice that a party member's ready state changed. SetData keeps the whole packet along
 * with its player number and flag. Update either applies the change or queues the packet, and
 * notices about the local player change nothing.
 */
using UnityEngine;

public class fcGM_Packet_NotifyPartyPlayerReadyAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    fcPacket_NotifyPartyPlayerReadyAck _ack;

    ulong _player_no;
    bool _is_ready;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyPartyPlayerReadyAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyPartyPlayerReadyAck packet = new fcPacket_NotifyPartyPlayerReadyAck();
        packet.ByteToPacket(pData);
        // The whole packet is kept so that it can be added to p_stack_ready_info when it is not
        // applied right away.
        _ack = packet;
        _player_no = packet.ready_player;
        _is_ready = packet.ready;
    }

    public override bool Update()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no != _player_no)
        {
            // When the UI type is not 50, the packet is appended to p_stack_ready_info instead of
            // being applied.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != 50)
            {
                fcSingleton<fcPartyManager>.Instance.p_stack_ready_info.Add(_ack);
            }
            else
            {
                // With UI type 50, the party manager's p_party_scene decides: only M_Raid applies
                // the ready flag, and other values drop it.
                fcE_UI_TYPE eCurUIType = fcSingleton<fcPartyManager>.Instance.p_party_scene;
                switch (eCurUIType)
                {
                    case fcE_UI_TYPE.M_Raid:
                        fcSingleton<fcPartyManager>.Instance.SetReadyPlayer(_player_no, _is_ready);
                        break;
                }
            }
        }
        else
        {

        }

        return false;
    }
};
