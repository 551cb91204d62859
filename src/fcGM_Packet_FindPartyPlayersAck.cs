using UnityEngine;

/// <summary>
/// 파티 플레이어 찾기 ACK 메시지.
/// </summary>
public class fcGM_Packet_FindPartyPlayersAck : fcGameMessage
{
    int _result = 0;

    public fcGM_Packet_FindPartyPlayersAck()
    {
    }

	/// <summary>
	/// 데이터 설정.
	/// </summary>
	/// <param name="pData">패킷 데이터.</param>
	public override void SetData(byte[] pData)
	{
		fcPacket_FindPartyPlayersAck packet = new fcPacket_FindPartyPlayersAck();
		packet.ByteToPacket(pData);

		this._result = packet.result;
    }

    /// <summary>
    /// 갱신.
    /// </summary>
    /// <returns>메시지 처리 종료 유무.</returns>
    public override bool Update()
	{
        // Result 0 needs no action here; any non-zero value is handled as a failed match.
        if (_result == 0) // 0 : 매치 성공
        {
        }
        else // 1 : 매치 실패
        {
            fcE_UI_TYPE party_scene = fcSingleton<fcPartyManager>.Instance.p_party_scene;

            // Only the raid scene has matching to cancel; other party scenes just get the message
            // box.
            switch(party_scene)
            {
                case fcE_UI_TYPE.M_Raid:
                    fcSingleton<fcUIManager>.Instance.p_raid_ui.CancelMathcing();
                    break;
            }

            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_10", true), fcE_MESSAGE_BOX_TYPE.OK);
        }

		return false;
    }
}
