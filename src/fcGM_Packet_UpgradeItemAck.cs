using UnityEngine;

/// <summary>
/// Applies the upgraded item sent by the server to the equipped hero or the inventory.
/// </summary>
public class fcGM_Packet_UpgradeItemAck : fcGameMessage
{
	/// <summary>
	/// Stays null when the local constructor gets an item key missing from the item data, and
	/// Update then does nothing.
	/// </summary>
	private fcItemInfo _new_item;

	//========================================================
	public fcGM_Packet_UpgradeItemAck()
	{

	}
	
	//========================================================
	public fcGM_Packet_UpgradeItemAck(ItemProperty info)
	{		
		// check item key
		if (fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(info.key, fcE_DATAINFO_TYPE.Item) != null)
		{
			// player item data process.
			_new_item = new fcItemInfo(info);
		}
	}

	//========================================================
	public override void SetData(byte[] pData)
	{
		fcPacket_UpgradeItemAck packet = new fcPacket_UpgradeItemAck();
		packet.ByteToPacket(pData);

		_new_item = new fcItemInfo(packet.item);
	}
	
	//========================================================
	public override bool Update()
	{
		if (_new_item == null)
			return false;

		// item change for player and hero.
		if (fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.FindItem(_new_item.p_uid) != null)
		{
			// An equipped item is unequipped, the new item stored as equipped, and the hero
			// re-initialized so stats are rebuilt from the new item.
			fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.UnEquipItem(_new_item.p_uid);
			fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.AddItem(_new_item);
			fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
		}
		else if (fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem(_new_item.p_uid) != null)
		{
			fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.AddItem(_new_item);
		}
		// Slots are refreshed even when the uid is found in neither place.
		fcSingleton<fcUIManager>.Instance.UpdateItemSlot(false);	
		
		return false;
	}
}
