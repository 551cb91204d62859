/*
 * Applies a gem fitted into an equipment socket. The uid and gem key come either from the
 * constructor or from the packet in SetData, and Update does all the work: it finds the item and
 * its socket slot, stores the gem as a soul stone option, refreshes the smithing result view, and
 * recomputes hero stats when the item is equipped.
 */
using UnityEngine;

public class fcGM_Packet_GemItemEquipAck : fcGameMessage
{
    private ulong _uid;
    private uint _gem_key;

    //========================================================
    public fcGM_Packet_GemItemEquipAck()
    {
    }

    //========================================================
    public fcGM_Packet_GemItemEquipAck(ulong uid, uint key)
    {
        _uid = uid;
        _gem_key = key;
    }

    //========================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_GemItemEquipAck packet = new fcPacket_GemItemEquipAck();
        packet.ByteToPacket(pData);

        _uid = packet.equip_item_no;
        _gem_key = packet.gem_item_key;
    }

    //========================================================
    public override bool Update()
    {
        fcItemInfo pItem = fcSingleton<fcPlayerInfo>.Instance.FindItem(_uid);
        // A missing item or socket slot ends Update with nothing changed.
        if (pItem == null)
            return false;
        
        fcItemOption pOption = pItem.GetSocketSlot();
        if (pOption == null)
            return false;

        pOption.SetSoulStoneOption(_gem_key);

        // smithing_ui modify
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_SoulStone_A(pItem, pOption);

        if (pItem.p_list_type == fcItemManager.eListType.equip)
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.ComputeTotalStates(true);
        }

        return false;
    }
}
