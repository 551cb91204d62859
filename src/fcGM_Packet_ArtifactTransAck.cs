/*
 * Applies an artifact trans result. SetData takes the main item's uid and its new value. Update
 * stores that value on the player's item, starts the smithing effect if the smithing UI exists,
 * rebuilds the hero for an equipped item and refreshes item slots.
 */
using UnityEngine;

public class fcGM_Packet_ArtifactTransAck : fcGameMessage
{
    ulong _item_uid = 0;
    ushort _item_trans_valuse = 0;

    public fcGM_Packet_ArtifactTransAck()
    {
        
    }

    public fcGM_Packet_ArtifactTransAck(ulong uid, ushort value)
    {
        _item_uid = uid;
        _item_trans_valuse = value;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ArtifactTransAck received_packet = new fcPacket_ArtifactTransAck();
        received_packet.ByteToPacket(pData);

        _item_uid = received_packet.main_item_no;
        _item_trans_valuse = received_packet.main_trans_value;
    }

    public override bool Update()
    {
        if (_item_uid != 0)
        {
            fcItemInfo _find_info = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
            // Unlike the level-up handler, here the effect and the hero rebuild run only when the
            // item was found.
            if (_find_info != null)
            {
                _find_info.SetArtifact_ReinforceValue(_item_trans_valuse);

                if (fcSingleton<fcUIManager>.Instance.p_smithing_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Trans_Artifact_Start(_item_uid);
                }

                if (_find_info.p_list_type == fcItemManager.eListType.equip)
                {
                    fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
                }
            }
        }

        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

        return false;
    }
}
