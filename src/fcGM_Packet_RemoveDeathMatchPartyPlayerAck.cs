/*
 * Handles the removal of a player from a death-match party. SetData stores the removed player's
 * number in the inherited _remove_player_no field and the reason code in _result. _Update then
 * runs the inherited Processing step for most reasons.
 */
using UnityEngine;

public class fcGM_Packet_RemoveDeathMatchPartyPlayerAck : fcGM_Packet_RemovePartyPlayerAck
{
    /// <summary>
    /// Starts as disconnected, a reason that leads to Processing, until SetData overwrites it.
    /// </summary>
    private fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type _result = fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type.disconnected;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_RemoveDeathMatchPartyPlayerAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_RemoveDeathMatchPartyPlayerAck packet = new fcPacket_RemoveDeathMatchPartyPlayerAck();
        packet.ByteToPacket(pData);
        _remove_player_no = packet.remove_player_no;
        _result = (fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type)(packet.reason);
    }

    public override bool _Update()
    {
        switch (_result)
        {
            // These four reasons all fall through to a single Processing call.
            case fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type.player_determined:             // 파티원 확정
            case fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type.disconnected:                   // 접속 종료
            case fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type.expired_in_battle_room:         // 배틀 룸에 만료
            case fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type.death_match_ranking_mode_end:   // 랭킹 모드 종료로 인한 강제 퇴장
                Processing();
                break;
            // not_enough_activity skips Processing, and any reason not listed in this switch also
            // leaves without it.
            case fcPacket_RemoveDeathMatchPartyPlayerAck.reason_type.not_enough_activity:            // 하루 3판도 안한 경우
                break;
        }
        return false;
    }
};
