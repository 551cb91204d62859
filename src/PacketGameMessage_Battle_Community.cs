/*
 * Turns raw server packets into fcGameMessage objects for battle events, community chat and group
 * presence, and the mailbox. SetData parses the byte array with the matching fcPacket type's
 * ByteToPacket. Update applies the parsed values to singletons such as fcBattleManager,
 * fcUIManager, fcPlayerInfo and fcUserConfig. Battle messages mostly copy fields in SetData and
 * act in Update, several only when the current scene is BattleScene. Most community and mailbox
 * messages do all their work inside SetData and leave Update empty. Every Update shown returns
 * false, and the parameterised constructors let code build the same messages without a byte array.
 */
using System;
using UnityEngine;

/// <summary>
/// Carries the battle zone's remaining time from the server into fcBattleManager and the battle
/// zone UI.
/// </summary>
public class fcGM_Packet_BattleZoneRemainTimeAck : fcGameMessage
{
    private float _remain_time;

    public fcGM_Packet_BattleZoneRemainTimeAck()
    {
    }

    public fcGM_Packet_BattleZoneRemainTimeAck(float remain_time)
    {
        _remain_time = remain_time;
    }

    public override bool p_is_battle_message => true;

    /// <summary>
    /// Copies the packet's remian_time field (spelled as the packet declares it) into _remain_time
    /// for Update to apply.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_BattleZoneRemainTimeAck packet = new fcPacket_BattleZoneRemainTimeAck();
        packet.ByteToPacket(pData);
        _remain_time = packet.remian_time;
    }

    public override bool Update()
    {
        // Outside BattleScene the value is dropped rather than kept for later, so a packet that
        // arrives during a scene change is lost.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        // The time is stored before the UI refresh below, so the refresh reads
        // p_is_able_reward_battle_zone after the new time is already in the battle manager.
        fcSingleton<fcBattleManager>.Instance.SetRemainTime(_remain_time);
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_zone.UpdateRemainTimeUI(fcSingleton<fcBattleManager>.Instance.p_is_able_reward_battle_zone);
        }

        return false;
    }
}

/// <summary>
/// Reacts to a battle-run acknowledgement by switching the UI to the B_Battle scene; the packet's
/// contents are parsed but never read.
/// </summary>
public class fcGM_Packet_BattleRunAck : fcGameMessage
{
    public fcGM_Packet_BattleRunAck()
    {
    }

    /// <summary>
    /// The parsed packet is discarded, so this only consumes the bytes.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_BattleRunAck packet = new fcPacket_BattleRunAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.B_Battle, 0);
        return false;
    }
}

/// <summary>
/// Delivers the normal play time and routes it either to the battle zone result screen or to the
/// general battle UI.
/// </summary>
public class fcGM_Packet_SetNormalPlayTimeAck : fcGameMessage
{
    private float _normal_play_time;

    public fcGM_Packet_SetNormalPlayTimeAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetNormalPlayTimeAck packet = new fcPacket_SetNormalPlayTimeAck();
        packet.ByteToPacket(pData);
        _normal_play_time = packet.normal_play_time;
    }

    /// <summary>
    /// Routing depends on the mission data. A BattleZone mission writes the value into the result
    /// UI's p_continue_count, except a GuildBattleZone sub-mission, which is ignored. Any other
    /// mission type calls SetNormalPlayTime. With no battle UI nothing happens.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
            {
                // All three conditions must hold; a BattleZone mission whose result UI is not
                // built yet gets no update, and there is no fallback to SetNormalPlayTime.
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result != null && fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.p_ui != null && fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type != fcE_SUB_MISSION_TYPE.GuildBattleZone)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.p_ui.p_continue_count = _normal_play_time;
                }
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.SetNormalPlayTime(_normal_play_time);
            }
        }

        return false;
    }
}

