/// <summary>
/// Raid variant of the party-creation answer. SetData reads the result and party number from the
/// raid packet, and the add-player step sends a party add request to the invited name along with
/// the party number.
/// </summary>
public class fcGM_Packet_CreateRaidPartyAck : fcGM_Packet_CreatePartyAck
{
    public fcGM_Packet_CreateRaidPartyAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CreateRaidPartyAck receive_packet = new fcPacket_CreateRaidPartyAck();
        receive_packet.ByteToPacket(pData);

        _result = receive_packet.result;
        _party_no = receive_packet.party_no;
    }

    protected override void ReqToAddPlayer()
    {
        // Unlike the death-match variant, invite_name is passed here as a char array without
        // conversion.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(invite_name,
                                                                                            fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REQUEST_TO_ADD_PLAYER,
                                                                                            (long)fcSingleton<fcPartyManager>.Instance.p_party_info._no);
    }
}
