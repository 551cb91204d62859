/*
 * Shows the stage screen's daily dungeon part. ChangePart fills the mission list from data by the
 * selected mission's stamina type and hands it to the scroll view. SetUI shows the chosen slot's
 * time text, its rewards and the confirm panel, and CloseAni plays the tween back. On entry the
 * tween plays forward only when the stamina type changed or the tween hasn't finished. _init
 * limits the scroll-to-slot move to once per entry.
 */
using UnityEngine;
using System.Collections.Generic;
    
public class fcUIM_Stage_DailyDungeon : fcUIPart
{
    /// <summary>
    /// Lists with more items than this get the delayed scroll move in SetUI.
    /// </summary>
    private const int _scroll_count = 4;
    private const string _btn_tip = "Btn_Tip";
        
    private fcUIM_DailyDungeonScrollView _scroll_view;
    private fcUIScrollViewMove _scroll_move;
    private fcUITween _tween;    

    /// <summary>
    /// Stamina type of the last filled list, compared in ChangePart to decide whether to play the
    /// tween forward again.
    /// </summary>
    private fcE_STAMINA_TYPE _stamina_type;
    private List<fcDataInfoMission> _mission_list = new List<fcDataInfoMission>();
    private fcUIM_Reward_UI _reward_window;

    private bool _init = false;
    /// <summary>
    /// Item count of the current list, cached in ChangePart for SetUI.
    /// </summary>
    private int _count = 0;

    public List<fcDataInfoMission> p_mission_list
    {
        get
        {
            return _mission_list;
        }
        set
        {
            _mission_list = value;
        }
    }

    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_tip, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_DailyDungeonScrollView>(gameObject, "ScrollView", ref _scroll_view);
        fcGameObject.FindComponent<fcUIScrollViewMove>(gameObject, "ScrollView", ref _scroll_move);
        fcGameObject.FindComponent<fcUIM_Reward_UI>(gameObject, "RewardUI", ref _reward_window);
        
        // Adds a tween if the Ani child has none, so _tween is set after Awake.
        GameObject m_ani = fcGameObject.FindChild(gameObject, "Ani");
        _tween = m_ani.GetComponent<fcUITween>();
        if (_tween == null) _tween = m_ani.AddComponent<fcUITween>();        
    }

 #region Event

    void Event_Click(string name)
    {
        if (_btn_tip == name)
        {
            fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_Contents_DailyDungeon"), "");
        }        
    }

    void ResetUILabel()
    {
        fcUIManager.Instance.SetUILabel(gameObject, "Reward_Label", "GT_Reward_Items");
        fcUIManager.Instance.SetUILabel(gameObject, "Title_Label", fcPlayerInfo.Instance.p_select_mission_data._name, false);
        fcUIManager.Instance.SetUILabel(gameObject, "Contents_Label", "GT_DailyDungeon_None");
    }

#endregion
#region UI

    /// <summary>
    /// Back goes first to the mission info panel. Only if that panel doesn't consume it, and this
    /// part is current and active, does the mission screen run its close animation.
    /// </summary>
    public override bool OnBack()
    {
        if (fcUIManager.Instance.p_stage_ui.p_mission_info.Onback() == true)
        {
            return true;
        }

        if (p_scene.p_cur_part == (int)fcE_UI_PART.DailyDungeon &&
            gameObject.activeSelf)
        {
            fcUIManager.Instance.p_stage_ui.p_mission.CloseAni();
            return true;
        }
        return false;
    }

    public override void ChangePart()
    {
        if (_stamina_type != fcPlayerInfo.Instance.p_select_mission_data._stamina_type || _tween.p_is_end == false)
        {            
            _tween.Forward();
        }

        _init = false;
        _reward_window.gameObject.SetActive(false);

        ResetUILabel();

        // The list is cleared and then passed by ref to be filled for the new stamina type.
        _mission_list.Clear();
        _stamina_type = fcPlayerInfo.Instance.p_select_mission_data._stamina_type;
        fcDataManager.Instance._other_data.GetDailyDungeon(fcPlayerInfo.Instance.p_select_mission_data._stamina_type, ref _mission_list);
        _count = _mission_list.Count;        

        _scroll_view.AddItem(_mission_list);
    }

    public override void ClosePart()
    {
        _init = false;
    }    

    /// <summary>
    /// Hides the confirm panel at once, then plays the tween backward. The scene switches to the
    /// Mission part only when close_by_mission is false.
    /// </summary>
    private void CloseSceneMove(bool close_by_mission = false)
    {
        fcUIManager.Instance.p_stage_ui.p_confirm.Show(false);
        _tween.Reverse(() =>
        {
            if(!close_by_mission) fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);                        
        });
    }

    public void CloseAni()
    {
        CloseSceneMove(true);
        fcUIManager.Instance.p_stage_ui.p_mission_info.Onback();
    }

    /// <summary> 선택한 슬롯의 탐험지로 UI변경 </summary>    
    public void SetUI(fcUIM_DailyDungeonSlot slot)
    {
        fcUIManager.Instance.p_stage_ui.p_mission_info.UpdateLabel();
        
        string text = fcPlayerInfo.Instance.GetActiveDailyDungeonTimeString(slot.p_mission_data);
        fcUIManager.Instance.SetUILabel(gameObject, "Contents_Label", text, false);

        _reward_window.gameObject.SetActive(true);
        _reward_window.Init(slot.p_mission_data._sub_mission_type, slot.p_mission_data);
        fcUIManager.Instance.p_stage_ui.p_confirm.Show(true);

        // Scrolls to the slot after a 0.1 second timer, at most once per entry, since ChangePart
        // and ClosePart both reset _init.
        if (_count > _scroll_count && _init == false)
        {
            fcTimer_Callback.Begin(gameObject, 0.1f, () =>
            {
                _scroll_move.Move(slot.gameObject.transform.position, false);
            });

            _init = true;
        }
    }

    #endregion
}
