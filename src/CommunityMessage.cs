/*
 * Decodes community groupcast and unicast replies from the server and turns them into guild,
 * party, training-zone and death-match reactions on the client. Each message class works the same
 * way in SetData: it parses the raw bytes into its matching fcPacket type, maps group_type through
 * fcPacketHandler_Community.GetGroupType, and casts cast_type to fcE_COMMUNITY_CAST_TYPE. It then
 * switches first on the group and then on the cast. The binary groupcast handlers build a system
 * line in the static fcGameText buffer and post it to guild chat only when that buffer ends up
 * non-empty. The unicast handlers also branch on the packet's result code and pass the outcome to
 * fcPartyManager, fcTrainingzoneManager or the guild UI, reading and writing shared state in
 * singletons such as fcPlayerInfo and fcUIManager.
 */
using System;
using UnityEngine;
using TitanBM;

/// <summary>
/// Handles guild groupcasts whose binary payload describes a member grade change or a member
/// removal; each cast deserialises kPacket.binary into its own sync type.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastBinary64Ack : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastBinary64Ack()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastBinary64Ack kPacket = new();
        kPacket.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE eGroupType = fcPacketHandler_Community.GetGroupType(kPacket.group_type);
        fcE_COMMUNITY_CAST_TYPE eCastType = (fcE_COMMUNITY_CAST_TYPE)kPacket.cast_type;
        // The chat post at the end only checks p_temp_text, so the buffer is reset before the
        // switch; group or cast types that match no case set no text of their own.
        fcGameText.Reset();
        switch (eGroupType)
        {
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                {
                    switch (eCastType)
                    {
                        case fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_GRADE:
                            {
                                SyncGuildMemberGrade kSyncGuildMemberGrade = new();

                                fcByteStream data = new(kPacket.binary);
                                kSyncGuildMemberGrade.Deserialize(data);

                                // The text key is built from the enum member's name, so
                                // CAST_SET_GUILD_MEMBER_GRADE looks up
                                // GT_Guild_System_Message_CAST_SET_GUILD_MEMBER_GRADE; renaming an
                                // enum member changes which text is fetched.
                                fcGameText.SetText($"GT_Guild_System_Message_{eCastType}");
                                // The doubled braces in the interpolated string are escapes, so
                                // the placeholder replaced is the literal {Value}, filled with the
                                // player name converted by fcNetManager.ConvertString.
                                fcGameText.Replace($"{{Value}}", fcNetManager.ConvertString(kSyncGuildMemberGrade.player_name));

                                // The raw grade number is cast to fcE_GUILD_MEMBER_GRADE, and that
                                // member's name forms the key GT_Guild_<name>, whose text replaces
                                // {Grade}.
                                fcE_GUILD_MEMBER_GRADE eGrade = (fcE_GUILD_MEMBER_GRADE)kSyncGuildMemberGrade.grade;
                                fcGameText.Replace($"{{Grade}}", fcGameText.Instance.GetText($"GT_Guild_{eGrade}", true));
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER:
                            {
                                SyncGuildMember kSyncGuildMember = new();

                                fcByteStream data = new(kPacket.binary);
                                kSyncGuildMember.Deserialize(data);

                                fcGameText.SetText($"GT_Guild_System_Message_{eCastType}");
                                fcGameText.Replace($"{{Value}}", fcNetManager.ConvertString(kSyncGuildMember.player_name));

                                // When the removed player is the local player, the client also
                                // drops its own guild state through RemoveGuild, besides posting
                                // the message.
                                if (kSyncGuildMember.player_no == fcPlayerInfo.Instance.p_base_info.m_player_no)
                                    fcPlayerInfo.Instance.RemoveGuild();
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER_BY_STAFF:
                            {
                                SyncGuildMemberStaffName kSendSyncGuildMemberStaffName = new();

                                fcByteStream data = new(kPacket.binary);
                                kSendSyncGuildMemberStaffName.Deserialize(data);

                                // Same local-player check as the plain removal case, done before
                                // the text is built; the order does not change the text, which
                                // comes only from packet fields.
                                if (kSendSyncGuildMemberStaffName.player_no == fcPlayerInfo.Instance.p_base_info.m_player_no)
                                    fcPlayerInfo.Instance.RemoveGuild();

                                fcGameText.SetText($"GT_Guild_System_Message_{eCastType}");
                                fcGameText.Replace($"{{Value}}", fcNetManager.ConvertString(kSendSyncGuildMemberStaffName.player_name));
                                fcGameText.Replace($"{{Staff}}", fcNetManager.ConvertString(kSendSyncGuildMemberStaffName.staff_name));
                            }
                            break;
                    }
                }
                break;
        }

        // The line goes to the Guild_System channel with sub type GuildMessage; if p_chat is null,
        // the text is built but not shown anywhere.
        if (fcUIManager.Instance.p_chat != null && fcGameText.p_temp_text != string.Empty)
        {
            fcUIManager.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0);
            fcUIManager.Instance.p_chat.CloseChannelUI();
        }
    }

    public override bool Update()
    {
        // When the guild UI exists, its guild info's p_check_time is replaced with new(0); Update
        // returns false in every case.
        if (fcUIManager.Instance.p_guild_ui != null)
            fcUIManager.Instance.p_guild_ui.p_guild_info.p_check_time = new(0);

        return false;
    }
}

