/*
 * Stores another player's ranking packet on the other-player window as p_ranking_data and
 * refreshes the rank part's labels only when that part is active. With no window, the packet is
 * dropped; Update does nothing.
 */
using UnityEngine;

public class fcGM_Net_Packet_Packet_GetPlayerRankingAck : fcGameMessage
{
    //=================================================
    public fcGM_Net_Packet_Packet_GetPlayerRankingAck(){}
	
    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
    {
		fcPacket_GetPlayerRankingAck packet = new fcPacket_GetPlayerRankingAck();
		packet.ByteToPacket(pData);
		
		if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_ranking_data = packet;
			if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_part_player_rank.gameObject.activeSelf)
			{
				fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_part_player_rank.UpdateLabel();
			}
		}
    }
	
    //=================================================
    // Update
    public override bool Update()
    {
        return false;
    }
}
