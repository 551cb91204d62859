/*
 * Keeps the decoded guild-list packet, and in Update appends its entries to the guild-list UI
 * scroll view. The null check skips a message whose SetData never ran.
 */
using UnityEngine;

public class fcGM_Packet_GetGuildListAck : fcGameMessage
{
	fcPacket_GetGuildListAck _ack;
	
	public fcGM_Packet_GetGuildListAck(){}
	
	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_GetGuildListAck packet = new fcPacket_GetGuildListAck();
		packet.ByteToPacket(pData);
		
		_ack = packet;
	}
	
	//=================================================
	// Update
	public override bool Update()
	{
		if(_ack != null)
			fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_scroll.AddItemList(_ack);
		return false;
	}
}
