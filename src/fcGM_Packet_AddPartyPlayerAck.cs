/*
 * Handles the server's acknowledgement that a player joined a party, for both raid and death-match
 * parties. Each subclass's SetData parses its own packet type into the shared _party_no and
 * _player_info fields, and the base Update then acts on them. When the added player is the local
 * player, Update adopts the party number, registers the party group with the community handler and
 * asks for the member list that matches the mission type. Otherwise it requests the newcomer's
 * hero info, adds them to the party, and then either refreshes the party list or flags it for
 * display.
 */
using UnityEngine;

public class fcGM_Packet_AddPartyPlayerAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    protected ulong _party_no;
    /// <summary>
    /// Stays null until a subclass's SetData copies the packet's player info. Update returns at
    /// once while it is null.
    /// </summary>
    protected PartyPlayerInfo _player_info = null;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_AddPartyPlayerAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override bool Update()
    {
        // 추가할 정보가 없으면 return
        if (_player_info == null)
        {
            return false;
        }

        // 자신인 경우
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no == _player_info.player_no)
        {
            // 파티 정보가 존재하는 경우
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null)
            {
                // Copied only when the party already holds a mission, so the player's mission info
                // is left unchanged when the party has none.
                fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(fcSingleton<fcPartyManager>.Instance.p_party_info._mission);
            }
            // 파티 No 셋팅
            fcSingleton<fcPartyManager>.Instance.p_party_info._no = _party_no;

            // Registration reads the party number stored on the line above, cast to long. Moving
            // this call above that assignment would register the previous party number.
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY, (long)fcSingleton<fcPartyManager>.Instance.p_party_info._no, true);

            // 파티 멤버 리스트 요청
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null)
            {
                // The member-list request is chosen by mission type: Raid asks for raid party
                // players and any other type asks for death-match party players. With no mission,
                // no list is requested at all.
                if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.Raid)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_GetRaidPartyPlayersReq(_party_no);
                }
                else
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_GetDeathMatchPartyPlayersReq(_party_no);
                }
            }
        }
        else
        {
            // 대전상대 정보 요청
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroInfoReq(_player_info.player_no, fcE_PLAYER_INFO_TYPE.Nomal);
            
            // For another player's join, hero info is requested first. The player is then added to
            // the local party info whatever the current scene is.
            fcSingleton<fcPartyManager>.Instance.p_party_info.AddMember(_player_info);
            // The UI is touched only when the main scene is active and the current UI type is 50.
            if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 50)
            {
                // If the title bar's other window exists and is active, the list is not rebuilt
                // now; p_show_player_window is set instead.
                if (fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null && fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.gameObject.activeSelf)
                {//친구요청 공간이 떠있으며 방을 새로 만들면 변경하나 큼으로 다시 체크해야됨
                    fcSingleton<fcPartyManager>.Instance.p_show_player_window = true;
                }
                else
                {
                    fcSingleton<fcPartyManager>.Instance.p_party_list.SetPartyMember();
                }
                
            }
        }

        return false;
    }
};

/// <summary>
/// Raid variant. Only SetData differs, reading a raid packet, and all handling happens in the base
/// Update.
/// </summary>
public class fcGM_Packet_AddRaidPartyPlayerAck : fcGM_Packet_AddPartyPlayerAck
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_AddRaidPartyPlayerAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_AddRaidPartyPlayerAck packet = new fcPacket_AddRaidPartyPlayerAck();
        packet.ByteToPacket(pData);
        _party_no = packet.party_no;
        _player_info = packet.party_player_info;
    }
};

/// <summary>
/// Death-match variant of the same pattern. It parses a death-match packet into the same two
/// fields.
/// </summary>
public class fcGM_Packet_AddDeathMatchPartyPlayerAck : fcGM_Packet_AddPartyPlayerAck
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_AddDeathMatchPartyPlayerAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_AddDeathMatchPartyPlayerAck packet = new fcPacket_AddDeathMatchPartyPlayerAck();
        packet.ByteToPacket(pData);
        _party_no = packet.party_no;
        _player_info = packet.party_player_info;
    }
};
