/*
 * Applies a re-option choice to an avatar. SetData builds the item from the packet. Update copies
 * its options into 1-based slots of the player's matching item and sets its level and experience.
 * It then shows the reset result, puts the live item back into the smithing UI and refreshes the
 * slots and the hero.
 */
using UnityEngine;

public class fcGM_Packet_AvatarSelectReOptionInfoAck : fcGameMessage
{
    fcItemInfo _taget_item = null;

    public fcGM_Packet_AvatarSelectReOptionInfoAck()
    {

    }

    public fcGM_Packet_AvatarSelectReOptionInfoAck(ItemProperty taget_item)
    {
        _taget_item = new fcItemInfo(taget_item);
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_AvatarSelectReOptionInfoAck received_packet = new fcPacket_AvatarSelectReOptionInfoAck();
        received_packet.ByteToPacket(pData);

        _taget_item = new fcItemInfo(received_packet.main_item_no);
    }

    public override bool Update()
    {
        // Without a matching inventory item, the message is dropped.
        fcItemInfo _find_item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_taget_item.p_uid);
        if (_find_item == null)
        {
            return false;
        }

        for (int i = 0; i < _taget_item.p_options.Length; i++)
        {
            ItemOption temp_opt = new ItemOption();
            temp_opt.item_option_no = (ushort)_taget_item.p_options[i].p_key;
            temp_opt.item_option_value = (ushort)_taget_item.p_options[i].p_value;
            _find_item.SetReOption((byte)(i + 1), temp_opt);
        }
        _find_item.SetAvatar_LevelUp(_taget_item.p_reinforce_level, _taget_item.p_avatar_exp); 
        // The result view gets the received copy, while SetSmithingItem gets the held item that
        // was just updated.
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Avatar_ReinforceOption_Reset(_taget_item);
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.SetSmithingItem(_find_item);
        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

        if (_find_item.p_list_type == fcItemManager.eListType.equip)
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
        }


        return false;
    }
}
