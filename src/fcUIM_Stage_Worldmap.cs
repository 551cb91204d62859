using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// World map part: builds the stage buttons, greys out and locks what the hero's level or progress
/// has not opened, and moves the scroll view to the selected entry.
/// </summary>
public class fcUIM_Stage_Worldmap : fcUIPart
{
    //---------------------------------------------------------------------------
    #region Private Member Variable

    private const string                                    _battle_zone                            = "PVP";
    private const string                                    _raid                                   = "Raid";
    private const string                                    _world_boss                             = "WorldBoss";
    private const string                                    _crack                                  = "Crack";
    private const string                                    _daily_dungeon                          = "DailyDungeon";
    private const string                                    _guild_battle                           = "GuildDungeon";
    private const string                                    _endless_dungeon                        = "SingleDungeon";

    private UIScrollView                                    _sv                                     = null;
    private fcUIScrollViewMove                              _svm                                    = null;
    private UIPanel                                         _panel                                  = null;

    private fcEffectObject                                  _effect_select_stage                    = null;
    private fcEffectObject                                  _effect_guild_dungeon                   = null;

    private Dictionary<int, fcEffectInfo>                   _stage_effect                           = new Dictionary<int, fcEffectInfo>();
    /// <summary>
    /// Depth passed to every effect created on this map, for both the selection marker and the
    /// per-stage effects.
    /// </summary>
    private int                                             effect_depth                            = 4;

    private GameObject                                      _event_worldbss_label                   = null;
    private GameObject                                      _go_guild_contents_rock                 = null;

    //---------------------------------------------------------------------------

    private fcSoundInfo                                     _cur_sound                              = null;

    /// <summary>
    /// Never assigned in the shown code, so _EnterBattleZoneMessage sends 0 unless it is set
    /// elsewhere.
    /// </summary>
    private int                                             _battlezone_mapkey                      = 0;
    #endregion

    /// <summary>
    /// Reads live from the battle manager on every access, so the value always reflects the current
    /// unlock state and is never cached.
    /// </summary>
    public int p_open_stage
    {
        get { return fcSingleton<fcBattleManager>.Instance.GetEnableStage(); }
    }

    //---------------------------------------------------------------------------
    #region MonoBehaviour Functions

    private void Awake()
    {
        UITable _skill_table = null;
        fcGameObject.FindComponent<UITable>(gameObject, "WorldMap", ref _skill_table, false);

        fcUIEventButton.EventClick(this.gameObject, _battle_zone, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _world_boss, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _raid, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _crack, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _daily_dungeon, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _guild_battle, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _endless_dungeon, fcE_SOUND_TYPE.Button);

        // Hides the skill selection panel, which can still be showing when this map opens.
        fcSingleton<fcUIManager>.Instance.p_select_skill.Show(false, fcE_DECK_TYPE.None, null);

        _event_worldbss_label = fcGameObject.FindChild(gameObject, "WorldbossEvent");

        ResetUILabel();
    }

    public override bool OnBack()
    {
        // Only handles back while part 1 is the active part; returning false lets the scene handle
        // it otherwise.
        if(p_scene.p_cur_part == 1)
        {
            // A reserved scene (for example one set by the stronger tip) takes priority over the
            // main menu.
            if(fcSingleton<fcUIManager>.Instance.p_reservation_scene != fcE_UI_TYPE.None)
                fcSingleton<fcUIManager>.Instance.MovePrevScene();
            else
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);

            return true;
        }

