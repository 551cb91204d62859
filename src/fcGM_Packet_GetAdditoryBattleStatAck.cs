/*
 * Applies a server reply carrying the player's additory battle stat. SetData stores the decoded
 * value as the selected character buff, and Update refreshes the title bar's buff potion display
 * when both UI objects exist.
 */
using UnityEngine;

public class fcGM_Packet_GetAdditoryBattleStatAck : fcGameMessage
{
    public fcGM_Packet_GetAdditoryBattleStatAck()
    {
    }

    public override void SetData( byte[] pData )
    {
        fcPacket_GetAdditoryBattleStatAck pPacket = new fcPacket_GetAdditoryBattleStatAck();
        pPacket.ByteToPacket( pData );
        fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff = (fcE_CHARACTER_STAT_TYPE)pPacket.additory_battle_stat;
    }

    public override bool Update()
    {
        if( null != fcSingleton<fcUIManager>.Instance.p_titlebar && null != fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion )
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.SetBuff();
        }
        return false;
    }
}
