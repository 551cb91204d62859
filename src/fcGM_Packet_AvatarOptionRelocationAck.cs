/*
 * Applies an avatar option relocation between a main item and a material item. The constructor or
 * SetData builds both from full item properties. Update shows the material's options as text in
 * the smithing result, then copies options, level and experience onto the matching items the
 * player holds.
 */
using UnityEngine;

public class fcGM_Packet_AvatarOptionRelocationAck : fcGameMessage
{
    fcItemInfo _taget_item = null;
    fcItemInfo _material_item = null;

    public fcGM_Packet_AvatarOptionRelocationAck()
    {

    }

    public fcGM_Packet_AvatarOptionRelocationAck(ItemProperty taget_item, ItemProperty material_item)
    {
        _taget_item = new fcItemInfo(taget_item);
        _material_item = new fcItemInfo(material_item);
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_AvatarOptionRelocationAck received_packet = new fcPacket_AvatarOptionRelocationAck();
        received_packet.ByteToPacket(pData);

        _taget_item = new fcItemInfo(received_packet.main_item);
        _material_item = new fcItemInfo(received_packet.material_item);
    }

    public override bool Update()
    {
        // Both items must still be in the inventory, and if either is missing nothing changes.
        fcItemInfo _find_taget_item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_taget_item.p_uid);
        fcItemInfo _find_material_item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_material_item.p_uid);
        if (_find_taget_item == null || _find_material_item == null)
        {
            return false;
        }

        string sTreansferOpt = string.Empty;
        // Each option is formatted with the hero's level, and the options are joined by newlines,
        // so three options give three lines with no newline after the last.
        for (int i = 0; i < _material_item.p_options.Length; i++)
        {
            sTreansferOpt += _material_item.p_options[i].p_data_itemoption.ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, _material_item.p_options[i].p_value);
            if (i+1 != _material_item.p_options.Length)
            {
                sTreansferOpt += "\n";
            }
        }
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Avatar_TransferOption_Start(_material_item, sTreansferOpt);
        for (int i = 0; i < _taget_item.p_options.Length; i++)
        {
            ItemOption temp_opt = new ItemOption();
            temp_opt.item_option_no = (ushort)_taget_item.p_options[i].p_key;
            temp_opt.item_option_value = (ushort)_taget_item.p_options[i].p_value;
            // Option slots are 1-based, so option i goes to slot i + 1, and the key and value are
            // narrowed to ushort.
            _find_taget_item.SetReOption((byte)(i + 1), temp_opt);
        }

        // The material item receives its options the same way, so both held items end up matching
        // the received ones.
        for (int i = 0; i < _material_item.p_options.Length; i++)
        {
            ItemOption temp_opt = new ItemOption();
            temp_opt.item_option_no = (ushort)_material_item.p_options[i].p_key;
            temp_opt.item_option_value = (ushort)_material_item.p_options[i].p_value;
            _find_material_item.SetReOption((byte)(i + 1), temp_opt);
        }

        // Level and experience are set on both items only after their options are in place.
        _find_taget_item.SetAvatar_LevelUp(_taget_item.p_reinforce_level, _taget_item.p_avatar_exp);
        _find_material_item.SetAvatar_LevelUp(_material_item.p_reinforce_level, _material_item.p_avatar_exp);

        // Only the main item's equip state is checked before rebuilding the hero.
        if (_find_taget_item.p_list_type == fcItemManager.eListType.equip)
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
        }

        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();


        return false;
    }
}
