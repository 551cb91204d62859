/*
 * Finishes an avatar combination. The constructor takes the result from the player's items, while
 * SetData builds it from the packet. Update then shows the auto rank-up view or the combination
 * effect, adds the result to the inventory and raises the new-item notices. After that it removes
 * the base item and each material by uid, then refreshes the hero and the item slots.
 */
using UnityEngine;

public class fcGM_Packet_AvatarCombinationAck : fcGameMessage
{
    fcItemInfo _taget_item = null;

    ulong _uid = 0;
    ulong[] _material_uids = null;
    bool _is_auto = false;

    public fcGM_Packet_AvatarCombinationAck()
    {

    }

    public fcGM_Packet_AvatarCombinationAck(ulong new_uid, ulong uid, ulong[] material_uids)
    {
        // FindItem may return null, and in that case Update does nothing.
        _taget_item = fcSingleton<fcPlayerInfo>.Instance.FindItem(new_uid);
        _material_uids = material_uids;
        _uid = uid;
        _is_auto = false;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_AvatarCombinationAck received_packet = new fcPacket_AvatarCombinationAck();
        received_packet.ByteToPacket(pData);

        _taget_item = new fcItemInfo(received_packet.new_item_no);
        // The SetData path sets the base uid and any material uids to 0, so the removals in Update
        // are then called with 0.
        _uid = 0;
        if (_material_uids!= null)
        {
            for (int i = 0; i < _material_uids.Length; i++)
            {
                _material_uids[i] = 0;
            }
        }

        // auto_combination decides in Update whether the auto rank-up view or the single
        // combination effect is shown.
        _is_auto = received_packet.auto_combination;
    }

    public override bool Update()
    {
        if (_taget_item != null)
        {
            if (_is_auto == true)
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_auto_Avatar_RankUp.Setting(_taget_item);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Combination_Artifact_Start(_taget_item.p_data._key);
            }
            fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.AddItem(_taget_item);


            _taget_item.p_is_new_item = true;
            // Each of the three notify checks runs only if its view currently exists.
            if (fcSingleton<fcUIManager>.Instance.p_base_view != null)
            {
                fcSingleton<fcUIManager>.Instance.p_base_view.Check_Notify();
            }

            if (fcSingleton<fcUIManager>.Instance.p_main_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.Check_HeroInfoNotify();
            }

            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.Check_HeroInfoNotify();
            }


            // The base item and the materials are removed only after the result has been added,
            // with one RemoveItem call per uid.
            fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.RemoveItem(_uid);
            if (_material_uids != null)
            {
                for (int i = 0; i < _material_uids.Length; i++)
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.RemoveItem(_material_uids[i]);
                }
            }


            if (_taget_item.p_list_type == fcItemManager.eListType.equip)
            {
                fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
            }

            fcSingleton<fcUIManager>.Instance.UpdateItemSlot();
        }

        return false;
    }
}
