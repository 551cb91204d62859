/*
 * Applies a batch of server AI-state updates to battle characters. For each entry, Update resolves
 * the character, its target and its skill by uid or key, and corrects the character's position. It
 * then drives the battle UI (target markers, boss HP, skill messages, kill notices), sets the new
 * AI state and lets CheckSkillGuilde draw or hide skill guide lines. Finished entries, and ones
 * whose character, target or skill cannot be found, are removed. Entries whose character has no
 * GameObject yet stay in the list, and Update then sets a 0.2 delay and returns true, for at most
 * 500 such passes.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Packet_CharacterAIInfoAck : fcGameMessage
{
    /// <summary>
    /// Null after the parameterless constructor until SetData runs. Update iterates it without a
    /// null check, so one of the two must fill it first.
    /// </summary>
    List<CharacterAIInfoData> _ai_info_list;
    /// <summary>
    /// Counts the passes of Update that ended with entries still pending.
    /// </summary>
    int _check_count;
    public fcGM_Packet_CharacterAIInfoAck() { }

    public fcGM_Packet_CharacterAIInfoAck(List<CharacterAIInfoData> ai_info_list)
    {
        // Copied, so the removals Update makes do not touch the caller's list.
        _ai_info_list = new List<CharacterAIInfoData>(ai_info_list);
    }

    public override bool p_is_battle_message { get { return true; } }

    public override void SetData(byte[] pData)
    {
        fcPacket_CharacterAIInfoAck p = new fcPacket_CharacterAIInfoAck();
        p.ByteToPacket(pData);

        // A fresh list on each call, so entries from an earlier SetData are dropped.
        _ai_info_list = new List<CharacterAIInfoData>();

        int count = p.info_count;
        for (int i = 0; i < count; ++i)
        {
            _ai_info_list.Add(p.info_list[i]);
        }
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        // Removal waits until after the loop because a List cannot be changed while foreach walks
        // it.
        List<CharacterAIInfoData> remove_list = new List<CharacterAIInfoData>();

        foreach (CharacterAIInfoData data in _ai_info_list)
        {
            fcCharacter ch = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)data.battle_uid);
            // An unknown character is dropped for good, not kept for another pass.
            if (ch == null)
            {
                remove_list.Add(data);
                continue;
            }

            // Not added to remove_list, so the entry stays pending until the character's
            // GameObject exists.
            if (ch.m_GameObject == null)
                continue;

            fcCharacter target_ch = null;
            // A target_uid of 0 means no target. A non-zero uid that cannot be found drops the
            // entry.
            if (data.target_uid > 0)
            {
                target_ch = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)data.target_uid);
                if (target_ch == null)
                {
                    remove_list.Add(data);
                    continue;
                }
            }

            // The server sends only X and Z; GetTerrainPosition writes the terrain point back into
            // target_position.
            Vector3 target_position = new Vector3(data.target_pos_x, 0f, data.target_pos_z);
            fcSingleton<fcStageManager>.Instance.GetTerrainPosition(target_position, out target_position);

            // For the local hero, the target UI and the target outline follow this entry's target,
            // even when it is null.
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid == data.battle_uid)
            {
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateTargetUI(target_ch);
                }

                fcSingleton<fcBattleManager>.Instance.SetTargetCircleOutLine(target_ch);
            }

            fcE_AI_STATE state = (fcE_AI_STATE)data.state;
            if (ch == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero &&
                fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                // Dead clears the boss HP bar. The attack and skill states also reset the hero's
                // p_not_battle_time to 0.
                if (state != fcE_AI_STATE.Dead)
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowBossHP(target_ch);
                else
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowBossHP(null);

                if (state == fcE_AI_STATE.Attack || state == fcE_AI_STATE.SkillAttack ||
                    state == fcE_AI_STATE.SkillMove)
                    fcSingleton<fcPlayerInfo>.Instance.p_not_battle_time = 0f;
            }

            // Read before SetAIState below, so this is the state the character had before this
            // entry. It is used both in the position switch and in the Wait check after the Dead
            // branch.
            fcE_AI_STATE currentAiState = ch.p_current_ai_state;

            Vector2 vTargetPos = new Vector2(data.pos_x, data.pos_z);
            Vector2 vCurrnetPos = new Vector2(ch.p_Position.x, ch.p_Position.z);
            // Distance in the XZ plane between the client position and the server's. Example:
            // client at (0, 0) and server at (0.6, 0.8) gives 1.0, which reaches the 1-unit
            // threshold and snaps; (0.5, 0.5) gives about 0.71 and is left alone.
            float fDis = (vCurrnetPos - vTargetPos).magnitude;
            switch (state)
            {
                // SearchMove and SkillMove never snap the position here.
                case fcE_AI_STATE.SearchMove:
                case fcE_AI_STATE.SkillMove:
                    break;
                case fcE_AI_STATE.Attack:
                case fcE_AI_STATE.SkillWait:
                case fcE_AI_STATE.SkillAttack:
                    if (fDis >= 1f)
                    {
                        ch.SetPositionV2(vTargetPos, false);
                    }
                    break;
                default:
                    // Other states snap only when the character is not currently in Move or
                    // AttackMove. A moving character snaps only in a Tutorial mission when the new
                    // state is Wait.
                    if(fDis >= 1f)
                    {
                        if (currentAiState == fcE_AI_STATE.Move ||
                            currentAiState == fcE_AI_STATE.AttackMove)
                        {
                            if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Tutorial
                                && state == fcE_AI_STATE.Wait)
                            {
                                ch.SetPositionV2(vTargetPos, false);
                            }
                        }
                        else
                        {
                            ch.SetPositionV2(vTargetPos, false);
                        }
                    }
                    break;
            }

            fcSkill ch_skill = null;
            // A skill key the character's skill controller does not know drops the entry. By then
            // the position and target UI above have already been applied.
            if (data.skill_key > 0)
            {
                ch_skill = ch.p_skill_controller.FindBattleSkill(data.skill_key);
                if (ch_skill == null)
                {
                    remove_list.Add(data);
                    continue;
                }
            }

            if (ch.p_is_not_picking)
                ch.UpdateLayerGameObject();

            if (ch_skill != null &&
               fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                string str = ch.GetUseSkillMessage(ch_skill.p_data_skill._key);
                // An empty message string means this skill announces nothing.
                if (str.Length > 0)
                {
                    // Skills with a ready time announce at SkillWait; skills with none announce at
                    // SkillAttack or SkillAttackMove.
                    if (ch_skill.p_data_skill._ready_time > 0f)
                    {
                        if (state == fcE_AI_STATE.SkillWait)
                        {
                            fcSingleton<fcUIManager>.Instance.p_battle_ui.SetEventMessage(fcSingleton<fcGameText>.Instance.GetText(str, true), 8f);
                        }
                    }
                    else if (state == fcE_AI_STATE.SkillAttack || state == fcE_AI_STATE.SkillAttackMove)
                    {
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.SetEventMessage(fcSingleton<fcGameText>.Instance.GetText(str, true), 8f);
                    }
                }
            }

            // Waypoints arrive as parallel X and Z arrays of pos_count entries and are set as the
            // move path before SetAIState.
            if (data.pos_count > 0)
            {
                List<Vector2> points = new List<Vector2>();
                for (int i = 0; i < data.pos_count; ++i)
                {
                    points.Add(new Vector2(data.pos_x_list[i], data.pos_z_list[i]));
                }
                ch.SetMovePath(points.ToArray(), true);
            }

            // For Dead, ai_param1 carries the killer's battle uid, which is read again below.
            ch.SetAIState(state, new fcAIStateParam(target_ch, ch_skill, target_position, data.ai_param1, data.ai_param2), true);

            if (state == fcE_AI_STATE.Dead)
            {
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateCharacterInfo(ch);

                    // Characters that are not player heroes leave the radar. The local hero,
                    // matched by battle uid, also gets its buff list refreshed and OnDead called.
                    if (!ch.p_IsPlayerHero)
                    {
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.DeleteData(ch);
                    }

                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid == ch.p_battle_uid)
                    {
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateBuffList();
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.OnDead();
                    }
                }

                // A uid of 0, or one no longer present, gives a null kill_ch, which SetKill still
                // receives.
                int kill_ch_uid = (int)data.ai_param1;
                fcCharacter kill_ch = fcSingleton<fcBattleManager>.Instance.GetCharacter(kill_ch_uid);

                if (fcSingleton<fcBattleManager>.Instance._mission_data != null &&
                    fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type)
                {
                    fcSingleton<fcKillNotifyManager>.Instance.SetKill(kill_ch, ch);

                    // Tower kill notice: SetText loads the template, Replace fills its
                    // placeholders and p_temp_text is read last, so the calls must run in this
                    // order. The killer's name is colored our or enemy against the local hero's
                    // team, and the text goes to both the notify bar and All chat.
                    if (ch.p_character_type == fcE_CHARACTER_TYPE.GuildTower &&
                        kill_ch != null && kill_ch.p_IsPlayerHero)
                    {
                        fcGameText.SetText("GT_Mission_Tower_Kill");
                        string noticeMessage = string.Empty;
                        string noticeUeserTeam = fcColor._team_enemy;
                        if (kill_ch.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                        {
                            noticeUeserTeam = fcColor._team_our;
                        }
                        else
                        {
                            noticeUeserTeam = fcColor._team_enemy;
                        }
                        fcGameText.Replace("{Player}", noticeUeserTeam + kill_ch.p_name + "[-]");
                        fcGameText.Replace("{Tower}", noticeMessage + ch.p_data_character._name + "[-]");
                        fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcColor._system_message + fcGameText.p_temp_text + "[-]", Color.white, 5,0);
                        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.None, string.Empty, 0);
                    }
                    // Hero-on-hero kill notice, given only when the dead character is a player
                    // hero and the killer uid is positive, found and also a player hero.
                    if (ch.p_IsPlayerHero)
                    {   
                        if (kill_ch_uid > 0)
                        {
                            if (kill_ch != null)
                            {
                                if (kill_ch.p_IsPlayerHero)
                                {
                                    fcGameText.SetText("GT_Mission_Player_Kill");
                                    string noticeUeserTeam = fcColor._team_enemy;
                                    // For an observer the color comes from the team id alone: team
                                    // 10 gets the enemy color and any other team the our color.
                                    // Otherwise the color is our when the team matches the local
                                    // hero's.
                                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
                                    {
                                        noticeUeserTeam = kill_ch.p_team_id == 10 ? fcColor._team_enemy : fcColor._team_our;
                                    }
                                    else
                                    {
                                        if (kill_ch.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                                        {
                                            noticeUeserTeam = fcColor._team_our;
                                        }
                                        else
                                        {
                                            noticeUeserTeam = fcColor._team_enemy;
                                        }
                                    }
                                    fcGameText.Replace("{win}", noticeUeserTeam + kill_ch.p_name + "[-]");
                                    string dieUserTeam = fcColor._team_enemy;
                                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
                                    {

                                        dieUserTeam = ch.p_team_id == 10 ? fcColor._team_enemy : fcColor._team_our;
                                    }
                                    else
                                    {
                                        if (ch.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                                        {
                                            dieUserTeam = fcColor._team_our;
                                        }
                                        else
                                        {
                                            dieUserTeam = fcColor._team_enemy;
                                        }
                                    }
                                    fcGameText.Replace("{lose}", dieUserTeam + ch.p_name + "[-]");
                                    fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcColor._system_message + fcGameText.p_temp_text + "[-]", Color.white, 5,0);
                                    fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, fcGameText.p_temp_text, fcE_CHAT_SUB_TYPE.None, string.Empty, 0);
                                    // The score is refreshed only after a hero kill; tower and
                                    // boss kills here do not call UpdateBattleScoreReq.
                                    if (fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type
                                        && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                                    {
                                        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_state.UpdateBattleScoreReq();
                                    }
                              }
                            }
                        }
                    }
                    else if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
                    {
                        // BattleZone boss notice, for a non-hero whose character type is MidBoss
                        // or later in the enum and whose killer is known. This text uses
                        // string.Replace on GetText instead of the fcGameText static buffer.
                        if (ch.p_data_character._character_type >= fcE_CHARACTER_TYPE.MidBoss &&
                            kill_ch != null)
                        {
                            string color = fcColor._team_enemy;
                            if (kill_ch.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                                color = fcColor._team_our;

                            string noti = fcSingleton<fcGameText>.Instance.GetText("GT_BattleZone_Kill_Boss_Message", true);
                            noti = noti.Replace("{Hero}", color + kill_ch.p_name + "[-]");
                            noti = noti.Replace("{Boss}", fcColor._team_enemy + ch.p_data_character._name + "[-]");

                            fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(noti, Color.white, 5,0);

                            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, noti, fcE_CHAT_SUB_TYPE.None, string.Empty, 0);
                        }
                    }
                }
            }
            else if (currentAiState == fcE_AI_STATE.Wait)
            {
                // Not dead and previously in Wait: the character info panel is refreshed.
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateCharacterInfo(ch);
            }

            // Runs for every entry that reached this point, and the entry is then marked done.
            CheckSkillGuilde(ch, state, ch_skill, target_position);

            remove_list.Add(data);
        }

        foreach (CharacterAIInfoData data in remove_list)
        {
            _ai_info_list.Remove(data);
        }

        // Worked count: _check_count starts at 0 and rises once per pass that leaves entries.
        // Passes 1 to 500 return true with a 0.2 delay; on pass 501 the count exceeds 500 and
        // false is returned with entries still pending.
        if (_ai_info_list.Count > 0)
        {
            _delay_time = 0.2f;
            _check_count++;
            if (_check_count > 500)
            {
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Updates skill aiming visuals for one processed entry. It clears the skill button effect when
    /// a skill fires or the character is force-moved or warped, draws a guide during SkillAttack or
    /// SkillWait, and otherwise may hide the guide.
    /// </summary>
    private void CheckSkillGuilde(fcCharacter ch, fcE_AI_STATE state, fcSkill skill, Vector3 pos)
    {
        if (state == fcE_AI_STATE.SkillAttack || state == fcE_AI_STATE.SkillAttackMove 
            || state == fcE_AI_STATE.ForceMove || state == fcE_AI_STATE.Warp
            )
        {
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.SkillButtonEffect(null);
            }
        }
        
        // These two states read skill, so they need the non-null skill that a positive skill_key
        // provides.
        bool bIsBattle = (state == fcE_AI_STATE.SkillAttack || state == fcE_AI_STATE.SkillWait);
        if (bIsBattle)
        {
            // Position skills get a circle of the skill's damage range at the terrain point; other
            // skills are added to the guide line at pos.
            if (skill.p_data_skill._skill_type == fcE_SKILL_TYPE.Position)
            {
                fcSingleton<fcStageManager>.Instance.GetTerrainPosition(pos, out pos);
                fcSingleton<fcSkillGuideLine>.Instance.DrawCircle(ch, skill, skill.p_data_skill._damage_range, pos);
            }
            else
            {
                fcSingleton<fcSkillGuideLine>.Instance.Add(ch, skill, pos);
            }

            if (state == fcE_AI_STATE.SkillAttack ||
                state == fcE_AI_STATE.SkillWait)
            {
                if (!ch.p_IsPlayerHero && !ch.p_is_skill_monster)
                {
                    // Same timing rule as the event message in Update: a skill notice at SkillWait
                    // for skills with a ready time, or at SkillAttack for skills with none. Player
                    // heroes and skill monsters get no notice.
                    if ((skill.p_data_skill._ready_time > 0f && state == fcE_AI_STATE.SkillWait)
                         || (skill.p_data_skill._ready_time == 0f && state == fcE_AI_STATE.SkillAttack))
                    {
                        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_skill_notify_mgr.Add(ch);
                        }
                    }
                }
            }
        }
        // Outside casting, guides are hidden for every character except the local hero while it
        // has a ready skill, which keeps the player's own aiming guide.
        if (!bIsBattle &&
            (ch.p_battle_uid != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid
            || fcSingleton<fcPlayerInfo>.Instance.p_ready_skill == null))
        {
            fcSingleton<fcSkillGuideLine>.Instance.Hide(ch);
        }
    }
}
