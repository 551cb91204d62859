/// <summary>
/// Base for party-removal answers. Processing drops another member, at once on the raid screen or
/// queued on p_stack_remove_member otherwise. When the removed player is the local one, it clears
/// all party state and sets the party number to 0. Update calls the virtual _Update, which does
/// nothing here, so subclasses decide when Processing runs.
/// </summary>
public class fcGM_Packet_RemovePartyPlayerAck : fcGameMessage
{
    protected ulong _remove_player_no;

    public fcGM_Packet_RemovePartyPlayerAck()
    {

    }

    public void Processing()
    {
        if (_remove_player_no != fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid)
            {
                fcSingleton<fcPartyManager>.Instance.p_party_list.RemovePartyMember(_remove_player_no);
            }
            else
            {
                fcSingleton<fcPartyManager>.Instance.p_stack_remove_member.Add(_remove_player_no);
            }
        }
        else
        {
            //나 자신의 파티도 지우기
            fcSingleton<fcPartyManager>.Instance.Clear();
            fcSingleton<fcPartyManager>.Instance.p_party_accept_reject_list.Clear();
            fcSingleton<fcPartyManager>.Instance.p_party_invite_account_no.Clear();
            fcSingleton<fcPartyManager>.Instance.p_party_invite_name.Clear();


            fcSingleton<fcPartyManager>.Instance.p_party_info._no = 0;
        }
    }

    public override bool Update()
    {
        return _Update();
    }

    public virtual bool _Update()
    {
        return false;
    }
}
