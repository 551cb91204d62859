/*
 * Applies a reinforce result to an item found by uid among the player's items. Update first
 * notifies the smithing result UI, when present, with the reinforce value from the packet's
 * reinforce info. It then stores the new reinforce level and value and records the info value
 * under that level. For an equipped item it re-initialises the hero. An unknown uid changes
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_ReinforceAck : fcGameMessage
{
	private ulong _uid;
	private byte _reinforce;
	private ushort _reinforce_value;
	private ItemReinforce _reinforce_info;

	public fcGM_Packet_ReinforceAck()
	{

	}

	public fcGM_Packet_ReinforceAck(ulong uid, byte reinforce, ushort reinforce_value, ItemReinforce reinforce_info)
	{
		_uid = uid;
		_reinforce = reinforce;
		_reinforce_value = reinforce_value;
		_reinforce_info = reinforce_info;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_ReinforceAck Packet = new fcPacket_ReinforceAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_reinforce = Packet.reinforce;
		_reinforce_value = Packet.reinforce_value;
		_reinforce_info = Packet.reinforce_info;
	}

	public override bool Update()
	{
		fcItemInfo item = fcPlayerInfo.Instance.FindItem(_uid);

		if(item == null)
		{
			return false;
		}

		if(fcUIManager.Instance.p_smithing_ui != null)
		{
			// The last two arguments, true and 0, fill the change flag and index that the
			// reinforce-change handler takes from its packet.
			fcUIManager.Instance.p_smithing_ui.p_smithing_result.Callback_Reinforce_A(_uid, _reinforce_info.reinforce_value, true, 0);
		}

		item.SetReinforce(_reinforce, _reinforce_value);
		// The level is used as the index for SetReinforceInfo, which the reinforce-change handler
		// calls with its own change index.
		item.SetReinforceInfo(_reinforce, _reinforce_info.reinforce_value);

		if(item.p_list_type == fcItemManager.eListType.equip)
		{
			fcPlayerInfo.Instance.m_PlayerHero.Init(null);
		}
        
		return false;
	}
}
