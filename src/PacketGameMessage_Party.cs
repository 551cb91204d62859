/*
 * Handles acknowledgements for raid help requests and for player skill points. The help-raid
 * handlers mostly act directly in SetData, on the player info, the party manager and the
 * party-loading UI. The skill-point handlers copy the packet's results into fields, and Update
 * later either applies them to fcPlayerInfo or shows an error message. The skill-point info ack
 * carries start and end flags, which it forwards to the player info together with an accumulated
 * skill dictionary.
 */
using System.Collections.Generic;

public class fcGM_Packet_GetNeedsOfHelpRaidAck : fcGameMessage
{
    public fcGM_Packet_GetNeedsOfHelpRaidAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetNeedsOfHelpRaidAck packet = new fcPacket_GetNeedsOfHelpRaidAck();
        packet.ByteToPacket(pData);
        // A positive waiting_count turns the helper UI on, and a waiting_count of zero turns it
        // off.
        fcSingleton<fcPlayerInfo>.Instance.SetHelperUI(packet.waiting_count > 0 ? true : false);
    }
    
    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_HelpRaidAck : fcGameMessage
{
    /// <summary>
    /// Result kept from SetData for Update to read.
    /// </summary>
    private fcPacket_HelpRaidAck.result_type _type;

    public fcGM_Packet_HelpRaidAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_HelpRaidAck packet = new fcPacket_HelpRaidAck();
        packet.ByteToPacket(pData);

        _type = (fcPacket_HelpRaidAck.result_type)packet.result;
    }

    public override bool Update()
    {
        // Only no_gameplay_server shows an error. Success and every other value fall through to
        // default and do nothing.
        switch (_type)
        {
            case fcPacket_HelpRaidAck.result_type.no_gameplay_server:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Helper_Request_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_HelpRaidAck.result_type.success:
            default:
                break;
        }
        return false;
    }
}

public class fcGM_Packet_CancelHelpRaidAck : fcGameMessage
{
    public fcGM_Packet_CancelHelpRaidAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CancelHelpRaidAck packet = new fcPacket_CancelHelpRaidAck();
        packet.ByteToPacket(pData);

        // As soon as the cancel ack is decoded, the party manager and its party info are cleared
        // and the party-loading UI is closed, whatever the current scene.
        fcSingleton<fcPartyManager>.Instance.Clear();
        fcSingleton<fcPartyManager>.Instance.p_party_info.Clear();
        fcSingleton<fcUIManager>.Instance.p_party_loading.Close();
    }

    public override bool Update()
    {
        // A new helper request is queued only while the main UI of the main scene is current. On
        // any other screen the cancel just clears the party state in SetData.
        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            {
                // send request time = OtherData의 설정값에서 가져온 딜레이 시간
                fcSingleton<fcPlayerInfo>.Instance.HelperRequest(fcSingleton<fcDataManager>.Instance._other_data._helper_request_time, true);
            }
        }
        return false;
    }
}

public class fcGM_Packet_NotifyFindingHelpRaidPartyPlayersAck : fcGameMessage
{
    public fcGM_Packet_NotifyFindingHelpRaidPartyPlayersAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyFindingHelpRaidPartyPlayersAck packet = new fcPacket_NotifyFindingHelpRaidPartyPlayersAck();
        packet.ByteToPacket(pData);

        // The packet's contents are never read. Its arrival alone opens party loading in
        // PartyHelper mode, with true as the second argument.
        fcSingleton<fcUIManager>.Instance.p_party_loading.Show(fcE_Party_Loading_Type.PartyHelper, true);
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// 스킬 포인트 설정(착용)
/// </summary>
public class fcGM_Packet_SetPlayerSkillPointAck : fcGameMessage
{
    private byte _result;
    private int _skill_key;
    private int _point;

    public fcGM_Packet_SetPlayerSkillPointAck()
    { }

