/*
 * Adds or removes one abnormal status on a character and mirrors the change in the battle UI. The
 * message has no SetData. It is built with the target, attacker, server info and abnormal data
 * already resolved, and Update applies it once the target's GameObject exists.
 */
using UnityEngine;

public class fcGM_SetAbnormal : fcGameMessage
{
    private fcCharacter _target;
    private fcCharacter _attacker;
    private AbnormalInfoData _abnormal_info;
    private fcDataInfoAbnormal _data_abnormal;

    public fcGM_SetAbnormal(fcCharacter target, fcCharacter attacker, AbnormalInfoData abn_info, fcDataInfoAbnormal data_abnormal)
    {
        _target = target;
        _attacker = attacker;
        _abnormal_info = abn_info;
        _data_abnormal = data_abnormal;
    }

    public override bool p_is_battle_message { get { return true; } }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        // Until the GameObject exists it sets a 0.1 delay and returns true; every other path
        // returns false.
        if (_target.m_GameObject == null)
        {
            _delay_time = 0.1f;
            return true;
        }

        fcAbnormal ab = null;
        bool is_add = true;

        // A positive abnormal_key adds; any other key removes the status by abnormal_uid.
        if (_abnormal_info.abnormal_key > 0)
        {
            ab = _target.p_abnormal_controller.AddAbnormal(_data_abnormal, _abnormal_info.abnormal_uid, _abnormal_info.skill_level, _abnormal_info.skill_grade, _attacker, _abnormal_info.abnormal_time, _abnormal_info.stack_count);

            is_add = true;

            // A failed add stops here without touching the UI.
            if (ab == null)
                return false;
        }
        else
        {
            _target.p_abnormal_controller.RemoveAbnormal(_abnormal_info.abnormal_uid);

            is_add = false;
        }

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            // The local hero, matched by p_Uid, updates its own abnormal list. Otherwise the boss
            // HP panel is updated when it shows this target. ConditionSkillEffect runs for any
            // target whenever the battle UI exists.
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid == _target.p_Uid)
            {
                if (is_add)
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.AddAbnormal(ab);
                else
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.RemoveAbnormal(_abnormal_info.abnormal_uid);
            }
            else if (fcSingleton<fcUIManager>.Instance.p_battle_ui.p_boss_hp != null &&
                     fcSingleton<fcUIManager>.Instance.p_battle_ui.p_boss_hp.p_target == _target)
            {
                if (is_add)
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_boss_hp.SetAbnormal(_target, ab);
                else
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_boss_hp.RemoveAbnormal(_target, _abnormal_info);
            }

            fcSingleton<fcUIManager>.Instance.p_battle_ui.ConditionSkillEffect();
        }

        return false;
    }
}
