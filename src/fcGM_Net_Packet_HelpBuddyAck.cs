/*
 * Handles the answer to sending help to friends. On result 0, a player number of 0 triggers a
 * fresh friend-list request, and any other number calls SendStamina on the game-friend scroll view
 * for that friend. Failures are ignored.
 */
using UnityEngine;

public class fcGM_Net_Packet_HelpBuddyAck : fcGameMessage
{
	int _result;
	ulong _player_no;

	//=================================================
	public fcGM_Net_Packet_HelpBuddyAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_HelpBuddyAck packet = new fcPacket_HelpBuddyAck();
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
			if(_player_no == 0)
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_BuddyListReq();
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.p_gamefriend_scrollview.SendStamina(_player_no);
			}
		}
		return false;
	}
}