/// <summary>
/// Updates the two team scores on the battle UI and, when the server marks the score as processed,
/// shows the winning team first.
/// </summary>
public class fcGM_Packet_NotifyUpdateTeamScoreAck : fcGameMessage
{
    private bool _is_process_score;

    private int _win_team_id;

    /// <summary>
    /// Defaults to a two-element array; SetData and the constructor replace the reference with the
    /// caller's or the packet's array rather than copying into it.
    /// </summary>
    public int[] _team_score = new int[2];

    public fcGM_Packet_NotifyUpdateTeamScoreAck()
    {
    }

    public fcGM_Packet_NotifyUpdateTeamScoreAck(int[] team_score, int win_team_id, bool is_process_score)
    {
        _team_score = team_score;
        _is_process_score = is_process_score;
        _win_team_id = win_team_id;
    }

    public override bool p_is_battle_message => true;

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyUpdateTeamScoreAck packet = new fcPacket_NotifyUpdateTeamScoreAck();
        packet.ByteToPacket(pData);
        _is_process_score = packet.is_process_score;
        _win_team_id = packet.win_team_id;
        _team_score = packet.team_score;
    }

    /// <summary>
    /// ShowVictory runs before UpdateTeamScroe, so when _is_process_score is true the victory
    /// display is triggered and then the scores are refreshed in the same call.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        if (_is_process_score && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowVictory(_win_team_id);
        }

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateTeamScroe(_team_score);
        }

        return false;
    }
}

/// <summary>
/// Builds a deathmatch result from the rating change and both teams' HP rates and shows it on the
/// battle UI's deathmatch result panel.
/// </summary>
public class fcGM_Packet_NotifyFinishedDeathMatchAck : fcGameMessage
{
    private int _rating;

    private int _add_value;

    private int _red_hp;

    private int _blue_hp;

    public fcGM_Packet_NotifyFinishedDeathMatchAck()
    {
    }

    public override bool p_is_battle_message => true;

    /// <summary>
    /// The rating change is new minus old: old 1500, new 1530 gives _add_value 30, while a drop to
    /// 1480 gives -20. Index 0 of team_hp_rates is stored as red and index 1 as blue, so the packet
    /// needs at least two entries. The inherited _delay_time is set to 1.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyFinishedDeathMatchAck packet = new fcPacket_NotifyFinishedDeathMatchAck();
        packet.ByteToPacket(pData);
        _rating = packet.new_rating;
        _add_value = packet.new_rating - packet.old_rating;
        _delay_time = 1f;
        _red_hp = packet.team_hp_rates[0];
        _blue_hp = packet.team_hp_rates[1];
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        // The local named packet is an fcDeathmacthResultInfo result object, filled field by field
        // from the values saved in SetData.
        fcDeathmacthResultInfo packet = new fcDeathmacthResultInfo();
        packet._new_rating = _rating;
        packet._add_rating = _add_value;
        packet._red_hp = _red_hp;
        packet._blue_hp = _blue_hp;
        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_deathmatch_result.Show(packet);
        return false;
    }
}

/// <summary>
/// Handles a target change for the local player's hero, showing the target's HP bar and outline
/// when that target is alive.
/// </summary>
public class fcGM_Packet_ChangeTargetAck : fcGameMessage
{
    private int _battle_uid;

    private int _target_uid;

    public fcGM_Packet_ChangeTargetAck()
    {
    }

    public fcGM_Packet_ChangeTargetAck(int battle_uid, int target_uid)
    {
        _battle_uid = battle_uid;
        _target_uid = target_uid;
    }

    public override bool p_is_battle_message => true;

    public override void SetData(byte[] pData)
    {
        fcPacket_ChangeTargetAck packet = new fcPacket_ChangeTargetAck();
        packet.ByteToPacket(pData);
        _battle_uid = packet.battle_uid;
        _target_uid = packet.target_uid;
    }

