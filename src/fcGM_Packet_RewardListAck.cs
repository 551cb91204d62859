/*
 * Shows reward popups. The reward list comes from a single reward, a prepared list, or the packet
 * through SetData, and Update opens one popup per reward in list order.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcGM_Packet_RewardListAck : fcGameMessage
{
    List<fcRewardData> _reward_list;

    public fcGM_Packet_RewardListAck()
    {

    }

    public fcGM_Packet_RewardListAck(fcRewardData reward_data)
    {
        _reward_list = new List<fcRewardData>();
        _reward_list.Add(reward_data);
    }

    public fcGM_Packet_RewardListAck(List<fcRewardData> reward_list)
    {
        _reward_list = reward_list;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RewardListAck received_packet = new fcPacket_RewardListAck();
        received_packet.ByteToPacket(pData);

        _reward_list = new List<fcRewardData>();
        // reward_count sets how many entries are read, so the packet's reward_list must hold at
        // least that many. A count of 0 gives an empty list and no popups.
        for (int i = 0; i < received_packet.reward_count; ++i)
        {
            fcRewardData rewardData = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
            rewardData.type = (fcE_REWARD_TYPE)received_packet.reward_list[i].reward_type;
            rewardData.value = received_packet.reward_list[i].reward_value;
            rewardData.count = received_packet.reward_list[i].reward_count;

            _reward_list.Add(rewardData);
        }
    }

    public override bool Update()
    {
        // _reward_list must have been set by a constructor overload or by SetData before this loop
        // runs.
        for (int i = 0; i < _reward_list.Count; ++i)
        {
            fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(_reward_list[i], null, string.Empty);
        }
        
        return false;
    }
}
