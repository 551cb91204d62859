/*
 * Resets an item's re-option state. Update clears the item's re-option value. For option index 0
 * it clears re-option slot 0 and closes the smithing result. Any other index gets a fresh
 * ItemOption in that slot, and the result UI is told which index was reset. An equipped item then
 * re-initialises the player hero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_InitOptionCountAck : fcGameMessage
{
	private ulong _uid;
	private byte _option_index;

	public fcGM_Packet_InitOptionCountAck(ulong uid, byte index, ushort key, ushort value)
	{
		_uid = uid;
		_option_index = index;
	}
	public fcGM_Packet_InitOptionCountAck()
	{
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_InitOptionCountAck Packet = new fcPacket_InitOptionCountAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_option_index = Packet.reoption_no;
	}

	public override bool Update()
	{
		fcItemInfo item = fcPlayerInfo.Instance.FindItem(_uid);
		item.SetReOptionValue(0);
		if(_option_index == 0)
		{
			item.SetReOption(0, null);
			fcUIManager.Instance.UpdateItemSlot(false);
			fcUIManager.Instance.p_smithing_ui.p_smithing_result.Close();
		}
		else
		{
			// A new, default ItemOption replaces whatever option that index held.
			ItemOption option = new ItemOption();
			item.SetReOption(_option_index, option);
			fcUIManager.Instance.UpdateItemSlot(false);
			fcUIManager.Instance.p_smithing_ui.p_smithing_result.Callback_Reoption_ResetCount(_option_index);
		}

		// Only items in the equip list re-initialise the hero; inventory and warehouse items get
		// only the slot refresh above.
		if(item.p_list_type == fcItemManager.eListType.equip)
		{
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}

		return false;
	}
}
