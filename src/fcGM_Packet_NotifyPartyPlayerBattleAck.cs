/*
 * Records a server notice about a party member's battle state. SetData keeps the player number and
 * flag. Update writes the flag onto that member's stored info and, in the main scene with UI type
 * 50, calls FinishBattle for the player.
 */
using UnityEngine;

public class fcGM_Packet_NotifyPartyPlayerBattleAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    ulong _player_no;
    bool _battle;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyPartyPlayerBattleAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyPartyPlayerBattleAck packet = new fcPacket_NotifyPartyPlayerBattleAck();
        packet.ByteToPacket(pData);
        _player_no = packet.battle_player_no;
        _battle = packet.battle;
    }

    public override bool Update()
    {
        // Players missing from the member table are skipped here, so only known members get the
        // flag.
        if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(_player_no))
        {
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[_player_no].player_info.battle = _battle;
        }

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 50)
        {
            // FinishBattle is called whatever the flag's value, as long as the UI condition holds,
            // even for a player not found above.
            fcSingleton<fcPartyManager>.Instance.FinishBattle(_player_no);
        }

        return false;
    }
};
