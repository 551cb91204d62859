/*
 * Applies the outcome of a reinforce change to an item found by uid. Update always reports the
 * change value, flag and index to the smithing result UI when that UI exists. Only when the change
 * flag is set does it store the new total at the item's current reinforce level and write the
 * change value at the given index. In that case it also re-initialises the hero for an equipped
 * item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_ReinforceChangeAck : fcGameMessage
{
	private ulong _uid;
	private byte _reinforce_index;
	private ushort _total_value;
	private ushort _change_value;
	private bool _change;

	public fcGM_Packet_ReinforceChangeAck()
	{

	}

	/// <summary>
	/// The parameters list the change value before the total value, unlike the fields; the body
	/// maps each by name.
	/// </summary>
	public fcGM_Packet_ReinforceChangeAck(ulong uid, byte indoex, ushort change_value, ushort total_value, bool change)
	{
		_uid = uid;
		_reinforce_index = indoex;
		_total_value = total_value;
		_change_value = change_value;
		_change = change;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_ReinforceChangeAck Packet = new fcPacket_ReinforceChangeAck();
		Packet.ByteToPacket(pData);

		_uid = Packet.item_no;
		_reinforce_index = Packet.reinforce_change_index;
		_change_value = Packet.reinforce_change_value;
		_total_value = Packet.total_reinforce_value;
		_change = Packet.change;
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
			fcUIManager.Instance.p_smithing_ui.p_smithing_result.Callback_Reinforce_A(_uid, _change_value, _change, _reinforce_index);
		}

		// A false flag still reaches the UI above but leaves the item untouched.
		if(_change == true)
		{
			// The reinforce level is kept as is. Example: at level 5, a change of 30 at index 2
			// leaves level 5, sets the total to the packet's value and sets index 2 to 30.
			item.SetReinforce(item.p_reinforce_level, _total_value);
			item.SetReinforceInfo(_reinforce_index, _change_value);

            if (item.p_list_type == fcItemManager.eListType.equip)
			{
				fcPlayerInfo.Instance.m_PlayerHero.Init(null);
			}
		}

		return false;
	}
}
