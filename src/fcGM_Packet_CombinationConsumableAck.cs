/*
 * Handles a consumable combination result. SetData records the reward key and count and updates
 * the remaining time for that combination key, and Update only shows the alchemy result.
 */
using UnityEngine;

public class fcGM_Packet_CombinationConsumableAck : fcGameMessage
{
    int _reward_key = 0;
    int _reward_count = 0;
    public fcGM_Packet_CombinationConsumableAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CombinationConsumableAck received_packet = new fcPacket_CombinationConsumableAck();
        received_packet.ByteToPacket(pData);

        _reward_key = received_packet.new_item_key;
        _reward_count = received_packet.add_item_cnt;


        // The remaining time is overwritten when the key is already present and added otherwise,
        // so repeated combinations with one key keep a single entry.
        if (fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time.ContainsKey(received_packet.combination_info.combination_key) == true)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time[received_packet.combination_info.combination_key] = received_packet.combination_info.remain_time;
        }else
        {
            fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time.Add(received_packet.combination_info.combination_key, received_packet.combination_info.remain_time);
        }
    }

    public override bool Update()
    {
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Result_Alchemy(_reward_key, _reward_count);

        return false;
    }
}
