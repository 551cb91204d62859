/*
 * Handles the attendance reward reply by setting p_get_reward on the main screen's attendance
 * panel; if that panel is null, the reply has no effect.
 */
using UnityEngine;

public class fcGM_Packet_AttendanceReceiveAck : fcGameMessage
{
	public fcGM_Packet_AttendanceReceiveAck()
	{
		
	}
		
	public override void SetData(byte[] pData)
	{
		fcPacket_AttendanceReceiveAck packet = new fcPacket_AttendanceReceiveAck();
		packet.ByteToPacket(pData);
		
		if(fcSingleton<fcUIManager>.Instance.p_main_ui.p_attendence != null)
		{
			fcSingleton<fcUIManager>.Instance.p_main_ui.p_attendence.p_get_reward = true;
		}
	}

	public override bool Update()
	{		
		return false;
	}
}
