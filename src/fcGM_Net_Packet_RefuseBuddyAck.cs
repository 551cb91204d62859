/*
 * Handles the answer to refusing a received friend request. SetData keeps the result and player
 * number. On result 0, Update removes that player from the received-requests list; otherwise it
 * shows the refuse error text in an OK box.
 */
using UnityEngine;

public class fcGM_Net_Packet_RefuseBuddyAck : fcGameMessage
{
	int _result;
	ulong _player_no;

	//=================================================
	public fcGM_Net_Packet_RefuseBuddyAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_RefuseBuddyAck packet = new fcPacket_RefuseBuddyAck();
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
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_receive_scrollview.DeleteItem(_player_no);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Refuse_Error"), fcE_MESSAGE_BOX_TYPE.OK);
		}
		
		return false;
	}
}
