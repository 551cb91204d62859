/*
 * Drives the mission-skip panel on the stage screen. Clicking the skip button runs a chain of
 * checks chosen by mission type: Raid, EndlessDungeon, or any other type. When every check passes,
 * it either starts a skipped normal battle or sends a skip request packet, and then turns off the
 * skip button's collider. If the player lacks skip tickets, a carat purchase prompt opens, and
 * CheckMissionSkipByCarat re-checks carat and starts the same path. The result popup and the
 * buy-more-skips popup are created on first use and reused; SetResultData later shows the result,
 * and closing it restores the title bar, the count label and the button.
 */
using System.Collections;
using UnityEngine;

public class fcUIM_Stage_Confirm_Skip : MonoBehaviour
{
    /// <summary>
    /// Child object names. Each is registered for clicks in Awake and compared against the name
    /// passed to Event_Click.
    /// </summary>
    private const string _btn_start = "Btn_SkipTicket";
    private const string _btn_expand_skip_count = "SkipInfo";
    private const string _btn_skip_tip = "Btn_SkipTip";

    /// <summary>
    /// Skip button object, kept so its collider can be turned off while a skip is in progress and
    /// turned back on when the result closes.
    /// </summary>
    private GameObject _go_skip_btn = null;
    /// <summary>
    /// Result popup, created on the first UseMissionSkip call and null until then, which is why
    /// several methods below guard against null.
    /// </summary>
    private fcUIB_Result_UI _result = null;
    /// <summary>
    /// Buy-more-skips popup, created on the first ShowSkipExapndUI call.
    /// </summary>
    private fcUIM_Expand_Skip _expand_skp = null;

    /// <summary>
    /// True only when the result popup exists and its own object is active; a popup that was never
    /// created counts as hidden.
    /// </summary>
    private bool p_show_result_ui
    {
        get
        {
            if (_result == null) return false;
            return _result.gameObject.activeSelf;
        }
    }

    private bool p_show_expand_ui
    {
        get
        {
            if (_expand_skp == null) return false;
            return _expand_skp.gameObject.activeSelf;
        }
    }

    /// <summary>
    /// Set from outside through p_wait_exp_ack. WaitforExp polls it every frame, and ShowResultUI
    /// clears it so the next raid result waits again.
    /// </summary>
    private bool _wait_exp_ack = false;

    /// <summary>
    /// True while either child popup is open, whatever this panel's own active state is.
    /// </summary>
    public bool p_show
    {
        get
        {
            return p_show_result_ui || p_show_expand_ui;
        }
    }

    public bool p_wait_exp_ack
    {
        get
        {
            return _wait_exp_ack;
        }
        set
        {
            _wait_exp_ack = value;
        }
    }

    /// <summary>
    /// Registers the three buttons once, then starts the panel hidden until ShowUI(true) is called.
    /// </summary>
    void Awake()
    {
        // Only the start button's object is kept, for its collider and its enabled colour.
        _go_skip_btn = fcUIEventButton.EventClick(gameObject, _btn_start, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_expand_skip_count, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_skip_tip, fcE_SOUND_TYPE.Button);

        ResetUILabel();
        ShowUI(false);
    }