        return false;
    }

    #endregion

    //---------------------------------------------------------------------------
    #region fcUIPart Functions

    public override void ChangePart()                                           
    {
        // Contents are reloaded before anything reads levels or notify flags, so the labels below
        // use fresh data.
        fcSingleton<fcPlayerInfo>.Instance.ReLoadContents();

        // The scroll components are fetched only once; later calls reuse them.
        if(_sv == null)
        {
            _sv = gameObject.GetComponent<UIScrollView>();
            _svm = gameObject.GetComponent<fcUIScrollViewMove>();
            _panel = _sv.GetComponent<UIPanel>();
        }

        int enable_stage = fcSingleton<fcBattleManager>.Instance.GetEnableStage();

        int stage_index = 1;

        // -1 means nothing has been picked yet, so the view falls back to the furthest opened
        // stage. Values 100 to 600 and _max_level_hero_stage stand for special modes and are
        // handled after the loop.
        int select_index = fcSingleton<fcPlayerInfo>.Instance.p_select_stage == -1 ? enable_stage : fcSingleton<fcPlayerInfo>.Instance.p_select_stage;

        GameObject stage_obj = null;
        // The loop walks Stage1, Stage2 and so on until a name is missing, so the number of stages
        // comes from the scene hierarchy. The names must stay contiguous, because a gap ends the
        // loop early.
        while(true)
        {
            stage_obj = fcGameObject.FindChild(gameObject, "Stage" + stage_index.ToString());
            if(stage_obj == null)
                break;

            // The button is named "Enter_StageN" so that Event_Click can parse N back out of it.
            stage_obj = fcUIEventButton.EventClick(stage_obj, this.gameObject, "Enter_Stage" + stage_index.ToString(), fcE_SOUND_TYPE.Button);

            fcSingleton<fcUIManager>.Instance.SetUILabel(stage_obj, "Label", "GT_Stage_" + stage_index.ToString());

            // Set Restriction
            SetRestrictionLabel(stage_obj, fcSingleton<fcDataManager>.Instance._other_data._mission_restriction_level[stage_index], true);

            if(stage_index == select_index)
            {
                // _panel is set when the scroll components are fetched, and OnScrollWorldmap
                // reads it. This only fills it again if it is still null.
                if(_panel == null)
                {
                    _panel = _sv.GetComponent<UIPanel>();
                }

                // Any earlier selection marker is destroyed first so that repeated ChangePart
                // calls leave only one marker.
                if(_effect_select_stage != null)
                {
                    GameObject.Destroy(_effect_select_stage.gameObject);
                }

                SelectContents(fcE_SUB_MISSION_TYPE.Normal, stage_index);
                _effect_select_stage = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Stage_Select, stage_obj, effect_depth);
            }

            SetRestrictionSprite(stage_obj, stage_index, enable_stage, true);

            if(stage_index <= enable_stage)
            {
                fcEffectInfo l_effect_info = null;
                
                // Stage effect types follow one another starting at 14, so stage 1 uses type 14
                // and stage 3 uses type 16. The effect enum must keep that run.
                int l_effect_type = 14 + stage_index - 1;
                // The effect is created only once per key, so calling ChangePart again does not
                // stack effects. The map is never cleared in the shown code.
                _stage_effect.TryGetValue(l_effect_type, out l_effect_info);
                if(l_effect_info == null)
                {
                    l_effect_info = new fcEffectInfo();
                    l_effect_info._stage_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect((fcE_EFFECT_TYPE)l_effect_type, stage_obj, effect_depth);
                    _stage_effect.Add(l_effect_type, l_effect_info);
                }
            }

            ++stage_index;
        }

        SetRestrictionUI(_raid, fcSingleton<fcDataManager>.Instance._other_data._raid_restriction_level, fcE_EFFECT_TYPE.Stage_Raid);

        GameObject level_go = SetRestrictionUI(_battle_zone, fcSingleton<fcDataManager>.Instance._other_data._battlezone_restriction_level, fcE_EFFECT_TYPE.Stage_BattleZone);
        // Uses a strict less-than, so at exactly the restriction level the notify icon is forced
        // off even though the mode is already unlocked.
        if(fcSingleton<fcDataManager>.Instance._other_data._battlezone_restriction_level < fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
        {
            GameObject notify_obj = fcSingleton<fcUIManager>.Instance.SetGameObjectActive(level_go, "Notify", fcSingleton<fcPlayerInfo>.Instance.p_notify_death_match);
            if(fcSingleton<fcPlayerInfo>.Instance.p_notify_death_match == true)
            {
                string s_sprite = "Icon_Notify";                

                if(fcSingleton<fcPlayerInfo>.Instance.p_is_deathmatch_rank_open == true)
                {
                    s_sprite = "Icon_RankOpen";

                    UILabel restriction_label = fcSingleton<fcUIManager>.Instance.SetUILabel(level_go, "RestrictionLevel_Label", "GT_DeathMatch_Rank_Open_Label");
                    if(restriction_label != null)
                    {
                        restriction_label.color = Color.green;
                        restriction_label.gameObject.SetActive(true);
                    }                    
                }

                fcSingleton<fcUIManager>.Instance.SetSprite(notify_obj, s_sprite);                
            }            
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(level_go, "Notify", false);
        }

        level_go = SetRestrictionUI(_world_boss, fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level, fcE_EFFECT_TYPE.Stage_WorldBoss);
        // level_go now points to the NewReward child rather than the WorldBoss button.
        level_go = fcGameObject.FindChild(level_go, "NewReward");
        if(level_go != null)
        {
            // The reward badge shows only when the player is past the level and has not yet
            // claimed the rank reward.
            if(fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level < fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
            {
                level_go.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward == false ? true : false);
            }
            else
            {
                level_go.SetActive(false);
            }         
        }

        // Crack is gated on the maximum hero level rather than a separate restriction value.
        SetRestrictionUI(_crack, fcSingleton<fcDataManager>.Instance._other_data._max_hero_level, fcE_EFFECT_TYPE.Stage_Crack);
        SetRestrictionUI(_daily_dungeon, fcSingleton<fcDataManager>.Instance._other_data._daily_dungeon_restriction_level, fcE_EFFECT_TYPE.Stage_DailyDungeon);
        // Level 0 leaves guild battle ungated by level; it is gated only by the contents switch
        // and guild membership inside SetRestrictionUI.
        SetRestrictionUI(_guild_battle, 0, fcE_EFFECT_TYPE.GuildDungeon);
        SetRestrictionUI(_endless_dungeon, fcSingleton<fcDataManager>.Instance._other_data._endless_dungeon_restriction_level, fcE_EFFECT_TYPE.Stage_Infinite_Dungeon);

        // The special codes here must match the values Event_Click writes into p_select_stage. The
        // crack value comes from data, so it could collide with one of the fixed codes checked
        // before it.
        if(select_index == 200)         SelectContents(fcE_SUB_MISSION_TYPE.WorldBoss);
        else if(select_index == 100)    SelectContents(fcE_SUB_MISSION_TYPE.Raid);
        else if(select_index == 400)    SelectContents(fcE_SUB_MISSION_TYPE.BattleZone);
        else if(select_index == fcSingleton<fcDataManager>.Instance._other_data._max_level_hero_stage)    SelectContents(fcE_SUB_MISSION_TYPE.MaxLevelMission);
        else if(select_index == 300)    SelectContents(fcE_SUB_MISSION_TYPE.DailyDungeon);
        else if(select_index == 500)    SelectContents(fcE_SUB_MISSION_TYPE.EndlessDungeon);
        else if(select_index == 600)    SelectContents(fcE_SUB_MISSION_TYPE.GuildBattleZone);

        SetEvent();
    }

    /// <summary>
    /// Applies the label, the dimming and the opening effect for one special mode and returns its
    /// root object. An effect appears only when both the level and the extra open conditions are
    /// met.
    /// </summary>
    private GameObject SetRestrictionUI(string contents, int restriction_level, fcE_EFFECT_TYPE type)
    {
        GameObject go = fcGameObject.FindChild(gameObject, contents);
        bool l_open_condition = true;

        // Crack and Raid also need a grade on mission 10 of the last normal stage; with no record
        // or a grade of 0 they stay locked.
        if(contents == _crack || contents == _raid)
        {
            BattleRecordInfo l_info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index, 10);
            if(l_info == null || l_info.grade == 0)
                l_open_condition = false;
        }

        bool l_content_coming_soon = false;
        if(contents == _raid && fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.Raid) == false)
        {
            l_content_coming_soon = true;
            l_open_condition = false;
            fcSingleton<fcUIManager>.Instance.SetUILabel(go, "RestrictionLevel_Label", "GT_Coming_soon_contents");
        }

        if(contents == _guild_battle)
        {
            if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.GuildDungeon) == false)
            {
                l_content_coming_soon = true;
                l_open_condition = false;
                fcGameObject.FindChild(go, "StageLock").SetActive(true);
                fcSingleton<fcUIManager>.Instance.SetUILabel(go, "RestrictionLevel_Label", "GT_Coming_soon_contents");
            }
            else
            {
                // Without a guild the lock icon shows. SetRestrictionSprite later sets StageLock
                // again from the collider, which overrides this value.
                fcGameObject.FindChild(go, "StageLock").SetActive(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0 ? true : false);
            }
        }

        // When the mode is coming soon, the coming-soon label written above is kept instead of the
        // level text.
        if(l_content_coming_soon == false)
        {
            SetRestrictionLabel(go, restriction_level, l_open_condition);
        }
        
        SetRestrictionSprite(go, restriction_level, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, l_open_condition);

        if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= restriction_level)
        {
            if(l_open_condition == true)
            {
                fcEffectInfo l_effect_info = null;

                _stage_effect.TryGetValue((int)type, out l_effect_info);
                if(l_effect_info == null)
                {
                    l_effect_info = new fcEffectInfo();
                    l_effect_info._stage_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(type, go, effect_depth);
                    _stage_effect.Add((int)type, l_effect_info);
                }
            }
        }

        return go;
    }

    /// <summary>
    /// Label priority: a level shortfall first, then unmet progress, otherwise the label is hidden.
    /// The label is assumed to exist.
    /// </summary>
    private void SetRestrictionLabel(GameObject go, int restriction_level, bool open)
    {
        if(go == null)
            return;

        if ( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < restriction_level)
        {
            fcGameText.Replace("GT_Mission_Enter", "{Value}", restriction_level.ToString());
            fcSingleton<fcUIManager>.Instance.SetUILabel(go, "RestrictionLevel_Label", fcGameText.p_temp_text, false);
        }
        else if(open == false)
        {
            fcGameText.Replace("GT_Mission_Enter2", "{s}", fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index.ToString());
            fcSingleton<fcUIManager>.Instance.SetUILabel(go, "RestrictionLevel_Label", fcGameText.p_temp_text, false);
        }
        else
        {
            fcGameObject.FindChild(go, "RestrictionLevel_Label").SetActive(false);
        }
    }

    /// <summary>
    /// Dims and disables the collider when value1 (the required level or stage) exceeds value2 (the
    /// current one) or when open is false, so an equal value counts as unlocked. "Background" and a
    /// Collider must exist on go.
    /// </summary>
    private void SetRestrictionSprite(GameObject go, int value1, int value2, bool open)
    {
        UISprite sprite = null;
        fcGameObject.FindComponent<UISprite>(go, "Background", ref sprite, false);

        if(value1 > value2 || open == false)
        {                     
            // About 100/255, a fixed grey for locked entries.
            float _base_value = 0.392156869f;
            sprite.color = new Color(_base_value, _base_value, _base_value);
            go.GetComponent<Collider>().enabled = false;
        }
        else
        {         
            sprite.color = Color.white;
            go.GetComponent<Collider>().enabled = true;
        }

        GameObject stage_lock = fcGameObject.FindChild(go, "StageLock");
        if(stage_lock != null)
        {
            // The lock icon follows the collider state, so it stays in step with clickability.
            stage_lock.SetActive(!go.GetComponent<Collider>().enabled);
        }
    }

    public override void ClosePart()
    {        
    }

    #endregion

    //---------------------------------------------------------------------------
    #region Custom Functions

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _battle_zone, "GT_BattleZone");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _raid, "GT_RaidWorldMap");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _world_boss, "GT_WorldBoss");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _crack, "GT_Crack");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _daily_dungeon, "GT_DailyDungeon");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _guild_battle, "GT_GuildDongeon");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _endless_dungeon, "GT_EndlessDungeon");
    }

    #endregion

    //---------------------------------------------------------------------------
    #region Event Functions

    private void Event_Click(string name)
    {
        if(name == _battle_zone)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._battlezone_restriction_level)
            {
                _RestrictionMessage(fcSingleton<fcDataManager>.Instance._other_data._battlezone_restriction_level);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 400;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else if(name == _raid)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._raid_restriction_level)
            {
                _RestrictionMessage(fcSingleton<fcDataManager>.Instance._other_data._raid_restriction_level);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 100;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else if(name == _world_boss)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level)
            {
                _RestrictionMessage(fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 200;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else if(name == _crack)
        {
            // Crack is checked against the world boss restriction level, not the one used for its
            // label.
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level)
            {
                _RestrictionMessage(fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = fcSingleton<fcDataManager>.Instance._other_data._max_level_hero_stage;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else if(name == _daily_dungeon)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._daily_dungeon_restriction_level)
            {
                _RestrictionMessage(fcSingleton<fcDataManager>.Instance._other_data._daily_dungeon_restriction_level);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 300;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else if(name == _guild_battle)
        {
            if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.GuildDungeon) == false)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Chat_NoGuild", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 600;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else if(name == _endless_dungeon)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._endless_dungeon_restriction_level)
            {
                _RestrictionMessage(fcSingleton<fcDataManager>.Instance._other_data._endless_dungeon_restriction_level);
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 500;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
        else
        {
            // Any name not matched above is taken to be "Enter_StageN"; int.Parse throws if the
            // rest is not a number.
            name = name.Replace("Enter_Stage", string.Empty);

            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = int.Parse(name);

            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
        }
    }

    private void _EnterBattleZoneMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        if(confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(_battlezone_mapkey, false);
        }
    }

    private void _RestrictionMessage(int start_level)
    {
        fcGameText.SetText("GT_Mission_Message_01");
        fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Mission_Enter"));
        fcGameText.Replace("{Value}", start_level.ToString());

        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
    }

    private void OnScrollWorldmap()
    {
        // Computes how far the view has scrolled horizontally, from 0 at the far left to 1 at the
        // far right. That progress chooses one of three music sections.
        Bounds b = _sv.bounds;
        Vector2 min = b.min;
        Vector2 max = b.max;

        Vector4 drawCalClipRegion = _panel.finalClipRegion;
        Vector4 clipRegion = drawCalClipRegion;
        int width = Mathf.RoundToInt(clipRegion.z);

        // The width is made even so that the half width is a whole number; for example, 1281
        // becomes 1280, giving a half width of 640.
        if ((width & 1) != 0)
        {
            width--;
        }
        float hw = width * 0.5f;
        hw = Mathf.Round(hw);

        // The soft clip edge is excluded so that faded content does not count as visible.
        if (_panel.clipping == UIDrawCall.Clipping.SoftClip)
        {
            hw -= _panel.clipSoftness.x;
        }

        float lenth = max.x - min.x;
        float left = b.min.x;
        float right = b.max.x;

        float clipLeft = clipRegion.x - hw;
        float clipRight = clipRegion.x + hw;

        left = clipLeft - left;
        right -= clipRight;

        left = Mathf.Clamp01( left / lenth);
        right = Mathf.Clamp01( right / lenth);

        float totalWidth = left + right;
        // When content fits inside the clip, both overflow sides are about 0. Progress is then set
        // to 1, which plays the last section, and this also avoids a divide by zero.
        float progress = totalWidth > 0.001f ? left / totalWidth : 1f;

        // Below 0.3 is section 1, above 0.7 is section 3, and anything in between is section 2.
        // Each branch stops the other two before starting its own, so only one section plays.
        if(progress < 0.3f)
        {
            if(_cur_sound == null || fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_1) == false)
            {
                if(fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_2) == true)
                {
                    fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.WorldMapSection_2);
                }
                if(fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_3) == true)
                {
                    fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.WorldMapSection_3);
                }
                _cur_sound = fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.WorldMapSection_1);
            }
        }
        else if(progress > 0.7f)
        {
            if(_cur_sound == null || fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_3) == false)
            {
                if(fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_1) == true)
                {
                    fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.WorldMapSection_1);
                }
                if(fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_2) == true)
                {
                    fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.WorldMapSection_2);
                }
                _cur_sound = fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.WorldMapSection_3);
            }
        }
        else
        {
            if(_cur_sound == null || fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_2) == false)
            {
                if(fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_1) == true)
                {
                    fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.WorldMapSection_1);
                }
                if(fcSingleton<fcSoundManager>.Instance.IsPlayingSound(fcE_SOUND_TYPE.WorldMapSection_3) == true)
                {
                    fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.WorldMapSection_3);
                }
                _cur_sound = fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.WorldMapSection_2);
            }
        }
    }

    public void SelectContents(fcE_SUB_MISSION_TYPE type, int stage = -1, int mission = -1)
    {
        string go_name = string.Empty;

        switch(type)
        {
            case fcE_SUB_MISSION_TYPE.Normal:
            case fcE_SUB_MISSION_TYPE.PartyMission:
                go_name = "Stage" + stage.ToString();
                break;

            case fcE_SUB_MISSION_TYPE.MaxLevelMission:
                go_name = _crack;
                break;

            case fcE_SUB_MISSION_TYPE.WorldBoss:
                go_name = _world_boss;
                break;

            case fcE_SUB_MISSION_TYPE.Raid:
                go_name = _raid;
                break;

            case fcE_SUB_MISSION_TYPE.DailyDungeon:
                go_name = _daily_dungeon;
                break;

            case fcE_SUB_MISSION_TYPE.BattleZone:
                go_name = _battle_zone;
                break;

            case fcE_SUB_MISSION_TYPE.EndlessDungeon:
                go_name = _endless_dungeon;
                break;

            case fcE_SUB_MISSION_TYPE.GuildRaid:
            case fcE_SUB_MISSION_TYPE.GuildBattleZone:
                go_name = _guild_battle;
                break;
        }

        // Types without a matching case leave the name empty, and then nothing scrolls.
        if(go_name.Length == 0)
        {
            return;
        }

        GameObject object_stage = fcGameObject.FindChild(gameObject, go_name);
        if(object_stage == null || _svm == null)
        {
            return;
        }

        // Scrolls so that the chosen entry comes into view; it is skipped if the scroll mover was
        // never fetched.
        _svm.Move(object_stage.transform.position, false);
    }

    public void SetEvent()
    {
        EventComposition l_event = null;
        // The world boss event label shows only while an AddWorldBossReward event is active. Awake
        // must have found WorldbossEvent first.
        _event_worldbss_label.SetActive(fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.AddWorldBossReward, ref l_event));
    }

    #endregion

    //-----------------------------------------------------------------------------------------------------
    private class fcEffectInfo
    {
        //-----------------------------------------------------------------------------------------------------
        #region Public Member Variable

        public fcEffectObject   _stage_effect;

        #endregion

        //-----------------------------------------------------------------------------------------------------
        #region Public custom Functions

        public void Clear()
        {
            if(_stage_effect != null)
            {
                GameObject.Destroy(_stage_effect.gameObject);
                _stage_effect = null;
            }
        }

        #endregion
    }
}
