/*
 * Keeps the party member slots and places each party member into one slot, with the local player
 * in the middle. Slots are created lazily, and only for Raid and DeathMatch parties. _pos_member
 * maps player_no to a slot index and _member_info maps that index to the slot item. All per-player
 * updates go through these two lookups. SetPartyMember rebuilds the mapping from the party
 * manager's member list and pending invite records, and SetCharacterData calls it again when a
 * hero packet arrives for a player it has not placed yet.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Party_PlayerList : MonoBehaviour
{
    /// <summary>
    /// Slot index (starting at 1) to slot UI.
    /// </summary>
    private Dictionary<int, fcUIM_Party_PlayerList_Item> _member_info = new Dictionary<int, fcUIM_Party_PlayerList_Item>();
    /// <summary>
    /// player_no to the slot index it occupies; each value is a key of _member_info.
    /// </summary>
    private Dictionary<ulong, int> _pos_member = new Dictionary<ulong, int>();

    private void _SetPartyObject()
    {
        fcE_MISSION_TYPE mission_type = fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type;

        // For other mission types no slots are created and _member_info stays empty.
        if (mission_type == fcE_MISSION_TYPE.Raid ||
            mission_type == fcE_MISSION_TYPE.DeathMatch)
        {
            GameObject grid = fcGameObject.FindChild(gameObject, "Grid");

            for (int i = 0; i < 3; ++i)
            {
                fcUIM_Party_PlayerList_Item ui = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Party_PlayerList_Item>(grid.transform, "UIM_Party_PlayerItem");
                // Slot indexes run 1..3, matching the self_index formula in SetPartyMember.
                ui.p_index = i + 1;
                _member_info.Add(ui.p_index, ui);
            }
        }
    }

    public void SetPartyMember()
    {
        // Slots are built on first use only; later calls reuse them.
        if (_member_info.Count <= 0)
        {
            _SetPartyObject();
        }

        // With 3 slots: 3/2 + 3%2 = 1 + 1 = 2, the middle of 1..3.
        int self_index = _member_info.Count / 2 + _member_info.Count % 2;   // 나는 중간
        string invite_name = string.Empty;
        // The player-to-slot mapping is rebuilt from scratch; slot contents are simply overwritten
        // by SetData below.
        _pos_member.Clear();

        foreach (fcPartyMemeberInfo info in fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.Values)
        {
            // Looks up, by account_no, the name recorded when this player was invited; a missing
            // record means no invite name.
            if (fcSingleton<fcPartyManager>.Instance.p_party_invite_account_no.TryGetValue(info.player_info.account_no, out invite_name) == false)
            {
                invite_name = string.Empty;
            }

            // A player already placed in this pass keeps the slot they were given.
            if(_pos_member.ContainsKey(info.player_info.player_no) == true)
            {
                continue;
            }

            if (info.player_info.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
            {
                _member_info[self_index].SetData(info, fcE_MISSION_TYPE.Raid);
                _pos_member.Add(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no, self_index);
            }
            else 
            {
                // Checks whether a free slot, other than the middle one, still belongs to the
                // invite sender stored for this player.
                bool invite_slot = false;
                foreach (fcUIM_Party_PlayerList_Item slot in _member_info.Values)
                {
                    if (slot.p_index != self_index && slot.p_sender_name == invite_name && _pos_member.ContainsValue(slot.p_index) == false)
                    {
                        invite_slot = true;
                    }
                }

                // If the invite's slot is gone or taken, the invite record is dropped and the
                // player goes into any free slot instead.
                if (invite_name != string.Empty && invite_slot == false)
                {
                    fcSingleton<fcPartyManager>.Instance.p_party_invite_account_no.Remove(info.player_info.account_no);
                    invite_name = string.Empty;
                }

                // Takes the first free non-middle slot in dictionary order; for an invited player,
                // only the slot with the matching sender name qualifies.
                foreach (fcUIM_Party_PlayerList_Item item in _member_info.Values)
                {
                    if(item.p_index == self_index)
                    {
                        continue;
                    }

                    bool overlap = false;

                    foreach(int pos in _pos_member.Values)
                    {
                        if (pos == item.p_index)
                        {
                            overlap = true;
                            break;
                        }
                    }

                    if (overlap == true)
                    {
                        continue;
                    }

                    if(invite_name != string.Empty)
                    {
                        if(item.p_sender_name != invite_name)
                        {
                            continue;
                        }

                        // The invite record is used up once the player sits in the slot reserved
                        // for them.
                        fcSingleton<fcPartyManager>.Instance.p_party_invite_account_no.Remove(info.player_info.account_no);
                    }

                    // SetData is passed Raid whatever the party's mission type is.
                    item.SetData(info, fcE_MISSION_TYPE.Raid);
                    _pos_member.Add(info.player_info.player_no, item.p_index);
                    break;
                }
            }
        }
    }

    public void RemovePartyMember(ulong remove_player_no, bool not_stamina = false)
    {
        // The player leaves the party manager's member list even when no slot holds them.
        fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.Remove(remove_player_no);

        if (_pos_member.ContainsKey(remove_player_no) == false)
        {
            return;
        }

        fcUIM_Party_PlayerList_Item ui = _member_info[_pos_member[remove_player_no]];

        if (ui == null)
        {
            return;
        }

        // The leave message is posted only when the slot had a loaded character to name;
        // not_stamina picks message 1 over message 2.
        if (ui.p_member_info != null && ui.p_member_info.character != null)
        {
            if(not_stamina == false)
            {
                fcGameText.SetText("GT_Party_System_Message_2");
            }
            else 
            {
                fcGameText.SetText("GT_Party_System_Message_1");
            }
            
            fcGameText.Replace("{Value}", ui.p_member_info.character.p_name);
            // The text built by SetText and Replace is read back from fcGameText.p_temp_text.
            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Party_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.None, string.Empty, 0, false);
        }

        fcSingleton<fcPartyManager>.Instance.p_party_view.DeleteCharacter(remove_player_no);
        ui.RemoveMember();

        if (_pos_member.ContainsKey(remove_player_no) == true)
        {
            _pos_member.Remove(remove_player_no);
        }

        // A slot has just been freed, so the party manager refreshes its invite button.
        fcSingleton<fcPartyManager>.Instance.SetInviteButton();
    }

    /// <summary>
    /// Marks the slot of the new master. If the local player becomes master while marked ready, a
    /// not-ready request is sent for a Raid or DeathMatch mission.
    /// </summary>
    public void ChangeMaster(ulong master_player_no)
    {
        fcUIM_Party_PlayerList_Item ui = null;
        int pos = 0;

        if (_pos_member.TryGetValue(master_player_no, out pos) == false)
        {
            return;
        }

        if (_member_info.TryGetValue(pos, out ui) == false)
        {
            return;
        }

        ui.p_member_info.player_info.is_master = true;
        ui.SetMaster();
        
        if(master_player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
        {
            if(ui.p_member_info.player_info.ready == true)
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RaidPartyPlayerReadyReq(false);
                }
                else if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_DeathMatchPartyPlayerReadyReq(false);
                }
            }            
        }
    }

    /// <summary>
    /// Returns a finished player's slot from the Battle state to PlayerInfo; slots in other states
    /// are left as they are.
    /// </summary>
    public void SetFinishBattle(ulong player_no)
    {
        foreach(fcUIM_Party_PlayerList_Item item in _member_info.Values)
        {
            if(item.p_member_info == null || item.p_member_info.player_info == null)
            {
                continue;
            }

            if(item.p_member_info.player_info.player_no != player_no)
            {
                continue;
            }

            if(item.p_state == fcE_Party_Player_State.Battle)
            {
                item.p_member_info.player_info.battle = false;
                item.SetUI(fcE_Party_Player_State.PlayerInfo, false);
            }
        }
    }
    
    /// <summary>
    /// Updates the connection flag only for a slot in the Battle state and redraws it in that
    /// state.
    /// </summary>
    public void SetConnected(ulong player_no, bool connect)
    {
        foreach (fcUIM_Party_PlayerList_Item item in _member_info.Values)
        {
            if (item.p_member_info == null || item.p_member_info.player_info == null)
            {
                continue;
            }

            if (item.p_member_info.player_info.player_no != player_no)
            {
                continue;
            }

            if (item.p_state == fcE_Party_Player_State.Battle)
            {
                item.p_member_info.player_info.connected = connect;
                item.SetUI(fcE_Party_Player_State.Battle, false);
            }
        }
    }

    public void SetCharacterData(fcPacket_GetHeroInfoAck data, List<ItemProperty> items)
    {
        if (data == null)
        {
            return;
        }

        fcUIM_Party_PlayerList_Item ui = null;
        int pos = 0;

        // A hero packet can arrive before its owner has a slot. If the slot count differs from the
        // party size, the slots are rebuilt, and the method recurses once only if the owner was
        // placed, so it cannot loop.
        if (_pos_member.TryGetValue(data.owner_player_no, out pos) == false)
        {
            if(_pos_member.Count != fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.Count)
            {
                SetPartyMember();
                if (_pos_member.ContainsKey(data.owner_player_no) == true)
                {
                    SetCharacterData(data, items);
                }
            }

            return;
        }

        if (_member_info.TryGetValue(pos, out ui) == false)
        {
            return;
        }
        ui.p_packet_data = data;
        // The party manager builds the character from the packet, and the slot keeps a reference
        // to it.
        ui.p_member_info.character = fcSingleton<fcPartyManager>.Instance.AddPartyMemberCharacter(data);
        if(fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(data.owner_player_no))
        {
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[data.owner_player_no].flag = fcNetManager.ConvertString(data.nation_code);
            // Guild details are attached only when guild_no is positive.
            if (data.guild_no > 0)
            {
                GuildPublicInfo party_guild_info = new GuildPublicInfo();
                party_guild_info.name = data.guild_name;
                party_guild_info.symbol.symbol = data.guild_symbol;
                party_guild_info.no = data.guild_no;
                fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[data.owner_player_no].guild_info = party_guild_info;
            }
        }
        List<fcItemInfo> item_list = new List<fcItemInfo>();

        foreach (ItemProperty it in items)
        {
            // Items with key 0, or keys not found in the item data table, are skipped before
            // equipping.
            if (it.key != 0 && fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(it.key, fcE_DATAINFO_TYPE.Item) != null)
            {
                item_list.Add(new fcItemInfo(it));
            }
        }

        foreach (fcItemInfo info in item_list)
        {
            ui.p_member_info.character.EquipItem(info);
        }

        // Init runs after all items are equipped.
        ui.p_member_info.character.Init(null);

        if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(data.owner_player_no))
        {
            // The party manager's member entry is pointed at the same character object that the
            // slot holds.
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[data.owner_player_no].character = ui.p_member_info.character;
        }

        ui.SetCharacter();
    }

    public void UpdateCharacterEquip(ulong player_no)
    {
        fcUIM_Party_PlayerList_Item ui = null;
        int pos = 0;

        if (_pos_member.TryGetValue(player_no, out pos) == false)
        {
            return;
        }

        if (_member_info.TryGetValue(pos, out ui) == false)
        {
            return;
        }

        ui.UpdateCharacterEquip();
    }

    /// <summary>
    /// Clears every slot reserved for this sender, so a later SetPartyMember no longer holds that
    /// slot for an invite.
    /// </summary>
    public void RemoveSenderName(string name)
    {
        foreach(fcUIM_Party_PlayerList_Item ui in _member_info.Values)
        {
            if(ui.p_sender_name != name)
            {
                continue;
            }
            ui.p_sender_name = string.Empty;
        }
    }

    /// <summary>
    /// True when any slot is in the None state; false when every slot is in use or no slots exist.
    /// </summary>
    public bool GetEnptyPlayer()
    {
        foreach (fcUIM_Party_PlayerList_Item ui in _member_info.Values)
        {
            if (ui.p_state != fcE_Party_Player_State.None)
            {
                continue;
            }
            
            return true;
        }

        return false;
    }
}
