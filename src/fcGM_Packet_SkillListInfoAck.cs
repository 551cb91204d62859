/*
 * Sets the local hero's skill cooldowns from a server list of skill keys and remaining times, and
 * only in the battle scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Packet_SkillListInfoAck : fcGameMessage
{
    /// <summary>
    /// Parallel to _skill_time_list: index i of both lists comes from the same packet entry, and
    /// SetData appends to both.
    /// </summary>
    List<int> _skill_key_list = new List<int>();
    List<float> _skill_time_list = new List<float>();

    public override bool p_is_battle_message { get { return true; } }

    public override void SetData(byte[] pData)
    {
        fcPacket_SkillListInfoAck p = new fcPacket_SkillListInfoAck();
        p.ByteToPacket(pData);

        int count = p.info_count;
        for (int i = 0; i < count; ++i)
        {
            _skill_key_list.Add(p.skill_list[i].key);
            _skill_time_list.Add(p.skill_list[i].time);
        }
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        for (int i = 0; i < _skill_key_list.Count; i++)
        {
            fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindBattleSkill(_skill_key_list[i]);
            // Keys the hero has no battle skill for are skipped.
            if (skill == null)
                continue;

            skill.p_current_cooltime = _skill_time_list[i];
        }

        return false;
    }
}