/// <summary>
/// Handles the guild groupcast whose binary payload is a full GuildMemberInfo; only the
/// member-added cast is handled.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastBinary128Ack : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastBinary128Ack()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastBinary128Ack kPacket = new();
        kPacket.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE eGroupType = fcPacketHandler_Community.GetGroupType(kPacket.group_type);
        fcGameText.Reset();
        switch (eGroupType)
        {
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                {
                    // Unlike the other groupcast handlers, the cast type is read only inside the
                    // guild case.
                    fcE_COMMUNITY_CAST_TYPE eCastType = (fcE_COMMUNITY_CAST_TYPE)kPacket.cast_type;
                    switch (eCastType)
                    {
                        case fcE_COMMUNITY_CAST_TYPE.CAST_ADD_GUILD_MEMBER:
                            {
                                GuildMemberInfo kMemberInfo = new();

                                fcByteStream data = new(kPacket.binary);
                                kMemberInfo.Deserialize(data);

                                fcGameText.SetText($"GT_Guild_System_Message_{eCastType}");
                                fcGameText.Replace($"{{Value}}", fcNetManager.ConvertString(kMemberInfo.name));

                                // The new member is inserted into the scroll view only while the
                                // current UI is the guild screen and the guild UI exists;
                                // otherwise only the chat line is produced.
                                if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild && fcUIManager.Instance.p_guild_ui != null)
                                    fcUIManager.Instance.p_guild_ui.p_guild_info.p_scrollview.AddMember(kMemberInfo);
                            }
                            break;
                    }
                }
                break;
        }

        if (fcUIManager.Instance.p_chat != null && fcGameText.p_temp_text != string.Empty)
        {
            fcUIManager.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0);
            fcUIManager.Instance.p_chat.CloseChannelUI();
        }
    }

    public override bool Update()
    {
        if (fcUIManager.Instance.p_guild_ui != null)
            fcUIManager.Instance.p_guild_ui.p_guild_info.p_check_time = new(0);

        return false;
    }
}