    /// <summary>
    /// Lets a caller build the message from known values. SetData overwrites both fields with the
    /// packet's contents. _result keeps its default of 0 unless SetData sets it, so a message built
    /// this way and never given data applies the skill in Update.
    /// </summary>
    public fcGM_Packet_SetPlayerSkillPointAck(int skill_key, int point)
    {
        _skill_key = skill_key;
        _point = point;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetPlayerSkillPointAck packet = new fcPacket_SetPlayerSkillPointAck();
        packet.ByteToPacket(pData);

        _result = packet.result;
        _skill_key = (int)packet.player_skill.skill_key;
        _point = (int)packet.player_skill.point;
    }

    public override bool Update()
    {
        // Zero means success, and the skill key and point are passed to the player info. Any
        // nonzero result leaves the skills unchanged and shows the first skill error message.
        if(_result == 0)
        {
            fcSingleton<fcPlayerInfo>.Instance.SetPlayerSkill(_skill_key, _point);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_PlayerSkill_Error_Message_01", fcE_MESSAGE_BOX_TYPE.OK, null);
        }
        return false;
    }
}

/// <summary>
/// 사용 스킬 정보 요청
/// </summary>
public class fcGM_Packet_GetPlayerSkillPointAck : fcGameMessage
{
    /// <summary>
    /// Maps skill key to point. A key that is already present is kept, so a key repeated in a later
    /// packet, or one passed to the constructor, keeps its first point value.
    /// </summary>
    Dictionary<int, int> _skill_list = new Dictionary<int, int>();
    private ulong _player_no;
    private bool _start;
    private bool _end;
    private fcE_PLAYER_INFO_TYPE _info_type;

    public fcGM_Packet_GetPlayerSkillPointAck()
    { }

    /// <summary>
    /// Builds a message for the local player from a ready dictionary, with start and end both true.
    /// The dictionary reference is stored, not copied, so SetData would add entries to the caller's
    /// instance.
    /// </summary>
    public fcGM_Packet_GetPlayerSkillPointAck(Dictionary<int, int> skill_list)
    {
        _skill_list = skill_list;
        _player_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
        _start = true;
        _end = true;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerSkillPointAck packet = new fcPacket_GetPlayerSkillPointAck();
        packet.ByteToPacket(pData);

        // Iterates over player_skill_count entries rather than the array length. Example: skills
        // (5,2), (7,1), (5,3) give {5:2, 7:1}, because the second key 5 is skipped.
        for(int i = 0; i < packet.player_skill_count; i++)
        {
            if (_skill_list.ContainsKey((int)packet.player_skills[i].skill_key))
                continue;

            _skill_list.Add((int)packet.player_skills[i].skill_key, (int)packet.player_skills[i].point);
        }

        // These fields are overwritten by each packet, while the dictionary only grows.
        _player_no = packet.player_no;
        _start = packet.start;
        _end = packet.end;
        _info_type = (fcE_PLAYER_INFO_TYPE)packet.info_case;
    }

    public override bool Update()
    {
        // Every ack passes the skills to the player info. For another player's number, that hero's
        // info is loaded only once end is true, using the info type taken from the packet.
        fcSingleton<fcPlayerInfo>.Instance.EnterPlayerSkill(_skill_list, _player_no, _start, _end);
        if(_player_no != fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
        {
            if (_end)
                fcSingleton<fcPlayerInfo>.Instance.LoadOtherHeroInfo(_player_no, _info_type);
        }

        return false;
    }
}

/// <summary>
/// 스킬 초기화
/// </summary>
public class fcGM_Packet_ClearPlayerSkillPointAck : fcGameMessage
{
    private byte _result;

    public fcGM_Packet_ClearPlayerSkillPointAck()
    { }

    public override void SetData(byte[] pData)
    {
        fcPacket_ClearPlayerSkillPointAck packet = new fcPacket_ClearPlayerSkillPointAck();
        packet.ByteToPacket(pData);

        _result = packet.result;
    }

    public override bool Update()
    {
        // A zero result clears the stored skills, passing false as the argument. Any other result
        // shows the second skill error message.
        if(_result == 0)
        {
            // UI정보를 Clear한다.
            fcSingleton<fcPlayerInfo>.Instance.ClearPlayerSkillsInfo(false);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_PlayerSkill_Error_Message_02", fcE_MESSAGE_BOX_TYPE.OK, null);
        }
        return false;
    }
}
