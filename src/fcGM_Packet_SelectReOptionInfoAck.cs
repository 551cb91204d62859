/*
 * Applies a selected re-option. Update finds the item by uid and builds an fcItemOption from the
 * packet option and the item's data. It stores the re-option value on the item, refreshes the
 * slots and hands the item and the built option to the smithing UI. An equipped item then
 * re-initialises the hero. An unknown uid changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_SelectReOptionInfoAck : fcGameMessage
{
	private ulong _uid;
	private ItemOption _option;
	private byte _reoption_value;

	public fcGM_Packet_SelectReOptionInfoAck()
	{

	}

	public fcGM_Packet_SelectReOptionInfoAck(ulong uid, ItemOption option, byte reoption_value)
	{
		_uid = uid;
		_option = option;
		_reoption_value = reoption_value;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_SelectReOptionInfoAck Packet = new fcPacket_SelectReOptionInfoAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_option = Packet.option;
		_reoption_value = Packet.reoption_value;
	}

	public override bool Update()
	{
		fcItemInfo item = fcPlayerInfo.Instance.FindItem(_uid);

		if(item == null)
		{
			return false;
		}

		// The built option goes only to the smithing UI; it is not stored on the item here.
		fcItemOption option = new fcItemOption();
		option.Set(_option, item.p_data);
		item.SetReOptionValue(_reoption_value);

		fcUIManager.Instance.UpdateItemSlot(false);
		fcUIManager.Instance.p_smithing_ui.SelectReOption(item, option);

		if(item.p_list_type == fcItemManager.eListType.equip)
		{
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}

		return false;
	}
}
