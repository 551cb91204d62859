/*
 * Handles a friend search result. SetData keeps the result code and the found BuddyInfo, and
 * Update shows a search error box for any non-zero result.
 */
using UnityEngine;

public class fcGM_Net_Packet_SearchBuddyAck : fcGameMessage
{
    int _result;
	BuddyInfo _info;

	//=================================================
	public fcGM_Net_Packet_SearchBuddyAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_SearchBuddyAck packet = new fcPacket_SearchBuddyAck();
		packet.ByteToPacket(pData);
	
		_result = packet.result;
		_info = packet.search_data;
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		if(_result == 0)
		{
			// A found player is added to the recommend scroll view only while the friend UI's
			// recommend sub-tab is current; otherwise the result is discarded.
			if( fcSingleton<fcUIManager>.Instance.m_iCurUIType == 51 && 
				fcSingleton<fcUIManager>.Instance.m_iCurPart == 25 &&
				fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_now_subTab == fcE_Friend_SubPart.Tab_RecommendFriend)
			{
				fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_recommend_scrollview.AddSearchItem(_info);
			}
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Friend_Seach_Error", fcE_MESSAGE_BOX_TYPE.OK);
		}
		
		return false;
	}
}
