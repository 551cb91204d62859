/*
 * Handles the server's answer to a player info change: nickname, guild name, sex or nation.
 * SetData decodes the packet into _result and _type and keeps the new value. Update then branches
 * on those fields. On result 0 it applies the change to fcPlayerInfo and the UI; on any other
 * result it shows an error message. SetData must run before Update, since Update reads only what
 * SetData stored. After a nickname change, the OK button of the message box triggers
 * _ReconnectGame.
 */
using UnityEngine;

public class fcGM_PlayerInfoChangeAck : fcGameMessage
{
    /// <summary>
    /// Both fields are overwritten by SetData. Update treats 0 as success, and 2 and 100 get their
    /// own message keys per change type.
    /// </summary>
    private fcE_PLAYER_INFO_CHANGE_TYPE _type;
    private int _result;

    /// <summary>
    /// _name holds either the nickname or the guild name, depending on _type. _is_man keeps its
    /// default of true unless a sex change sets it.
    /// </summary>
    private string _name = string.Empty;
    private bool _is_man = true;

    public fcGM_PlayerInfoChangeAck()
    {

    }

    /// <summary>
    /// Only NickName and GuildName store param. For Sex, _is_man is true only when param is exactly
    /// "man", so any other string or null gives false. Nation stores nothing, and _result stays 0.
    /// </summary>
    public fcGM_PlayerInfoChangeAck(fcE_PLAYER_INFO_CHANGE_TYPE type, string param)
    {
        _type = type;

        switch (_type)
        {
            case fcE_PLAYER_INFO_CHANGE_TYPE.NickName:
            case fcE_PLAYER_INFO_CHANGE_TYPE.GuildName:
                _name = param;
                break;
            case fcE_PLAYER_INFO_CHANGE_TYPE.Sex:
                _is_man = param == "man";
                break;
        }

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PlayerInfoChangeAck packet = new fcPacket_PlayerInfoChangeAck();
        packet.ByteToPacket(pData);

        _result = packet.result;
        // The cast has no range check. A value matching no named type falls through every case: on
        // result 0 nothing happens, and on result 2 or 100 the generic message is shown.
        _type = (fcE_PLAYER_INFO_CHANGE_TYPE)packet.change_type;

        // Nation is stored here whatever the result is, and guild name only on result 0. Nickname and sex are only
        // stored in fields until Update sees result 0.
        switch (_type)
        {
            case fcE_PLAYER_INFO_CHANGE_TYPE.NickName:
                _name = fcNetManager.ConvertString(packet.nickname);
                break;
            case fcE_PLAYER_INFO_CHANGE_TYPE.GuildName:
                _name = fcNetManager.ConvertString(packet.guildname);
                if (_result == 0)
                {
                    // This field gets the raw packet bytes, while _guild_name gets the converted
                    // string.
                    fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.name = packet.guildname;
                    fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name = _name;
                }
                break;
            case fcE_PLAYER_INFO_CHANGE_TYPE.Sex:
                _is_man = packet.sex;
                break;
            case fcE_PLAYER_INFO_CHANGE_TYPE.Nation:
                fcSingleton<fcPlayerInfo>.Instance._user_country = fcNetManager.ConvertString(packet.nation_code);
                break;
        }
    }

    public override bool Update()
    {
        // Result 0 means the change was accepted, and the stored value is applied per type.
        if (_result == 0)
        {
            switch (_type)
            {
                case fcE_PLAYER_INFO_CHANGE_TYPE.NickName:

                    // The new nickname is written both to the base info and to the player hero so
                    // that the two stay consistent.
                    fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name = _name;
                    fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_name = _name;
                    if (fcSingleton<fcUIManager>.Instance.p_main_ui != null)
                        fcSingleton<fcUIManager>.Instance.p_main_ui.UpdateNickName();
                    // The chat server is reconnected before the message box appears. The game
                    // reconnect happens only later, through the box's callback.
                    fcSingleton<fcPlayerInfo>.Instance.ReconnetChatServer();
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Change_NickName_Applied_Msg", true), fcE_MESSAGE_BOX_TYPE.OK, _ReconnectGame);

                    break;

                case fcE_PLAYER_INFO_CHANGE_TYPE.GuildName:
                    if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null && fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
                        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild && fcSingleton<fcUIManager>.Instance.m_iCurPart == 53)
                            fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.AddGuildInfo(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info);
                    fcSingleton<fcPlayerInfo>.Instance.ReconnetChatServer();
                    break;

                case fcE_PLAYER_INFO_CHANGE_TYPE.Sex:

                    // The hero is looked up by the current hero's Uid. The sex is then set on that
                    // simple info and on the player hero, and the hero list entry is refreshed.
                    fcHeroSimpleInfo hero_info = fcSingleton<fcPlayerInfo>.Instance.GetHeroInfo(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid);
                    hero_info._sex = _is_man ? fcE_CHARACTER_SEX.Man : fcE_CHARACTER_SEX.Woman;
                    fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_sex = hero_info._sex;
                    fcSingleton<fcUIManager>.Instance.p_select_hero_ui.p_sv_hero_list.SelectChangeHeroInfo(hero_info);
                    break;

                case fcE_PLAYER_INFO_CHANGE_TYPE.Nation:
                    // The country was already stored in SetData, so on success only the displayed
                    // flag is refreshed.
                    fcSingleton<fcUIManager>.Instance.p_main_ui.UpdatePlayerFlag();
                    break;
            }
            
        }
        else if (_result == 2)
        {
            switch(_type)
            {
                case fcE_PLAYER_INFO_CHANGE_TYPE.NickName:
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Duplicate_NickName", fcE_MESSAGE_BOX_TYPE.OK);
                    break;

                case fcE_PLAYER_INFO_CHANGE_TYPE.GuildName:
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Error_Message_2", fcE_MESSAGE_BOX_TYPE.OK);
                    break;

                default:
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_6", fcE_MESSAGE_BOX_TYPE.OK);
                    break;
            }
            
        }
        else if (_result == 100)
        {
            switch (_type)
            {
                case fcE_PLAYER_INFO_CHANGE_TYPE.NickName:
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Filtered_Name", fcE_MESSAGE_BOX_TYPE.OK);
                    break;

                case fcE_PLAYER_INFO_CHANGE_TYPE.GuildName:
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Filtered_GuildName", fcE_MESSAGE_BOX_TYPE.OK);
                    break;

                default:
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_6", fcE_MESSAGE_BOX_TYPE.OK);
                    break;
            }         
        }
        else
        {
            // Any other result code, such as 1 or 3, shows the generic error key regardless of
            // type.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_6", fcE_MESSAGE_BOX_TYPE.OK);
        }

        return false;
    }

    /// <summary>
    /// The confirm value is ignored. The callback reconnects through the load balancer for the
    /// current world number, then starts the account block check with true.
    /// </summary>
    void _ReconnectGame(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(fcSingleton<fcPlayerInfo>.Instance.p_world_no);
        fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.CheckBlockAccount(true);
    }
}
