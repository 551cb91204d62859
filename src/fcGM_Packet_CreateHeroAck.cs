/*
 * Holds the result code of a hero-creation reply. The code comes either from the constructor or,
 * in SetData, from the decoded packet. Update does no further work and returns false.
 */
using UnityEngine;


public class fcGM_Packet_CreateHeroAck : fcGameMessage
{
    uint _result;
    public fcGM_Packet_CreateHeroAck()
    {}
     
    //----------------------------------------------------------------------
    public fcGM_Packet_CreateHeroAck(uint result)
    {
        _result = result;
    }

    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_CreateHeroAck   _packet = new fcPacket_CreateHeroAck();
              _packet.ByteToPacket(pData);

        _result = _packet.result;
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        return false;
    }
}