    public void ResetUILabel()
    {
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_start, "GT_Skip_Mission_Title");
    }

    public void Init()
    {
        _result.Init();
    }

    /// <summary>
    /// enable only matters when show is true, where it sets the skip button's collider and colour
    /// together. Hiding also hides the result popup but leaves the expand popup as it is.
    /// </summary>
    public void ShowUI(bool show, bool enable = true)
    {
        if (show)
        {
            if (_go_skip_btn != null)
            {
                _go_skip_btn.GetComponent<Collider>().enabled = enable;
            }
            
            gameObject.SetActive(true);
            UpdateLabel();
            // Runs after UpdateLabel, which may already have coloured the same button from the
            // mission's _disable_skip flag, so this is the last colour setting applied in ShowUI.
            fcUIManager.Instance.SetUIButton_EndbleColor(_go_skip_btn, enable, true);
        }
        else
        {
            gameObject.SetActive(false);
            if (_result != null)
            {
                _result.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Receives the name of the clicked child registered in Awake; any other name falls through
    /// every branch and does nothing.
    /// </summary>
    void Event_Click(string name)
    {
        if (name == _btn_start)
        {
            // When a reload message is shown, the skip does not go ahead.
            if (fcPlayerInfo.Instance.ReLoadContents())
            {
                fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_ReLoading_Message", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
            UseMissionSkip();
        }
        else if (name == _btn_expand_skip_count)
        {
            ShowSkipExapndUI(true);
        }
        else if (name == _btn_skip_tip)
        {
            // Raid missions get their own tip text key, and every other mission type shares one
            // key.
            if (fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
            {
                fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_Contents_SkipTip_Raid"), "");
            }
            else
            {
                fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_Contents_SkipTip"), "");
            }
        }
    }

    /// <summary>
    /// Opening is refused with a message when the player's skip maximum has already reached the
    /// data table's maximum; for example, a table max of 10 and a player max of 10 shows the
    /// no-more-expand message. Closing skips that check, and both paths create the popup if it is
    /// missing.
    /// </summary>
    public void ShowSkipExapndUI(bool show)
    {
        if (show)
        {
            int cur_max = fcDataManager.Instance._other_data._max_mission_skip_count;
            int total_max = fcPlayerInfo.Instance.p_base_info.m_mission_max_skip_count;

            if (total_max >= cur_max)
            {
                fcGameText.SetText("GT_No_More_Expand_Skip");                
                fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);

                return;
            }
        }

        if (_expand_skp == null)
        {
            _expand_skp = fcUIManager.Instance.CreateUI<fcUIM_Expand_Skip>(
                fcUIManager.Instance.p_stage_ui.p_go_center.transform, "UIM_BuySkipPopup");
        }
        _expand_skp.Show(show);
    }

    /// <summary>
    /// Writes "current/max" into CountLabel; for example, 3 current and 5 max gives "3/5". It then
    /// colours the start button from the selected mission's _disable_skip flag, and with no
    /// selected mission the colour is left untouched.
    /// </summary>
    public void UpdateLabel()
    {
        // 스킵권 개수 구하기
        int cur_skip_count = fcPlayerInfo.Instance.p_base_info.m_daily_stamina[1];
        int max_skip_count = fcPlayerInfo.Instance.p_base_info.m_mission_max_skip_count;        
        fcUIManager.Instance.SetUILabel(gameObject, "CountLabel", cur_skip_count.ToString() + "/" + max_skip_count.ToString());

        // 스킵 가능 여부 체크
        if (fcPlayerInfo.Instance.p_select_mission_data != null)
        {
            bool isSkip = !fcPlayerInfo.Instance.p_select_mission_data._disable_skip;
            
            GameObject btn = fcGameObject.FindChild(gameObject, _btn_start);
            fcUIManager.Instance.SetUIButton_EndbleColor(btn, isSkip);
        }
    }

    /// <summary>
    /// Returns quietly if the popup was never created or no mission is selected. A raid where the
    /// hero or the player is below its level cap waits for p_wait_exp_ack before showing; capped
    /// raids and all other mission types show at once.
    /// </summary>
    public void SetResultData()
    {
        if (_result == null) return;
        fcDataInfoMission data = fcPlayerInfo.Instance.p_select_mission_data;
        if (data == null) return;

        if (data._mission_type == fcE_MISSION_TYPE.Raid)
        {
            if (fcPlayerInfo.Instance.m_PlayerHero.p_level < fcDataManager.Instance._other_data._max_hero_level ||
                fcPlayerInfo.Instance.p_base_info.p_level < fcDataManager.Instance._other_data._max_player_level)
            {
                // The coroutine runs on this component, so deactivating this object before the
                // flag is set stops it and the result never appears.
                StartCoroutine(WaitforExp());
            }
            else
            {
                ShowResultUI();
            }
        }
        else
        {
            ShowResultUI();
        }        
    }

    /// <summary>
    /// Hides the title bar while the result is up and hooks OnCloseReslutUI so that closing the
    /// popup undoes this.
    /// </summary>
    private void ShowResultUI()
    {
        fcUIManager.Instance.p_titlebar.Show(false);
        _result.Show(true, fcE_BATTLEROOM_STATE.GameClear);
        _result.p_on_close = OnCloseReslutUI;

        _wait_exp_ack = false;
    }
    
    /// <summary>
    /// Checks the flag once per frame and does nothing else until it is true.
    /// </summary>
    IEnumerator WaitforExp()
    {
        while (true)
        {
            if (_wait_exp_ack) break;
            yield return null;
        }

        ShowResultUI();
    }

    /// <summary>
    /// Runs when the result popup closes: it brings the title bar back, refreshes the counts, and
    /// re-enables the collider that the StartBattle methods turned off.
    /// </summary>
    private void OnCloseReslutUI()
    {
        fcUIManager.Instance.p_titlebar.Show(true);
        UpdateLabel();
        if (_go_skip_btn != null)
        {
            _go_skip_btn.GetComponent<Collider>().enabled = true;
        }
    }

    /// <summary>
    /// Makes sure the result popup exists before any check, because the start paths call Init on
    /// it. It then dispatches by mission type; with no selected mission nothing further happens.
    /// </summary>
    public void UseMissionSkip()
    {
        if (_result == null)
        {
            _result = fcUIManager.Instance.CreateUI<fcUIB_Result_UI>(
                fcUIManager.Instance.p_stage_ui.p_go_center.transform, "UIB_RewardUI");
        }

        fcDataInfoMission data = fcPlayerInfo.Instance.p_select_mission_data;
        if (data == null) return;

        if (data._mission_type == fcE_MISSION_TYPE.Raid)
        {
            UseMissionSkipRaid(data);
        }
        else if (data._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
        {
            UseMissionSkipEndlessDungeon(data);
        }
        else
        {
            UseMissionSkipNormal(data);
        }
    }

    /// <summary>
    /// Normal missions need a battle record with grade 4 or higher; a missing record or a lower
    /// grade shows the VIP message and stops. Next comes the shared single-start check, then the
    /// ticket count.
    /// </summary>
    public void UseMissionSkipNormal(fcDataInfoMission data)
    {
        // 최초 클리어한 미션인지 체크
        BattleRecordInfo record = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(data._stage_level, data._mission_index);
        if (record == null || record.grade < 4)
        {
            fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Skip_Check_VIP", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        // 시작 가능 여부 체크
        if (!fcUIManager.Instance.p_stage_ui.p_confirm.CheckStartSingle()) return;
        
        //스킵권 부족 체크
        int haveskip = fcPlayerInfo.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP];
        int needskip = fcDataManager.Instance._other_data.GetMissionSkipCount(data._sub_mission_type);
        // A ticket shortfall opens a carat purchase and passes CheckMissionSkipByCarat and
        // CloseReslutUI as its two callbacks.
        if (haveskip < needskip)
        {
            // Cost is the needed tickets times the per-card price; for example, 2 tickets at 50
            // each asks for 100 carat.
            int itemcost = needskip * fcDataManager.Instance._other_data._skip_card_cost_in_random_shop;
            fcUIManager.Instance.p_titlebar.Show(true);
            fcUIManager.Instance.p_purchase.SetData(fcGameText.Instance.GetText("GT_Not_Enough_Skip"), itemcost, fcE_SHOP_BUY_TYPE.Carat, CheckMissionSkipByCarat, CloseReslutUI);
            return;
        }

        StartBattle();
    }

    /// <summary>
    /// Order of checks: a remaining party-skip count above zero, then raid stamina at least the
    /// mission's cost (otherwise the stamina purchase opens), then inventory space only when the
    /// mission asks for it, then battle point, then tickets. The inventory and battle-point
    /// failures return with no message from this method.
    /// </summary>
    public void UseMissionSkipRaid(fcDataInfoMission data)
    {
        if (fcSingleton<fcBattleManager>.Instance.GetPartyMissionSkipCount(data._key) <= 0)
        {
            fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_PartyMission_Skip_Empty_Count", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        // 체력 체크
        if (fcPlayerInfo.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid] < fcPlayerInfo.Instance.p_select_mission_data.p_stamina_value)
        {
            fcUIManager.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.Raid);
            return;
        }

        // 인벤토리 체크
        if(data._is_check_inventory && fcPlayerInfo.Instance.CheckItemSlot() == false)
        {
            return;
        }

        // 전투력 체크
        if(fcPlayerInfo.Instance.CheckBattlePoint() == false)
        {
            return;
        }

        //스킵권 부족 체크
        int haveskip = fcPlayerInfo.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP];
        int needskip = fcDataManager.Instance._other_data.GetMissionSkipCount(data._sub_mission_type);
        if (haveskip < needskip)
        {
            int itemcost = needskip * fcDataManager.Instance._other_data._skip_card_cost_in_random_shop;
            fcUIManager.Instance.p_titlebar.Show(true);
            fcUIManager.Instance.p_purchase.SetData(fcGameText.Instance.GetText("GT_Not_Enough_Skip"), itemcost, fcE_SHOP_BUY_TYPE.Carat, CheckMissionSkipByCarat, CloseReslutUI);
            return;
        }

        StartBattleRaid();
    }
    /// <summary>
    /// The selected mission's index must not exceed the player's reached step; for example, step 5
    /// allows index 5 but not 6. Then come endless stamina, inventory when flagged, and tickets;
    /// there is no battle-point check here.
    /// </summary>
    public void UseMissionSkipEndlessDungeon(fcDataInfoMission data)
    {
        // 최초 클리어한 미션인지 체크
        if (fcPlayerInfo.Instance.p_select_mission_data._mission_index > fcPlayerInfo.Instance.p_endless_dungeon_step)
        {
            fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_EndlessDungeon_Can_Not_Skip", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        // 체력 체크
        if (fcPlayerInfo.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.EndlessDungeon] < fcPlayerInfo.Instance.p_select_mission_data.p_stamina_value)
        {
            fcUIManager.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.EndlessDungeon);
            return;
        }

        // 인벤토리 체크
        if (data._is_check_inventory && fcPlayerInfo.Instance.CheckItemSlot() == false)
        {
            return;
        }

        //스킵권 부족 체크
        int haveskip = fcPlayerInfo.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP];
        int needskip = fcDataManager.Instance._other_data.GetMissionSkipCount(data._sub_mission_type);
        if (haveskip < needskip)
        {
            int itemcost = needskip * fcDataManager.Instance._other_data._skip_card_cost_in_random_shop;
            fcUIManager.Instance.p_titlebar.Show(true);
            fcUIManager.Instance.p_purchase.SetData(fcGameText.Instance.GetText("GT_Not_Enough_Skip"), itemcost, fcE_SHOP_BUY_TYPE.Carat, CheckMissionSkipByCarat, CloseReslutUI);
            return;
        }

        StartBattleEndlessDungeon();
    }

    /// <summary>
    /// Hides any open result popup and recomputes the carat cost the same way the prompt did. Carat
    /// equal to the cost counts as enough, and the skip matching the mission type then starts
    /// directly, without re-running the earlier checks. Too little carat shows a message and brings
    /// the title bar back.
    /// </summary>
    public void CheckMissionSkipByCarat()
    {
        if (p_show_result_ui)
        {
            _result.gameObject.SetActive(false);
        }

        int needskip = fcDataManager.Instance._other_data.GetMissionSkipCount(fcPlayerInfo.Instance.p_select_mission_data._sub_mission_type);
        int needcost = needskip * fcDataManager.Instance._other_data._skip_card_cost_in_random_shop;
        if (fcPlayerInfo.Instance.p_base_info.m_carat >= needcost)
        {
            fcUIManager.Instance.p_titlebar.Show(false);
            if (fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
            {
                StartBattleRaid();
            }
            else if (fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
            {
                StartBattleEndlessDungeon();
            }
            else
            {
                StartBattle();
            }
        }
        else
        {
            fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat", fcE_MESSAGE_BOX_TYPE.OK);
            fcUIManager.Instance.p_titlebar.Show(true);
        }
    }

    /// <summary>
    /// Normal skips run locally through the normal mission screen's StartBattle(true), while raid
    /// and endless dungeon send a request packet. All three reset the result popup first and keep
    /// the skip button locked until OnCloseReslutUI.
    /// </summary>
    private void StartBattle()
    {
        Init();
        fcUIManager.Instance.p_stage_ui.p_normal_mission.StartBattle(true);

        if (_go_skip_btn != null)
        {
            _go_skip_btn.GetComponent<Collider>().enabled = false;            
        }
    }

    private void StartBattleRaid()
    {
        Init();
        fcPacketHandler_System packet_sender = fcSingleton<fcNetManager>.Instance.m_PacketHandler_System;
        packet_sender.Packet_SkipPartyMissionReq(fcPlayerInfo.Instance.p_select_mission_data._key,false);

        if (_go_skip_btn != null)
        {
            _go_skip_btn.GetComponent<Collider>().enabled = false;
        }
    }

    private void StartBattleEndlessDungeon()
    {
        Init();
        fcPacketHandler_System packet_sender = fcSingleton<fcNetManager>.Instance.m_PacketHandler_System;
        packet_sender.Packet_SkipMissionReq(fcPlayerInfo.Instance.p_select_mission_data._key, false);

        if (_go_skip_btn != null)
        {
            _go_skip_btn.GetComponent<Collider>().enabled = false;
        }
    }

    /// <summary>
    /// Closes the result popup first, then the expand popup, one per call. Returns false when
    /// neither is open, so the caller can handle back itself.
    /// </summary>
    public bool OnBack()
    {
        if (p_show_result_ui)
        {
            _result.Close();
            return true;
        }
        if(p_show_expand_ui)
        {
            _expand_skp.Show(false);
            return true;
        }

        return false;
    }

    public void ResultUIButtonType(Result_Button_Type type)
    {
        if (_result != null)
        {
            _result.ActiveButton(type);
        }        
    }

    /// <summary>
    /// Does nothing when the result popup is missing or hidden.
    /// </summary>
    public void CloseReslutUI()
    {
        if (p_show_result_ui)
        {
            _result.Close();
        }
    }

    /// <summary>
    /// 스킵 시작
    /// </summary>
    public void RunSkip()
    {
        // Goes through the click handler so the reload check still applies.
        Event_Click(_btn_start);
    }
}
