/*
 * Stores another player's endless-mode score packet on the other-player window and refreshes the
 * rank part's labels when that part is active.
 */
using UnityEngine;

public class fcGM_Net_Packet_GetPlayerEndlessScoreAck : fcGameMessage
{

    //=================================================
    public fcGM_Net_Packet_GetPlayerEndlessScoreAck(){}
	
    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
    {
		fcPacket_GetPlayerEndlessScoreAck packet = new fcPacket_GetPlayerEndlessScoreAck();
		packet.ByteToPacket(pData);
		
		if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null)
		{
			// The packet is stored even while the rank part is hidden; with no window, it is
			// dropped.
			fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_endless_data = packet;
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
