/*
 * Replaces a hero's equip item key list with the keys from the packet, dropping zero keys. If the
 * select-hero UI exists, Update then reselects that hero in its list. The list is rewritten in
 * SetData or the constructor, so the change is in place before Update runs, and Update only
 * refreshes the view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;

public class fcGM_Packet_CharacterEquipListAck : fcGameMessage
{
	private fcHeroSimpleInfo _info;

	public fcGM_Packet_CharacterEquipListAck()
	{

	}

	public fcGM_Packet_CharacterEquipListAck(ulong hero_no, List<int> item_list)
	{
		_info = fcPlayerInfo.Instance.GetHeroInfo(hero_no);

		_info._equip_item_list.Clear();

		foreach(int key in item_list)
        {
            if (key != 0)
			    _info._equip_item_list.Add(key);
		}
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_CharacterEquipListAck Packet = new fcPacket_CharacterEquipListAck();
		Packet.ByteToPacket(pData);

		_info = fcPlayerInfo.Instance.GetHeroInfo(Packet.hero_no);

		// Cleared first, so the packet fully replaces the list. Zero entries are dropped, so keys
		// 3, 0, 7 are stored as 3, 7.
		_info._equip_item_list.Clear();

		for(int i = 0 ; i < Packet.item_count ; i ++)
        {
            if (Packet.item_key[i] != 0)
			    _info._equip_item_list.Add((int)Packet.item_key[i]);
		}
	}

	public override bool Update()
	{
        if (fcUIManager.Instance.p_select_hero_ui != null)
        {
            fcUIManager.Instance.p_select_hero_ui.p_sv_hero_list.SelectHero(_info._no);
        }

		return false;
	}
}
