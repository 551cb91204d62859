/*
 * Builds the guild request packets the client sends and turns guild acknowledgement packet types
 * into new game message objects. FindPaketMessage overrides the base handler's lookup: it maps
 * each known guild ack type to a fresh message and returns null for anything else. Each request
 * method creates its packet, fills it from its arguments, from a packet the caller built, or from
 * guild list UI state, then serializes it with PacketToByte. It hands the bytes to the
 * fcNetManager singleton with the same trailing arguments, true and 5f. The methods keep no state
 * of their own between calls.
 */
using UnityEngine;

public class fcPacketHandler_Guild : fcPacketHandler {
	public fcPacketHandler_Guild () { ; }

	/// <summary>
	/// Every case in this switch sets bHideIndicator to true, so any guild ack recognized here
	/// yields a message with _hide_indicator true. A type not listed falls through with cMessage
	/// still null, and the method returns null.
	/// </summary>
	public override fcGameMessage FindPaketMessage(fcPacketType eType) {
		fcGameMessage cMessage = null;
		bool bHideIndicator = false;
		
		switch (eType) {
		case fcPacketType.Packet_GetGuildListAck:				cMessage = new fcGM_Packet_GetGuildListAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_CreateGuildAck:				cMessage = new fcGM_Packet_CreateGuildAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_RequestToJoinGuildAck:			cMessage = new fcGM_Packet_RequestToJoinGuildAck();			bHideIndicator = true;	break;
		case fcPacketType.Packet_AcceptRequestToJoinGuildAck:	cMessage = new fcGM_Packet_AcceptRequestToJoinGuildAck();	bHideIndicator = true;	break;
		case fcPacketType.Packet_RejectRequestToJoinGuildAck:	cMessage = new fcGM_Packet_RejectRequestToJoinGuildAck();	bHideIndicator = true;	break;
		case fcPacketType.Packet_QuitGuildAck:					cMessage = new fcGM_Packet_QuitGuildAck();					bHideIndicator = true;	break;
		case fcPacketType.Packet_DeleteGuildAck:				cMessage = new fcGM_Packet_DeleteGuildAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_GetGuildMemberListAck:			cMessage = new fcGM_Packet_GetGuildMemberListAck();			bHideIndicator = true;	break;
		case fcPacketType.Packet_GetGuildInfoAck:				cMessage = new fcGM_Packet_GetGuildInfoAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_SetGuildMemberGradeAck:		cMessage = new fcGM_Packet_SetGuildMemberGradeAck();		bHideIndicator = true;	break;
		case fcPacketType.Packet_HandOverGuildMasterAck:		cMessage = new fcGM_Packet_HandOverGuildMasterAck();		bHideIndicator = true;	break;
		case fcPacketType.Packet_SetGuildInfoAck:				cMessage = new fcGM_Packet_SetGuildInfoAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_GetRequestsToJoinGuildAck:		cMessage = new fcGM_Packet_GetRequestsToJoinGuildAck();		bHideIndicator = true;	break;
		case fcPacketType.Packet_SetGuildIntroductionAck:		cMessage = new fcGM_Packet_SetGuildIntroductionAck();		bHideIndicator = true;	break;
		case fcPacketType.Packet_SetGuildNoticeAck:				cMessage = new fcGM_Packet_SetGuildNoticeAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_SearchGuildAck:				cMessage = new fcGM_Packet_SearchGuildAck();				bHideIndicator = true;	break;
		case fcPacketType.Packet_GetNewRequestToJoinGuildAck:	cMessage = new fcGM_Packet_GetNewRequestToJoinGuildAck();	bHideIndicator = true;	break;
		case fcPacketType.Packet_SearchGuildAdvancedAck:		cMessage = new fcGM_Packet_SearchGuildAdvancedAck();		bHideIndicator = true;	break;
		case fcPacketType.Packet_SetGuildNationCodeAck:			cMessage = new fcGM_Packet_SetGuildNationCodeAck();			bHideIndicator = true;	break;
        case fcPacketType.Packet_GuildLevelUpAck:               cMessage = new fcGM_Packet_GuildLevelUpAck();               bHideIndicator = true;  break;
        case fcPacketType.Packet_GuildSkillListAck:             cMessage = new fcGM_Packet_GuildSkillListAck();             bHideIndicator = true;  break;
        case fcPacketType.Packet_GuildSkillLevelUpAck:          cMessage = new fcGM_Packet_GuildSkillLevelUpAck();          bHideIndicator = true;  break;
        case fcPacketType.Packet_TakeOverGuildMasterAck:        cMessage = new fcGM_Packet_TakeOverGuildMasterAck();        bHideIndicator = true;  break;
		}
		
		// The guard is needed because an unmatched type leaves cMessage null, and writing
		// _hide_indicator on it would throw a NullReferenceException.
		if (cMessage != null) {
			cMessage._hide_indicator = bHideIndicator;
		}
		
		return cMessage;
	}

