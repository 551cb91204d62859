/*
 * Shows two mana messages while the scene is stopped; the second message key depends on the hero's
 * character type. It then resumes the scene and ends the tutorial once the battle room reaches
 * GameClear.
 */
using UnityEngine;

public class fcUItutorial_Mana_Desce : fcUITutorial
{
    bool _update;

    private void Awake()
    {
        SetStartFunc(Desc, _Update);
    }

    void Desc()
    {
        AddMessage("GT_Tutorial_4_1", Desc1);
        SceneState(fcE_UI_TUTORIAL_STATE.Stop);
    }
    void Desc1()
    {
        string _type = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type.ToString();
        AddMessage("GT_Tutorial_4_2_" + _type, () =>
        {
            SceneState(fcE_UI_TUTORIAL_STATE.Start);
            _show_skip_button = false;
            _update = true;
        });
    }

    void _Update()
    {
        // Polling starts only after the second message closes, and stops after ending so
        // EndTutorialReq runs once.
        if (_update == false)
            return;

        if (fcSingleton<fcBattleManager>.Instance.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear)
        {
            EndTutorialReq();
            _update = false;
        }
    }
}
