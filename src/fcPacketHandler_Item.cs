/*
 * Maps item-related acknowledgement packet types to new game-message objects, and builds and sends
 * item request packets. FindPaketMessage overrides the base handler's lookup. Each recognised type
 * yields a fresh message whose _hide_indicator flag is set from the switch, and any other type
 * returns null. Every request method has the same shape: create a packet, copy the arguments into
 * its fields, serialize it with PacketToByte and pass the bytes to the fcNetManager singleton's
 * Send. No state is kept between calls, and each request method returns right after sending
 * without waiting for a reply.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no fields of its own, so every method works only from its arguments and from the
/// fcSingleton instances it reads.
/// </summary>
public class fcPacketHandler_Item : fcPacketHandler
{
    #region PaketMessageDispatcher
    //----------------------------------
    // Paket Message Dispatcher
    //----------------------------------
    public override fcGameMessage FindPaketMessage(fcPacketType eType)
    {
        // Stays null when eType matches no case, and that null is returned unchanged, so types
        // this handler does not list fall through to the caller.
        fcGameMessage msg = null;
        // Defaults to false. Every case below sets it true except ReinforceAck and
        // ReinforceChangeAck, whose messages therefore carry false.
        bool bHideIndicator = false;

        switch (eType)
        {
            case fcPacketType.Packet_ItemListAck:
                msg = new fcGM_Packet_ItemListAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_AddItemAck:
                msg = new fcGM_Packet_AddItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_RemoveItemAck:
                msg = new fcGM_Packet_RemoveItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_EquipOnAck:
                msg = new fcGM_Packet_EquipOnAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_EquipOffAck:
                msg = new fcGM_Packet_EquipOffAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_SellItemAck:
                msg = new fcGM_Packet_SellItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_SellItemMultiAck:
                msg = new fcGM_Packet_SellItemMultiAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_SwapItemPositionAck:
                msg = new fcGM_Packet_SwapItemPositionAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_MoveItemPositionAck:
                msg = new fcGM_Packet_MoveItemPositionAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_ReOptionAck:
                msg = new fcGM_Packet_ReOptionAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_DismantleAck:
                msg = new fcGM_Packet_DismantleAck();
                bHideIndicator = true;
                break;
            // No bHideIndicator assignment here or in the next case, so both reinforce messages
            // keep the default false. The two reinforce requests are also the only sends in this
            // file that pass a second argument, false.
            case fcPacketType.Packet_ReinforceAck:
                msg = new fcGM_Packet_ReinforceAck();

                break;
            case fcPacketType.Packet_ReinforceChangeAck:
                msg = new fcGM_Packet_ReinforceChangeAck();

                break;
            case fcPacketType.Packet_InitOptionCountAck:
                msg = new fcGM_Packet_InitOptionCountAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_SelectReOptionInfoAck:
                msg = new fcGM_Packet_SelectReOptionInfoAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_SelectAbnormalKeyItemAck:
                msg = new fcGM_Packet_SelectAbnormalKeyItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_CombinationItemAck:
                msg = new fcGM_Packet_CombinationItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_UpdateStateItemAck:
                msg = new fcGM_Packet_UpdateStateItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_CharacterEquipListAck:
                msg = new fcGM_Packet_CharacterEquipListAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_UseItemAck:
                msg = new fcGM_Packet_UseItemAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_ArtifactLevelUpAck:
                msg = new fcGM_Packet_ArtifactLevelUpAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_ArtifactCombinationAck:
                msg = new fcGM_Packet_ArtifactCombinationAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_ArtifactGradeUpAck:
                msg = new fcGM_Packet_ArtifactGradeUpAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_ArtifactTransAck:
                msg = new fcGM_Packet_ArtifactTransAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_CombinationConsumableAck:
                msg = new fcGM_Packet_CombinationConsumableAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_AvatarOptionChangeAck:
                msg = new fcGM_Packet_AvatarOptionChangeAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_AvatarSelectReOptionInfoAck:
                msg = new fcGM_Packet_AvatarSelectReOptionInfoAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_AvatarCombinationAck:
                msg = new fcGM_Packet_AvatarCombinationAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_AvatarOptionRelocationAck:
                msg = new fcGM_Packet_AvatarOptionRelocationAck();
                bHideIndicator = true;
                break;
            case fcPacketType.Packet_RewardListAck:
                msg = new fcGM_Packet_RewardListAck();
                bHideIndicator = true;
                break;

        }

        // Needed because an unrecognised type leaves msg null, and writing the flag on it would
        // throw a NullReferenceException.
        if (msg != null)
        {
            msg._hide_indicator = bHideIndicator;
        }

        return msg;
    }
    #endregion


    #region Packet Handler Functions

    /// <summary>
    /// Sends the item's unique number and the slot byte as given; neither value is range-checked
    /// here.
    /// </summary>
    public void Packet_EquipOnReq(ulong unique_no, byte equip_pos)
    {
        fcPacket_EquipOnReq packet_equip = new fcPacket_EquipOnReq();
        packet_equip.item_no = unique_no;
        packet_equip.slot = equip_pos;

        fcSingleton<fcNetManager>.Instance.Send(packet_equip.PacketToByte());
    }


    /// <summary>
    /// Only the item number is needed to unequip; no slot is sent.
    /// </summary>
    public void Packet_EquipOffReq(ulong unique_no)
    {
        fcPacket_EquipOffReq packet_equip = new fcPacket_EquipOffReq();
        packet_equip.item_no = unique_no;

        fcSingleton<fcNetManager>.Instance.Send(packet_equip.PacketToByte());

    }

    /// <summary>
    /// When MatchGameMode content is on, selling is blocked: an OK message box shows the game text
    /// GT_Not_Public_Contents_2 and nothing is sent. Otherwise the item number and count go out
    /// unchanged, including a count of 0.
    /// </summary>
    public void Packet_SellItemReq(ulong unique_no, uint count)
    {
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
        }
        else
        {
            fcPacket_SellItemReq packet_sell = new fcPacket_SellItemReq();
            packet_sell.item_no = unique_no;
            packet_sell.item_count = count;

            fcSingleton<fcNetManager>.Instance.Send(packet_sell.PacketToByte());
        }
    }

    /// <summary>
    /// Uses the same MatchGameMode gate as Packet_SellItemReq. This method sets no packet fields,
    /// so the packet carries only what its own constructor gives it.
    /// </summary>
    public void Packet_SellItemMultiReq()
    {
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
        }
        else
        {
            fcPacket_SellItemMultiReq packet = new fcPacket_SellItemMultiReq();
            fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
        }
    }

    /// <summary>
    /// Has no MatchGameMode check, unlike the two sell methods above. The array reference itself is
    /// assigned to the packet, so later changes to lst_uid before serialization would show in the
    /// packet.
    /// </summary>
    public void Packet_SellEquipItemMultiReq(ulong[] lst_uid)
    {
        fcPacket_SellEquipItemMultiReq packet = new fcPacket_SellEquipItemMultiReq();
        packet.item_no = lst_uid;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// The cost is sent in the gold field exactly as passed; no sign or balance check happens on
    /// this side.
    /// </summary>
    public void Packet_ReOptionReq(ulong item_uid, byte reoption_no, int cost)
    {
        fcPacket_ReOptionReq packet = new fcPacket_ReOptionReq();
        packet.item_no = item_uid;
        packet.reoption_no = reoption_no;
        packet.gold = cost;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// use_org is forwarded as the packet's original flag.
    /// </summary>
    public void Packet_SelectReOptionReq(ulong item_uid, bool use_org)
    {
        fcPacket_SelectReOptionReq packet = new fcPacket_SelectReOptionReq();
        packet.item_no = item_uid;
        packet.original = use_org;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// A null array returns early and nothing is sent. An empty array still sends a packet with no
    /// elements written.
    /// </summary>
    public void Packet_DismantleReq(ulong[] item_uid)
    {
        if (item_uid == null)
            return;

        fcPacket_DismantleReq packet = new fcPacket_DismantleReq();

        // Copies into the packet's own item_no array by index. That array must already exist with
        // at least item_uid.Length slots, otherwise an IndexOutOfRangeException is thrown. Slots
        // past item_uid.Length keep the values the packet started with.
        for (int i = 0; i < item_uid.Length; ++i)
            packet.item_no[i] = item_uid[i];

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Sends with a second argument of false, as Packet_ReinforceChangeReq does; all other sends in
    /// this file use the one-argument overload.
    /// </summary>
    public void Packet_ReinforceReq(ulong item_uid, int cost)
    {
        fcPacket_ReinforceReq packet = new fcPacket_ReinforceReq();
        packet.item_no = item_uid;
        packet.gold = cost;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false);
    }

    /// <summary>
    /// The byte index goes to reinforce_change_index, and gold is sent unchecked.
    /// </summary>
    public void Packet_ReinforceChangeReq(ulong item_uid, byte index, int gold)
    {
        fcPacket_ReinforceChangeReq packet = new fcPacket_ReinforceChangeReq();
        packet.item_no = item_uid;
        packet.reinforce_change_index = index;
        packet.gold = gold;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false);
    }

    /// <summary>
    /// The parameter names differ from the packet fields: index is written to reoption_no and key
    /// to item_option_no.
    /// </summary>
    public void Packet_InitOptionCountReq(ulong item_uid, byte index, ushort key)
    {
        fcPacket_InitOptionCountReq packet = new fcPacket_InitOptionCountReq();
        packet.item_no = item_uid;
        packet.reoption_no = index;
        packet.item_option_no = key;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Only the hero number is sent; the equipment list is not built on this side.
    /// </summary>
    public void Packet_CharacterEquipListReq(ulong hero_id)
    {
        fcPacket_CharacterEquipListReq packet = new fcPacket_CharacterEquipListReq();
        packet.hero_no = hero_id;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Sends just the item number; no count or target is included.
    /// </summary>
    public void Packet_UseItemReq(ulong item_no)
    {
        fcPacket_UseItemReq packet = new fcPacket_UseItemReq();
        packet.item_no = item_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Argument order is kept: first_item fills first_item_no and second_item fills second_item_no.
    /// </summary>
    public void Packet_SwapItemPositionReq(ulong first_item, ulong second_item)
    {
        fcPacket_SwapItemPositionReq packet = new fcPacket_SwapItemPositionReq();
        packet.first_item_no = first_item;
        packet.second_item_no = second_item;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Pairs an item number with a hero number in one packet.
    /// </summary>
    public void Packet_MoveItemPositionReq(ulong item_no, ulong hero_no)
    {
        fcPacket_MoveItemPositionReq packet = new fcPacket_MoveItemPositionReq();
        packet.item_no = item_no;
        packet.hero_no = hero_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// The single argument is sent as material_item_no.
    /// </summary>
    public void Packet_CombinationItemReq(ulong item_uld)
    {
        fcPacket_CombinationItemReq packet = new fcPacket_CombinationItemReq();
        packet.material_item_no = item_uld;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// is_lock is passed straight through, so the same method both locks (true) and unlocks
    /// (false).
    /// </summary>
    public void Packet_ItemUpdateStateReq(ulong item_uld, bool is_lock)
    {
        fcPacket_UpdateStateItemReq packet = new fcPacket_UpdateStateItemReq();
        packet.item_no = item_uld;
        packet.is_lock = is_lock;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// The abnormal key is forwarded as a uint without validation.
    /// </summary>
    public void Packet_SelectAbnormalKeyItemReq(ulong item_uid, uint abnormal_key)
    {
        fcPacket_SelectAbnormalKeyItemReq packet = new fcPacket_SelectAbnormalKeyItemReq();
        packet.item_no = item_uid;
        packet.abnormal_key = abnormal_key;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// lst_materials must be non-null and no longer than the packet's material_item_no array, which
    /// is filled by index as in Packet_DismantleReq. The cost goes into request_consume.
    /// </summary>
    public void Packet_ArtifactLevelUpReq(ulong item_no, ulong[] lst_materials, int cost)
    {
        fcPacket_ArtifactLevelUpReq packet = new fcPacket_ArtifactLevelUpReq();
        packet.item_no = item_no;

        for (int i = 0; i < lst_materials.Length; ++i)
            packet.material_item_no[i] = lst_materials[i];

        packet.request_consume = cost;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// The main item goes in first_item_no and the material in second_item_no.
    /// </summary>
    public void Packet_ArtifactCombinationReq(ulong item_no, ulong material_no)
    {
        fcPacket_ArtifactCombinationReq packet = new fcPacket_ArtifactCombinationReq();
        packet.first_item_no = item_no;
        packet.second_item_no = material_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Fills main_item_no and material_item_no in that order.
    /// </summary>
    public void Packet_ArtifactGradeUpReq(ulong item_no, ulong material_no)
    {
        fcPacket_ArtifactGradeUpReq packet = new fcPacket_ArtifactGradeUpReq();
        packet.main_item_no = item_no;
        packet.material_item_no = material_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Same field layout as the grade-up request, with a different packet type.
    /// </summary>
    public void Packet_ArtifactTransReq(ulong item_no, ulong material_no)
    {
        fcPacket_ArtifactTransReq packet = new fcPacket_ArtifactTransReq();
        packet.main_item_no = item_no;
        packet.material_item_no = material_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Returns without sending when count is zero or negative or when combination_key is 0. For
    /// example, (5, 0) and (0, 3) send nothing, while (5, 3) sends key 5 with count 3.
    /// </summary>
    public void Packet_CombinationConsumableReq(int combination_key, int count)
    {
        if (count <= 0 || combination_key == 0)
            return;

        fcPacket_CombinationConsumableReq packet = new fcPacket_CombinationConsumableReq();
        packet.combination_key = combination_key;
        packet.combination_count = count;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Takes one main item and one material item.
    /// </summary>
    public void Packet_AvatarOptionChangeReq(ulong item_no, ulong material_no)
    {
        fcPacket_AvatarOptionChangeReq packet = new fcPacket_AvatarOptionChangeReq();
        packet.main_item_no = item_no;
        packet.material_item_no = material_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Same shape as Packet_SelectReOptionReq but uses the avatar packet type.
    /// </summary>
    public void Packet_AvatarSelectReOptionInfoReq(ulong item_uid, bool use_org)
    {
        fcPacket_AvatarSelectReOptionInfoReq packet = new fcPacket_AvatarSelectReOptionInfoReq();
        packet.item_no = item_uid;
        packet.original = use_org;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// Assigns the material array reference directly rather than copying it by index. is_auto
    /// defaults to false, so a three-argument call sends auto_combination false.
    /// </summary>
    public void Packet_AvatarCombinationReq(ulong item_no, ulong[] material_no, bool is_keep, bool is_auto= false)
    {
        fcPacket_AvatarCombinationReq packet = new fcPacket_AvatarCombinationReq();
        packet.main_item_no = item_no;
        packet.material_item_no = material_no;
        packet.original = is_keep;
        packet.auto_combination = is_auto;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

    /// <summary>
    /// The main item goes in first_item_no, alongside material_item_no.
    /// </summary>
    public void Packet_AvatarOptionRelocationReq(ulong item_no, ulong material_no)
    {
        fcPacket_AvatarOptionRelocationReq packet = new fcPacket_AvatarOptionRelocationReq();
        packet.first_item_no = item_no;
        packet.material_item_no = material_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }
    #endregion
}
