/*
 * Applies a stamina consumption ack. It resets p_update_time_sum, then, for stamina types below 8
 * only, stores the new value and the seconds until the next update through SetStaminaDateTime.
 */
using UnityEngine;

public class fcGM_Packet_ConsumeActivityAck : fcGameMessage
{
	public fcGM_Packet_ConsumeActivityAck()
	{
		
	}

	override public void SetData( byte[] pData )
	{
		fcPacket_ConsumeActivityAck packet = new fcPacket_ConsumeActivityAck();
			packet.ByteToPacket( pData );


        fcSingleton<fcPlayerInfo>.Instance.p_update_time_sum = 0;

        fcE_STAMINA_TYPE type = (fcE_STAMINA_TYPE)packet.activity_type;

        if( (int)type < 8 )
        {
            fcSingleton<fcPlayerInfo>.Instance.SetStaminaDateTime(packet.activity_type, packet.activity, packet.next_activity_update_second);
        }
	}

	override public bool Update()
	{	
		return false;
	}
}
