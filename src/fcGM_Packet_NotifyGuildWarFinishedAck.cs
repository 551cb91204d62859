/*
 * Reacts to a guild war finished notice. SetData keeps the continent key and sets the inherited
 * delay. Update shows the battle UI's deathmatch result for that continent.
 */
using UnityEngine;

public class fcGM_Packet_NotifyGuildWarFinishedAck : fcGameMessage
{
    int _key;

    public fcGM_Packet_NotifyGuildWarFinishedAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyGuildWarFinishedAck   _packet = new fcPacket_NotifyGuildWarFinishedAck();
        _packet.ByteToPacket(pData);

        // _delay_time is a member of the fcGameMessage base and is set to 1 here.
        _delay_time = 1f;
        _key = _packet.continent_key;

    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_deathmatch_result.Show(_key);
        
        return false;
    }
}
