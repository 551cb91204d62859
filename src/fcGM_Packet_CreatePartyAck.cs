/*
 * Handles the answer to a party creation and the invitation that follows. Subclasses fill _result
 * and _party_no in SetData and supply ReqToAddPlayer. Update stores the party number and registers
 * the party group on success, then asks to add the first pending invitee. When no invitee is
 * pending, _SinglePlayer decides what to show or request. Afterwards the invitee that was used is
 * taken off the pending list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class fcGM_Packet_CreatePartyAck : fcGameMessage
{
    /// <summary>
    /// The first name on the pending invite list, picked in Update and left unchanged when that
    /// list is empty.
    /// </summary>
    protected char[] invite_name;

    protected int _result;
    protected ulong _party_no;

    public fcGM_Packet_CreatePartyAck()
    {

    }

    /// <summary>
    /// Empty here, so the base class sends no add-player request.
    /// </summary>
    protected virtual void ReqToAddPlayer()
    {

    }

    public override bool Update()
    {
        if (fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Count > 0)
        {
            invite_name = fcSingleton<fcPartyManager>.Instance.p_party_invite_name[0];
        }

        //결과가 성공이면 파티장이 됨.
        if (_result == fcGlobal_Define.NET_SUCCESS)
        {
            //커뮤니케이션 서버에 그룹에 등록
            fcSingleton<fcPartyManager>.Instance.p_party_info._no = _party_no;
            // The party group is registered only on success, not when the result is 1.
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY,
                                                                                                        (long)fcSingleton<fcPartyManager>.Instance.p_party_info._no,
                                                                                                        true);
            //혼사일 경우
            if (_SinglePlayer() == true)
            {
                return false;
            }
            
            //혼자가 아닐 경우 파티원 추가 요청
            ReqToAddPlayer();
        }
        else if (_result == 1)
        {
            //이미 파티가 만들어진 상태
            fcSingleton<fcPartyManager>.Instance.p_party_info._no = _party_no;

            //혼사일 경우
            if (_SinglePlayer() == true)
            {
                return false;
            }

            // On result 1 the add-player request also needs a nonzero party number.
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._no != 0 && fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Count > 0)
            {
                ReqToAddPlayer();
            }
        }

        // invite_name is the array taken from this same list, so the removal finds that entry.
        // Results other than success and 1 come straight here.
        if (fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Count > 0 && fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Contains(invite_name))
        {
            fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Remove(invite_name);
        }

        return false;
    }

    /// <summary>
    /// Returns true only when no invitee is pending. With no party it shows a notice, and with a
    /// party and a mission it asks for players, for a raid or for a death match for any other
    /// mission type.
    /// </summary>
    private bool _SinglePlayer()
    {
        if (fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Count == 0)
        {
            // _no is unsigned, so this test is true only for 0.
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._no <= 0)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_9"));
                return true;
            }
            else if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null)
            {
                if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.Raid)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_FindRaidPartyPlayersReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission);
                }
                else
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_FindDeathMatchPartyPlayersReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission);
                }
            }

            // A party without a mission also returns true, and no request is sent for it.
            return true;
        }

        return false;
    }
}
