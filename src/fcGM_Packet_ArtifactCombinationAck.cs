/*
 * Shows the result of an artifact combination. The new item's uid comes from the constructor or
 * from SetData, and Update looks it up among the player's items to start the combination result
 * effect before refreshing item slots.
 */
using UnityEngine;

public class fcGM_Packet_ArtifactCombinationAck : fcGameMessage
{
    ulong _item_uid = 0;

    public fcGM_Packet_ArtifactCombinationAck()
    {

    }

    public fcGM_Packet_ArtifactCombinationAck(ulong uid)
    {
        _item_uid = uid;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ArtifactCombinationAck received_packet = new fcPacket_ArtifactCombinationAck();
        received_packet.ByteToPacket(pData);

        _item_uid = received_packet.new_item_no;
    }

    public override bool Update()
    {
        // A uid of 0 or an item that is not found skips the effect, but item slots are still
        // refreshed.
        if (_item_uid != 0)
        {
            fcItemInfo _find_info = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
            if (_find_info != null)
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Combination_Artifact_Start(_find_info.p_data._key);
            }
        }

        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

        return false;
    }
}
