/*
 * Applies skill deck layouts from the server. The list ack splits its packet into one deck ack per
 * deck and queues each on the game message manager, marking only the last with end = true. Each
 * deck ack converts the server's slots into fcSkillSlotInfo entries. In Update, those entries go
 * to the local hero when the owner is the current player, and otherwise to the hero shown in the
 * other-player window.
 */
using UnityEngine;
using System.Collections.Generic;

//스킬 장착 설정요청
public class fcGM_Packet_UpdateDeckInfoAck : fcGameMessage
{
    private fcE_DECK_TYPE _deck_type;
    private List<fcSkillSlotInfo> _skill_list;
    private ulong _player_no;
    /// <summary>
    /// When several decks arrive together, only the last message has this set, so the equip view is
    /// refreshed once after all decks are applied.
    /// </summary>
    private bool _end = true;

    public fcGM_Packet_UpdateDeckInfoAck()
    {

    }

    public fcGM_Packet_UpdateDeckInfoAck(ulong player_no, fcE_DECK_TYPE deck_type, List<fcSkillSlotInfo> list, bool end = true)
    {
        _player_no = player_no;
        _deck_type = deck_type;
        _skill_list = list;
        _end = end;
    }

    /// <summary>
    /// Builds from an already decoded deck, as the list ack does for each entry.
    /// </summary>
    public fcGM_Packet_UpdateDeckInfoAck(ulong player_no, SkillDeckListInfo info, bool end = true)
    {
        SetData(player_no, info);
        _end = end;
    }

	public override void SetData(byte[] pData)
    {
        fcPacket_UpdateDeckInfoAck pacekt = new fcPacket_UpdateDeckInfoAck();
        pacekt.ByteToPacket(pData);

        this.SetData(pacekt.owner_player_no, pacekt.deck_info);
    }

    /// <summary>
    /// Rebuilds _skill_list from scratch and reads only the first info.count slots.
    /// </summary>
    public void SetData(ulong player_no, SkillDeckListInfo info)
    {
        _player_no = player_no;

        _deck_type = (fcE_DECK_TYPE)info.type;

        _skill_list = new List<fcSkillSlotInfo>();

        int count = info.count;
        for (int i = 0; i < count; i++)
        {
            // Slots with a skill key of zero or less are left out of the list.
            if (info.info[i].skill_key <= 0)
            {
                continue;
            }

            fcSkillSlotInfo skill_info = new fcSkillSlotInfo();
            // Server slots are 1-based and converted to a 0-based index, so slot 1 becomes index
            // 0.
            skill_info._slot_index = info.info[i].slot - 1;
            skill_info._skill_key = info.info[i].skill_key;
            _skill_list.Add(skill_info);
        }
    }

    override public bool Update()
    {
        if (_player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.SetSkillDeckInfo(_deck_type, _skill_list);

            if (fcSingleton<fcUIManager>.Instance.p_select_skill != null)
            {
                fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.OnCloseCallback();
            }
        }
        else
        {
            // Another player's deck is applied only while the other-player window shows a hero.
            if (fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null && fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_hero != null)
            {
                fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_hero.p_skill_controller.SetSkillDeckInfo(_deck_type, _skill_list);

                if (_end && fcSingleton<fcUIManager>.Instance.p_equip_view != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_equip_view.UpdateItemSlots();
                }
            }
        }

        return false;
    }
}

//스킬 장착 설정 응답
public class fcGM_Packet_UpdateDeckInfoListAck : fcGameMessage
{
    public fcGM_Packet_UpdateDeckInfoListAck()
    {

    }

	public override void SetData(byte[] pData)
    {
        fcPacket_UpdateDeckInfoListAck packet = new fcPacket_UpdateDeckInfoListAck();
        packet.ByteToPacket(pData);

        for (int i = 0; i < packet.info_count; i++)
        {
            SkillDeckListInfo info = packet.deck_info[i];

            // With info_count 3, the messages for i = 0 and 1 get false and the one for i = 2 gets
            // true.
            fcSingleton<fcGameMessageManager>.Instance.AddMessage(
                new fcGM_Packet_UpdateDeckInfoAck(
                    packet.owner_player_no,
                    info,
                    (packet.info_count - 1) == i ? true : false));
        }
    }

    override public bool Update()
    {
        return false;
    }
}
