/*
 * Acknowledges a hero change: SetData decodes the payload into a fcPacket_ChangeHeroAck, and
 * Update does nothing but return false.
 */
using UnityEngine;


public class fcGM_Packet_ChangeHeroAck : fcGameMessage
{
    public fcGM_Packet_ChangeHeroAck()
    {
    }

    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_ChangeHeroAck   _packet = new fcPacket_ChangeHeroAck();
               _packet.ByteToPacket(pData);
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        return false;
    }
}
