/*
 * Maps hero-related ack packet types to new game messages and sends hero requests built from
 * caller arguments. AddHero, UpdateHeroLevelAndExp and UpdatePlayerLevelAndExp acks leave
 * _hide_indicator false. The other six recognized types set it true, and any unlisted type returns
 * null. Request methods narrow int keys to the width each packet field uses, so out-of-range keys
 * wrap silently.
 */
using UnityEngine;

public class fcPacketHandler_Hero : fcPacketHandler {
	public fcPacketHandler_Hero () { ; }

	public override fcGameMessage FindPaketMessage(fcPacketType eType) {
		fcGameMessage cMessage = null;
		bool bHideIndicator = false;
		
		switch (eType) {
		case fcPacketType.Packet_CreateHeroAck:					cMessage = new fcGM_Packet_CreateHeroAck();					bHideIndicator = true;	break;
		case fcPacketType.Packet_GetHeroListAck:				cMessage = new fcGM_Packet_GetHeroListAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_AddHeroAck:					cMessage = new fcGM_Packet_AddHeroAck();														break;
		case fcPacketType.Packet_ChangeHeroAck:					cMessage = new fcGM_Packet_ChangeHeroAck();					bHideIndicator = true;	break;
		case fcPacketType.Packet_DeleteHeroAck:					cMessage = new fcGM_Packet_DeleteHeroAck();					bHideIndicator = true;	break;
		case fcPacketType.Packet_UpdateHeroLevelAndExpAck:		cMessage = new fcGM_Packet_UpdateHeroLevelAndExpAck();														break;
		case fcPacketType.Packet_UpdatePlayerLevelAndExpAck:	cMessage = new fcGM_Packet_UpdatePlayerLevelAndExpAck();													break;
		case fcPacketType.Packet_SetLeaderHeroAck:				cMessage = new fcGM_Packet_SetLeaderHeroAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_RestoreHeroAck:				cMessage = new fcGM_Packet_RestoreHeroAck();				bHideIndicator = true;	break;

		}
		
		if (cMessage != null) {
			cMessage._hide_indicator = bHideIndicator;
		}
		
		return cMessage;
	}
	
	//Request
	public void Packet_CreateHeroReq(int key, fcE_CHARACTER_SEX sex) {
		fcPacket_CreateHeroReq packet = new fcPacket_CreateHeroReq();
		// The int key is cast to uint, so a negative key wraps. For example, -1 becomes
		// 4294967295.
		packet.hero_key = (uint)key;
		// Only Woman maps to false. Every other enum value, not just a male value, maps to true.
		packet.sex = sex == fcE_CHARACTER_SEX.Woman ? false : true;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_GetHeroListReq() {
		fcPacket_GetHeroListReq packet = new fcPacket_GetHeroListReq();
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_ChangeHeroReq(int key, ulong no) {
		fcPacket_ChangeHeroReq packet = new fcPacket_ChangeHeroReq();
		// The key is narrowed to ushort here. For example, 70000 becomes 70000 - 65536 = 4464.
		packet.change_hero_key = (ushort)key;
		packet.change_hero_no = no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_DeleteHeroReq(ulong no) {
		fcPacket_DeleteHeroReq packet = new fcPacket_DeleteHeroReq();
		packet.hero_no = no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_SetLeaderHeroReq(int leader_key, ulong leader_no) {
		fcPacket_SetLeaderHeroReq packet = new fcPacket_SetLeaderHeroReq();
		// This key is narrowed to short, a different width than in the change and create requests.
		// For example, 40000 becomes 40000 - 65536 = -25536.
		packet.leader_hero_key = (short)leader_key;
		packet.leader_hero_no = leader_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_RestoreHeroReq(ulong hero_no) {
		fcPacket_RestoreHeroReq packet = new fcPacket_RestoreHeroReq();
		packet.hero_no = hero_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}
}