    /// <summary>
    /// Messages for any other battle uid are ignored. A target uid of 0 or below leaves the
    /// character null, so nothing is shown. A positive uid that the battle manager cannot find also
    /// returns early.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        if (_battle_uid != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
        {
            return false;
        }

        fcCharacter packet = null;
        if (_target_uid > 0)
        {
            packet = fcSingleton<fcBattleManager>.Instance.GetCharacter(_target_uid);
            if (packet == null)
            {
                return false;
            }
        }

        // A dead target leaves the current HP display and outline untouched.
        if (packet != null && packet.p_live)
        {
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowBossHP(packet);
            }

            fcSingleton<fcBattleManager>.Instance.SetTargetCircleOutLine(packet);
        }

        return false;
    }
}

/// <summary>
/// Applies a hide or unhide to a battle character and keeps the radar and HP gauges in step for
/// characters on other teams. It has no SetData override, so it is only filled through the
/// two-argument constructor.
/// </summary>
public class fcGM_Packet_Process_Hide : fcGameMessage
{
    private int _uid;

    private bool _hide;

    public fcGM_Packet_Process_Hide()
    {
    }

    public fcGM_Packet_Process_Hide(int uid, bool hide)
    {
        _uid = uid;
        _hide = hide;
    }

    /// <summary>
    /// flag is true when the character shares the local hero's team and is passed to SetHide with
    /// the hide state. Only characters on other teams are then removed from or added back to the
    /// radar and a gauge manager. Player heroes use p_gageUIMgr and all others use p_mob_gageUIMgr,
    /// so a hidden enemy leaves both radar and gauge and returns to both when unhidden.
    /// </summary>
    public override bool Update()
    {
        fcCharacter packet = fcSingleton<fcBattleManager>.Instance.GetCharacter(_uid);
        // An unknown uid is skipped silently.
        if (packet != null)
        {
            bool flag = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id == packet.p_team_id;
            packet.SetHide(flag, _hide);
            if (!flag && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                if (_hide)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.DeleteData(packet);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.AddData(packet);
                }

                if (packet.p_IsPlayerHero)
                {
                    if (_hide)
                    {
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Delete(packet);
                    }
                    else
                    {
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Add(packet);
                    }
                }
                else if (_hide)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_mob_gageUIMgr.Delete(packet);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_mob_gageUIMgr.Add(packet);
                }
            }
        }

        return false;
    }
}

/// <summary>
/// Places a ping on the minimap at a character chosen by a teammate.
/// </summary>
public class fcGM_Packet_SetBattleLocationPointAck : fcGameMessage
{
    private int _team_id;

    private int _battle_uid;

    public fcGM_Packet_SetBattleLocationPointAck()
    {
    }

    public fcGM_Packet_SetBattleLocationPointAck(int team_id, int battle_uid)
    {
        _team_id = team_id;
        _battle_uid = battle_uid;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetBattleLocationPointAck packet = new fcPacket_SetBattleLocationPointAck();
        packet.ByteToPacket(pData);
        _team_id = packet.team_id;
        _battle_uid = packet.battle_uid;
    }

    /// <summary>
    /// Each guard returns early in turn: a different team id, no battle UI, no minimap, a hidden
    /// minimap, or a battle uid the battle manager does not know. Only when all pass is the ping
    /// set by uid.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id != _team_id)
        {
            return false;
        }

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui == null)
        {
            return false;
        }

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.p_minimap == null)
        {
            return false;
        }

        if (!fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.p_minimap.p_is_show)
        {
            return false;
        }

        fcCharacter packet = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);
        if (packet == null)
        {
            return false;
        }

        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.p_minimap.SetPingObject(_battle_uid);
        return false;
    }
}

/// <summary>
/// Reconnects the chat link to the community gateway address the server returns.
/// </summary>
public class fcGM_Net_GetCommunityGatewayInfoAck : fcGameMessage
{
    public fcGM_Net_GetCommunityGatewayInfoAck()
    {
    }

