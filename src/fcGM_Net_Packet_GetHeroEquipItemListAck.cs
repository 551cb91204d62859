/*
 * Collects another player's equipped items, which may arrive over several packets, into
 * p_other_hero_equip_info keyed by owner player number; Update does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Net_Packet_GetHeroEquipItemListAck : fcGameMessage
{

    //=================================================
    public fcGM_Net_Packet_GetHeroEquipItemListAck(){}
	
    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
    {
		fcPacket_GetHeroEquipItemListAck packet = new fcPacket_GetHeroEquipItemListAck();
		packet.ByteToPacket(pData);
		
		// A start packet replaces any earlier list for that owner with an empty one. Later packets
		// only append, so a start packet for the same owner must come first, since entries are
		// created only there.
		if(packet.start)
		{
			if(fcSingleton<fcPlayerInfo>.Instance.p_other_hero_equip_info.ContainsKey(packet.owner_player_no))
			{
				fcSingleton<fcPlayerInfo>.Instance.p_other_hero_equip_info.Remove(packet.owner_player_no);
			}
			fcSingleton<fcPlayerInfo>.Instance.p_other_hero_equip_info.Add(packet.owner_player_no, new List<ItemProperty>());
		}
		
		for(int i=0;i<packet.item_count;i++)
		{
			fcSingleton<fcPlayerInfo>.Instance.p_other_hero_equip_info[packet.owner_player_no].Add(packet.item_list[i]);
		}
    }
	
    //=================================================
    // Update
    public override bool Update()
    {
        return false;
    }
}
