/*
 * Client-side game messages for the admin, angel stone, authorization and battle flows. Each one
 * holds either locally built values, passed to a constructor, or a server packet decoded in
 * SetData, and applies them later in Update when fcGameMessageManager runs it. SetData copies
 * packet fields into private fields and sometimes writes player state at once. Update then pushes
 * the values into the hero's skill controller, the battle and scene managers, and the UI
 * singletons. Returning false from Update ends a message, while returning true asks the manager to
 * keep it for another frame, which FinishBattleAck uses to wait after leaving battle.
 */
using System.Collections.Generic;
using MiniJSON;
using P31.NetData;

using UnityEngine;


/// <summary>
/// Sends an admin request after a delay. The delay is stored in the base class's _delay_time, which
/// the manager checks through UpdateDelayTime before it calls Update.
/// </summary>
public class fcGM_Send_Delay_AdminOrder : fcGameMessage
{
    fcE_ADMIN_COMMAND    _admin_type;
    int             _param1;
    int             _param2;
    int             _param3;
    
    public fcGM_Send_Delay_AdminOrder(float delay_time, fcE_ADMIN_COMMAND admin_type, int param1=0, int param2=0, int param3=0)
    {
        _delay_time = delay_time;
        _admin_type = admin_type;
        _param1 = param1;
        _param2 = param2;
        _param3 = param3;
    }
    public override bool Update()
    {
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Admin.Packet_AdminReq(_admin_type, _param1, _param2, _param3);

        // Returning false marks the message as finished, so the request is sent once.
        return false;
    }
}

/// <summary>
/// Loads a batch of angel stone entries into the hero's skill list, either replacing the current
/// skills or adding to them.
/// </summary>
public class fcGM_Packet_AngelStoneListAck : fcGameMessage
{
    List<SkillInfo> _skill_list;
    /// <summary>
    /// When true, Update clears the hero's existing skills before adding the batch; when false, the
    /// batch is added on top of what is already there.
    /// </summary>
    bool    _start;
    
    public fcGM_Packet_AngelStoneListAck()
    {
    }

    /// <summary>
    /// Builds the batch from the local skill dictionary and always sets _start, so Update rebuilds
    /// the skill list from scratch.
    /// </summary>
    public fcGM_Packet_AngelStoneListAck(Dictionary<int, fcSkill> skill_list)
    {
        _skill_list = new List<SkillInfo>();
        foreach ( fcSkill skill in skill_list.Values )
        {
            SkillInfo skill_info = new SkillInfo();
            skill_info.skill_key = skill.p_data_skill._key;
            // Level and reinforce level are narrowed to ushort and grade to byte to fit SkillInfo,
            // so out-of-range values wrap, e.g. a level of 65536 becomes 0.
            skill_info.level = (ushort)skill.p_skill_level;
            skill_info.grade = (byte)skill.p_skill_grade;
            skill_info.point = skill.p_skill_point;
            skill_info.reinforce_level = (ushort)skill.p_reinforce_level;
            _skill_list.Add(skill_info);
        }

        _start = true;
    }
    public override void SetData(byte[] pData)
    {
        fcPacket_AngelStoneListAck msg = new fcPacket_AngelStoneListAck();
        msg.ByteToPacket(pData);

        _skill_list = new List<SkillInfo>();
        // Only the first skill_info_count entries are copied, so the count field decides the batch
        // size, not the array length.
        int count = msg.skill_info_count;
        for (int i = 0; i < count; ++i)
        {
            _skill_list.Add(msg.skill_info[i]);
        }

        _start = msg.start;
    }

    public override bool Update()
    {
        if (_start) 
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.ClearSkillList();
        }

        foreach(SkillInfo skill_info in _skill_list)
        {
            // Keys with no skill data entry are skipped without being added or reported.
            fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(skill_info.skill_key, fcE_DATAINFO_TYPE.Skill);
            if ( data_skill != null )
            {
                fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.AddSkill(data_skill, skill_info.level, skill_info.grade, skill_info.point, skill_info.reinforce_level);    
            }
        }

