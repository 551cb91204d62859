/*
 * Handles the answer to collecting help points from friends. On result 0, an is_all of 0 updates
 * that one friend's row through ReceivePoint, and any other value re-requests the whole friend
 * list. Other results are ignored.
 */
using UnityEngine;

public class fcGM_Net_Packet_ReceiveBuddyHelpAck : fcGameMessage
{
	int _result;
	ulong _player_no;
	byte _is_all;

	//=================================================
	public fcGM_Net_Packet_ReceiveBuddyHelpAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_ReceiveBuddyHelpAck packet = new fcPacket_ReceiveBuddyHelpAck();
		packet.ByteToPacket(pData);
	
		_result = packet.result;
		_player_no = packet.buddy_player_no;
		_is_all = packet.is_all;
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		if(_result == 0)
		{
			if(_is_all == 0)
			{
				fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.p_gamefriend_scrollview.ReceivePoint(_player_no);
			}
			else
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_BuddyListReq();
			}
		}
		
		return false;
	}
}
