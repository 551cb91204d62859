/*
 * Handles the answer to withdrawing a sent friend request. SetData keeps the result and the
 * friend's player number. On result 0, Update removes that player from the sent-requests list; any
 * other result shows the request-cancel text in an OK box.
 */
using UnityEngine;

public class fcGM_Net_Packet_CancelBuddyRequestAck : fcGameMessage
{
	int _result;
	ulong _player_no;

	//=================================================
	public fcGM_Net_Packet_CancelBuddyRequestAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_CancelBuddyRequestAck packet = new fcPacket_CancelBuddyRequestAck();
		packet.ByteToPacket(pData);
	
		_result = packet.result;
		_player_no = packet.buddy_player_no;
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		if(_result == 0)
		{
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_request_scrollview.DeleteItem(_player_no);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Request_Cancel"), fcE_MESSAGE_BOX_TYPE.OK);
		}
		
		return false;
	}
}
