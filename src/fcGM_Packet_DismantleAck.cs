/*
 * Carries the two item key and count pairs from a dismantle result and passes them unchanged to
 * the smithing result UI in Update. No player item list is changed here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_DismantleAck : fcGameMessage
{
	private int _item_key1;
	private int _item_cnt1;
	private int _item_key2;
	private int _item_cnt2;

	public fcGM_Packet_DismantleAck()
	{

	}

	public fcGM_Packet_DismantleAck(int item_key1, int item_cnt1, int item_key2, int item_cnt2)
	{
		_item_key1 = item_key1;
		_item_cnt1 = item_cnt1;
		_item_key2 = item_key2;
		_item_cnt2 = item_cnt2;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_DismantleAck Packet = new fcPacket_DismantleAck();
		Packet.ByteToPacket(pData);

		_item_key1 = Packet.item_key1;
		_item_cnt1 = Packet.item_cnt1;
		_item_key2 = Packet.item_key2;
		_item_cnt2 = Packet.item_cnt2;
	}

	public override bool Update()
	{
		// The smithing UI is reached without a null check, so it must exist when this message
		// runs.
		fcUIManager.Instance.p_smithing_ui.p_smithing_result.Result_Dismantle( _item_key1, _item_cnt1, _item_key2, _item_cnt2);

		return false;
	}
}
