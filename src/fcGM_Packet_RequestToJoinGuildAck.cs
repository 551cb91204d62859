/// <summary>
/// A refused join request shows the reason; an accepted one waits for the guild's answer.
/// </summary>
public class fcGM_Packet_RequestToJoinGuildAck : fcGameMessage
{
	int _result;

	public fcGM_Packet_RequestToJoinGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_RequestToJoinGuildAck packet = new fcPacket_RequestToJoinGuildAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
		return false;
	}
}