    /// <summary>
    /// The existing chat connection is closed before the result is checked. A nonzero result
    /// therefore leaves chat disconnected with no message. A zero result converts the packet's ip
    /// bytes to a string and connects, and a failed connect shows the GT_Failed_Connect text with
    /// {name} replaced by "Community Server".
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_GetCommunityGatewayInfoAck packet = new fcPacket_GetCommunityGatewayInfoAck();
        packet.ByteToPacket(pData);
        fcSingleton<fcNetManager>.Instance.NetClose_chat(0);
        if (packet.result == 0)
        {
            string s_addr = fcNetManager.ConvertString(packet.ip);
            int port = packet.port;
            if (!fcSingleton<fcNetManager>.Instance.Connect_chat(s_addr, port))
            {
                string temp_text = fcSingleton<fcGameText>.Instance.GetText("GT_Failed_Connect", true);
                temp_text = temp_text.Replace("{name}", "Community Server");
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Handles the reply to joining a named chat group, reporting errors or switching the player's chat
/// channel.
/// </summary>
public class fcGM_Net_Packet_RegisterToStringGroupAck : fcGameMessage
{
    public fcGM_Net_Packet_RegisterToStringGroupAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RegisterToStringGroupAck packet = new fcPacket_RegisterToStringGroupAck();
        packet.ByteToPacket(pData);
        // The raw result is cast to the packet's result_type, so an unnamed value still reaches
        // the default branch, and ToString then prints its number in place of a name.
        fcPacket_RegisterToStringGroupAck.result_type result = (fcPacket_RegisterToStringGroupAck.result_type)packet.result;
        switch (result)
        {
            default:
                {
                    string temp_text = fcSingleton<fcGameText>.Instance.GetText("GT_Failed_Regist_String_Group", true);
                    temp_text = temp_text.Replace("{error}", result.ToString());
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);
                    break;
                }
            case fcPacket_RegisterToStringGroupAck.result_type.max_count:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Full_Channel", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_RegisterToStringGroupAck.result_type.success:
                {
                    // Success only acts on channel groups; any other group type succeeds with no
                    // visible effect.
                    fcE_COMMUNITY_GROUP_TYPE groupType = fcPacketHandler_Community.GetGroupType(packet.group_type);
                    if (groupType != fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_CHANNEL)
                    {
                        break;
                    }

                    string p_chat_channel = fcNetManager.ConvertString(packet.group);
                    // The channel is stored on fcPlayerInfo first because the next line reads it
                    // back from there to add it to the saved channel list, which is then
                    // persisted.
                    fcSingleton<fcPlayerInfo>.Instance.p_chat_channel = p_chat_channel;
                    fcSingleton<fcUserConfig>.Instance.AddChatChannelList(fcSingleton<fcPlayerInfo>.Instance.p_chat_channel);
                    fcSingleton<fcUserConfig>.Instance.SaveChatChannel();
                    // Without a chat UI the channel still changes and is saved, but no notice is
                    // posted.
                    if (fcSingleton<fcUIManager>.Instance.p_chat != null)
                    {
                        string msg = "Changed channel [ " + p_chat_channel + " ]";
                        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.EnterChannel, msg, fcE_CHAT_SUB_TYPE.None, string.Empty, 0uL, false);
                        fcSingleton<fcUIManager>.Instance.p_chat.CloseChannelUI();
                    }

                    break;
                }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Parses the reply to joining a scalar group and takes no further action.
/// </summary>
public class fcGM_Net_Packet_RegisterToScalarGroupAck : fcGameMessage
{
    public fcGM_Net_Packet_RegisterToScalarGroupAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RegisterToScalarGroupAck packet = new fcPacket_RegisterToScalarGroupAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Parses the notification that someone joined a named group and takes no further action.
/// </summary>
public class fcGM_Net_Packet_NotifyRegisteredToStringGroupAck : fcGameMessage
{
    public fcGM_Net_Packet_NotifyRegisteredToStringGroupAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyRegisteredToStringGroupAck packet = new fcPacket_NotifyRegisteredToStringGroupAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Marks a friend or guild member as online when the server reports that they joined the matching
/// scalar group.
/// </summary>
public class fcGM_Net_Packet_NotifyRegisteredToScalarGroupAck : fcGameMessage
{
    private ulong _account_no;

    /// <summary>
    /// Starts at STRING_GROUP_UNICAST, which matches no case in Update, so a message whose SetData
    /// was never called does nothing.
    /// </summary>
    private fcE_COMMUNITY_GROUP_TYPE _group_type = fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST;

    public fcGM_Net_Packet_NotifyRegisteredToScalarGroupAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyRegisteredToScalarGroupAck packet = new fcPacket_NotifyRegisteredToScalarGroupAck();
        packet.ByteToPacket(pData);
        _group_type = fcPacketHandler_Community.GetGroupType(packet.group_type);
        _account_no = packet.account_no;
    }

    /// <summary>
    /// Friend group: the first friend whose account number matches gets is_login 1 and a zeroed
    /// last_logout_time. Guild group: ignored when the player has no guild (_guild_no 0) or the
    /// account is the player's own. Otherwise the first matching member's login message is built,
    /// that member's logout_time_seconds is reset to 0, and the text is posted as guild system
    /// chat.
    /// </summary>
    public override bool Update()
    {
        switch (_group_type)
        {
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_FRIEND:
                {
                    foreach (BuddyInfo value in fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
                    {
                        if (value.account_no == _account_no)
                        {
                            value.is_login = 1;
                            value.last_logout_time = 0L;
                            break;
                        }
                    }

                    break;
                }
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                {
                    if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no == 0)
                    {
                        return false;
                    }

                    // The unsigned account number is cast to long to compare with m_account_no;
                    // values above long.MaxValue become negative under the cast.
                    if ((long)_account_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no)
                    {
                        return false;
                    }

                    for (int i = 0; i < fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list.Count; i++)
                    {
                        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list[i].account_no != _account_no)
                        {
                            continue;
                        }

                        // SetText and Replace work on fcGameText's shared p_temp_text, so these
                        // two calls must run in this order before AddChat reads p_temp_text.
                        fcGameText.SetText("GT_Guild_System_Message_LoginMember");
                        fcGameText.Replace("{Value}", fcNetManager.ConvertString(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list[i].name));
                        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list[i].logout_time_seconds = 0L;
                        if (fcSingleton<fcUIManager>.Instance.p_chat != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.Login, string.Empty, 0uL, false);
                            fcSingleton<fcUIManager>.Instance.p_chat.CloseChannelUI();
                        }

                        break;
                    }

                    break;
                }
        }

        return false;
    }
}

/// <summary>
/// Parses the notification that someone left a named group and takes no further action.
/// </summary>
public class fcGM_Net_Packet_NotifyUnregisteredFromStringGroupAck : fcGameMessage
{
    public fcGM_Net_Packet_NotifyUnregisteredFromStringGroupAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyRegisteredToStringGroupAck packet = new fcPacket_NotifyRegisteredToStringGroupAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Mirror of the registration handler: marks a friend offline, or posts a guild member's logout,
/// when the server reports they left the scalar group.
/// </summary>
public class fcGM_Net_Packet_NotifyUnregisteredFromScalarGroupAck : fcGameMessage
{
    private ulong _account_no;

    private fcE_COMMUNITY_GROUP_TYPE _group_type = fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST;

    public fcGM_Net_Packet_NotifyUnregisteredFromScalarGroupAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyUnregisteredFromScalarGroupAck packet = new fcPacket_NotifyUnregisteredFromScalarGroupAck();
        packet.ByteToPacket(pData);
        _group_type = fcPacketHandler_Community.GetGroupType(packet.group_type);
        _account_no = packet.account_no;
    }

    /// <summary>
    /// Friend group sets is_login to 0 and also zeroes last_logout_time. Guild group applies the
    /// same no-guild and own-account guards and, for the first matching member, builds the logout
    /// text and sets logout_time_seconds to 3600 before posting it to guild chat.
    /// </summary>
    public override bool Update()
    {
        switch (_group_type)
        {
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_FRIEND:
                {
                    foreach (BuddyInfo value in fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
                    {
                        if (value.account_no == _account_no)
                        {
                            value.is_login = 0;
                            value.last_logout_time = 0L;
                            break;
                        }
                    }

                    break;
                }
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                {
                    if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no == 0)
                    {
                        return false;
                    }

                    if ((long)_account_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no)
                    {
                        return false;
                    }

                    for (int i = 0; i < fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list.Count; i++)
                    {
                        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list[i].account_no != _account_no)
                        {
                            continue;
                        }

                        fcGameText.SetText("GT_Guild_System_Message_LogoutMember");
                        fcGameText.Replace("{Value}", fcNetManager.ConvertString(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list[i].name));
                        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list[i].logout_time_seconds = 3600L;
                        if (fcSingleton<fcUIManager>.Instance.p_chat != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.Login, string.Empty, 0uL, false);
                            fcSingleton<fcUIManager>.Instance.p_chat.CloseChannelUI();
                        }

                        break;
                    }

                    break;
                }
        }

        return false;
    }
}

