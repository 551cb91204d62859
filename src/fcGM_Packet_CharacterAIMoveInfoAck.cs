using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using UnityEngine;

/// <summary>
/// AI 몬스터 이동 설정 ACK 메시지.
/// </summary>
public class fcGM_Packet_CharacterAIMoveInfoAck : fcGameMessage
{
	CharacterAIInfoData _ai_info = null;
	List<Vector2> _move_path_list = new List<Vector2>();
    public override bool p_is_battle_message { get { return true; } }

	public fcGM_Packet_CharacterAIMoveInfoAck()
	{
	}

	/// <summary>
	/// Builds the message locally; the path points are copied into the list, so path_list must not
	/// be null.
	/// </summary>
	public fcGM_Packet_CharacterAIMoveInfoAck(CharacterAIInfoData ai_info, Vector2[] path_list)
	{
		this._ai_info = ai_info;
		this._move_path_list.AddRange(path_list);
	}

	/// <summary>
	/// 데이터 설정.
	/// </summary>
	/// <param name="pData">패킷 데이터.</param>
	public override void SetData(byte[] pData)
	{
		fcPacket_CharacterAIMoveInfoAck packet = new fcPacket_CharacterAIMoveInfoAck();
		packet.ByteToPacket(pData);

		_ai_info = packet.ai_info;
		// Only the first info_count points are used, and each X/Z pair becomes a Vector2 with Z
		// stored in the y slot.
		for( int i=0; i<packet.info_count; ++i) {
			_move_path_list.Add(new Vector2(packet.pos_x_list[i], packet.pos_z_list[i]));
		}
	}

	/// <summary>
	/// 갱신.
	/// </summary>
	/// <returns>메시지 처리 종료 유무.</returns>
	public override bool Update()
	{
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }
		// An unknown battle_uid skips both the path and the follow-up AI info message.
		fcCharacter chracter = fcSingleton<fcBattleManager>.Instance.GetCharacter(_ai_info.battle_uid);
		if ( chracter == null ) {
			// NOTE : 몬스터 이동 최적화하면서 어쩔 수 없이 처리된 오류 처리
			return false;
		}

		chracter.SetMovePath(_move_path_list.ToArray());

		List<CharacterAIInfoData> aiinfo_list = new List<CharacterAIInfoData>();
		aiinfo_list.Add(_ai_info);

		// After the path is set, the AI info is passed on as a new single-entry AI info message.
		fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Packet_CharacterAIInfoAck(aiinfo_list));

		return false;
	}
}