        return false;
    }
}

/// <summary>
/// Applies one skill update and, on the main scene, plays the point-gain effect and refreshes the
/// notification badges.
/// </summary>
public class fcGM_Packet_AngelStoneUpdateAck : fcGameMessage
{
    int             _skill_key;
    int             _skill_level;
    int             _skill_grade;
    int             _skill_point;
    /// <summary>
    /// Points the skill held before this update, read in SetData, used to show how many points were
    /// gained.
    /// </summary>
    int             _skill_old_point;
    int             _skill_reinforce_level;
    
    public fcGM_Packet_AngelStoneUpdateAck()
    {
    }
    /// <summary>
    /// This local path leaves _skill_old_point at 0, so the effect in Update treats the full point
    /// total as the gain.
    /// </summary>
    public fcGM_Packet_AngelStoneUpdateAck(fcSkill skill)
    {
        _skill_key = skill.p_data_skill._key;
        _skill_level = skill.p_skill_level;
        _skill_grade = skill.p_skill_grade;
        _skill_point = skill.p_skill_point;
        _skill_reinforce_level = skill.p_reinforce_level;
    }
    public override void SetData(byte[] pData)
    {
        fcPacket_AngelStoneUpdateAck msg = new fcPacket_AngelStoneUpdateAck();
        msg.ByteToPacket(pData);
        _skill_key = msg.skill_info.skill_key;
        _skill_level = msg.skill_info.level;
        _skill_grade = msg.skill_info.grade;
        _skill_point = msg.skill_info.point;
        // The current points must be read here, before Update overwrites the skill; if the hero
        // does not have the skill yet, the old value stays 0 and the whole amount counts as
        // gained.
        fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_key);
        if (skill != null)
            _skill_old_point = skill.p_skill_point;
        _skill_reinforce_level = msg.skill_info.reinforce_level;
    }

    public override bool Update()
    {
        fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_skill_key, fcE_DATAINFO_TYPE.Skill);
        if ( data_skill != null )
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.UpdateSkillInfo(data_skill, _skill_level, _skill_grade, _skill_point, _skill_reinforce_level);    
        }

        // AngelStoneUI
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            // The reward effect plays only while the skill stone hero info screen is the current
            // UI.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_SkillStone) 
            {
                // The amount shown is the point difference, e.g. 30 old points and 45 new points
                // give a reward of 15.
                fcRewardData reward_data = new fcRewardData(fcE_REWARD_TYPE.AngelStone, _skill_key, _skill_point - _skill_old_point);
                fcSingleton<fcUIManager>.Instance.p_shop_ui.SetRewardEffect(fcE_SHOP_SELL_TYPE.AngelStone, reward_data, false);
            }
            
            if ( fcSingleton<fcUIManager>.Instance.p_base_view != null )
                fcSingleton<fcUIManager>.Instance.p_base_view.Check_Notify();

            if (fcSingleton<fcUIManager>.Instance.p_main_ui != null)
                fcSingleton<fcUIManager>.Instance.p_main_ui.Check_HeroInfoNotify();

            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
                fcSingleton<fcUIManager>.Instance.p_stage_ui.Check_HeroInfoNotify();

            if (fcSingleton<fcUIManager>.Instance.p_reward_popup != null && fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_popup.UpdateAngelstoneRewardInfo(_skill_key);
            }
        }

        return false;
    }
}

/// <summary>
/// Applies a grade-up result to the hero's skill, then refreshes the skill stone screen and its
/// detail popup if they exist.
/// </summary>
public class fcGM_Packet_AngelStoneGradeUpAck : fcGameMessage
{
    int             _skill_key;
    int             _level;
    int             _grade;
    int             _point;
    int             _reinforce_level;
    
