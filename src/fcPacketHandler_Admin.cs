/// <summary>
/// Turns an admin command and up to four integer parameters into one fcPacket_AdminCommandReq and
/// sends it. The command decides which parameter goes into which of value_int8, value_int16,
/// value_int32 and value_int64. A command with no case in the switch leaves send false, so nothing
/// is sent. Narrowing casts to short and byte have no range checks, so in the default unchecked
/// context large values are truncated.
/// </summary>
public class fcPacketHandler_Admin : fcPacketHandler
{
#region Send Packet
	public void Packet_AdminReq(fcE_ADMIN_COMMAND admin_type, int param1 = 0, int param2 = 0, int param3 = 0, int param4 = 0)
	{
		bool send = false;
		fcPacket_AdminCommandReq packet = new fcPacket_AdminCommandReq();
		packet.adminType = (byte)admin_type;

		switch( admin_type )
		{
		case fcE_ADMIN_COMMAND.kill        : send = true; break;
		case fcE_ADMIN_COMMAND.item        :
			packet.value_int32				= param1;
			packet.value_int64				= param2;
			// A param2 of 0 or below is replaced, so for example param2 of -3 sends value_int64 as
			// 1.
			if( packet.value_int64 <= 0 )
			{
				packet.value_int64 = 1;	// 1개로 되도록 고쳐보자..
			}
			send = true;
			break;
		case fcE_ADMIN_COMMAND.speed       :
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.plevel      :
			packet.value_int16 = (short)param1;
			packet.value_int32 = param2;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.hlevel      :
			packet.value_int16 = (short)param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.carat       :
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.gold        :
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.stamina     :
			// param1 is narrowed to a byte, so 300 would be sent as 44.
			packet.value_int8 = (byte)param1;
			packet.value_int16 = (short)param2;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.present     :
			packet.value_int8 = (byte)param1;

			// param1 doubles as the reward type. For Gold, CaratReward, Stamina and CaratPurchase,
			// only param2 is sent, in value_int64, and param3 is ignored. Any other type also
			// sends param3 in value_int32.
			fcE_REWARD_TYPE reward_type = (fcE_REWARD_TYPE)param1;
			if( reward_type == fcE_REWARD_TYPE.Gold ||
				reward_type == fcE_REWARD_TYPE.CaratReward ||
				reward_type == fcE_REWARD_TYPE.Stamina ||
				reward_type == fcE_REWARD_TYPE.CaratPurchase )
			{
				packet.value_int64			= param2;
			}
			else
			{
				packet.value_int32 		= param3;
				packet.value_int64      = param2;
			}

			send = true;
			break;
		case fcE_ADMIN_COMMAND.monster     :
			packet.value_int32 = param1;
			packet.value_int16 = (short)param2;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.skill       :
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.angel       :
			packet.value_int32 = param1;
			packet.value_int16 = (short)param2;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.mission     :
			packet.value_int8 = (byte)param1;
			packet.value_int16 = (short)param2;
			packet.value_int32 = param3;
			send = true;
			break;
		// These commands carry no parameters; only adminType is sent.
		case fcE_ADMIN_COMMAND.cooltime    :
		case fcE_ADMIN_COMMAND.hp          :
		case fcE_ADMIN_COMMAND.die         :
		case fcE_ADMIN_COMMAND.auto        :
		case fcE_ADMIN_COMMAND.timeover    :
		case fcE_ADMIN_COMMAND.skillall    : send = true; break;
		case fcE_ADMIN_COMMAND.vip         :
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.reinforce   : 
			packet.value_int32 = param1;
			packet.value_int16 = (short)param2;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.areinforce  : 
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.worldbossreset  : 
			// param1 is clamped to the range 1 to 47: 0 becomes 1, 60 becomes 47, and 10 passes
			// through unchanged.
			if( param1 <= 0 )
			{
				param1 = 1;
			}
			if( param1 > 47 )
			{
				param1 = 47;
			}
			packet.value_int32 = param1;
			send = true;
			break;

		case fcE_ADMIN_COMMAND.tutorial   :
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.hero       :
		case fcE_ADMIN_COMMAND.eventshop  :
			packet.value_int32 = param1;
			packet.value_int16 = (short)param2;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.guildpoint : 
			packet.value_int32 = param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.sreinforce : 
			packet.value_int32 = param1;
			send = true;
			break;
		// Both death match commands fill all four value fields the same way: param1 to int16,
		// param2 to int32, param3 to int64 and param4 to int8.
		case fcE_ADMIN_COMMAND.deathmatchrating  :
			packet.value_int16 = (short)param1;
			packet.value_int32 = param2;
			packet.value_int64 = param3;
			packet.value_int8 = (byte)param4;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.deathmatchratingrank  :
			packet.value_int16 = (short)param1;
			packet.value_int32 = param2;
			packet.value_int64 = param3;
			packet.value_int8 = (byte)param4;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.hvclear  :
			packet.value_int16 = (short)param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.delinven  :
			packet.value_int16 = (short)param1;
			send = true;
			break;
		case fcE_ADMIN_COMMAND.creinforce : 
			packet.value_int32 = param1;
			packet.value_int16 = (short)param2;
			send = true;
			break;
		
		case fcE_ADMIN_COMMAND.mileage      : 
			packet.value_int32 = param1;
			send = true;
			break;

		case fcE_ADMIN_COMMAND.death       :
			packet.value_int32 = param1;
			send = true;
			break;
		}

		// send stays false only for a command with no case above, and such a request is dropped
		// without any error.
		if( send )
		{
			// The false second argument matches the keep-alive send, whose comment says no reply
			// comes back.
			fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false);
		}

	}

#endregion
}
