/*
 * Removes a sold item. Update unequips it from the player hero if it was equipped and then
 * re-initialises the hero. Otherwise it removes the item from the inventory. The item slots are
 * refreshed either way.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_SellItemAck : fcGameMessage
{
	private ulong _sell_item_uid;

	public fcGM_Packet_SellItemAck()
	{

	}

	public fcGM_Packet_SellItemAck(ulong uid)
	{
		_sell_item_uid = uid;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_SellItemAck Packet = new fcPacket_SellItemAck();
		Packet.ByteToPacket(pData);

		_sell_item_uid = Packet.item_no;
	}

	public override bool Update()
	{
        if (fcPlayerInfo.Instance.m_PlayerHero.UnEquipItem(_sell_item_uid))
        {
            fcPlayerInfo.Instance.m_PlayerHero.Init(null);
        }
        else
        {
            // Only the inventory is tried here; the warehouse is not searched.
            fcPlayerInfo.Instance.p_inven_item_manamger.RemoveItem(_sell_item_uid);
        }
            
        fcUIManager.Instance.UpdateItemSlot(false);

		return false;
	}
}