    public fcGM_Packet_AngelStoneGradeUpAck()
    {
    }
    public fcGM_Packet_AngelStoneGradeUpAck(int skill_key, int level, int grade, int point, int reinforce_level)
    {
        _skill_key = skill_key;
        _level = level;
        _grade = grade;
        _point = point;
        _reinforce_level = reinforce_level;
    }
    public override void SetData(byte[] pData)
    {
        fcPacket_AngelStoneGradeUpAck msg = new fcPacket_AngelStoneGradeUpAck();
        msg.ByteToPacket(pData);
        _skill_key = msg.skill_info.skill_key;
        _level = msg.skill_info.level;
        _grade = msg.skill_info.grade;
        _point = msg.skill_info.point;
        _reinforce_level = msg.skill_info.reinforce_level;
    }

    public override bool Update()
    {
        // All UI work sits inside this check, so an unknown skill key changes neither the skill
        // nor the screens.
        fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_skill_key, fcE_DATAINFO_TYPE.Skill);
        if ( data_skill != null )
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.UpdateSkillInfo(data_skill, _level, _grade, _point, _reinforce_level);    

            if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui != null )
            {
                if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup != null )
                {
                    fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup.ShowLearnSkill(data_skill); 
                }
                fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.UpdateAngelStoneGradeUp(data_skill);    
            }
        }
        
        return false;
    }
}

/// <summary>
/// Applies a level-up result; _auto_count comes from the packet and is passed on to the level-up
/// popup.
/// </summary>
public class fcGM_Packet_AngelStoneLevelUpAck : fcGameMessage
{
    int             _skill_key;
    int             _level;
    int             _grade;
    int             _point;
    int             _reinforce_level;
    int             _auto_count;
    
    public fcGM_Packet_AngelStoneLevelUpAck()
    {
    }
    public fcGM_Packet_AngelStoneLevelUpAck(int skill_key, int level, int grade, int point, int reinforce_level, int auto_count)
    {
        _skill_key = skill_key;
        _level = level;
        _grade = grade;
        _point = point;
        _reinforce_level = reinforce_level;
        _auto_count = auto_count;
    }
    public override void SetData(byte[] pData)
    {
        fcPacket_AngelStoneLevelUpAck msg = new fcPacket_AngelStoneLevelUpAck();
        msg.ByteToPacket(pData);
        _skill_key = msg.skill_info.skill_key;
        _level = msg.skill_info.level;
        _grade = msg.skill_info.grade;
        _point = msg.skill_info.point;
        _reinforce_level = msg.skill_info.reinforce_level;

        _auto_count = msg.auto_count;
    }

    public override bool Update()
    {
        fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_skill_key, fcE_DATAINFO_TYPE.Skill);
        if ( data_skill != null )
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.UpdateSkillInfo(data_skill, _level, _grade, _point, _reinforce_level);    

            if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui != null )
            {
                if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup != null )
                    fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup.ShowLevelUpSkill(); 
                fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.UpdateSkillLevelUp(data_skill);     
                if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_levelup_popup != null )
                    fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_levelup_popup.UpdateInfo(_auto_count+1);
            }    
        }
        
        return false;
    }
}

/// <summary>
/// Applies a reinforce result and plays the reinforce effect in the skill detail popup when that
/// popup exists.
/// </summary>
public class fcGM_Packet_AngelStoneReinforceAck : fcGameMessage
{
    int             _skill_key;
    int             _level;
    int             _grade;
    int             _point;
    int             _reinforce_level;
    
    public fcGM_Packet_AngelStoneReinforceAck()
    {
    }
    public fcGM_Packet_AngelStoneReinforceAck(int skill_key, int level, int grade, int point, int reinforce_level)
    {
        _skill_key = skill_key;
        _level = level;
        _grade = grade;
        _point = point;
        _reinforce_level = reinforce_level;
    }
    public override void SetData(byte[] pData)
    {
        fcPacket_AngelStoneReinforceAck msg = new fcPacket_AngelStoneReinforceAck();
        msg.ByteToPacket(pData);
        _skill_key = msg.skill_info.skill_key;
        _level = msg.skill_info.level;
        _grade = msg.skill_info.grade;
        _point = msg.skill_info.point;
        _reinforce_level = msg.skill_info.reinforce_level;
    }

