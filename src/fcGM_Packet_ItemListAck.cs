/*
 * Loads the player's full item list, which can arrive in several chunks. SetData keeps only
 * entries whose key is nonzero and found in the item data table. Update sorts each kept item into
 * the warehouse when it has no hero uid, into the inventory at position 0, and onto the hero's
 * equipment otherwise. The chunk marked end re-initialises the hero, so chunks must be applied in
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_ItemListAck : fcGameMessage
{
	private bool _begin_list = false;
	private bool _end_list = false;

	/// <summary>
	/// Holds the items kept from one packet, so each message instance carries one chunk.
	/// </summary>
	private List<fcItemInfo> _item_list = new List<fcItemInfo>();

	public fcGM_Packet_ItemListAck()
	{

	}

	public override void SetData(byte[] pData)
	{
		fcPacket_ItemListAck Packet = new fcPacket_ItemListAck();
		Packet.ByteToPacket(pData);
		
		_begin_list = Packet.start;
		_end_list = Packet.end;

		for(int i = 0 ; i < Packet.item_count ; i ++)
        {
            if (Packet.item_list[i].key == 0)
                continue;       // 아이템 정보없음

            if (fcDataManager.Instance.GetDataInfo<fcDataInfoItem>(Packet.item_list[i].key, fcE_DATAINFO_TYPE.Item) == null)
                continue;       // 아이템 정보없음

            _item_list.Add(new fcItemInfo(Packet.item_list[i]));
		}
	}

	public override bool Update()
	{
		// Only the first chunk of a list clears the equip and inventory lists; later chunks append
		// to what earlier ones added. The warehouse list is cleared here as well.
		if(_begin_list != false)
		{
			fcPlayerInfo.Instance.p_hero_equip_manamger.ClearItemList();
			fcPlayerInfo.Instance.p_inven_item_manamger.ClearItemList();
			fcPlayerInfo.Instance.p_warehouse_item_manamger.ClearItemList();
		}
        foreach (fcItemInfo info in _item_list)
        {
            // Example: hero uid 0 goes to the warehouse whatever its position. Hero uid 12 goes to
            // the inventory at position 0, and is equipped at position 3.
            if (info.p_hero_uid == 0)
            {
                fcPlayerInfo.Instance.p_warehouse_item_manamger.AddItem(info);
            }           
			else
			{
                if (info.p_position == 0)
				{
					fcPlayerInfo.Instance.p_inven_item_manamger.AddItem(info);
				}
				else
				{
					fcPlayerInfo.Instance.m_PlayerHero.EquipItem(info);
				}
			}
		}

		if(_end_list != false)
		{
			// Hero Init waits for the last chunk, so it runs once with every equipped item from
			// all chunks in place.
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}

		return false;
	}
}
