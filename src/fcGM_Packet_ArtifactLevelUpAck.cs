/*
 * Applies an artifact level-up. The item uid, new level and experience come from the constructor
 * or from SetData. Update first starts the smithing reinforce effect, then writes the level and
 * experience onto the player's item and rebuilds the hero if that item is equipped.
 */
using UnityEngine;

public class fcGM_Packet_ArtifactLevelUpAck : fcGameMessage
{
    ulong _item_uid = 0;
    byte _level = 0;
    uint _exp = 0;

    public fcGM_Packet_ArtifactLevelUpAck()
    {

    }

    public fcGM_Packet_ArtifactLevelUpAck(ulong uid, byte level, uint exp)
    {
        _item_uid = uid;
        _level = level;
        _exp = exp;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ArtifactLevelUpAck received_packet = new fcPacket_ArtifactLevelUpAck();
        received_packet.ByteToPacket(pData);

        _item_uid = received_packet.item_no;
        _level = (byte)received_packet.ret_level;
        _exp = received_packet.ret_exp;
    }

    public override bool Update()
    {
        // The effect runs whenever the smithing UI exists, even when the uid is 0 or the item is
        // missing from the inventory.
        if (fcSingleton<fcUIManager>.Instance.p_smithing_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Reinforce_Artifact_Start(_item_uid, _level, _exp);
        }

        if (_item_uid != 0)
        {
            fcItemInfo _find_info = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
            if (_find_info != null)
            {
                _find_info.SetArtifact_LevelUp(_level, _exp);
            }

            // The null test is repeated because this equip check runs even when the lookup above
            // found nothing.
            if (_find_info != null && _find_info.p_list_type == fcItemManager.eListType.equip)
            {
                fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
            }
        }

        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

        return false;
    }
}