    public override bool Update()
    {
        fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_skill_key, fcE_DATAINFO_TYPE.Skill);
        if ( data_skill != null )
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.UpdateSkillInfo(data_skill, _level, _grade, _point, _reinforce_level);    

            if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui != null )
            {
                if ( fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup != null )
                    fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup.SkillReinforceEffect(); 
                fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.UpdateReinforceInfo(data_skill);     
            }
        }
        
        return false;
    }
}

/// <summary>
/// Routes an authorization prompt to a packet handler chosen by the server type carried in the
/// packet's tmp1 field.
/// </summary>
public class fcGM_Net_AuthorizeReq : fcGameMessage
{
    short _server_type;

    public fcGM_Net_AuthorizeReq()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_AuthorizeReq msg = new fcPacket_AuthorizeReq();
        msg.ByteToPacket(pData);

        _server_type = msg.tmp1;
    }

    public override bool Update()
    {
        // Type 1 goes to the load balance handler, 6 and 7 go to the community handler, and every
        // other value, including 0 when SetData was never called, goes to the game server login.
        if (_server_type == 1)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.Packet_CheckCredentialsReq();
        }
        else if (_server_type == 6 || _server_type == 7)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_CheckCredentialsReq();
        }
        else
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Auth.Packet_PlayerLoginReq(); //Game Server
        }

        return false;
    }
}

/// <summary>
/// Handles the reply to a battle start request, either entering a new battle scene or moving to
/// another sector of the current battle.
/// </summary>
public class fcGM_Packet_StartBattleAck : fcGameMessage
{
    int                 _result;
    int                     _mission_key;
    int _prev_sector_index;
    int _sector_index;
    bool _is_sector_move;

    /// <summary>
    /// Holds the same value as _result, cast to the packet's result enum, and is used to pick the
    /// failure message.
    /// </summary>
    fcPacket_StartBattleAck.result_type _resurt_type;

    public fcGM_Packet_StartBattleAck()
    {
        
    }

    /// <summary>
    /// Creating the message locally resets the resurrection count here, at construction time,
    /// before Update runs.
    /// </summary>
    public fcGM_Packet_StartBattleAck(int mission_key, int sector_index, int prev_sector_index, bool is_sector_move = false, int result = 0)
    {
        _mission_key = mission_key;
        _sector_index = sector_index;
        _prev_sector_index = prev_sector_index;
        _result = result;
        _resurt_type = (fcPacket_StartBattleAck.result_type)result;
        _is_sector_move = is_sector_move;

        fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count = 0;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_StartBattleAck msg = new fcPacket_StartBattleAck();
        msg.ByteToPacket(pData);

        _mission_key = msg.mission_key;
        _sector_index = msg.sector_index;
        _prev_sector_index = msg.prev_sector_index;
        _is_sector_move = msg.is_sector_move;

        // These player fields are written as soon as the packet is decoded, not when Update runs.
        fcSingleton<fcPlayerInfo>.Instance.p_is_continue_battle = msg.is_continue_play;
        fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count = msg.resurrection_count;

        fcSingleton<fcPlayerInfo>.Instance._battle_chat_group_no = msg.team_group_no;

        _result = msg.result;
        _resurt_type = (fcPacket_StartBattleAck.result_type)msg.result;

        // The party loading view is closed on decode regardless of the result.
        if (fcSingleton<fcUIManager>.Instance.p_party_loading.p_is_active)
        {
            fcSingleton<fcUIManager>.Instance.p_party_loading.Close();
        }
    }

