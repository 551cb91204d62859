/// <summary>
/// Death-match variant of the party-creation answer. SetData fills the inherited result and party
/// number from the death-match packet. The add-player step sends a death-match request to the
/// invited name, passing the party number and 1.
/// </summary>
public class fcGM_Packet_CreateDeathMatchPartyAck : fcGM_Packet_CreatePartyAck
{
    public fcGM_Packet_CreateDeathMatchPartyAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CreateDeathMatchPartyAck receive_packet = new fcPacket_CreateDeathMatchPartyAck();
        receive_packet.ByteToPacket(pData);

        _result = receive_packet.result;
        _party_no = receive_packet.party_no;
    }

    protected override void ReqToAddPlayer()
    {
        // invite_name is picked in the base Update before this runs, and it is converted to a
        // string here.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_UnicastBinary16_Death_Match_Req(fcNetManager.ConvertString(invite_name), 
                                                                                                            fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_REQUEST_TO_ADD_PLAYER,
                                                                                                            (long)fcSingleton<fcPartyManager>.Instance.p_party_info._no, 1L);
    }
}