	// Request
	public void Packet_GetGuildListReq() {
		// No fields are set, so the request carries nothing beyond what the packet type itself
		// serializes.
		fcPacket_GetGuildListReq packet = new fcPacket_GetGuildListReq();
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte(), true, 5f );
	}

	public void Packet_CreateGuildReq(fcPacket_CreateGuildReq GuildInfo) {
		fcPacket_CreateGuildReq packet = new fcPacket_CreateGuildReq();
		// packet is reassigned to GuildInfo, so what gets serialized is exactly what the caller
		// put into GuildInfo. The caller must fill every field before calling.
		packet = GuildInfo;
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte(), true, 5f );
	}

	public void Packet_RequestToJoinGuildReq(long guild_no, string message = "") {
		fcPacket_RequestToJoinGuildReq packet = new fcPacket_RequestToJoinGuildReq();
		packet.guild_no = guild_no;
		// The message defaults to "", so a join request can be sent without text. It is written
		// into packet.message by reference with the length argument 64.
		fcNetManager.EncodeString(ref packet.message, message, 64);
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// Only the player number is sent. Which pending request is accepted is identified by that
	/// number alone.
	/// </summary>
	public void Packet_AcceptRequestToJoinGuildReq(ulong Player_no) {
		fcPacket_AcceptRequestToJoinGuildReq packet = new fcPacket_AcceptRequestToJoinGuildReq();
		packet.accept_player_no = Player_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// The player number comes from the caller rather than from the local player info, so the
	/// caller decides whose membership the request names.
	/// </summary>
	public void Packet_QuitGuildReq(ulong Player_no) {
		fcPacket_QuitGuildReq packet = new fcPacket_QuitGuildReq();
		packet.quit_player_no = Player_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_DeleteGuildReq() {
		fcPacket_DeleteGuildReq packet = new fcPacket_DeleteGuildReq();
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_GetGuildInfoReq(long GuildNum) {
		fcPacket_GetGuildInfoReq packet = new fcPacket_GetGuildInfoReq();
        packet.guild_no = GuildNum;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// Only player_no is read from player_info. The grade enum is narrowed to byte, so in the
	/// default unchecked context a value above 255 would keep only its low eight bits.
	/// </summary>
	public void Packet_SetGuildMemberGradeReq(GuildMemberInfo player_info, fcE_GUILD_MEMBER_GRADE change_grade) {
		fcPacket_SetGuildMemberGradeReq packet = new fcPacket_SetGuildMemberGradeReq();
		packet.grade_player_no = player_info.player_no;
		packet.grade = (byte)change_grade;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_HandOverGuildMasterReq(ulong player_no) {
		fcPacket_HandOverGuildMasterReq packet = new fcPacket_HandOverGuildMasterReq();
		packet.new_master_player_no = player_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_SetGuildInfoReq(fcPacket_SetGuildInfoReq Data) {
		fcPacket_SetGuildInfoReq packet = new fcPacket_SetGuildInfoReq();
		// As with guild creation, packet becomes the caller's Data, so the sent fields are
		// whatever the caller set on it.
		packet = Data;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_GetRequestsToJoinGuildReq() {
		fcPacket_GetRequestsToJoinGuildReq packet = new fcPacket_GetRequestsToJoinGuildReq();
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}
	
	/// <summary>
	/// Despite the Get prefix, this builds an fcPacket_SearchGuildReq. The search word is encoded
	/// with the length argument 18, compared with 100 for the notice and introduction below.
	/// </summary>
	public void Packet_GetGuildSearchReq(string Word) {
		fcPacket_SearchGuildReq packet = new fcPacket_SearchGuildReq();
		fcNetManager.EncodeString(ref packet.word, Word, 18);
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_SetGuildNoticeReq(string Data) {
		fcPacket_SetGuildNoticeReq packet = new fcPacket_SetGuildNoticeReq();
		fcNetManager.EncodeString(ref packet.notice, Data, 100);
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_SetGuildIntroductionReq(string Data) {
		fcPacket_SetGuildIntroductionReq packet = new fcPacket_SetGuildIntroductionReq();
		fcNetManager.EncodeString(ref packet.introduction, Data, 100);
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_RejectRequestToJoinGuildReq(ulong Player_no) {
		fcPacket_RejectRequestToJoinGuildReq packet = new fcPacket_RejectRequestToJoinGuildReq();
		packet.reject_player_no = Player_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	/// <summary>
	/// Takes no arguments and reads every search criterion from the guild list UI through the
	/// fcUIManager singleton. The UI fields must therefore be set before this is called.
	/// </summary>
	public void Packet_SearchGuildAdvancedReq() {
		fcPacket_SearchGuildAdvancedReq packet = new fcPacket_SearchGuildAdvancedReq();
		// The flag "ALL" is turned into string.Empty before encoding. Any other flag value is sent
		// unchanged as the nation code, with the length argument 10.
		string nation_code = fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_search_flag == "ALL" ? string.Empty : fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_search_flag;
		fcNetManager.EncodeString(ref packet.nation_code, nation_code, 10);
        // The level bounds are cast to short, so values outside -32768..32767 would wrap rather
        // than be rejected.
        packet.acceptable_leader_hero_level_max = (short)fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_search_level_max;
		packet.acceptable_leader_hero_level_min = (short)fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_search_level_min;
		packet.join_type = (byte)fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_search_type;
		// last_guild_no is copied from the UI as stored, so repeated searches send whatever value
		// the UI currently holds.
		packet.last_guild_no = fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_last_guild_no;
		
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	public void Packet_SetGuildNationCodeReq(string nation_code) {
		fcPacket_SetGuildNationCodeReq packet = new fcPacket_SetGuildNationCodeReq();
		// united is true only when nation_code is exactly string.Empty. A null argument compares
		// unequal and gives false, and the nation code text itself is never written into the
		// packet.
		packet.united = nation_code != string.Empty ? false : true;
		
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

    public void Packet_GuildLevelUpReq()
    {
        fcPacket_GuildLevelUpReq packet = new fcPacket_GuildLevelUpReq();
        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_GuildSkillListReq()
    {
        fcPacket_GuildSkillListReq packet = new fcPacket_GuildSkillListReq();
        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    /// <summary>
    /// The int key is stored as is in skill_key, with no range check on the client side.
    /// </summary>
    public void Packet_GuildSkillLevelUpReq(int key)
    {
        fcPacket_GuildSkillLevelUpReq packet = new fcPacket_GuildSkillLevelUpReq();
        packet.skill_key = key;
        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_TakeOverGuildMasterReq()
    {
        fcPacket_TakeOverGuildMasterReq packet = new fcPacket_TakeOverGuildMasterReq();
        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }
}
