/*
 * Drives one slot of a quick menu that lists missions, showing whether each one can be entered and
 * starting it when the slot is clicked. Awake looks up the slot's child objects, and SetData must
 * run before any click because both paths read the mission data it loads. SetData labels the slot,
 * decides whether the Lock object is shown, and fills the stamina or count label, the icon and the
 * notice badge. Event_Click repeats the same entry checks in much the same order, but it shows a
 * message for the first failed check instead of the lock. The _active flag is shared between the
 * two and is set only by _ContentsOnOff during SetData.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_QuickMenu_Item : MonoBehaviour
{
    /// <summary>
    /// Child name that Awake registers for clicks; Event_Click acts only when the name it is given
    /// equals this value.
    /// </summary>
    const string _btn_enter = "Slot";

    /// <summary>
    /// Loaded by SetData from the entry's map key; every branch of Event_Click reads it without a
    /// null check.
    /// </summary>
    fcDataInfoMission m_MissionData;
    UISprite          _icon;
    UISprite          _stamina_icon;

    /// <summary>
    /// Its active state is the slot's visual lock, and SetData also reads it to decide whether the
    /// stamina display is shown.
    /// </summary>
    GameObject _go_lock;
    /// <summary>
    /// Starts true and only _ContentsOnOff clears it, so once content is switched off for this
    /// slot, clicks stay ignored for the life of the component.
    /// </summary>
    bool _active = true;

    void Awake ()
    {
        fcUIEventButton.EventClick ( this.gameObject, _btn_enter, fcE_SOUND_TYPE.Button );

        _go_lock = fcGameObject.FindChild ( this.gameObject, "Lock" );

        fcGameObject.FindComponent<UISprite> ( this.gameObject, "Icon", ref _icon, false );
        fcGameObject.FindComponent<UISprite> ( this.gameObject, "StaminaIcon", ref _stamina_icon, false );
    }


    /// <summary>
    /// Checks run in a fixed order (content active, guild membership, hero level, party grade,
    /// max-level record), and the first failure shows its message and returns, so EnterMission is
    /// reached only when every check passes.
    /// </summary>
    void Event_Click ( string strName )
    {
        if ( _btn_enter == strName )
        {
            if ( !_active )
                return;

            if (m_MissionData._mission_type == fcE_MISSION_TYPE.GuildMatch)
            {
                if ( fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0)
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Chat_NoGuild");
                    return;
                }

            }

            // A positive sub-mission restriction level takes precedence over the mission's own
            // start level; for example 0 returned with a start level of 15 means a level 12 hero
            // gets GT_Mission_Message_01.
            int restriction_level = fcSingleton<fcDataManager>.Instance._other_data.GetSubMissionRestrictionLevel ( m_MissionData._sub_mission_type );
            if ( restriction_level <= 0 )
                restriction_level = m_MissionData._start_enter_level;

            if ( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < restriction_level )
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText ( "GT_Mission_Message_01" );
                return;
            }

            if ( m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission )
            {
                // An empty grade name for the mission's stage counts as not yet qualified, and
                // that is the same test SetData uses to lock the slot.
                string grade_name = fcSingleton<fcUIManager>.Instance.GetGradeName ( m_MissionData._stage_level, 10 );
                if ( 0 >= grade_name.Length )
                {
                    // The stage's display text is put in place of {n} in
                    // GT_Party_Mission_Checking, and the result is read back through p_temp_text.
                    string stage_name = fcSingleton<fcGameText>.Instance.GetText ( "GT_Stage_" + m_MissionData._stage_level, true );
                    fcGameText.Replace ( "GT_Party_Mission_Checking", "{n}", stage_name );
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage ( fcGameText.p_temp_text );
                    return;
                }
            }

            if ( m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission )
            {
                // The record is looked up for the last normal stage index, not for this mission's
                // own stage, matching the lock test in SetData.
                BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo ( fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index, 10 );
                if ( info == null || info.grade == 0 )
                {
                    string stage_name = fcSingleton<fcGameText>.Instance.GetText ( "GT_Stage_" + fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index, true );
                    fcGameText.Replace ( "GT_Party_Mission_Checking", "{n}", stage_name );
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage ( fcGameText.p_temp_text  );
                    return;
                }
            }

			fcSingleton<fcUIManager>.Instance.p_main_ui.p_quickmesnu_window.EnterMission ( m_MissionData );
        }
    }


    /// <summary>
    /// The lock is cleared first, and every later check may only turn it on, so the slot ends up
    /// locked if any one condition holds.
    /// </summary>
    public void SetData ( fcOtherData.fcQuickMenuInfo data )
    {
        m_MissionData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission> ( data._map_key, fcE_DATAINFO_TYPE.Mission );

        _go_lock.SetActive ( false );
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Desc_Label", false );

        fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Title_Label", data._name, true );

        // The level line appears only when the mission has a start level above the hero's level;
        // with start level 20, restriction 10 and hero level 15, "Lv.10" is shown in red but the
        // lock stays off.
        if ( m_MissionData._start_enter_level > 0 && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < m_MissionData._start_enter_level )
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Desc_Label", true );

            int restriction_level = fcSingleton<fcDataManager>.Instance._other_data.GetSubMissionRestrictionLevel ( m_MissionData._sub_mission_type );

            if ( restriction_level <= 0 )
                restriction_level = m_MissionData._start_enter_level;

            fcGameText.Reset ();
            fcGameText.Append ( "Lv." + restriction_level );

            if ( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < restriction_level )
                _go_lock.SetActive ( true );

            fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Desc_Label", "[ff0000]" + fcGameText.p_temp_text + "[-]", false );
        }

        if (m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission )
        {
            string grade_name = fcSingleton<fcUIManager>.Instance.GetGradeName ( m_MissionData._stage_level, 10 );
            if ( 0 >= grade_name.Length )
                _go_lock.SetActive ( true );
        }

        if ( m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission )
        {
            BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo ( fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index, 10 );
            if ( info == null || info.grade == 0 )
                _go_lock.SetActive ( true );
        }

        if(m_MissionData._mission_type == fcE_MISSION_TYPE.GuildMatch)
        {
            if ( fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0 )
            {
                _go_lock.SetActive ( true );
            }
            else
            {
                // Assigned on the loaded mission data so the stamina branch below treats a guild
                // member's match as using GuildMatch stamina.
                m_MissionData._stamina_type = fcE_STAMINA_TYPE.GuildMatch;
            }
        }

        // Runs before the stamina check because it may turn on the lock, and a locked slot has its
        // whole Stamina object hidden.
        this._ContentsOnOff();

        if ( fcE_STAMINA_TYPE.None != m_MissionData._stamina_type && false == _go_lock.activeSelf )
        {
            if ( m_MissionData._mission_type == fcE_MISSION_TYPE.DailyDungeon )
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "StaminaIcon", false );
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Stamina_Label", false );

                // The two-argument Replace calls further down fill the {c} and {m} tokens of this
                // text before p_temp_text is read.
                fcGameText.SetText ( "GT_Mission_Count" );

                int total_count = 0;
                int total_stamina = 0;

                List<fcDataInfoMission> clear_info_list = new List<fcDataInfoMission> ();
               
                if ( m_MissionData._mission_type == fcE_MISSION_TYPE.DailyDungeon )
                {
                    var temp_list = fcSingleton<fcDataManager>.Instance.GetDailyDungeonMissionList ();
                    // Only the first mission met for each stamina type is kept; for example three
                    // missions where two share a type give two entries, so shared stamina is not
                    // counted twice.
                    var clear_list = new Dictionary<fcE_STAMINA_TYPE, fcDataInfoMission> ();
                    foreach( var it in temp_list )
                    {
                        if ( clear_list.ContainsKey( it._stamina_type ) )
                            continue;

                        clear_list.Add( it._stamina_type, it);
                    }

                    foreach( var it in clear_list.Values )
                    {
                        clear_info_list.Add ( it );
                    }
                }
                else
                {
                    fcSingleton<fcDataManager>.Instance._other_data.GetMapKeyByHeroLevelList ( m_MissionData._mission_type, ref clear_info_list, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, m_MissionData._sub_mission_type );
                }

                foreach ( fcDataInfoMission mission_data in clear_info_list )
                {
                    // Missions are skipped when the hero's battle point for the mission's deck
                    // type is below the entry requirement, or when the hero is below the start
                    // level.
                    if ( mission_data._enter_battle_point > fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint ( mission_data._deck_type ) )
                        continue;

                    if ( mission_data._start_enter_level > fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level )
                        continue;

                    if ( mission_data._mission_type == fcE_MISSION_TYPE.DailyDungeon )
                    {
                        fcE_DAILY_ACTIVITY_TYPE activityType = mission_data.GetDailyActivityType ();

						EventComposition eventComposition = null;
						// While the open-all event is found every listed mission counts; otherwise
						// only those that IsActiveDailyDungeon reports as active are counted.
						bool open_all = fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DailyDungeonOpenAll, ref eventComposition);
						if( false == open_all )
						{
							bool active = fcSingleton<fcPlayerInfo>.Instance.IsActiveDailyDungeon ( mission_data );
							if ( active )
							{
								// Count adds the clear limit, and stamina adds the daily stamina
								// stored for the mission's activity type; two active dungeons with
								// limit 3 and stamina 2 and 0 give "2/6".
								total_count += mission_data._max_clear_count;
								total_stamina += fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina [(int)activityType];
							}
						}
						else
						{
							total_count += mission_data._max_clear_count;
							total_stamina += fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina [(int)activityType];
						}
                    }
                    else if ( mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission )
                    {
                        if ( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level )
                            continue;

                        BattleRecordInfo record_info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo( mission_data._stage_level, mission_data._mission_index );
                        if(record_info != null )
                        {
                            // Remaining plays are the clear limit minus the recorded play count,
                            // and missions without a record add nothing.
                            total_stamina += mission_data._max_clear_count - record_info.play_count;
                            total_count += mission_data._max_clear_count;
                        }
                    }
                }

                // With nothing counted the label is hidden rather than showing zero totals, and a
                // total stamina of zero or less is drawn in red.
                if ( total_count > 0 )
                {
                    fcGameText.Replace ( "{c}", total_stamina.ToString() );
                    fcGameText.Replace ( "{m}", total_count.ToString () );

                    if ( total_stamina <= 0 )
                        fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Counting_Label", "[ff0000]" + fcGameText.p_temp_text + "[-]", false );
                    else
                        fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Counting_Label", fcGameText.p_temp_text, false );
                    
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Counting_Label", false );
                }
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Counting_Label", false );

                _stamina_icon.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType ( fcE_REWARD_TYPE.Stamina, (int)m_MissionData._stamina_type );

                // The maximum comes from data for the stamina type, while the current amount comes
                // from a fixed daily slot for WorldBoss and DeathMatch, and from the regular
                // stamina array indexed by type for every other type.
                int max_stamina = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum ( m_MissionData._stamina_type );
                int my_stamina = 0;

                if ( m_MissionData._stamina_type == fcE_STAMINA_TYPE.WorldBoss )
                {
                    my_stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina [0];
                }
                else if ( m_MissionData._stamina_type == fcE_STAMINA_TYPE.DeathMatch )
                {
                    my_stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina [6];
                }
                else
                {
                    my_stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina [(int)m_MissionData._stamina_type];
                }

                // Red marks that one entry costs more than the player holds; a cost of 5 with 3 of
                // 30 shows a red "3/30".
                if ( m_MissionData.p_stamina_value > my_stamina )
                    fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Stamina_Label", "[ff0000]" + my_stamina + "/" + max_stamina + "[-]", false );
                else
                    fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Stamina_Label", my_stamina + "/" + max_stamina, false );
            }
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Stamina", false );
        }

        string icon_render = string.Empty;
        // Mission types without a case, and Normal missions that are not MaxLevelMission, leave
        // the icon sprite unchanged.
        switch ( m_MissionData._mission_type )
        {
            case fcE_MISSION_TYPE.Normal:
                {
                    if ( m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission )
                        icon_render = "EventIcon";
                }
                break;
            case fcE_MISSION_TYPE.BattleZone:
                icon_render = "PVPIcon";
                break;
            case fcE_MISSION_TYPE.DailyDungeon:
                icon_render = "DailyDungeonIcon";
                break;
            case fcE_MISSION_TYPE.DeathMatch:
            case fcE_MISSION_TYPE.TrainingZone:
                icon_render = "PVPIcon";
                break;
            case fcE_MISSION_TYPE.EndlessDungeon:
                icon_render = "SingleDungeion";
                break;
            case fcE_MISSION_TYPE.Raid:
                icon_render = "RaidIcon";
                break;
            case fcE_MISSION_TYPE.WorldBoss:
                icon_render = "WorldBossIcon";
                break;
            case fcE_MISSION_TYPE.GuildMatch:
                icon_render = "GuildDungeon";
                break;
            case fcE_MISSION_TYPE.Treasure:
                icon_render = "GoblinIcon";
                break;
        }

        if ( icon_render.Length > 0 )
        {
            // MakePixelPerfect resizes the sprite to its own dimensions, and writing the saved
            // localScale back keeps the slot's scale as it was.
            var prev_scale = _icon.transform.localScale;
            _icon.spriteName = icon_render;
            _icon.MakePixelPerfect ();
            _icon.transform.localScale = prev_scale;
        }

        bool notice = false;

        // The second NoticeMission call happens only when the first returns false, so the badge
        // shows if either check reports a notice.
        if ( !notice )
            notice = fcSingleton<fcUIManager>.Instance.p_main_ui.p_quickmesnu_window.NoticeMission ( true, m_MissionData._sub_mission_type );
        if ( !notice )
            notice = fcSingleton<fcUIManager>.Instance.p_main_ui.p_quickmesnu_window.NoticeMission ( false, m_MissionData._sub_mission_type );

        fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Notice", notice );
    }

    /// <summary>
    /// Each condition marks the slot inactive when its content toggle is off. An inactive slot gets
    /// the red coming-soon text, which overwrites any level text SetData wrote earlier, and the
    /// lock is turned on.
    /// </summary>
    void _ContentsOnOff()
    {

        if ( m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone &&
            false == fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn ( fcE_GAME_CONTENTS_TYPE.NonePVPZone ) )
        {
            _active = false;
        }

        if ( m_MissionData._mission_type == fcE_MISSION_TYPE.GuildMatch &&
            false == fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn ( fcE_GAME_CONTENTS_TYPE.GuildDungeon ) )
        {
            _active = false;
        }

        if (m_MissionData._mission_type == fcE_MISSION_TYPE.BattleZone &&
            m_MissionData._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone &&
            false == fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.NonePVPZone) )
        {
            _active = false;
        }

        if ( _active == false )
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive ( this.gameObject, "Desc_Label", true );
            fcSingleton<fcUIManager>.Instance.SetUILabel ( this.gameObject, "Desc_Label", "[ff0000]" + fcSingleton<fcGameText>.Instance.GetText ( "GT_Coming_soon_contents", true ) + "[-]", false );
            _go_lock.SetActive ( true );
        }


    }
}