/// <summary>
/// Shows a whisper in chat, telling sent whispers apart from received ones by comparing the sender
/// name with the player's own name.
/// </summary>
public class fcGM_Net_Packet_UnicastStringAck : fcGameMessage
{
    private fcPacket_UnicastStringAck.result_type _result;

    private ulong _sender_no;

    private string _sender_name = string.Empty;

    private string _message = string.Empty;

    public fcGM_Net_Packet_UnicastStringAck()
    {
    }

    /// <summary>
    /// Builds a whisper locally with its result preset to success, so Update skips the
    /// not-connected branch; sender_no defaults to 0.
    /// </summary>
    public fcGM_Net_Packet_UnicastStringAck(string sender, string msg, ulong sender_no = 0uL)
    {
        _result = fcPacket_UnicastStringAck.result_type.success;
        _sender_name = sender;
        _message = msg;
        _sender_no = sender_no;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UnicastStringAck packet = new fcPacket_UnicastStringAck();
        packet.ByteToPacket(pData);
        _result = (fcPacket_UnicastStringAck.result_type)packet.result;
        _sender_name = fcNetManager.ConvertString(packet.sender_name);
        _message = fcNetManager.ConvertString(packet.message);
        _sender_no = packet.sender_player_no;
    }

    /// <summary>
    /// A not_connected_account result only shows a message box. When the sender is the player, the
    /// whisper UI's user name is set and the text uses GT_Chat_Whisper_Send with p_send_whisper as
    /// the name, as Whisper_To. Otherwise GT_Chat_Whisper_Receive uses the sender's name, as
    /// Whisper_From. The message is appended last.
    /// </summary>
    public override bool Update()
    {
        if (_result == fcPacket_UnicastStringAck.result_type.not_connected_account)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Connect_Player", fcE_MESSAGE_BOX_TYPE.OK, null);
            return false;
        }

