/*
 * Loads a party's member list from the server into the party manager, for raid and death match.
 * Each subclass's SetData takes the packet's player array and count. The base Update adds each
 * member, requests hero info for everyone except the local player, and opens the raid UI when the
 * main scene is active and a mission is selected. The party's mission falls back to the player's
 * selected mission when it is unset.
 */
using UnityEngine;

public class fcGM_Packet_GetPartyPlayersAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    protected int _count;
    /// <summary>
    /// This three-slot array is replaced by the packet's array in SetData, so its size does not cap
    /// the member count.
    /// </summary>
    protected PartyPlayerInfo[] _party_players = new PartyPlayerInfo[3];

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_GetPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override bool Update()
    {
        // Iterates up to _count, which comes from the packet, so the array must hold at least that
        // many entries.
        for (int i = 0; i < _count; ++i)
        {
            fcSingleton<fcPartyManager>.Instance.p_party_info.AddMember(_party_players[i]);
            // Hero info is requested only for other players. The local player's entry is still
            // added to the party above.
            if(_party_players[i].player_no != fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroInfoReq(_party_players[i].player_no, fcE_PLAYER_INFO_TYPE.Nomal);
            }
        }

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null)
        {
            // Fills a missing party mission from the selected mission, so the switch below has a
            // mission to read.
            if(fcSingleton<fcPartyManager>.Instance.p_party_info._mission == null)
            {
                fcSingleton<fcPartyManager>.Instance.p_party_info._mission = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
            }
            switch (fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type)
            {
                // Raid and DeathMatch share this path; other mission types skip the UI changes.
                case fcE_MISSION_TYPE.Raid:
                case fcE_MISSION_TYPE.DeathMatch:
                    // When the UI type is not 50, a scene is reserved and the UI changes to M_Raid
                    // first. Either way, the raid UI then refreshes with SetData(false).
                    if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != 50)
                    {
                        fcSingleton<fcUIManager>.Instance.SetReservationScene();
                        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Raid, 0);
                    }
                    fcSingleton<fcUIManager>.Instance.p_raid_ui.SetData(false);
                    break;
            }
        }

        return false;
    }
};

public class fcGM_Packet_GetRaidPartyPlayersAck : fcGM_Packet_GetPartyPlayersAck
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_GetRaidPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_GetRaidPartyPlayersAck packet = new fcPacket_GetRaidPartyPlayersAck();
        packet.ByteToPacket(pData);
        // The packet's array replaces the default three-slot array, and its count bounds the loop
        // in Update.
        _party_players = packet.party_info.party_players;
        _count = packet.party_info.party_player_count;
    }
};

public class fcGM_Packet_GetDeathMatchPartyPlayersAck : fcGM_Packet_GetPartyPlayersAck
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_GetDeathMatchPartyPlayersAck()
    {

    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_GetDeathMatchPartyPlayersAck packet = new fcPacket_GetDeathMatchPartyPlayersAck();
        packet.ByteToPacket(pData);
        // Same parsing as the raid variant, but for the death-match party packet.
        _party_players = packet.party_info.party_players;
        _count = packet.party_info.party_player_count;
    }
};
