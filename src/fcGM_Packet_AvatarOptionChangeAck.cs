/*
 * Applies a changed set of avatar options. SetData copies option_count options from the packet and
 * leaves no material uid, while the constructor can supply one. Update wraps each option for the
 * live item, removes the material from the inventory, refreshes slots and hands the new options to
 * the smithing UI.
 */
using UnityEngine;

public class fcGM_Packet_AvatarOptionChangeAck : fcGameMessage
{
    public ulong _uid;
    public ulong _material_uid;
    public byte _option_count;
    public ItemOption[] _option;

    public fcGM_Packet_AvatarOptionChangeAck()
    {

    }

    public fcGM_Packet_AvatarOptionChangeAck(ulong uid, ulong material_uid, byte option_count, ItemOption[] option)
    {
        _uid = uid;
        _material_uid = material_uid;
        _option_count = option_count;
        _option = option;
    }
    
    public override void SetData(byte[] pData)
    {
        fcPacket_AvatarOptionChangeAck received_packet = new fcPacket_AvatarOptionChangeAck();
        received_packet.ByteToPacket(pData);

        _uid = received_packet.item_no;
        _option_count = received_packet.option_count;
        // The array is sized to the packet's count, so 3 options fill _option[0] to _option[2]. A
        // constructor caller must pass an array with at least option_count entries.
        _option = new ItemOption[_option_count];
        for (int i = 0; i < _option_count; ++i)
        {
            _option[i] = received_packet.option[i];
        }
        _material_uid = 0;
    }

    public override bool Update()
    {
        fcItemInfo _find_item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_uid);
        if (_find_item == null)
        {
            // An item no longer in the inventory drops the message without touching the material
            // or the UI.
            return false;
        }


        fcItemOption[] reset_option = new fcItemOption[_option_count];
        for (int i = 0; i < _option_count; ++i)
        {
            reset_option[i] = new fcItemOption();
            reset_option[i].Set(_option[i], _find_item.p_data);
        }

        fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.RemoveItem(_material_uid);
        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

        fcSingleton<fcUIManager>.Instance.p_smithing_ui.SelectAvatarOption(_find_item, reset_option);

        // Only an equipped item rebuilds the hero.
        if (_find_item.p_list_type == fcItemManager.eListType.equip)
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(null);
        }

        return false;
    }
}
