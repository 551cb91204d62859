/*
 * Gathers another player's skill list, possibly split over several packets, and hands it to the
 * angel-stone part of the other-player window.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Net_Packet_GetHeroSkillListAck : fcGameMessage
{
	List<SkillInfo> _skills = new List<SkillInfo>();
	
	//=================================================
    public fcGM_Net_Packet_GetHeroSkillListAck(){}
	
    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
    {
		fcPacket_GetHeroSkillListAck packet = new fcPacket_GetHeroSkillListAck();
		packet.ByteToPacket(pData);
		
		if(packet.start)
		{
			// A start packet empties the list; each packet then appends its skill_info_count
			// entries.
			_skills.Clear();
		}
		
		for(int i=0;i<packet.skill_info_count;i++)
		{
			_skills.Add(packet.skill_info[i]);
		}
	
		// The list is forwarded with the start and end flags only while the window exists and is
		// active; otherwise the skills remain only in _skills.
		if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null &&
			fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.gameObject.activeSelf)
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_part_angelstone.SetData(_skills, packet.start, packet.end);
		}
    }
	
    //=================================================
    // Update
    public override bool Update()
    {
        return false;
    }
}
