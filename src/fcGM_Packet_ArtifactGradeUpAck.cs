/*
 * Applies an artifact grade-up. The main item's uid comes from the constructor or from SetData.
 * Update raises that item's grade, starts the smithing result effect, rebuilds the hero when the
 * item is equipped and refreshes item slots.
 */
using UnityEngine;

public class fcGM_Packet_ArtifactGradeUpAck : fcGameMessage
{
    ulong _item_uid = 0;

    public fcGM_Packet_ArtifactGradeUpAck()
    {

    }

    public fcGM_Packet_ArtifactGradeUpAck(ulong uid)
    {
        _item_uid = uid;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ArtifactGradeUpAck received_packet = new fcPacket_ArtifactGradeUpAck();
        received_packet.ByteToPacket(pData);

        _item_uid = received_packet.main_item_no;
    }

    public override bool Update()
    {
        if (_item_uid != 0)
        {
            fcItemInfo _find_info = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
            if (_find_info != null)
            {
                _find_info.SetArtifact_GradeUp();
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Combination_Artifact_Start(_find_info.p_data._key);

                // Only an equipped item changes the hero, so only then is Init called.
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