/// <summary>
/// Handles guild introduction and notice changes by posting a fixed system line keyed by the cast
/// type; the binary payload is never read here.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastBinary256Ack : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastBinary256Ack()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastBinary256Ack kPacket = new();
        kPacket.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE eGroupType = fcPacketHandler_Community.GetGroupType(kPacket.group_type);
        fcE_COMMUNITY_CAST_TYPE eCastType = (fcE_COMMUNITY_CAST_TYPE)kPacket.cast_type;
        fcGameText.Reset();
        switch (eGroupType)
        {
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                {
                    switch (eCastType)
                    {
                        // Both cast types share one body, and the enum name in the key still tells
                        // them apart, e.g. CAST_SET_GUILD_NOTICE gives
                        // GT_Guild_System_Message_CAST_SET_GUILD_NOTICE.
                        case fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_INTRODUCTION:
                        case fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_NOTICE:
                            {
                                fcGameText.SetText($"GT_Guild_System_Message_{eCastType}");
                            }
                            break;
                    }
                }
                break;
        }

        if (fcUIManager.Instance.p_chat != null && fcGameText.p_temp_text != string.Empty)
        {
            fcUIManager.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0);
            fcUIManager.Instance.p_chat.CloseChannelUI();
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// Handles groupcasts that carry a single scalar value: guild join requests, guild war progress and
/// win/lose counts, and party item heralds.
/// </summary>
public class fcGM_Net_Packet_ScalarGroupcastScalarAck : fcGameMessage
{
    public fcGM_Net_Packet_ScalarGroupcastScalarAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ScalarGroupcastScalarAck kPacket = new();
        kPacket.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE eGroupType = fcPacketHandler_Community.GetGroupType(kPacket.group_type);
        fcE_COMMUNITY_CAST_TYPE eCastType = (fcE_COMMUNITY_CAST_TYPE)kPacket.cast_type;
        // Unlike the binary handlers, there is no Reset and no shared posting step after the
        // switch; each case produces its own output.
        switch (eGroupType)
        {
            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD:
                {
                    // Guild casts are ignored while the player has no guild: a _guild_no of 0 or
                    // less breaks out of the guild case before the cast switch.
                    if (fcPlayerInfo.Instance.p_guild_info._guild_no <= 0)
                        break;

                    switch (eCastType)
                    {
                        case fcE_COMMUNITY_CAST_TYPE.CAST_REQUEST_TO_JOIN_GUILD:
                            {
                                // The pending-request flag is set on any screen, but GuildCheck is
                                // called only when the main scene's main UI is showing.
                                fcPlayerInfo.Instance.p_guild_info._new_guild_request = true;
                                if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
                                    fcUIManager.Instance.p_main_ui.GuildCheck();
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_WAR_MATCHED:
                            {
                                // The matched, started and finished casts each request fresh guild
                                // war info before showing their top message box banner.
                                fcNetManager.Instance.m_packetHandler_GuildMatch.Packet_GetGuildWarInfoReq();
                                fcUIManager.Instance.p_top_message_box.ShowMessage(fcGameText.Instance.GetText("GT_GuildMatch_Message_Matched", true), fcE_MESSAGE_BOX_TYPE.NONE);
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_WAR_BATTLE_STARTED:
                            {
                                fcNetManager.Instance.m_packetHandler_GuildMatch.Packet_GetGuildWarInfoReq();
                                fcUIManager.Instance.p_top_message_box.ShowMessage(fcGameText.Instance.GetText("GT_GuildMatch_Message_Start", true), fcE_MESSAGE_BOX_TYPE.NONE);
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_WAR_BATTLE_FINISHED:
                            {
                                fcNetManager.Instance.m_packetHandler_GuildMatch.Packet_GetGuildWarInfoReq();
                                // A finished war also re-requests the guild's info for the current
                                // guild number, which the check above has already required to be
                                // positive.
                                fcNetManager.Instance.m_packetHandler_Guild.Packet_GetGuildInfoReq(fcPlayerInfo.Instance.p_guild_info._guild_no);
                                fcUIManager.Instance.p_top_message_box.ShowMessage(fcGameText.Instance.GetText("GT_GuildMatch_Message_End", true), fcE_MESSAGE_BOX_TYPE.NONE);
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_GUILD_WAR_WIN_COUNT:
                            {
                                // Win and lose counts only post a fixed chat line; the scalar
                                // value itself is not used.
                                if (fcUIManager.Instance.p_chat != null)
                                {
                                    fcUIManager.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.Instance.GetText("GT_GuildMatch_Message_Win", true), fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0);
                                    fcUIManager.Instance.p_chat.CloseChannelUI();
                                }
                            }
                            break;

                        case fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_GUILD_WAR_LOSE_COUNT:
                            {
                                if (fcUIManager.Instance.p_chat != null)
                                {
                                    fcUIManager.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_System, fcGameText.Instance.GetText("GT_GuildMatch_Message_Lose", true), fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0);
                                    fcUIManager.Instance.p_chat.CloseChannelUI();
                                }
                            }
                            break;
                    }
                }
                break;

            case fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY:
                {
                    // For the party group, only the herald item cast is handled; kPacket.scalar is
                    // the item data key, narrowed to int for the lookup.
                    if (eCastType == fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_HERALD_GET_ITEM)
                    {
                        fcDataInfoItem itemInfo = fcDataManager.Instance.GetDataInfo<fcDataInfoItem>((int)kPacket.scalar, fcE_DATAINFO_TYPE.Item);
                        // An unknown item key returns from SetData before any text is built, so no
                        // chat line or notification appears.
                        if (itemInfo == null)
                            return;

                        // {name} receives the sender's name and {item} the item's _name; the
                        // finished text is read from p_temp_text and sent both to party chat and
                        // to a white notification.
                        fcGameText.Replace("GT_Party_Herald_Obtain_Legend_Item", "{name}", fcNetManager.ConvertString(kPacket.sender_name));
                        fcGameText.Replace("{item}", itemInfo._name);

                        string sString = fcGameText.p_temp_text;

                        fcUIManager.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Party, sString, fcE_CHAT_SUB_TYPE.None, string.Empty, 0);
                        fcUIManager.Instance.p_Notify.AddMessage(sString, Color.white, 5.0f, 40);
                    }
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
/// Handles direct unicast replies carrying a scalar. Result 0 calls the Success handlers, result 1
/// calls the returning or completion handlers, and result 2 calls the Error handlers; any other
/// result value does nothing.
/// </summary>
public class fcGM_Net_Packet_UnicastScalarAck : fcGameMessage
{
    /// <summary>
    /// Player number that _GoStartTrainingzone sends with the enter request; initialised to 0.
    /// </summary>
    private ulong _sender_player_no = 0L;

    public fcGM_Net_Packet_UnicastScalarAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UnicastScalarAck _kPacket = new();
        _kPacket.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE _eGroupType = fcPacketHandler_Community.GetGroupType(_kPacket.group_type);
        fcE_COMMUNITY_CAST_TYPE _eCastType = (fcE_COMMUNITY_CAST_TYPE)_kPacket.cast_type;
        switch (_eGroupType)
        {
            // Only the STRING_GROUP_UNICAST group is handled; any other mapped group passes
            // through with no effect.
            case fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST:
                {
                    if (_kPacket.result == 0)
                    {
                        switch (_eCastType)
                        {
                            case fcE_COMMUNITY_CAST_TYPE.CAST_ADD_GUILD_MEMBER:
                                {
                                    // The scalar is the joined guild's number. It is stored first
                                    // so that the register request and SetSceneType below both
                                    // read it from p_guild_info.
                                    fcPlayerInfo.Instance.p_guild_info._guild_no = _kPacket.scalar;
                                    fcNetManager.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD, fcPlayerInfo.Instance.p_guild_info._guild_no, true);

                                    // Only when the guild list or guild screen is showing does the
                                    // UI switch to the guild info part for the new guild.
                                    if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild_GuildList || fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild)
                                    {
                                        fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, (int)fcE_UI_PART.GuildInfo);
                                        fcUIManager.Instance.p_guild_ui.SetSceneType(fcPlayerInfo.Instance.p_guild_info._guild_no);
                                    }
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION:
                                {
                                    // The scalar's use depends on the cast: it is narrowed to int
                                    // for invitations and rejections and cast to ulong for
                                    // add-player requests.
                                    fcPartyManager.Instance.SuccessCastPartyInvitation(_kPacket.sender_name, (int)_kPacket.scalar);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_ACCEPTANCE:
                                {
                                    fcPartyManager.Instance.SuccessCastPartyAcceptance(_kPacket.sender_name, _kPacket.sender_account_no);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION:
                                {
                                    fcPartyManager.Instance.SuccessCastPartyRejection(_kPacket.sender_name, (int)_kPacket.scalar);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REQUEST_TO_ADD_PLAYER:
                                {
                                    fcPartyManager.Instance.SuccessCastPartyRequestToAddPlayer((ulong)_kPacket.scalar);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_FAILED_TO_ACCEPT:
                                {
                                    fcPartyManager.Instance.SuccessCastPartyFailedToAccept();
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_NOT_AVAILABLE_PLAYER:
                                {
                                    fcPartyManager.Instance.SuccessCastPartyNotAvailablePlayer(_kPacket.sender_name);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_FRIEND_ACCEPTED:
                                {
                                    // An accepted friend cast registers to the friend scalar group
                                    // keyed by the scalar, passing false as the last argument,
                                    // where the guild registration passes true.
                                    fcNetManager.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_FRIEND, _kPacket.scalar, false);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_TRAINING_INVITATION:
                                {
                                    fcTrainingzoneManager.Instance.SuccessCastInvitation(_kPacket.sender_name, (ulong)_kPacket.scalar);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_TRAINING_REJECTION:
                                {
                                    fcTrainingzoneManager.Instance.SuccessCastRejection(_kPacket.sender_name, (int)_kPacket.scalar);
                                }
                                break;
                        }
                    }
                    else if (_kPacket.result == 1)
                    {
                        // Casting cast_type again yields the same value as _eCastType.
                        switch ((fcE_COMMUNITY_CAST_TYPE)_kPacket.cast_type)
                        {
                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION:
                                {
                                    fcPartyManager.Instance.ReturningCastPartyInvitation(_kPacket.receiver_name, _kPacket.receiver_account_no);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_TRAINING_INVITATION:
                                {
                                    string sString = fcGameText.Instance.GetText("GT_TrainingZone_Invite_Completion", true);
                                    // Builds a local string instead of using the fcGameText
                                    // buffer, replacing {Name} with the receiver's converted name.
                                    sString = sString.Replace("{Name}", fcNetManager.ConvertString(_kPacket.receiver_name));

                                    fcUIManager.Instance.p_Notify.AddMessage(sString, fcColor._color_Battle_message, 5.0f, 0);
                                }
                                break;
                        }
                    }
                    else if (_kPacket.result == 2)
                    {
                        switch ((fcE_COMMUNITY_CAST_TYPE)_kPacket.cast_type)
                        {
                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION:
                                {
                                    fcPartyManager.Instance.ErrorCastPartyInvitation(_kPacket.receiver_name);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_ACCEPTANCE:
                                {
                                    fcPartyManager.Instance.ErrorCastPartyAccept();
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_TRAINING_INVITATION:
                                {
                                    // A result-2 training invitation shows a modal OK box with the
                                    // raid system text rather than a notification.
                                    fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Raid_System_Message_1", true), fcE_MESSAGE_BOX_TYPE.OK);
                                }
                                break;
                        }
                    }
                }
                break;
        }
    }

    public override bool Update()
    {
        return false;
    }

    /// <summary>
    /// Sends the enter-training-zone request for _sender_player_no.
    /// </summary>
    private void _GoStartTrainingzone()
    {
        fcNetManager.Instance.m_PacketHandler_Trainingzone.Packet_EnterTrainingzoneReq(_sender_player_no);
    }
}

/// <summary>
/// Handles unicast replies whose binary payload is death-match info, using the same result codes 0,
/// 1 and 2 as the scalar unicast handler.
/// </summary>
public class fcGM_Net_Packet_UnicastBinary16Ack : fcGameMessage
{
    public fcGM_Net_Packet_UnicastBinary16Ack()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UnicastBinary16Ack _kPacket = new();
        _kPacket.ByteToPacket(pData);
        fcE_COMMUNITY_GROUP_TYPE _eGroupType = fcPacketHandler_Community.GetGroupType(_kPacket.group_type);
        fcE_COMMUNITY_CAST_TYPE _eCastType = (fcE_COMMUNITY_CAST_TYPE)_kPacket.cast_type;
        switch (_eGroupType)
        {
            case fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST:
                {
                    if (_kPacket.result == 0)
                    {
                        // For result 0, the payload is deserialised into fcDeathMatchInfo before
                        // the cast switch, so every cast type in this branch parses it, even one
                        // that matches no case.
                        fcDeathMatchInfo kDeathMatch = new();

                        fcByteStream data = new(_kPacket.binary);
                        kDeathMatch.Deserialize(data);

                        switch (_eCastType)
                        {
                            case fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_INVITATION:
                                {
                                    fcPartyManager.Instance.SuccessCastDeathMatchInvitation(_kPacket.sender_name, kDeathMatch.map_key, kDeathMatch.mode);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_ACCEPTANCE:
                                {
                                    fcPartyManager.Instance.SuccessCastDeathMatchAcceptance(_kPacket.sender_name, _kPacket.sender_account_no, kDeathMatch.mode);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_REQUEST_TO_ADD_PLAYER:
                                {
                                    // map_key is cast to ulong for the add-player call, while the
                                    // invitation passes it unchanged together with mode.
                                    fcPartyManager.Instance.SuccessCastDeathMatchRequestToAddPlayer((ulong)kDeathMatch.map_key, kDeathMatch.mode);
                                }
                                break;
                        }
                    }
                    else if (_kPacket.result == 1)
                    {
                        switch ((fcE_COMMUNITY_CAST_TYPE)_kPacket.cast_type)
                        {
                            case fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_INVITATION:
                                {
                                    // Death-match invitations reuse the party manager's party
                                    // invitation return and error handlers.
                                    fcPartyManager.Instance.ReturningCastPartyInvitation(_kPacket.receiver_name, _kPacket.receiver_account_no);
                                }
                                break;
                        }
                    }
                    else if (_kPacket.result == 2)
                    {
                        switch ((fcE_COMMUNITY_CAST_TYPE)_kPacket.cast_type)
                        {
                            case fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_INVITATION:
                                {
                                    fcPartyManager.Instance.ErrorCastPartyInvitation(_kPacket.receiver_name);
                                }
                                break;

                            case fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_ACCEPTANCE:
                                {
                                    fcPartyManager.Instance.ErrorCastPartyAccept();
                                }
                                break;
                        }
                    }
                }
                break;
        }
    }

    public override bool Update()
    {
        return false;
    }
}