        string text = string.Empty;
        fcE_CHAT_TYPE chatType = fcE_CHAT_TYPE.Whisper;
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name == _sender_name)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.p_chat_whisper.SetUserName(_sender_name);
            fcGameText.Replace("GT_Chat_Whisper_Send", "{name}", fcSingleton<fcUIManager>.Instance.p_chat.p_send_whisper);
            text = fcGameText.p_temp_text + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Whisper_To);
            chatType = fcE_CHAT_TYPE.Whisper_To;
        }
        else
        {
            fcGameText.Replace("GT_Chat_Whisper_Receive", "{name}", _sender_name);
            text = fcGameText.p_temp_text + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Whisper_From);
            chatType = fcE_CHAT_TYPE.Whisper_From;
        }

        text += _message;
        // Blocking is by exact sender name; a blocked sender's whisper is built but never added to
        // chat.
        if (!fcSingleton<fcUserConfig>.Instance.p_block_name_list.Contains(_sender_name))
        {
            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(chatType, text, fcE_CHAT_SUB_TYPE.None, _sender_name, _sender_no, false);
        }

        return false;
    }
}

/// <summary>
/// Posts a message from a named group to the All chat as sender name, chat emoticon and message,
/// unless the sender's name is on the block list.
/// </summary>
public class fcGM_Net_Packet_StringGroupcastStringAck : fcGameMessage
{
    public fcGM_Net_Packet_StringGroupcastStringAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_StringGroupcastStringAck packet = new fcPacket_StringGroupcastStringAck();
        packet.ByteToPacket(pData);
        string sender_name = fcNetManager.ConvertString(packet.sender_name);
        string chat_text = sender_name + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat);
        chat_text += fcNetManager.ConvertString(packet.message);
        ulong sender_player_no = packet.sender_player_no;
        if (!fcSingleton<fcUserConfig>.Instance.p_block_name_list.Contains(sender_name))
        {
            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, chat_text, fcE_CHAT_SUB_TYPE.None, sender_name, sender_player_no, false);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Posts party, battle team or guild chat from a scalar group, ignoring other cast types and other
