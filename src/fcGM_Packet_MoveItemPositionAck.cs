/*
 * Moves an item between the inventory and the warehouse. A hero number of 0 takes the item out of
 * the inventory and puts it in the warehouse. Any other value takes it from the warehouse into the
 * inventory. In both cases the item's hero id is first set to that number. A uid missing from the
 * source list changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_MoveItemPositionAck : fcGameMessage
{
	private ulong _uid;
	private ulong _hero_no;

	public fcGM_Packet_MoveItemPositionAck()
	{

	}

	public override void SetData(byte[] pData)
	{
		fcPacket_MoveItemPositionAck Packet = new fcPacket_MoveItemPositionAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_hero_no = Packet.hero_no;
	}

	public override bool Update()
	{
		fcItemInfo item = null;
		if(_hero_no == 0)
		{
            // The removed item is what gets re-added below. The null check after this covers a uid
            // that is not in the source list.
            item = fcPlayerInfo.Instance.p_inven_item_manamger.RemoveItem(_uid);
        }
        else
        {
            item = fcPlayerInfo.Instance.p_warehouse_item_manamger.RemoveItem(_uid);
        }

        if (item == null)
		{
			return false;
		}

		// Set before AddItem. Hero id 0 matches the rule the add and list handlers use to file
		// items in the warehouse.
		item.SetHeroID(_hero_no);

        if (_hero_no == 0)
        {
            fcPlayerInfo.Instance.p_warehouse_item_manamger.AddItem(item);
        }
        else
        {
            fcPlayerInfo.Instance.p_inven_item_manamger.AddItem(item);
        }

        fcUIManager.Instance.UpdateItemSlot(false);

		return false;
	}
}
