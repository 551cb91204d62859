/*
 * Removes several sold items at once. SetData copies the first item_cnt uids from the packet.
 * Update removes each of them from the inventory and then refreshes the item slots once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_SellItemMultiAck : fcGameMessage
{
    private ulong[] _sell_item_list;

	public fcGM_Packet_SellItemMultiAck()
	{

	}

	public override void SetData(byte[] pData)
	{
		fcPacket_SellItemMultiAck Packet = new fcPacket_SellItemMultiAck();
		Packet.ByteToPacket(pData);

        // Sized by item_cnt, so a count of 0 gives an empty array and Update only refreshes the
        // slots.
        _sell_item_list = new ulong[Packet.item_cnt];
        for (int i = 0; i < Packet.item_cnt; i++)
        {
            _sell_item_list[i] = Packet.item_no[i];
        }
    }

	public override bool Update()
	{
        foreach (ulong item_no in _sell_item_list)
        {
            fcPlayerInfo.Instance.p_inven_item_manamger.RemoveItem(item_no);
        }

        fcUIManager.Instance.UpdateItemSlot(false);

		return false;
	}
}