/// group types.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastStringAck : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastStringAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastStringAck packet = new fcPacket_ScalarGroupcastStringAck();
        packet.ByteToPacket(pData);
        // Only cast_type 1 carries chat text here; any other value returns before the strings are
        // converted.
        if (packet.cast_type != 1)
        {
            return;
        }

        string sender_name = fcNetManager.ConvertString(packet.sender_name);
        string message = fcNetManager.ConvertString(packet.message);
        string chat_text = sender_name;
        ulong sender_player_no = packet.sender_player_no;
        switch (fcPacketHandler_Community.GetGroupType(packet.group_type))
        {
            // Battle team and party share one branch. Both post to the Party chat and also add a
            // speech bubble holding only the raw message, without the sender name or emoticon.
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_BATTLE_TEAM:
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY:
                if (!fcSingleton<fcUserConfig>.Instance.p_block_name_list.Contains(sender_name))
                {
                    chat_text = chat_text + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Party) + message;
                    fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Party, chat_text, fcE_CHAT_SUB_TYPE.None, sender_name, sender_player_no, false);
                    fcSingleton<fcUIManager>.Instance.p_chat.AddBubble(sender_name, message);
                }

                break;
            // Guild text is assembled before the block check and posted with the GuildMessage sub
            // type; unlike party chat, no bubble is added.
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                chat_text = chat_text + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Guild) + message;
                if (!fcSingleton<fcUserConfig>.Instance.p_block_name_list.Contains(sender_name))
                {
                    fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild, chat_text, fcE_CHAT_SUB_TYPE.GuildMessage, sender_name, sender_player_no, false);
                }

                break;
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Parses a broadcast string packet and takes no further action.
/// </summary>
public class fcGM_Net_Packet_BroadcastStringAck : fcGameMessage
{
    public fcGM_Net_Packet_BroadcastStringAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_BroadcastStringAck packet = new fcPacket_BroadcastStringAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Hands the whole parsed present list packet to the mailbox UI, which reads its contents.
/// </summary>
public class fcGM_Net_Packet_GetPresentListAck : fcGameMessage
{
    public fcGM_Net_Packet_GetPresentListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPresentListAck packet = new fcPacket_GetPresentListAck();
        packet.ByteToPacket(pData);
        fcSingleton<fcUIManager>.Instance.p_mailbax_ui.AddPresentInfo(packet);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Applies an opened present's rewards to the player's currencies and stamina, refreshes the title
/// bar and removes the present from the mailbox list.
/// </summary>
public class fcGM_Net_Packet_OpenPresentAck : fcGameMessage
{
    public fcGM_Net_Packet_OpenPresentAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_OpenPresentAck packet = new fcPacket_OpenPresentAck();
        packet.ByteToPacket(pData);
        // Any nonzero result returns silently, leaving currencies and the mailbox list unchanged.
        if (packet.result != 0)
        {
            return;
        }

        fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddGold(packet.result_gold_reward, packet.result_gold_purchase);
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddCarat(packet.result_carat_reward, packet.result_carat_purchase);
        // Stamina slots are overwritten only where the incoming value is above 0, so a 0 or
        // negative entry keeps the current value. Daily stamina below is copied for every entry.
        // Both player arrays must be at least as long as the packet arrays, or the index goes out
        // of range.
        for (int i = 0; i < packet.activity.Length; i++)
        {
            if (packet.activity[i] > 0)
            {
                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[i] = packet.activity[i];
            }
        }

        for (int j = 0; j < packet.daily_activity.Length; j++)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[j] = packet.daily_activity[j];
        }

        if (fcSingleton<fcUIManager>.Instance.p_titlebar != null)
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.UpdateUI();
        }

        // The list is updated by present_no after the rewards are applied, so the mailbox entry
        // disappears only on success.
        fcSingleton<fcUIManager>.Instance.p_mailbax_ui.p_scroll_view.ItemDeleteRePosition(packet.present_no);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Records that new mail has arrived and shows the new-mail indicator on the main screen.
/// </summary>
public class fcGM_Net_Packet_GetNewPresentAck : fcGameMessage
{
    public fcGM_Net_Packet_GetNewPresentAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetNewPresentAck packet = new fcPacket_GetNewPresentAck();
        packet.ByteToPacket(pData);
        // The flag is set while parsing, so it stays true even when Update cannot show it yet.
        fcSingleton<fcPlayerInfo>.Instance.p_new_maile = true;
    }

    public override bool Update()
    {
        // The indicator is updated only in MainScene and only when m_iCurUIType equals 46; in any
        // other state the flag waits in fcPlayerInfo.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 46)
        {
            fcSingleton<fcUIManager>.Instance.p_main_ui.p_new_maile.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_new_maile);
        }

        return false;
    }
}

/// <summary>
/// Posts a guild system line for a guild join-info cast and marks the guild info for refresh.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastBinary16Ack : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastBinary16Ack()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastBinary16Ack packet = new fcPacket_ScalarGroupcastBinary16Ack();
        packet.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE groupType = fcPacketHandler_Community.GetGroupType(packet.group_type);
        fcE_COMMUNITY_CAST_TYPE cast_type = (fcE_COMMUNITY_CAST_TYPE)packet.cast_type;
        // Reset clears the shared text first, so the non-empty check below only passes when the
        // guild branch set a key. Here that key is built from the enum name, giving
        // GT_Guild_System_Message_CAST_SET_GUILD_JOIN_INFO.
        fcGameText.Reset();
        if (groupType == fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD)
        {
            if (cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_JOIN_INFO)
            {
                fcGameText.SetText("GT_Guild_System_Message_" + cast_type);
            }
        }

        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcGameText.p_temp_text != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0uL, false);
            fcSingleton<fcUIManager>.Instance.p_chat.CloseChannelUI();
        }
    }

    /// <summary>
    /// This runs for every group and cast type, not just the guild join case. It sets p_check_time
    /// to tick zero, the same value as DateTime.MinValue.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_check_time = new DateTime(0L);
        }

        return false;
    }
}

/// <summary>
/// Parses a 32-bit binary group cast and takes no further action.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastBinary32Ack : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastBinary32Ack()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastBinary32Ack packet = new fcPacket_ScalarGroupcastBinary32Ack();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}
