/*
 * Decodes the hero-info answer for another player and hands the whole packet to
 * fcPlayerInfo.SetOtherHeroInfo while decoding. The packet is not kept on this message, and Update
 * does nothing.
 */
using UnityEngine;

public class fcGM_Net_Packet_GetHeroInfoAck : fcGameMessage
{

    //=================================================
    public fcGM_Net_Packet_GetHeroInfoAck(){}
	
    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
    {
		fcPacket_GetHeroInfoAck packet = new fcPacket_GetHeroInfoAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcPlayerInfo>.Instance.SetOtherHeroInfo(packet);
    }
	
    //=================================================
    // Update
    public override bool Update()
    {
        return false;
    }
}
