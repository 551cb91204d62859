/*
 * Reflects the result of setting the additory battle stat. SetData decodes the result code and
 * stat type, and Update pushes the type to the title bar's buff potion UI only when the result is
 * 0 and that UI exists.
 */
using UnityEngine;

public class fcGM_Packet_SetAdditoryBattleStatAck : fcGameMessage
{
    private int                     _result     = 0;
    private fcE_CHARACTER_STAT_TYPE _type;

    public fcGM_Packet_SetAdditoryBattleStatAck()
    {
    }

    /// <summary>
    /// Sets the result to 0, so Update applies the given type without a packet.
    /// </summary>
    public fcGM_Packet_SetAdditoryBattleStatAck( fcE_CHARACTER_STAT_TYPE type )
    {
        _result = 0;
        _type   = type;
    }

    public override void SetData( byte[] pData )
    {
        fcPacket_SetAdditoryBattleStatAck pPacket = new fcPacket_SetAdditoryBattleStatAck();
        pPacket.ByteToPacket( pData );

        _result = pPacket.result;
        _type   = (fcE_CHARACTER_STAT_TYPE)pPacket.additory_battle_stat;
    }

    public override bool Update()
    {
        if( 0 == _result )
        {
            if( null != fcSingleton<fcUIManager>.Instance.p_titlebar && null != fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion )
            {
                fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.SetUI( _type );
            }
        }
        
        return false;
    }
}
