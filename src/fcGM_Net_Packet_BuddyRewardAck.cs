/*
 * Reports the result of collecting a friend reward. SetData copies the result, a result reward
 * count, and the reward's type, value and count into _reward_data. On result 0, Update refreshes
 * the game-friend labels and plays the reward effect with that data; any other result does
 * nothing.
 */
using UnityEngine;

public class fcGM_Net_Packet_BuddyRewardAck : fcGameMessage
{
	int _result;
	int _result_reward_count;
	fcRewardData _reward_data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);

	//=================================================
	public fcGM_Net_Packet_BuddyRewardAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_BuddyRewardAck packet = new fcPacket_BuddyRewardAck();
		packet.ByteToPacket(pData);
	
		_result = packet.result;
		_result_reward_count = (int)packet.result_reward_cnt;
		_reward_data.type = (fcE_REWARD_TYPE)packet.reward_type;
		_reward_data.value = (int)packet.reward_value;
		_reward_data.count = (int)packet.reward_cnt;
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		if(_result == 0)
		{
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.UpdateUILabel();
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.p_reward.ShowEffect(_reward_data, _result_reward_count);
		}
		
		return false;
	}
}
