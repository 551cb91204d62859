/*
 * Swaps the positions of two equipped items. SetData looks up both uids in the equip manager as
 * soon as the packet is read. Update gives each item its new position and refreshes the slots, and
 * does nothing if either item was not found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_SwapItemPositionAck : fcGameMessage
{
	private fcItemInfo _first_item;
	private byte _first_position;
	private fcItemInfo _second_item;
	private byte _second_position;

	public fcGM_Packet_SwapItemPositionAck()
	{

	}

	public override void SetData(byte[] pData)
	{
		fcPacket_SwapItemPositionAck Packet = new fcPacket_SwapItemPositionAck();
		Packet.ByteToPacket(pData);

		// The lookup happens in SetData rather than in Update, so the equip list at parse time
		// decides which items are moved.
		_first_item = fcPlayerInfo.Instance.p_hero_equip_manamger.FindItem(Packet.first_item_no);
		_second_item = fcPlayerInfo.Instance.p_hero_equip_manamger.FindItem(Packet.second_item_no);

		_first_position = Packet.first_item_position;
		_second_position = Packet.second_item_position;
	}

	public override bool Update()
	{
		if(_first_item == null || _second_item == null)
		{
			return false;
		}

		_first_item.SetItemPosition(_first_position);
		_second_item.SetItemPosition(_second_position);

		fcUIManager.Instance.UpdateItemSlot(false);

		return false;
	}
}
