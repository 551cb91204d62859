/*
 * Handles the server's answer to accepting a friend request. SetData copies the result code, the
 * friend's account and player numbers and the converted name, and Update acts on them. On result 0
 * it registers the friend's account in the friend scalar group, sends that friend a
 * friend-accepted unicast carrying the local account number, and removes the entry by player
 * number from the received-requests list. Results 1, 2 and 3, and any other code, each show their
 * own error text in an OK box.
 */
using UnityEngine;
public class fcGM_Net_Packet_AcceptBuddyAck : fcGameMessage
{
	int _result;
	ulong _player_account_no;
	ulong _player_no;
	string _name = string.Empty;

	//=================================================
	public fcGM_Net_Packet_AcceptBuddyAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_AcceptBuddyAck packet = new fcPacket_AcceptBuddyAck();
		packet.ByteToPacket(pData);
	
		_result = packet.result;
		_player_account_no = packet.buddy_account_no;
		_player_no = packet.buddy_player_no;
		_name = fcNetManager.ConvertString(packet.buddy_name);
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		switch(_result)
		{
			case 0:
				// The account number is cast from ulong to long for the group registration, so a
				// value above long.MaxValue becomes negative.
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_FRIEND, (long)_player_account_no, false);
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(_name, fcE_COMMUNITY_CAST_TYPE.CAST_FRIEND_ACCEPTED, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no);
				
				fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_receive_scrollview.DeleteItem(_player_no);
				break;
				
			case 1:fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Accept_Error_1"), fcE_MESSAGE_BOX_TYPE.OK);break;
				
			case 2:
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Accept_Error_2"), fcE_MESSAGE_BOX_TYPE.OK);
				break;
				
			case 3:
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Accept_Error_3"), fcE_MESSAGE_BOX_TYPE.OK);
				break;
				
			default:
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Accept_Error_Default"), fcE_MESSAGE_BOX_TYPE.OK);
				break;
		}
		
		return false;
	}
}
