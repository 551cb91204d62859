/*
 * Applies a re-option result. Update finds the item by uid among all the player's items and stores
 * the packet's option at the given re-option index. It then refreshes the item slots and
 * re-initialises the player hero when the item is equipped. An unknown uid changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_ReOptionAck : fcGameMessage
{
	private ulong _uid;
	private ItemOption _option;
	private byte _reoption_no;

	public fcGM_Packet_ReOptionAck()
	{

	}

	public fcGM_Packet_ReOptionAck(ulong uid, ItemOption option, byte reoption_no)
	{
		_uid = uid;
		_option = option;
		_reoption_no = reoption_no;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_ReOptionAck Packet = new fcPacket_ReOptionAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_option = Packet.option;
		_reoption_no = Packet.reoption_no;
	}

	public override bool Update()
	{
		fcItemInfo item = fcPlayerInfo.Instance.FindItem(_uid);

		if(item == null)
		{
			return false;
		}

		item.SetReOption(_reoption_no, _option);

		fcUIManager.Instance.UpdateItemSlot(false);

		// Only equipped items re-initialise the hero; other items need only the slot refresh
		// above.
		if(item.p_list_type == fcItemManager.eListType.equip)
		{
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}

		return false;
	}
}
