/*
 * Shows the reward for using an item. SetData builds reward data from the packet's attach type,
 * value and count, and Update shows it in the reward popup.
 */
using UnityEngine;
using fcPacket;


public class fcGM_Packet_UseItemAck : fcGameMessage
{
    private fcRewardData _reward_data;

    public fcGM_Packet_UseItemAck()
	{
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_UseItemAck Packet = new fcPacket_UseItemAck();
		Packet.ByteToPacket(pData);

        _reward_data = new fcRewardData((fcE_REWARD_TYPE)Packet.attach_type, (int)Packet.attach_value, (int)Packet.attach_cnt);
	}

	public override bool Update()
	{
        // Only the reward data is passed; the other popup arguments are left null or empty.
        fcUIManager.Instance.p_reward_popup.Show(_reward_data, null, string.Empty, null);

		return false;
	}
}
