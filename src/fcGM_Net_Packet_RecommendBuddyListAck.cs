/*
 * Keeps the recommended-friends packet from SetData. In Update, it merges the packet's entries
 * into p_recommend_friend_list keyed by name, then refreshes the recommend scroll view if that tab
 * is showing.
 */
using UnityEngine;

public class fcGM_Net_Packet_RecommendBuddyListAck : fcGameMessage
{
	fcPacket_RecommendBuddyListAck _ack;
	
	//=================================================
	public fcGM_Net_Packet_RecommendBuddyListAck(){}
	
	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_RecommendBuddyListAck packet = new fcPacket_RecommendBuddyListAck();
		packet.ByteToPacket(pData);
		
		_ack = packet;
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		if(fcSingleton<fcUIManager>.Instance.p_friend_ui == null)
			return false;
		
		// An entry is skipped if it is the local player, a friend, a sent or received request, or
		// already recommended, so repeated packets add no duplicates.
		for(int i=0;i<_ack.buddy_count;i++)
		{
			string name = fcNetManager.ConvertString(_ack.buddy_info[i].name);
			if(name == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
				continue;
			
			if(fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.ContainsKey(name))
				continue;
			
			if(fcSingleton<fcPlayerInfo>.Instance.p_request_friend_list.ContainsKey(name))
				continue;
			
			if(fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.ContainsKey(name))
				continue;
			
			if(!fcSingleton<fcPlayerInfo>.Instance.p_recommend_friend_list.ContainsKey(name))//중복 데이터 체크
				fcSingleton<fcPlayerInfo>.Instance.p_recommend_friend_list.Add(name, _ack.buddy_info[i]);
		}
		
		// The scroll view is rebuilt only when the UI type, part and sub-tab all match; otherwise
		// the new entries stay in the dictionary.
		if( fcSingleton<fcUIManager>.Instance.m_iCurUIType == 51 && 
			fcSingleton<fcUIManager>.Instance.m_iCurPart == 25 &&
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_now_subTab == fcE_Friend_SubPart.Tab_RecommendFriend)
		{
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_notify.p_recommend_scrollview.AddItemList();
		}
		
		return false;
	}
}
