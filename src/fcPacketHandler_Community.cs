/*
 * Maps incoming community packet types to new message objects, and builds and sends the outgoing
 * community requests. FindPaketMessage is the receive side: it creates an fcGM message for a known
 * ack type and sets that message's _hide_indicator flag. Each request method reads world, account,
 * name and language from the fcPlayerInfo singleton, fills a packet, turns it into bytes with
 * PacketToByte and hands them to fcNetManager. Chat, group and unicast packets go through
 * Send_chat on the connection that ConnectChat opens. Present, buddy, hero and ranking requests go
 * through Send, with a bool flag and a 5.0f argument.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Derives from fcPacketHandler and overrides only FindPaketMessage; every other member is a helper
/// or a request builder that callers invoke directly on an instance.
/// </summary>
public class fcPacketHandler_Community : fcPacketHandler
{
	public fcPacketHandler_Community()
	{
	}

	/// <summary>
	/// Creates a new message object on every call for each ack type listed below, and returns null
	/// for any type not listed, so callers must handle a null result.
	/// </summary>
	public override fcGameMessage FindPaketMessage(fcPacketType eType)
	{
		fcGameMessage _result = null;
		// Stays false unless a case sets it. After the switch it is copied into the message's
		// _hide_indicator, so any case with no assignment yields false.
		bool openLoadingSkin = false;

		switch (eType)
		{
			case fcPacketType.Packet_GetCommunityGatewayInfoAck:
				_result = new fcGM_Net_GetCommunityGatewayInfoAck();
			break;

			case fcPacketType.Packet_RegisterToStringGroupAck:
				_result = new fcGM_Net_Packet_RegisterToStringGroupAck();
			break;
	
			case fcPacketType.Packet_RegisterToScalarGroupAck:
				_result = new fcGM_Net_Packet_RegisterToScalarGroupAck();
			break;
	
			case fcPacketType.Packet_NotifyRegisteredToStringGroupAck:
				_result = new fcGM_Net_Packet_NotifyRegisteredToStringGroupAck();
			break;
	
			case fcPacketType.Packet_NotifyRegisteredToScalarGroupAck:
				_result = new fcGM_Net_Packet_NotifyRegisteredToScalarGroupAck();
			break;
	
			case fcPacketType.Packet_NotifyUnregisteredFromStringGroupAck:
				_result = new fcGM_Net_Packet_NotifyUnregisteredFromStringGroupAck();
			break;
	
			case fcPacketType.Packet_NotifyUnregisteredFromScalarGroupAck:
				_result = new fcGM_Net_Packet_NotifyUnregisteredFromScalarGroupAck();
			break;
	
			case fcPacketType.Packet_UnicastStringAck:
				_result = new fcGM_Net_Packet_UnicastStringAck();
			break;
	
			case fcPacketType.Packet_StringGroupcastStringAck:
				_result = new fcGM_Net_Packet_StringGroupcastStringAck();
			break;
	
			case fcPacketType.Packet_ScalarGroupcastStringAck:
				_result = new fcGM_Net_Packet_ScalarGroupcastStringAck();
			break;
	
			case fcPacketType.Packet_BroadcastStringAck:
				_result = new fcGM_Net_Packet_BroadcastStringAck();
			break;

			case fcPacketType.Packet_GetPresentListAck:
				_result = new fcGM_Net_Packet_GetPresentListAck();
		        break;

			case fcPacketType.Packet_OpenPresentAck:
				_result = new fcGM_Net_Packet_OpenPresentAck();
		        break;
		
			case fcPacketType.Packet_GetNewPresentAck:
				_result = new fcGM_Net_Packet_GetNewPresentAck();
		        break;
		
			case fcPacketType.Packet_ScalarGroupcastBinary64Ack:
				_result = new fcGM_Net_Packet_ScalarGroupcastBinary64Ack();
			break;

			case fcPacketType.Packet_ScalarGroupcastBinary256Ack:
				_result = new fcGM_Net_Packet_ScalarGroupcastBinary256Ack();
			break;

			case fcPacketType.Packet_ScalarGroupcastScalarAck:
				_result = new fcGM_Net_Packet_ScalarGroupcastScalarAck();
			break;

			case fcPacketType.Packet_UnicastScalarAck:
				_result = new fcGM_Net_Packet_UnicastScalarAck();
			break;

			case fcPacketType.Packet_UnicastBinary16Ack:
				_result = new fcGM_Net_Packet_UnicastBinary16Ack();
			break;
			
			// Buddy, hero and ranking acks set the flag to true. For example,
			// Packet_SearchBuddyAck ends with _hide_indicator true, while Packet_UnicastStringAck
			// ends with false.
			case fcPacketType.Packet_BuddyListAck:
				_result = new fcGM_Net_Packet_BuddyListAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_RequestBuddyAck:
				_result = new fcGM_Net_Packet_RequestBuddyAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_DeleteBuddyAck:
				_result = new fcGM_Net_Packet_DeleteBuddyAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_GetBuddyRequestListAck:
				_result = new fcGM_Net_Packet_GetBuddyRequestListAck();
				openLoadingSkin = true;
			break;
			
			// This is the only buddy ack left at false. Its request,
			// Packet_GetBuddyReceiveListReq, is also the only buddy request that passes false to
			// Send.
			case fcPacketType.Packet_GetBuddyReceiveListAck:
				_result = new fcGM_Net_Packet_GetBuddyReceiveListAck();
			break;
			
			case fcPacketType.Packet_AcceptBuddyAck:
				_result = new fcGM_Net_Packet_AcceptBuddyAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_RefuseBuddyAck:
				_result = new fcGM_Net_Packet_RefuseBuddyAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_CancelBuddyRequestAck:
				_result = new fcGM_Net_Packet_CancelBuddyRequestAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_SearchBuddyAck:
				_result = new fcGM_Net_Packet_SearchBuddyAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_HelpBuddyAck:
				_result = new fcGM_Net_Packet_HelpBuddyAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_ReceiveBuddyHelpAck:
				_result = new fcGM_Net_Packet_ReceiveBuddyHelpAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_BuddyRewardAck:
				_result = new fcGM_Net_Packet_BuddyRewardAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_RecommendBuddyListAck:
				_result = new fcGM_Net_Packet_RecommendBuddyListAck();
				openLoadingSkin = true;
			break;
			
			case fcPacketType.Packet_AnnounceAck:
				_result = new fcGM_Net_Packet_AnnounceAck();
			break;

			case fcPacketType.Packet_GetHeroInfoAck:
				_result = new fcGM_Net_Packet_GetHeroInfoAck();
				openLoadingSkin = true;
		        break;

			case fcPacketType.Packet_GetHeroEquipItemListAck:
				_result = new fcGM_Net_Packet_GetHeroEquipItemListAck();
				openLoadingSkin = true;
		        break;

			case fcPacketType.Packet_GetHeroSkillListAck:
				_result = new fcGM_Net_Packet_GetHeroSkillListAck();
				openLoadingSkin = true;
		        break;
			
			case fcPacketType.Packet_GetPlayerRankingAck:
				_result = new fcGM_Net_Packet_Packet_GetPlayerRankingAck();
				openLoadingSkin = true;
			break;
			
		    case fcPacketType.Packet_HeraldAck:
				_result = new fcGM_Net_HeraldAck();
		        break;

			case fcPacketType.Packet_ScalarGroupcastBinary16Ack:
				_result = new fcGM_Net_Packet_ScalarGroupcastBinary16Ack();
			break;

			case fcPacketType.Packet_ScalarGroupcastBinary32Ack:
				_result = new fcGM_Net_Packet_ScalarGroupcastBinary32Ack();
			break;

			case fcPacketType.Packet_ScalarGroupcastBinary128Ack:
				_result = new fcGM_Net_Packet_ScalarGroupcastBinary128Ack();
			break;
	
		    // Left at false even though Packet_GetPlayerEndlessScoreReq passes true to Send, so a
		    // request's Send flag and its ack's flag do not always match.
		    case fcPacketType.Packet_GetPlayerEndlessScoreAck:
				_result = new fcGM_Net_Packet_GetPlayerEndlessScoreAck();
		        break;

		}

		// Unknown packet types fall through the switch, which has no default case; this null check
		// then skips the flag write for them.
		if(_result != null) {
			_result._hide_indicator = openLoadingSkin;
		}

		return _result;
	}

	/// <summary>
	/// Casts the enum to its underlying integer to fill the int group_type fields of outgoing
	/// packets.
	/// </summary>
	public static int GetGroupType(fcE_COMMUNITY_GROUP_TYPE type) {
		return (int)type;
	}

	/// <summary>
	/// Reverse cast from the integer. C# accepts any int here, so a value with no named member
	/// still yields an fcE_COMMUNITY_GROUP_TYPE without error.
	/// </summary>
	public static fcE_COMMUNITY_GROUP_TYPE GetGroupType(int groupType) {
		return (fcE_COMMUNITY_GROUP_TYPE)groupType;
	}

	/// <summary>
	/// Opens the chat connection to p_community_ip and p_community_port, both read at call time. A
	/// false result only shows an OK message box; nothing here retries the connection.
	/// </summary>
	public void ConnectChat() {
		if(fcSingleton<fcNetManager>.Instance.Connect_chat(fcSingleton<fcPlayerInfo>.Instance.p_community_ip, fcSingleton<fcPlayerInfo>.Instance.p_community_port) == false) {
			// The box shows fcGameText.p_temp_text, read right after this Replace call on
			// GT_Failed_Connect, so these two calls must stay in this order.
			fcGameText.Replace("GT_Failed_Connect", "{name}", "Community manager");
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
		}
	}

	/// <summary>
	/// Sends a packet with no fields set, through Send_chat, the connection that ConnectChat opens.
	/// The reply comes back as Packet_GetCommunityGatewayInfoAck through FindPaketMessage.
	/// </summary>
	public void Packet_GetCommunityGatewayInfoReq() {
		fcPacket_GetCommunityGatewayInfoReq _send_packet = new fcPacket_GetCommunityGatewayInfoReq();
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Sends the account number, cast to UInt64, together with the stored p_auth_credentials over
	/// the chat connection.
	/// </summary>
	public void Packet_CheckCredentialsReq() {
		fcPacket_CheckCredentialsReq _send_packet = new fcPacket_CheckCredentialsReq();
		_send_packet.account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		_send_packet.credentials = fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials;
		
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// With register_whisper true, registers to a unicast string group named after the player.
	/// Otherwise it registers to a channel group named by the saved chat channel or by the user
	/// language.
	/// </summary>
	public void Packet_RegisterToStringGroupReq(bool register_whisper, bool enable_notification) {
		fcPacket_RegisterToStringGroupReq _send_packet = new fcPacket_RegisterToStringGroupReq();
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;

		// An empty player name aborts the registration. The main connection is closed, a
		// load-balance connection is started for the current world, the chat connection is closed,
		// and no packet is sent.
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name.Length == 0) {
			fcSingleton<fcNetManager>.Instance.NetClose(0);
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(fcSingleton<fcPlayerInfo>.Instance.p_world_no);
			fcSingleton<fcNetManager>.Instance.NetClose_chat(0);
			return;
		}

		_send_packet.account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		
		// Names are encoded with a limit argument of 12. Group strings use 24, messages 64 and
		// language 20, and these limits recur for the same fields throughout this file.
		fcNetManager.EncodeString(ref _send_packet.name, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 12);

		if(register_whisper == true) {
			_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST);

			// For a whisper registration, the group string is the player's own name, encoded with
			// the group limit 24 rather than the name limit 12, and numbering is false.
			fcNetManager.EncodeString(ref _send_packet.group, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 24);
			
			_send_packet.numbering = false;
		}
		else {
			// By default the group is the language enum's name as text, with numbering true.
			string language = fcSingleton<fcPlayerInfo>.Instance._user_language.ToString();
			_send_packet.numbering = true;
			
			// A saved channel list overrides the language. Its first entry becomes the group and
			// numbering turns false, so a list like ["Trade"] registers to "Trade" without
			// numbering; later entries are ignored.
			if(fcSingleton<fcUserConfig>.Instance.p_chat_channel_list.Count > 0) {
				language = fcSingleton<fcUserConfig>.Instance.p_chat_channel_list[0];
				_send_packet.numbering = false;
			}

			_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_CHANNEL);
			
			fcNetManager.EncodeString(ref _send_packet.group, language, 24);
		}

		_send_packet.enable_notification = enable_notification;

		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Moves the player to another channel with move set to true, and the caller chooses numbering.
	/// Unlike the other overload, this one has no empty-name check and always uses the channel
	/// group type.
	/// </summary>
	public void Packet_RegisterToStringGroupReq(string channel, bool isNumbering, bool enable_notification) {
		fcPacket_RegisterToStringGroupReq _send_packet = new fcPacket_RegisterToStringGroupReq();
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		fcNetManager.EncodeString(ref _send_packet.name, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 12);

		_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_CHANNEL);
		// old_group is the channel being left, read from p_chat_channel. This method does not
		// update p_chat_channel itself.
		fcNetManager.EncodeString(ref _send_packet.old_group, fcSingleton<fcPlayerInfo>.Instance.p_chat_channel, 24);

		_send_packet.move = true;

		fcNetManager.EncodeString(ref _send_packet.group, channel, 24);

		_send_packet.numbering = isNumbering;
		_send_packet.enable_notification = enable_notification;
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Registers to a group identified by an Int64 number instead of a string. The caller picks the
	/// group type, which GetGroupType turns into an int.
	/// </summary>
	public void Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE group_type, Int64 group_no, bool enable_notification) {
		fcPacket_RegisterToScalarGroupReq _send_packet = new fcPacket_RegisterToScalarGroupReq();
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.group_type = GetGroupType(group_type);
		_send_packet.account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		fcNetManager.EncodeString(ref _send_packet.name, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 12);

		_send_packet.group = group_no;
		_send_packet.enable_notification = enable_notification;

		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Sends a whisper to one player by name. Both sender_player_no and sender_account_no are
	/// filled here, while the groupcast builders below fill only one of the two.
	/// </summary>
	public void Packet_UnicastStringReq(string receiverName, string msg) {
		fcPacket_UnicastStringReq _send_packet = new fcPacket_UnicastStringReq();
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.sender_player_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST);
		_send_packet.sender_account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		
		fcNetManager.EncodeString(ref _send_packet.sender_name, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 12);
		fcNetManager.EncodeString(ref _send_packet.receiver_name, receiverName, 12);

		// cast_type is the literal 1 here and in both string groupcast builders. The scalar and
		// binary builders take it from an fcE_COMMUNITY_CAST_TYPE argument instead.
		_send_packet.cast_type = 1;
		fcNetManager.EncodeString(ref _send_packet.message, msg, 64);

		fcNetManager.EncodeString(ref _send_packet.language, fcSingleton<fcPlayerInfo>.Instance._user_language.ToString(), 20);
	
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Sends text to a named channel group. The fields can be assigned in any order, because
	/// PacketToByte reads them only at the end.
	/// </summary>
	public void Packet_StringGroupcastStringReq(string group, string msg) {
		fcPacket_StringGroupcastStringReq _send_packet = new fcPacket_StringGroupcastStringReq();
		fcNetManager.EncodeString(ref _send_packet.group, group, 24);
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.sender_player_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_CHANNEL);

		_send_packet.cast_type = 1;
		fcNetManager.EncodeString(ref _send_packet.message, msg, 64);

		fcNetManager.EncodeString(ref _send_packet.language, fcSingleton<fcPlayerInfo>.Instance._user_language.ToString(), 20);

		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Sends text to a numbered group of the given type. It carries sender_player_no but no sender
	/// name or account number.
	/// </summary>
	public void Packet_ScalarGroupcastStringReq(string msg, fcE_COMMUNITY_GROUP_TYPE group_type, Int64 group) {
		fcPacket_ScalarGroupcastStringReq _send_packet = new fcPacket_ScalarGroupcastStringReq();
		_send_packet.group = group;
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.sender_player_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		_send_packet.group_type = GetGroupType(group_type);

		_send_packet.cast_type = 1;
		fcNetManager.EncodeString(ref _send_packet.message, msg, 64);

		fcNetManager.EncodeString(ref _send_packet.language, fcSingleton<fcPlayerInfo>.Instance._user_language.ToString(), 20);

		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Sends a single Int64 value to a numbered group, identified by sender_account_no rather than
	/// player number.
	/// </summary>
	public void Packet_ScalarGroupcastScalarReq(fcE_COMMUNITY_GROUP_TYPE group_type, fcE_COMMUNITY_CAST_TYPE case_type , Int64 group, Int64 scalar) {
		fcPacket_ScalarGroupcastScalarReq _send_packet = new fcPacket_ScalarGroupcastScalarReq();
		_send_packet.group = group;
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.sender_account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		_send_packet.group_type = GetGroupType(group_type);

		// In an unchecked context, the byte cast keeps only the low 8 bits of the enum value, so
		// only values from 0 to 255 arrive unchanged.
		_send_packet.cast_type = (byte)case_type;
		_send_packet.scalar = scalar;

		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

    /// <summary>
    /// Present requests go over the main connection through Send, with false and 5.0f.
    /// last_present_no is passed through unchanged.
    /// </summary>
    public void Packet_GetPresentListReq(UInt64 last_present_no)
    {
        fcPacket_GetPresentListReq _send_packet = new fcPacket_GetPresentListReq();
		_send_packet.last_present_no = last_present_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), false, 5.0f);
    }

    /// <summary>
    /// Opens one present by number, using the same false flag and 5.0f argument as the present list
    /// request.
    /// </summary>
    public void Packet_OpenPresentReq(UInt64 open_present_no)
    {
        fcPacket_OpenPresentReq _send_packet = new fcPacket_OpenPresentReq();
		_send_packet.present_no = open_present_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), false, 5.0f);
    }

	/// <summary>
	/// This overload takes the receiver name as a char array. Apart from that encoding, it builds
	/// the same packet as the string overload through _Packet_UnicastScalarEncode.
	/// </summary>
	public void Packet_UnicastScalarReq(char[] receiver_name, fcE_COMMUNITY_CAST_TYPE cast_type, Int64 scalar) {
		fcPacket_UnicastScalarReq _send_packet = new fcPacket_UnicastScalarReq();
		_send_packet = _Packet_UnicastScalarEncode(cast_type, scalar);

		// The helper leaves receiver_name unset, so each caller fills it before calling
		// PacketToByte.
		fcNetManager.EncodeString(ref _send_packet.receiver_name, receiver_name, 12);
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}


	public void Packet_UnicastScalarReq(string receiver_name, fcE_COMMUNITY_CAST_TYPE cast_type, Int64 scalar) {
		fcPacket_UnicastScalarReq _send_packet = new fcPacket_UnicastScalarReq();
		_send_packet = _Packet_UnicastScalarEncode(cast_type, scalar);

		fcNetManager.EncodeString(ref _send_packet.receiver_name, receiver_name, 12);
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Fills every unicast scalar field except receiver_name: game id, world, unicast group type,
	/// account number, sender name with limit 12, cast type as a byte, and the scalar.
	/// </summary>
	private fcPacket_UnicastScalarReq _Packet_UnicastScalarEncode(fcE_COMMUNITY_CAST_TYPE cast_type, Int64 scalar) {
		fcPacket_UnicastScalarReq _send_packet = new fcPacket_UnicastScalarReq();
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST);
		_send_packet.sender_account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		
		fcNetManager.EncodeString(ref _send_packet.sender_name, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 12);

		_send_packet.cast_type = (byte)cast_type;
		_send_packet.scalar = scalar;

		return _send_packet;
	}

	/// <summary>
	/// Sets the same header fields as _Packet_UnicastScalarEncode but no scalar. The receiver name
	/// and the binary payload are left for the caller.
	/// </summary>
	private fcPacket_UnicastBinary16Req _Packet_UnicastBinary16Encode(fcE_COMMUNITY_CAST_TYPE cast_type) {
		fcPacket_UnicastBinary16Req _send_packet = new fcPacket_UnicastBinary16Req();
		_send_packet.game_id = 1;
		_send_packet.world_no = fcSingleton<fcPlayerInfo>.Instance.p_world_no;
		_send_packet.group_type = GetGroupType(fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST);
		_send_packet.sender_account_no = (UInt64)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		
		fcNetManager.EncodeString(ref _send_packet.sender_name, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, 12);

		_send_packet.cast_type = (byte)cast_type;

		return _send_packet;
	}

	/// <summary>
	/// Sends a binary fcDeathMatchInfo payload to one receiver, with scalar as map_key and scalar2
	/// as mode.
	/// </summary>
	public void Packet_UnicastBinary16_Death_Match_Req(string receiver_name, fcE_COMMUNITY_CAST_TYPE cast_type, Int64 scalar, Int64 scalar2) {
		fcPacket_UnicastBinary16Req _send_packet = _Packet_UnicastBinary16Encode(cast_type);

		fcNetManager.EncodeString(ref _send_packet.receiver_name, receiver_name, 12);

		fcDeathMatchInfo data = new fcDeathMatchInfo();
		// Both Int64 arguments are narrowed to Int32. In an unchecked context, 4294967297 keeps
		// only its low 32 bits and arrives as 1.
		data.map_key = (Int32)scalar;
		data.mode = (Int32)scalar2;

		// The payload is serialized into a separate fcByteStream first, then its data is copied
		// into the packet.
		fcByteStream buffer = new fcByteStream();
		data.Serialize(buffer);
		// The length is fixed at 8, the size of two Int32 values, rather than read from the
		// buffer. It matches the payload only while fcDeathMatchInfo serializes to those 8 bytes.
		_send_packet.binary_length = 8;
		// Copies the serialized bytes into the packet's binary array, starting at index 0.
		buffer.p_data.CopyTo(_send_packet.binary, 0);
		
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}
		
	public void Packet_ScalarGroupcastBinary16Req() {
		fcPacket_ScalarGroupcastBinary16Req _send_packet = new fcPacket_ScalarGroupcastBinary16Req();
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	public void Packet_ScalarGroupcastBinary32Req() {
		fcPacket_ScalarGroupcastBinary32Req _send_packet = new fcPacket_ScalarGroupcastBinary32Req();
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	public void Packet_ScalarGroupcastBinary128Req() {
		fcPacket_ScalarGroupcastBinary128Req _send_packet = new fcPacket_ScalarGroupcastBinary128Req();
		fcSingleton<fcNetManager>.Instance.Send_chat(_send_packet.PacketToByte());
	}

	/// <summary>
	/// Buddy requests go over the main connection through Send, passing true and 5.0f, and their
	/// acks are created with _hide_indicator true.
	/// </summary>
	public void Packet_BuddyListReq()
    {
        fcPacket_BuddyListReq _send_packet = new fcPacket_BuddyListReq();
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    /// <summary>
    /// The searched or requested buddy name is encoded with the same limit of 12 used for player
    /// names.
    /// </summary>
    public void Packet_RequestBuddyReq(string name)
    {
        fcPacket_RequestBuddyReq _send_packet = new fcPacket_RequestBuddyReq();
		fcNetManager.EncodeString(ref _send_packet.buddy_name, name, 12);
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_DeleteBuddyReq(UInt64 friend_player_no)
    {
        fcPacket_DeleteBuddyReq _send_packet = new fcPacket_DeleteBuddyReq();
		_send_packet.buddy_player_no = friend_player_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_GetBuddyRequestListReq()
    {
        fcPacket_GetBuddyRequestListReq _send_packet = new fcPacket_GetBuddyRequestListReq();
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }

    public void Packet_RecommendBuddyListReq()
    {
        fcPacket_RecommendBuddyListReq _send_packet = new fcPacket_RecommendBuddyListReq();
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_GetBuddyReceiveListReq()
    {
        fcPacket_GetBuddyReceiveListReq _send_packet = new fcPacket_GetBuddyReceiveListReq();
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), false, 5.0f);
    }
	
    public void Packet_AcceptBuddyReq(UInt64 friend_player_no)
    {
        fcPacket_AcceptBuddyReq _send_packet = new fcPacket_AcceptBuddyReq();
		_send_packet.buddy_player_no = friend_player_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_RefuseBuddyReq(UInt64 friend_player_no)
    {
        fcPacket_RefuseBuddyReq _send_packet = new fcPacket_RefuseBuddyReq();
		_send_packet.buddy_player_no = friend_player_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_CancelBuddyRequestReq(UInt64 friend_player_no)
    {
        fcPacket_CancelBuddyRequestReq _send_packet = new fcPacket_CancelBuddyRequestReq();
		_send_packet.buddy_player_no = friend_player_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_SearchBuddyReq(string name)
    {
        fcPacket_SearchBuddyReq _send_packet = new fcPacket_SearchBuddyReq();
		fcNetManager.EncodeString(ref _send_packet.buddy_name, name, 12);
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_HelpBuddyReq(UInt64 friend_player_no)
    {
        fcPacket_HelpBuddyReq _send_packet = new fcPacket_HelpBuddyReq();
		_send_packet.buddy_player_no = friend_player_no;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    /// <summary>
    /// Claims buddy help points. is_all defaults to false and is sent as a byte: 1 for true, 0 for
    /// false.
    /// </summary>
    public void Packet_ReceiveBuddyHelpReq(UInt64 friend_player_no, Int32 get_point, bool is_all = false)
    {
		// This check runs before anything is sent: if the BuddyPoint total plus get_point exceeds
		// _max_friend_point, a message box appears and the method returns. With 90 points and a
		// cap of 100, a get_point of 20 gives 110 and is blocked, while 10 gives exactly 100 and
		// passes.
		if(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.BuddyPoint) + get_point > fcSingleton<fcDataManager>.Instance._other_data._max_friend_point)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Get_FriendPoint_Error", fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}
		
        fcPacket_ReceiveBuddyHelpReq _send_packet = new fcPacket_ReceiveBuddyHelpReq();
		_send_packet.buddy_player_no = friend_player_no;
		int iIsAll = (is_all ? 1 : 0);
		_send_packet.is_all = (byte)iIsAll;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }
	
    public void Packet_BuddyRewardReq(bool is_tutorial)
    {
        fcPacket_BuddyRewardReq _send_packet = new fcPacket_BuddyRewardReq();
		_send_packet.is_tutorial = is_tutorial;
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }

	/// <summary>
	/// info_type defaults to fcE_PLAYER_INFO_TYPE.Nomal and is narrowed to a byte for info_case.
	/// The reply maps to Packet_GetHeroInfoAck with _hide_indicator true.
	/// </summary>
	public void Packet_GetHeroInfoReq(UInt64 player_no, fcE_PLAYER_INFO_TYPE info_type = fcE_PLAYER_INFO_TYPE.Nomal) {
		fcPacket_GetHeroInfoReq _send_packet = new fcPacket_GetHeroInfoReq();
		_send_packet.owner_player_no = player_no;
		_send_packet.info_case = (byte)info_type;

        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
	}

	/// <summary>
	/// Identifies a hero by both its owner's player number and its hero number.
	/// </summary>
	public void Packet_GetHeroSkillListReq(UInt64 owner_player_no, UInt64 hero_no) {
		fcPacket_GetHeroSkillListReq _send_packet = new fcPacket_GetHeroSkillListReq();
		_send_packet.owner_player_no = owner_player_no;
		_send_packet.hero_no = hero_no;

        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
	}
	
    /// <summary>
    /// The reply maps to fcGM_Net_Packet_Packet_GetPlayerRankingAck, which gets _hide_indicator
    /// true.
    /// </summary>
    public void Packet_GetPlayerRankingReq(UInt64 player_no)
    {
        fcPacket_GetPlayerRankingReq _send_packet = new fcPacket_GetPlayerRankingReq();
		_send_packet.ranking_player_no = player_no;
	       fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
    }

	public void Packet_GetPlayerEndlessScoreReq(UInt64 player_no) {
		fcPacket_GetPlayerEndlessScoreReq _send_packet = new fcPacket_GetPlayerEndlessScoreReq();
		_send_packet.score_player_no = player_no;
		fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
	}

	/// <summary>
	/// Like Packet_GetHeroInfoReq, but also sends a hero number in ranking_hero_no. The same Nomal
	/// default is narrowed to a byte.
	/// </summary>
	public void Packet_GetRankingHeroInfoReq(UInt64 player_no, UInt64 hero_no, fcE_PLAYER_INFO_TYPE info_type = fcE_PLAYER_INFO_TYPE.Nomal) {
		fcPacket_GetRankingHeroInfoReq _send_packet = new fcPacket_GetRankingHeroInfoReq();
		_send_packet.owner_player_no = player_no;
		_send_packet.ranking_hero_no = hero_no;
		_send_packet.info_case = (byte)info_type;
		fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), true, 5.0f);
	}
}
