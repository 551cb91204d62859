/*
 * Moves an unequipped item back to the inventory. Update looks the uid up among the equipped
 * items, takes the item off the player hero, resets its position to 0 and adds it to the
 * inventory. It then refreshes the hero view and the item slots. A uid not found among equipped
 * items changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_EquipOffAck : fcGameMessage
{
	private ulong _equip_item_uid;

	public fcGM_Packet_EquipOffAck()
	{

	}

	public fcGM_Packet_EquipOffAck(ulong uid)
	{
		_equip_item_uid = uid;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_EquipOffAck Packet = new fcPacket_EquipOffAck();
		Packet.ByteToPacket(pData);

		_equip_item_uid = Packet.item_no;
	}

	public override bool Update()
	{
		fcItemInfo info = fcPlayerInfo.Instance.p_hero_equip_manamger.FindItem(_equip_item_uid);
		if(info != null)
        {
            // The hero is re-initialised only when UnEquipItem reports success.
            if (fcPlayerInfo.Instance.m_PlayerHero.UnEquipItem(info))
            {
                fcPlayerInfo.Instance.m_PlayerHero.Init(null);
            }

			// Position 0 is the value the item list handler files into the inventory rather than
			// equipping.
			info.p_position = 0;
			fcPlayerInfo.Instance.p_inven_item_manamger.AddItem(info);

            fcUIManager.Instance.HeroViewEquip(info.p_data, false);
            fcUIManager.Instance.UpdateItemSlot(false);
		}

		return false;
	}
}
