/*
 * Equips an inventory item. Update finds the item by uid in the inventory, stores the packet's
 * slot as its position, flags its equip effect, equips it on the player hero and re-initialises
 * the hero. It then removes one of the item from the inventory and refreshes the hero view and the
 * slots. An unknown uid changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_EquipOnAck : fcGameMessage
{
	private ulong _equip_item_uid;
	private byte _equip_slot;

	public fcGM_Packet_EquipOnAck()
	{

	}
	public fcGM_Packet_EquipOnAck(ulong uid, byte slot)
	{
		_equip_item_uid = uid;
		_equip_slot = slot;
	}
	public override void SetData(byte[] pData)
	{
		fcPacket_EquipOnAck Packet = new fcPacket_EquipOnAck();
		Packet.ByteToPacket(pData);

		_equip_item_uid = Packet.item_no;
		_equip_slot = Packet.slot;
	}

	public override bool Update()
	{
		fcItemInfo info = fcPlayerInfo.Instance.p_inven_item_manamger.FindItem(_equip_item_uid);
		if(info != null)
		{
			// Set before EquipItem and Init run. A nonzero position is what the item list handler
			// treats as equipped.
			info.p_position = _equip_slot;
            info._show_equip_effect = true;

			fcPlayerInfo.Instance.m_PlayerHero.EquipItem(info);
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
			fcPlayerInfo.Instance.p_inven_item_manamger.RemoveItem(info, 1);

            fcUIManager.Instance.HeroViewEquip(info.p_data, true);
            fcUIManager.Instance.UpdateItemSlot(false);
		}

		return false;
	}
}
