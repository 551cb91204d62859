/*
 * Removes an item, or part of its stack, by uid. Update tries three places in order. First it
 * unequips the item from the player hero, re-initialising the hero on success. Failing that, it
 * removes the move count from the inventory, and failing that, from the warehouse. Then, while the
 * main scene shows UI type 44, it refreshes the shop point display, and it refreshes the item
 * slots in every case.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_RemoveItemAck : fcGameMessage
{
	private ulong _remove_item_uid = 0;
	private uint _move_count = 0;

	public fcGM_Packet_RemoveItemAck()
	{

	}

	public fcGM_Packet_RemoveItemAck(ulong uid, uint move_count)
	{
		_remove_item_uid = uid;
		_move_count = move_count;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_RemoveItemAck Packet = new fcPacket_RemoveItemAck();
		Packet.ByteToPacket(pData);

		_remove_item_uid = Packet.item_no;
		_move_count = (uint)Packet.move_count;
	}

	public override bool Update()
	{
		// The equip check comes first, and the move count is not passed for an equipped item.
		if(fcPlayerInfo.Instance.m_PlayerHero.UnEquipItem(_remove_item_uid))
		{
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}
		else if(fcPlayerInfo.Instance.p_inven_item_manamger.FindItem(_remove_item_uid) != null)
		{
			fcPlayerInfo.Instance.p_inven_item_manamger.RemoveItem(_remove_item_uid, _move_count);
		}
        else if (fcPlayerInfo.Instance.p_warehouse_item_manamger.FindItem(_remove_item_uid) != null)
        {
            fcPlayerInfo.Instance.p_warehouse_item_manamger.RemoveItem(_remove_item_uid, _move_count);
        }

        // This is the same scene and UI type test the add handler uses before its shop reward
        // effect.
        if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcUIManager.Instance.m_iCurUIType == 44)
        {
            fcUIManager.Instance.p_shop_ui.UpdatePointUI();
        }

        fcUIManager.Instance.UpdateItemSlot(false);

		return false;
	}
}
