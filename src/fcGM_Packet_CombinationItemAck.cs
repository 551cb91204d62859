/*
 * Handles a combination result. The item uid and the resulting item are both taken from the same
 * packet item. Update first runs the smithing result callback. It then adds the new item to the
 * inventory, but only when the uid is nonzero and the player already holds an item with that uid.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_CombinationItemAck : fcGameMessage
{
	private ulong _item_uid;
	private fcItemInfo _new_item;

	public fcGM_Packet_CombinationItemAck()
	{

	}

	public fcGM_Packet_CombinationItemAck(ulong uid, ItemProperty item)
	{
		_item_uid = uid;
		_new_item = new fcItemInfo(item);
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_CombinationItemAck Packet = new fcPacket_CombinationItemAck();
		Packet.ByteToPacket(pData);

		_item_uid = Packet.item.no;
		_new_item = new fcItemInfo(Packet.item);
	}

	public override bool Update()
	{
		fcUIManager.Instance.p_smithing_ui.p_smithing_result.Callback_Combination_A();

		if(_item_uid != 0)
		{
			fcItemInfo old_item = fcPlayerInfo.Instance.FindItem(_item_uid);

			if(old_item != null && _new_item != null)
			{
				fcPlayerInfo.Instance.p_inven_item_manamger.AddItem(_new_item);
			}
		}

		// Update returns false whether or not the item was added.
		return false;
	}
}
