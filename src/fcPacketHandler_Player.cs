/// <summary>
/// Class : fcPacketHandler_Player
/// </summary>
public class fcPacketHandler_Player : fcPacketHandler
{


	public fcPacketHandler_Player()
	{
		// Nothing ...
	}




	/// <summary>
	/// Only the three skill point ack types produce a message. hideIndi is never changed here, so
	/// each returned message has _hide_indicator false.
	/// </summary>
	public override fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage	message		= null;
		bool			hideIndi	= false;

		switch( eType )
		{
    		case fcPacketType.Packet_SetPlayerSkillPointAck: { message = new fcGM_Packet_SetPlayerSkillPointAck( ); } break;
    		case fcPacketType.Packet_GetPlayerSkillPointAck: { message = new fcGM_Packet_GetPlayerSkillPointAck( ); } break;
			case fcPacketType.Packet_ClearPlayerSkillPointAck: { message = new fcGM_Packet_ClearPlayerSkillPointAck( ); } break;
		}

		if( message != null )
		{
			message._hide_indicator = hideIndi;
		}

		return message;
	}


	/// <summary>
	/// Both values are narrowed to short, so a point value over 32767 wraps negative. For example,
	/// 40000 becomes -25536.
	/// </summary>
	public void Packet_SetPlayerSkillPointReq( int skill_key, int up_point )
	{
		fcPacket_SetPlayerSkillPointReq pk_msg = new fcPacket_SetPlayerSkillPointReq();

		pk_msg.player_skill.skill_key = (short)skill_key;
		pk_msg.player_skill.point = (short)up_point;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}


	/// <summary>
	/// The clear request carries no fields, only its packet type.
	/// </summary>
	public void Packet_ClearPlayerSkillPointReq( )
	{
		fcPacket_ClearPlayerSkillPointReq pk_msg = new fcPacket_ClearPlayerSkillPointReq();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}
}
