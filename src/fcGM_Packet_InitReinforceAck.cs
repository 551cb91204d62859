using System;
using System.Runtime.Serialization.Json;
using UnityEngine;

/// <summary>
/// 강화/연마 초기화 ACK 메시지.
/// </summary>
public class fcGM_Packet_InitReinforceAck : fcGameMessage
{
	/// <summary>
	/// Item number, taken from the packet's item_no, whose reinforcement is reset.
	/// </summary>
	UInt64 _uid = 0;

	public fcGM_Packet_InitReinforceAck(UInt64 uid)
	{
		this._uid = uid;
	}

	public fcGM_Packet_InitReinforceAck()
	{
	}

	/// <summary>
	/// 데이터 설정.
	/// </summary>
	/// <param name="pData">패킷 데이터.</param>
	public override void SetData(byte[] pData)
	{
		fcPacket_InitReinforceAck packet = new fcPacket_InitReinforceAck();
		packet.ByteToPacket(pData);
		
		this._uid = packet.item_no;
	}

	/// <summary>
	/// 갱신.
	/// </summary>
	/// <returns>메시지 처리 종료 유무.</returns>
	public override bool Update()
	{
		// 강화/연마 초기화.
		fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(this._uid);

		// The slot refresh runs after the reset so the UI shows the cleared values.
		item.InitReinforce();

		// UI 아이템 슬롯 갱신.
		fcSingleton<fcUIManager>.Instance.UpdateItemSlot();

		return false;
	}
}
