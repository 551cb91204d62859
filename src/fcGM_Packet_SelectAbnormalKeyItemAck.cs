/*
 * Sets the chosen abnormal key on an item. Update finds the item by uid among the player's items,
 * stores the key, refreshes the slots and passes the item to the smithing result's re-abnormal
 * callback. It re-initialises the hero when the item is equipped. An unknown uid changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_SelectAbnormalKeyItemAck : fcGameMessage
{
	private ulong _uid;
	private uint _abnormal_key;

	public fcGM_Packet_SelectAbnormalKeyItemAck()
	{

	}

	public fcGM_Packet_SelectAbnormalKeyItemAck(ulong uid, uint abnormal_key)
	{
		_uid = uid;
		_abnormal_key = abnormal_key;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_SelectAbnormalKeyItemAck Packet = new fcPacket_SelectAbnormalKeyItemAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_abnormal_key = Packet.abnormal_key;
	}

	public override bool Update()
	{
		fcItemInfo item = fcPlayerInfo.Instance.FindItem(_uid);

		if(item == null)
		{
			return false;
		}

		item.SetSkillAbnormal(_abnormal_key);
		fcUIManager.Instance.UpdateItemSlot(false);
		// The smithing UI is not null-checked here, so it must exist when this message runs.
		fcUIManager.Instance.p_smithing_ui.p_smithing_result.Callback_Reabnormal(item);

		if(item.p_list_type == fcItemManager.eListType.equip)
		{
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}

		return false;
	}
}
