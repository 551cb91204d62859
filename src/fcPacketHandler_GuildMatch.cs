/*
 * Handles guild war traffic: it maps guild war ack types to new game messages and builds the
 * matching requests. In FindPaketMessage, the four war-info states, request, cancel and
 * member-list acks set _hide_indicator true. The four remaining types leave it false. Most request
 * methods take the guild number from the fcPlayerInfo singleton, so the player's guild info must
 * be loaded before they are called. Packet_EnterGuildWarReq has two overloads that fill the packet
 * differently.
 */
using UnityEngine;

public class fcPacketHandler_GuildMatch : fcPacketHandler {
	public fcPacketHandler_GuildMatch () { ; }

	public override fcGameMessage FindPaketMessage(fcPacketType eType) {
		fcGameMessage cMessage = null;
		bool bHideIndicator = false;

		switch (eType) {
		case fcPacketType.Packet_GetGuildWarInfoNoneAck:		cMessage = new fcGM_Packet_GetGuildWarInfoNoneAck();	bHideIndicator = true; break;
		case fcPacketType.Packet_GetGuildWarInfoQueuedAck:		cMessage = new fcGM_Packet_GetGuildWarInfoQueuedAck();	bHideIndicator = true; break;
		case fcPacketType.Packet_GetGuildWarInfoMatchedAck:		cMessage = new fcGM_Packet_GetGuildWarInfoMatchedAck();	bHideIndicator = true; break;
		case fcPacketType.Packet_GetGuildWarInfoBattleAck:		cMessage = new fcGM_Packet_GetGuildWarInfoBattleAck();	bHideIndicator = true; break;

		case fcPacketType.Packet_RequestGuildWarAck:			cMessage = new fcGM_Packet_RequestGuildWarAck();		bHideIndicator = true; break;
		case fcPacketType.Packet_CancelGuildWarAck:				cMessage = new fcGM_Packet_CancelGuildWarAck();			bHideIndicator = true; break;

		case fcPacketType.Packet_GetGuildWarMembersAck:			cMessage = new fcGM_Packet_GetGuildWarMembersAck();		bHideIndicator = true; break;
		// From here to the end of the switch, bHideIndicator stays false, so these four messages
		// are created with _hide_indicator false.
		case fcPacketType.Packet_NotifyGuildWarTowerCreatedAck:	cMessage = new fcGM_Packet_NotifyGuildWarTowerCreatedAck();	break;
		case fcPacketType.Packet_NotifyGuildWarFinishedAck:		cMessage = new fcGM_Packet_NotifyGuildWarFinishedAck();	break;
		case fcPacketType.Packet_GetGuildWarInfoBattleMembersAck:	cMessage = new fcGM_Packet_GetGuildWarInfoBattleMembersAck();	break;
		case fcPacketType.Packet_NotifyGuildWarKillPointAck:	cMessage = new fcGM_Packet_NotifyGuildWarKillPointAck();	break;
		}

		if (cMessage != null) {
			cMessage._hide_indicator = bHideIndicator;
		}
		
		return cMessage;
	}

	public void Packet_GetGuildWarInfoReq() {
		fcPacket_GetGuildWarInfoReq packet = new fcPacket_GetGuildWarInfoReq();
		packet.guild_no = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// The time argument goes into time_key, and continent_key is copied as is. The guild number is
	/// read from player info rather than passed in.
	/// </summary>
	public void Packet_RequestGuildWarReq(int continent_key, int time) {
		fcPacket_RequestGuildWarReq packet = new fcPacket_RequestGuildWarReq();
		packet.guild_no = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;
		packet.continent_key = continent_key;
        packet.time_key = time;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_CancelGuildWarReq() {
		fcPacket_CancelGuildWarReq packet = new fcPacket_CancelGuildWarReq();
		packet.guild_no = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// Fills account_no from the player's base info, cast to ulong, and guild_no from the guild
	/// info. battle_room_no is not written into the packet.
	/// </summary>
	public void Packet_EnterGuildWarReq(int battle_room_no)
	{
		fcPacket_EnterGuildWarReq packet		= new fcPacket_EnterGuildWarReq();
		packet.account_no	= (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		packet.guild_no		= fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;

		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_GetGuildWarMembersReq() {
		fcPacket_GetGuildWarMembersReq packet = new fcPacket_GetGuildWarMembersReq();
		packet.guild_no = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// This overload sets no fields, unlike the overload above, which fills account_no and guild_no
	/// before sending.
	/// </summary>
	public void Packet_EnterGuildWarReq()
	{
        fcPacket_EnterGuildWarReq packet = new fcPacket_EnterGuildWarReq();
	    fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}
}
