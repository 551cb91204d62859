/*
 * Turns a press, drag and release gesture into a skill choice. Process with press true records the
 * screen and terrain pick positions and starts per-frame tracking; press false finishes the
 * gesture. While tracking, Update shows the full skill UI after a still half-second hold and
 * previews the skill in the drag direction once the drag passes 70 units. On release, a drag
 * shorter than 120 units hides the UI and a longer one runs the skill for that direction.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcSkillFingerControl : fcSingleton<fcSkillFingerControl>
{
    /// <summary>
    /// A release drag must be longer than this to run a skill; shorter drags only hide the UI.
    /// </summary>
    const float _run_distance = 120.0f;
    /// <summary>
    /// Drag length past which Update previews the selected skill.
    /// </summary>
    const float _show_distance = 70.0f;

    Vector3 _press_pos = Vector3.zero;
    Vector3 _picking_pos = Vector3.zero;
    bool    _update = false;
    DateTime _dt_press_time;
    bool    _show_ui = false;
    /// <summary>
    /// Direction slots 0 to 3 are up, right, down and left, filled on first use by GetIndex.
    /// </summary>
    List<Vector3> _base_dir = new List<Vector3>();
    
    public bool Process( bool press )
    {
        // The gesture is ignored while finger control is off, while a ready skill is set, or while
        // the hero is an observer.
        if( false == fcSingleton<fcUserConfig>.Instance.p_enable_finger_control
            || fcSingleton<fcPlayerInfo>.Instance.p_ready_skill != null
            || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer == true )
        {
            return false;
        }

        _dt_press_time = DateTime.Now;
        _show_ui = false;

        if( true == press )
        {
            _press_pos = fcSingleton<fcUIManager>.Instance.GetScreenMousePos();

            Vector3 picking_pos = Vector3.zero;
            fcCharacter pick_char = null;
            // If the pick fails, the previous picking position is kept and later used as the
            // smart-run target.
            if( true == fcSingleton<fcBattleManager>.Instance.GetPickingPosition( Input.mousePosition, out picking_pos, out pick_char, fcSingleton<fcLayer>.Instance.p_pick_terrain ) )
            {
                _picking_pos = picking_pos;
            }

            _update = true;
            return false;
        }

        _update = false;

        Vector3 dir = fcSingleton<fcUIManager>.Instance.GetScreenMousePos() - _press_pos;
        if( dir.magnitude < _run_distance )
        {
            return fcSingleton<fcUIManager>.Instance.p_battle_ui.p_finger_control.HideUI();
        }

        // A drag of exactly 120 units passes neither test and returns false without hiding the UI.
        if( dir.magnitude > _run_distance )
        {
            RunSkill( dir );
            return true;
        }

        return false;
    }

    void RunSkill( Vector3 dir )
    {
        _update = false;
        
        fcSkill select_skill = GetSkill( dir );
        if( null != select_skill )
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_finger_control.RunSkill( select_skill, _press_pos );

            // The finger-control RunSkill call happens before this check, so it occurs even when
            // Checkskill rejects the skill.
            if( false == fcSingleton<fcUIManager>.Instance.p_battle_ui.Checkskill( select_skill ) )
            {
                return;
            }

            if( false == fcSingleton<fcUserConfig>.Instance.p_enable_smart_skill_run )
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.CheckAndRun( select_skill );
                return;
            }

            if( true == select_skill.p_is_ready_skill )
            {
                fcSingleton<fcSkillGuideLine>.Instance.Hide( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero );
            }
            
            // Reaching here means smart run is on. The picked terrain point (x, z) is used
            // whenever the target option is off or the skill is a teleport; with the target option
            // on and no target, the position is zero.
            Vector2 skill_pos = Vector2.zero;
            if( true == fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run && true != select_skill.IsTeleport() )
            {
                skill_pos = GetSkillPos( select_skill );
            }
            else if( true == fcSingleton<fcUserConfig>.Instance.p_enable_smart_skill_run )
            {
                skill_pos = new Vector2( _picking_pos.x, _picking_pos.z );
            }

            fcSingleton<fcUIManager>.Instance.p_battle_ui.RunSkill( select_skill, skill_pos );
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_finger_control.HideUI();
        }
    }

    public Vector2 GetSkillPos( fcSkill skill )
    {
        Vector2 skill_pos = Vector2.zero;
        fcCharacter target = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Target;
        if( null != target )
        {
            skill_pos = target.p_server_position;
        }
        return skill_pos;
    }

    /// <summary>
    /// Maps a drag to the slot whose direction lies less than 45 degrees from it, else -1. Example:
    /// (0, 150) gives 0 (up), while (100, 100) sits exactly 45 degrees from both up and right and
    /// returns -1.
    /// </summary>
    int GetIndex( Vector3 dir )
    {
        if( _base_dir.Count == 0 )
        {
            _base_dir.Add( Vector3.up );
            _base_dir.Add( -Vector3.left );
            _base_dir.Add( -Vector3.up );
            _base_dir.Add( Vector3.left );
        }

        dir = dir.normalized;
        for( int i = 0; i < _base_dir.Count; ++i )
        {
            float angle = Vector3.Angle( _base_dir[ i ], dir );
            if( angle < 45.0f)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns the first non-passive skill whose skill_position equals the drag slot, in the
    /// dictionary's value order. Returns null when the drag has no slot or no skill holds it.
    /// </summary>
    fcSkill GetSkill( Vector3 dir )
    {
        int index = GetIndex( dir );
        if( index > -1 )
        {
            fcCharacter hero = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
            foreach(fcSkill skill in hero.p_battle_skill_list.Values)
            {
                if( skill.p_data_skill._skill_type == fcE_SKILL_TYPE.Passive )
                {
                    continue;
                }

                if( skill.skill_position == index )
                {
                    return skill;
                }
            }
        }

        return null;
    }

    public void Update()
    {
        if( false == _update )
        {
            return;
        }

        if( false == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live )
        {
            _update = false;
            return;
        }

        Vector3 current_pos = fcSingleton<fcUIManager>.Instance.GetScreenMousePos();

        TimeSpan timeSpan = DateTime.Now - _dt_press_time;
        // The full UI appears once, and only after at least 0.5 s with the pointer exactly where
        // it was pressed.
        if( timeSpan.TotalSeconds >= 0.5f && false == _show_ui && _press_pos == current_pos )
        {
            _show_ui = true;
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_finger_control.ShowAll( null, _press_pos, true );
        }

        Vector3 dir = current_pos - _press_pos;
        if( dir.magnitude > _show_distance )
        {
            MoveSkillUI( dir );
        }
    }

    /// <summary>
    /// Previews the skill for the drag direction without running it; diagonal drags show nothing.
    /// </summary>
    public void MoveSkillUI( Vector3 dir )
    {
        fcSkill select_skill = GetSkill( dir );
        if( null != select_skill )
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_finger_control.MoveSkill( select_skill, _press_pos );
        }
    }
}
