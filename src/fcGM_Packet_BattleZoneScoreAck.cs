/*
 * Turns a battle zone score packet into a game message that, in the battle scene, passes scores to
 * the battle manager and, on the end batch, shows the score panel and refreshes the hero's dropped
 * gold. SetData copies only the first score_count decoded entries into _score_list and keeps the
 * start and end flags. Update returns false on every path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

/// <summary>
/// 배틀 지역 점수 ACK 메시지.
/// </summary>
public class fcGM_Packet_BattleZoneScoreAck : fcGameMessage
{
    public override bool p_is_battle_message { get { return true; } }
    bool _start = false;
    bool _end = false;
    List<fcBattleZoneScoreInfo> _score_list = new List<fcBattleZoneScoreInfo>();

    public fcGM_Packet_BattleZoneScoreAck()
    {
    }

    /// <summary>
    /// Builds a one-entry batch with start and end both true, so Update forwards it as a start
    /// batch and also runs the end-of-batch UI step.
    /// </summary>
    public fcGM_Packet_BattleZoneScoreAck(int battle_id, int kill, int gold)
    {
        fcBattleZoneScoreInfo info = new fcBattleZoneScoreInfo();
        info._battle_uid = battle_id;
        info._kill = kill;
        info._gold = (uint)gold;
        _score_list.Add(info);
        _start = true;
        _end = true;
    }

	/// <summary>
	/// 데이터 설정.
	/// </summary>
	/// <param name="pData">패킷 데이터.</param>
	public override void SetData(byte[] pData)
	{
        fcPacket_BattleZoneScoreAck packet = new fcPacket_BattleZoneScoreAck();
		packet.ByteToPacket(pData);

        // Slots beyond score_count are ignored.
        for (int i = 0; i < packet.score_count; ++i)
        {
            fcBattleZoneScoreInfo info = new fcBattleZoneScoreInfo();
            info._battle_uid = packet.score[i].battle_uid;
            info._kill = packet.score[i].kill;
            info._gold = packet.score[i].gold;

            _score_list.Add(info);
        }
        // start is forwarded to the battle manager; end decides whether Update touches the score
        // UI.
        _start = packet.start;
        _end = packet.end;
	}

    /// <summary>
    /// 갱신.
    /// </summary>
    /// <returns>메시지 처리 종료 유무.</returns>
    public override bool Update()
	{
        // Outside the battle scene the scores are dropped without being applied.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false; //< 배틀 씬이 아니면 무시.
        }
        // The whole list is sent on every Update, whether or not this is the end batch.
        fcSingleton<fcBattleManager>.Instance.SetBattleZoneScore(_score_list.ToArray(), _start);
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            if (_end)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_zone.ShowBattleZoneScore(true);

                // The local hero is matched by battle uid; if it has no entry here, the dropped
                // gold keeps its old value.
                fcBattleZoneScoreInfo hero_info = _score_list.Find(x => x._battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid);
                if (hero_info != null)
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_drop_gold = (int)hero_info._gold; //< 드랍하면서 획득한 골드 갱신.
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.DropItemUpdateList(); //< 획득 골드 갱신.
                }
            }
        }
		return false;
	}
}