    public override bool Update()
    {
        // Only a result of 0 starts a battle or moves a sector; other values fall through to the
        // message checks below, and results with no matching check show nothing.
        if (_result == 0)
        {
            if (!_is_sector_move)
            {
                // If StartBattle returns false, nothing below runs and the scene is left
                // unchanged.
                if (fcSingleton<fcBattleManager>.Instance.StartBattle(_mission_key, _sector_index, _prev_sector_index))
                {
                    // At high quality, skinning drops to one bone during battle; FinishBattleAck
                    // sets it back to two bones.
                    if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.High)
                        QualitySettings.blendWeights = BlendWeights.OneBone;

                    // From this point the message manager holds back battle messages in its
                    // loading list until AddLoadingMessage replays them.
                    fcSingleton<fcGameMessageManager>.Instance.p_is_battle_loading = true;
                    // If the game is already in the battle scene, the scene is reloaded and the UI
                    // also switches to the loading screen; from any other scene, only the scene
                    // change is made.
                    if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
                    {
                        fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.BattleScene);
                        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.B_Loading);
                    }
                    else
                    {
                        fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.BattleScene);
                    }

                    // Communicity 처리 Battle에 들어갈때 처리해야 함. 
                    if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone || fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
                    {
                        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_BATTLE_TEAM, (long)fcSingleton<fcPlayerInfo>.Instance._battle_chat_group_no, true);
                    }
                    else if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Tutorial)
                    {
                        fcSingleton<fcTutorialManager>.Instance.ResetData(0);
                    }
                }
            }
            else
            {
                // A sector move keeps the current battle and only updates the sector index,
                // obstacles, sound and progress UI.
                fcSingleton<fcBattleManager>.Instance.SetSectorIndex(_sector_index, _prev_sector_index);
                fcSingleton<fcStageManager>.Instance.UpdateObstacleAndSound(_sector_index, _prev_sector_index);
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_mission_progress.UpdateSector();
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.UpdateRound();

                // If the move guide should still be shown, it advances to the new sector's spawn
                // point; otherwise it is hidden.
                if (fcSingleton<fcPlayerInfo>.Instance.p_move_guide.CheckShow())
                {
                    Vector3 spawn_pos = fcSingleton<fcStageManager>.Instance.GetSectorSpawn(_sector_index);
                    fcSingleton<fcPlayerInfo>.Instance.p_move_guide.Next(spawn_pos);
                }
                else
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_move_guide.Show(false);
                }
            }
        }

        if (_resurt_type == fcPacket_StartBattleAck.result_type.player_is_not_guild_member)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Start_Failed_Player_is_not_guildmember", fcE_MESSAGE_BOX_TYPE.OK, null);
        }
        if (_resurt_type == fcPacket_StartBattleAck.result_type.guild_war_is_full)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TrainingZone_Error_MaxPlayerCount", fcE_MESSAGE_BOX_TYPE.OK, null);
        }

        return false;
    }
}

/// <summary>
/// Leaves battle for the main scene, then keeps itself queued so that a half-second delay is waited
/// out.
/// </summary>
public class fcGM_Packet_FinishBattleAck : fcGameMessage
{
    /// <summary>
    /// Set by the first Update call, so the second call only finishes the message after the delay.
    /// </summary>
    bool _delay;
    /// <summary>
    /// Defaults to true, so a locally created message always returns to the main scene; a decoded
    /// packet can turn this off.
    /// </summary>
    bool _move_main = true;
    
    public fcGM_Packet_FinishBattleAck()
    {
        
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_FinishBattleAck msg = new fcPacket_FinishBattleAck();
        msg.ByteToPacket(pData);

        _move_main = msg.move_main;
        
    }
    public override bool Update()
    {
        // When the packet says not to move, the message ends without ending the battle.
        if (!_move_main)
            return false;

        if (!_delay)
        {

            fcSingleton<fcBattleManager>.Instance.EndBattle();

            fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.MainScene);
            _delay_time = 0.5f;
            _delay = true;

            QualitySettings.blendWeights = BlendWeights.TwoBones;

            // Returning true keeps the message queued; the manager checks the 0.5 second delay
            // through UpdateDelayTime before calling Update again, and that second call returns
            // false.
            return true;
        }
        return false;
    }
}
