/*
 * Runs a scripted battle tutorial as a chain of steps, each a setup method paired with a per-frame
 * update method handed to SetStartFunc or the tutorial manager's NextStep. Awake locks the battle
 * down and schedules Step1. The player then picks a move type and reaches a marker. Next they
 * clear enemies with Skill1, with Skill2 on a clicked target, and with Skill3. Finally they switch
 * on auto move and fight freely in Step5 until the hero dies. The _update flag gates every update
 * method, and enemy waits share _enemy_list, which SetEnemyList fills and CheckNextStep polls.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUITutorial_Battle : fcUITutorial
{
    /// <summary>
    /// Names compared with the string given to Event_Click; the two target names are also child
    /// object names under this tutorial object.
    /// </summary>
    const string _step_1_target = "Step1_Target";
    const string _step_3_target = "Step3_Target";
    /// <summary>
    /// Skill button names; EnableSkillButton builds the same Skill1 to Skill5 names, so these must
    /// keep that pattern.
    /// </summary>
    const string _step_2_select_skill = "Skill1";
    const string _step_3_select_skill = "Skill2";
    const string _step_4_select_skill = "Skill3";
    const string _auto_move = "BTN_Auto";

    const string _virtual_pad = "VirtualPad";
    /// <summary>
    /// Holds whatever FocusUI last returned; it is hidden once that step's click has been handled.
    /// </summary>
    GameObject _skill_select;
    /// <summary>
    /// Marker for the current step; Step3 replaces the Step1 marker with the Step3 one.
    /// </summary>
    GameObject _step_target;
    GameObject _Mouse;
    GameObject _go_skill_list;
    GameObject _go_auto_move;
    /// <summary>
    /// Set only while a step waits on player progress, and cleared before each hand-off so an
    /// update cannot call NextStep twice.
    /// </summary>
    bool _update = false;
    /// <summary>
    /// Chosen in SelectControl; decides which arrival test Step1_Update uses.
    /// </summary>
    bool _is_virtualpad = false;

    fcUI_Tutorial_Select_MoveType _select_popup;

    /// <summary>
    /// Enemies alive when the current skill step began; rebuilt by SetEnemyList and read by
    /// CheckNextStep.
    /// </summary>
    List<fcCharacter> _enemy_list = new List<fcCharacter>();

    /// <summary>
    /// Where the hero must go in Step1: a picked ground point on the click path, or the hero's own
    /// x and y with z fixed at 8 on the virtual-pad path.
    /// </summary>
    Vector3 _dest_pos = Vector3.zero;

    /// <summary>
    /// Keeps the boss message from being scheduled again on later frames of Step5_Update.
    /// </summary>
    bool show_boss = false;

    /// <summary>
    /// Puts the battle into a guided state before Step1. Picking, auto-target and the virtual pad
    /// are turned off, and the auto-move toggle is unchecked. _go_skill_list and _go_auto_move must
    /// be found here, since EnableSkillButton uses both without checks.
    /// </summary>
    void Awake()
    {
        GameObject ui_parent = GameObject.Find("UIB_Battle_Common");
        _go_skill_list = fcGameObject.FindChild(ui_parent, "SkillList");

        fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowMenuButton(false);
        fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run = true;
        fcSingleton<fcBattleManager>.Instance.p_enable_picking = false;
        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.UpdateHotKey();

        _go_auto_move = GameObject.Find(_auto_move);
        UIToggle toggle = _go_auto_move.GetComponent<UIToggle>();
        toggle.value = false;

        fcSingleton<fcUserConfig>.Instance.p_auto_target_battle = false;
        // Sends the value just stored, so the request reports false here.
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoTargetReq(fcSingleton<fcUserConfig>.Instance.p_auto_target_battle);

        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_game_menu.EnableVirtualPad(false);

        SetStartFunc(Step1, Step1_Update, 0.0f);

        // Hides every active child of this object; each step turns on only the pieces it needs.
        AllHide();
    }

    void AllHide()
    {
        foreach (Transform child in base.gameObject.transform)
        {
            if (child.gameObject.activeSelf)
                child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Routes a click by object name to the step that handles it; a name matching none of the
    /// constants is ignored.
    /// </summary>
    void Event_Click(string name)
    {
        if (name == _step_1_target)
        {
            Step1_Target();
        }
        else if (name == _step_2_select_skill)
        {
            Step2_SkillSelect();
        }
        else if (name == _step_3_select_skill)
        {
            Step3_SkillSelect();
        }
        else if (name == _step_4_select_skill)
        {
            Step4_SkillSelect();
        }
        else if (name == _step_3_target)
        {
            Step3_Target();
        }
        else if (name == _auto_move)
        {
            // The auto-move button ends the guided part: auto move runs, and Step5 follows with no
            // delay.
            fcSingleton<fcUIManager>.Instance.p_battle_ui.AutoMove();

            fcSingleton<fcTutorialManager>.Instance.NextStep(Step5, Step5_Update, 0.0f);

            _skill_select.SetActive(false);
        }
    }

    /// <summary>
    /// Collects live characters that are neither the player's hero, matched by battle uid, nor on
    /// its team. It is called as each skill step starts, so only enemies alive at that moment must
    /// fall.
    /// </summary>
    void SetEnemyList()
    {
        _enemy_list.Clear();

        foreach (fcCharacter character in fcSingleton<fcBattleManager>.Instance.p_character_list.Values)
        {
            if (character.p_battle_uid != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid &&
                character.p_team_id != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id &&
                character.p_live)
                _enemy_list.Add(character);
        }
    }

    /// <summary>
    /// Returns true once no character in _enemy_list is live, then clears _update and runs the
    /// named method one second later through Invoke, so the name must match a method on this
    /// component. With three enemies and one still live it returns false; an empty list counts as
    /// cleared at once.
    /// </summary>
    bool CheckNextStep(string method)
    {
        bool check = true;

        foreach (fcCharacter character in _enemy_list)
        {
            if (character.p_live)
                check = false;
        }

        if (check)
        {
            _update = false;
            Invoke(method, 1.0f);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Switches the colliders of Skill1 through Skill5 and of the auto-move button together; each
    /// of these objects must exist with a Collider, since nothing is null-checked.
    /// </summary>
    void EnableSkillButton(bool enable)
    {
        for (int i = 0; i < 5; ++i)
        {
            GameObject go = fcGameObject.FindChild(_go_skill_list, "Skill" + (i + 1).ToString());
            Collider collider = go.GetComponent<Collider>();
            collider.enabled = enable;
        }

        Collider col_auto_move = _go_auto_move.GetComponent<Collider>();
        col_auto_move.enabled = enable;
    }

    void Step1()
    {
        _update = false;

        // Marks this tutorial's key for delayed removal.
        fcSingleton<fcTutorialManager>.Instance.p_delay_remove_key = p_key;

        fcCameraBattleZoom.UpdateZoomMode(fcE_CAM_ZOOM_TYPE.Auto);

        p_full_bg.SetActive(false);

        _step_target = fcGameObject.FindChild(gameObject, _step_1_target);
        _step_target.SetActive(false);

        _Mouse = fcGameObject.FindChild(gameObject, "Mouse");
        _Mouse.SetActive(false);

        // Off while guided; Step5 sets it back to true and saves it.
        fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run = false;
        this.SceneState(fcE_UI_TUTORIAL_STATE.Stop);

        // The opening message's callback opens the move-type popup, with SelectControl as its
        // answer handler.
        AddMessage("GT_Tutorial_1_1_m", () =>
        {
            // Virtual Pad 선택
            _select_popup = fcSingleton<fcUIManager>.Instance.CreateUI<fcUI_Tutorial_Select_MoveType>(gameObject.transform, "UI_Tutorial_Select_MoveType", true);
            _select_popup.Show(true, SelectControl);
        });
    }

    /// <summary>
    /// Saves the chosen control and sets up the matching Step1 path. On the pad path the virtual
    /// pad is focused and Step1_Pad starts at once. On the click path the Step1 marker becomes a
    /// right-click button, and its click reaches Step1_Target through Event_Click.
    /// </summary>
    void SelectControl(bool is_virtualpad)
    {
        _is_virtualpad = is_virtualpad;

        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_game_menu.EnableVirtualPad(is_virtualpad);
        fcSingleton<fcUserConfig>.Instance.SaveBattleOption();

        if (is_virtualpad)
        { 
            p_full_bg.SetActive(true);

            GameObject parent = FindUI(null, _virtual_pad);
            GameObject go = FocusUI(parent, _virtual_pad, true);

            Step1_Pad();
        }
        else
        {
            GameObject go = fcUIEventButton.EventClick(gameObject, _step_1_target, fcE_SOUND_TYPE.Button);

            fcUIEventButton evtBttn = go.GetComponent<fcUIEventButton>();
            if (evtBttn != null)
            {
                evtBttn.m_is_right_click = true;
            }

            p_full_bg.SetActive(true);
            _step_target.SetActive(true);
        }
    }

    void Step1_Pad()
    {
        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);

        // Keeps the hero's current x and y and sets z to 8; Step1_Update then waits for the hero's
        // z to drop below 8.
        _dest_pos = new Vector3(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position.x, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position.y, 8.0f);

        _step_target.SetActive(true);
        p_full_bg.SetActive(false);

        _update = true;

        EnableSkillButton(false);
    }

    void Step1_Target()
    {
        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);

        // Picking is enabled only around this call so ProcessPickingRight can return the clicked
        // point; it then stays off until Step5.
        fcSingleton<fcBattleManager>.Instance.p_enable_picking = true;
        _dest_pos = fcSingleton<fcBattleManager>.Instance.ProcessPickingRight();
        fcSingleton<fcBattleManager>.Instance.p_enable_picking = false;

        _step_target.SetActive(false);
        _Mouse.SetActive(false);
        p_full_bg.SetActive(false);

        _update = true;

        EnableSkillButton(false);
    }

    void Step1_Update()
    {
        if (!_update)
            return;

        if (!_is_virtualpad)
        {
            // Click path: arrival means within 1 unit of the picked point, e.g. an offset of (0.6,
            // 0, 0.6) has length about 0.85 and advances.
            float distance = (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position - _dest_pos).magnitude;

            if (distance < 1.0f)
            {
                fcSingleton<fcTutorialManager>.Instance.NextStep(Step2, Step2_Update, 0.1f);
                _update = false;
            }
        }
        else
        {
            // Pad path: the marker follows the screen spot of _dest_pos each frame, and only the
            // hero's z is tested, so x does not matter; at z 8.5 it waits, at 7.9 it advances.
            _step_target.transform.position = fcSingleton<fcUIManager>.Instance.GetWP2SP(_dest_pos);

            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position.z < 8.0f)
            {
                SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);

                _step_target.SetActive(false);
                _update = false;

                fcSingleton<fcTutorialManager>.Instance.NextStep(Step2, Step2_Update, 0.1f);
            }
        }
    }

    /// <summary>
    /// Stops the scene and shows the skill message; its callback re-enables the skill buttons and
    /// focuses Skill1, whose click goes to Step2_SkillSelect.
    /// </summary>
    void Step2()
    {
        _update = false;

        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_1_Step2_1", () =>
        {
            p_full_bg.SetActive(true);

            EnableSkillButton(true);

            GameObject parent = fcGameObject.FindChild(_go_skill_list, _step_2_select_skill);
            _skill_select = FocusUI(parent, _step_2_select_skill, true);
        });

        this.SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);
    }

    /// <summary>
    /// Runs skill 1, records the live enemies and locks the buttons, then lets Step2_Update poll
    /// until they are all down.
    /// </summary>
    void Step2_SkillSelect()
    {
        p_full_bg.SetActive(false);

        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);

        fcSingleton<fcUIManager>.Instance.p_battle_ui.RunSkill(1);
        _skill_select.SetActive(false);

        SetEnemyList();
        EnableSkillButton(false);

        _update = true;
    }

    void Step2_Update()
    {
        if (!_update)
            return;

        CheckNextStep("Step2_CheckDestroyEnemy");
    }

    /// <summary>
    /// Reached through Invoke by name from CheckNextStep.
    /// </summary>
    void Step2_CheckDestroyEnemy()
    {
        p_full_bg.SetActive(false);
        fcSingleton<fcTutorialManager>.Instance.NextStep(Step3, Step3_Update, 1.0f);
    }

    void Step3()
    {
        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);

        _update = false;

        // Takes the Step3 marker as an event button and keeps it hidden until skill 2 has been
        // chosen.
        _step_target = fcUIEventButton.EventClick(gameObject, _step_3_target, fcE_SOUND_TYPE.Button);
        _step_target.SetActive(false);

        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_1_Step3_1", () =>
        {
            EnableSkillButton(true);

            GameObject parent = fcGameObject.FindChild(_go_skill_list, _step_3_select_skill);
            _skill_select = FocusUI(parent, _step_3_select_skill, true);

            _step_target.SetActive(false);

            p_full_bg.SetActive(true);
        });
    }

    /// <summary>
    /// Runs skill 2 and shows the target marker; the enemy list is filled only later, when the
    /// target is clicked in Step3_Target.
    /// </summary>
    void Step3_SkillSelect()
    {
        fcSingleton<fcUIManager>.Instance.p_battle_ui.RunSkill(2);

        EnableSkillButton(false);

        _step_target.SetActive(true);
        _skill_select.SetActive(false);
    }

    void Step3_Target()
    {
        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);

        fcSingleton<fcBattleManager>.Instance.p_enable_picking = true;
        // Left-side picking at the current mouse position, with picking enabled just for this
        // call.
        fcSingleton<fcBattleManager>.Instance.ProcessPickingLeft(Input.mousePosition);
        fcSingleton<fcBattleManager>.Instance.p_enable_picking = false;

        _step_target.SetActive(false);

        SetEnemyList();

        _update = true;

        p_full_bg.SetActive(false);
    }

    void Step3_Update()
    {
        if (!_update)
            return;

        CheckNextStep("Step3_CheckDestroyEnemy");
    }

    /// <summary>
    /// Stops the scene for a message; Step4 is scheduled half a second later from inside its
    /// callback.
    /// </summary>
    void Step3_CheckDestroyEnemy()
    {
        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);

        AddMessage("GT_Tutorial_1_Step4_1", () =>
         {
             fcSingleton<fcTutorialManager>.Instance.NextStep(Step4, Step4_Update, 0.5f);
         });
    }

    /// <summary>
    /// Unlike Step2 and Step3, this focuses Skill3 straight away without a message.
    /// </summary>
    void Step4()
    {
        _update = false;

        p_full_bg.SetActive(true);

        EnableSkillButton(true);

        GameObject parent = fcGameObject.FindChild(_go_skill_list, _step_4_select_skill);
        _skill_select = FocusUI(parent, _step_4_select_skill, true);

        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);
    }

    void Step4_SkillSelect()
    {
        p_full_bg.SetActive(false);

        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);

        fcSingleton<fcUIManager>.Instance.p_battle_ui.RunSkill(3);
        _skill_select.SetActive(false);

        SetEnemyList();
        EnableSkillButton(false);

        _update = true;

        // Set once the third skill has been used, on the shared tutorial manager.
        fcSingleton<fcTutorialManager>.Instance.p_use_key_skill = true;
    }

    void Step4_Update()
    {
        if (!_update)
            return;

        CheckNextStep("Step4_CheckDestroyEnemy");
    }

    /// <summary>
    /// After the Skill3 enemies fall, the auto-move toggle is forced unchecked and focused, so the
    /// guided click in Event_Click starts from an unchecked toggle.
    /// </summary>
    void Step4_CheckDestroyEnemy()
    {
        AddMessage("GT_Tutorial_1_Step4_2", () =>
        {
            p_full_bg.SetActive(true);

            EnableSkillButton(true);

            UIToggle toggle = _go_auto_move.GetComponent<UIToggle>();
            toggle.value = false;

            _skill_select = FocusUI(_go_auto_move, _auto_move, true);
        });

        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);
    }

    /// <summary>
    /// Hands control back: picking and the target-use-skill-run option are restored and saved, and
    /// Step5_Update watches for a boss and for the hero's death.
    /// </summary>
    void Step5()
    {
        p_full_bg.SetActive(false);

        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);

        fcSingleton<fcBattleManager>.Instance.p_enable_picking = true;
        fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run = true;

        SetEnemyList();

        fcSingleton<fcUserConfig>.Instance.SaveBattleOption();

        _update = true;
    }

    void Step5_Update()
    {
        if (!_update)
            return;

        if (!show_boss)
        {
            foreach (fcCharacter character in fcSingleton<fcBattleManager>.Instance.p_character_list.Values)
            {
                // Relies on enum order: any character type at or above MidBoss schedules the boss
                // message one second later.
                if (character.p_data_character._character_type >= fcE_CHARACTER_TYPE.MidBoss)
                {
                    Invoke("Step5_ShowBoss", 1.0f);
                    show_boss = true;
                }
            }
        }

        // The hero's death ends the tutorial: a 3-second fade-out calls Finish, and clearing
        // _update keeps the fade from starting again.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live == false)
        {
            fcSingleton<fcUIManager>.Instance.p_fade.RunOut(3.0f, Finish);
            _update = false;
        }
    }

    /// <summary>
    /// Stops the scene while the boss message shows and restarts it from the message callback.
    /// </summary>
    void Step5_ShowBoss()
    {
        AddMessage("GT_Tutorial_1_Step4_3", () =>
        {
            SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Start);
        });

        SceneState(fcUITutorial.fcE_UI_TUTORIAL_STATE.Stop);
    }

    /// <summary>
    /// Shows a message whose callback opens the story board at scene 0 and sets Finish as its end
    /// handler.
    /// </summary>
    void ShowMovie()
    {
            AddMessage("Tutorial_1_Step4_4", () =>
            {
                fcUI_Story_Board ui_story = fcSingleton<fcUIManager>.Instance.CreateUI<fcUI_Story_Board>(gameObject.transform.parent, "UI_Story_Board", true);

                if (ui_story != null)
                {
                    ui_story.ChangeScene(0);
                    ui_story.p_on_end = Finish;
                }
            });
    }

    /// <summary>
    /// Reports the battle as finished to the server, then ends this tutorial by its key.
    /// </summary>
    void Finish()
    {
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);

        fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
    }
}
