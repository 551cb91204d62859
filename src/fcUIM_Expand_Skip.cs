/*
 * Runs the popup where the player raises their mission skip count. When shown, it reads the
 * player's current count and lets them choose how many to add, with up/down buttons or typed text,
 * then shows the resulting count and its gold cost. Show(true) has to run before the popup is
 * used, because it seeds the current count and sets the addition to 1. After that, the step
 * buttons and the input's change handler share _expand_count. Confirming either sends the expand
 * request or, when gold is short, offers a move to the gold shop.
 */
using System;
using UnityEngine;

public class fcUIM_Expand_Skip : MonoBehaviour
{
    const string _btn_up = "Btn_Up";
    const string _btn_down = "Btn_Down";
    const string _btn_ok = "BTN_Ok";
    const string _btn_cancel = "BTN_Cancel";
    const string _bg = "BlackBG";

    UIInput _input;

    UILabel _cost_value;
    fcUITween _tw;

    /// <summary>
    /// The player's skip count read when the popup opened, from m_mission_max_skip_count. The cap
    /// check, the labels and the cost are all computed from it.
    /// </summary>
    int _cur_skip_count;
    /// <summary>
    /// How many skips to add. The Down button keeps it at 1 or more, and OnChangeExpandValue clamps
    /// it so the current count plus this value never passes the data-defined maximum.
    /// </summary>
    int _expand_count;
    //--------------------------------------
    void Awake()
    {
        fcGameObject.FindComponent<UILabel>(gameObject, "CostValue", ref _cost_value);
        fcGameObject.FindComponent<fcUITween>(gameObject, "UI", ref _tw);
        fcGameObject.FindComponent<UIInput>(gameObject, "Input", ref _input, false);

        // With no placeholder text, a cleared field shows blank instead of a hint.
        _input.defaultText = string.Empty;
        // Each edit of the field reruns the cap, count-label and cost logic.
        EventDelegate.Add(_input.onChange, OnChangeExpandValue);

        fcUIEventButton.EventClick(gameObject, _btn_up, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_down, fcE_SOUND_TYPE.Button);
        
        fcUIEventButton.EventClick(gameObject, _btn_ok, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_cancel, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);

        fcUIEventButton.EventPressUp(gameObject, _btn_up, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventPressUp(gameObject, _btn_down, fcE_SOUND_TYPE.Button);

        ResetUILabel();
    }
    //--------------------------------------
    void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "TitleLabel", "GT_Skip_Expand_Title");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "CostLabel", "GT_Skip_Expand_Cost");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_cancel, "GT_Cancel");
    }
    //--------------------------------------
    void UpdateExpandValue(int current,int expand)
    {
        // A positive addition goes into the text field, and the field's change handler then
        // recomputes the labels. Otherwise the count label shows only the current count,
        // comma-formatted, and the field is cleared.
        if(expand > 0)
        {
            _input.value = expand.ToString();
        }
        else
        {
            string tmp = fcSingleton<fcGameText>.Instance.GetNumberComma(current);
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "CountValue", tmp);

            _input.value = string.Empty;            
        }
    }
    //--------------------------------------
    void OnChangeExpandValue()
    {
        int max_skip_count = fcSingleton<fcDataManager>.Instance._other_data._max_mission_skip_count;        

        // An empty field, such as after UpdateExpandValue clears it, leaves _expand_count and the
        // labels as they were.
        if (_input.value.Length == 0)
        {
            return;
        }

        _expand_count = int.Parse(_input.value);

        // Example: current 8, maximum 10 and typed 5 give 8 + 5 = 13, which exceeds 10. The
        // addition becomes 10 - 8 = 2 and the label reads 8, arrow, 10.
        if (_cur_skip_count + _expand_count > max_skip_count)
        {
            _expand_count = max_skip_count - _cur_skip_count;
            // The field is set to the clamped addition. Setting the value here raises onChange
            // again, and that re-parses the new text.
            _input.value = _expand_count.ToString();

            // 입력 팝업을 끄지 않기 위해 알림 팝업이 뜰 때 입력을 끈다.
            _input.isSelected = false;

            fcGameText.SetText("GT_No_More_Expand_Skip");
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);
        }

        string sCurrentCount = fcSingleton<fcGameText>.Instance.GetNumberComma(_cur_skip_count);
        string sAfterCount = fcSingleton<fcGameText>.Instance.GetNumberComma(_cur_skip_count + _expand_count);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "CountValue", sCurrentCount + " " + fcSingleton<fcUIManager>.Instance.GetEmoticon( fcE_EMOTICON_TYPE.Next_Arrow) + " "+ sAfterCount);

        // The cost depends on both the current count and the addition, so it is recomputed on
        // every change.
        int cost = fcSingleton<fcDataManager>.Instance._other_data.GetMissionSkipCost(_cur_skip_count,_expand_count);        

        _cost_value.text = fcSingleton<fcGameText>.Instance.GetNumberComma(cost);

        // A cost equal to the gold held stays white. Only a larger cost turns red, the same
        // comparison the OK button uses.
        if(cost > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold)
        {
            _cost_value.color = Color.red;            
        }
        else
        {
            _cost_value.color = Color.white;            
        }
    }
    //--------------------------------------
    void Event_Click(string name)
    {
        if (name == _btn_up)
        {
            int max_skip_count = fcSingleton<fcDataManager>.Instance._other_data._max_mission_skip_count;

            // This bounds the addition alone by the maximum. The combined limit with the current
            // count is applied when OnChangeExpandValue handles the new field text.
            if (_expand_count < max_skip_count)
            {
                UpdateExpandValue(_cur_skip_count, ++_expand_count);
            }            
        }
        else if(name == _btn_down)
        {
            // Decrements, then floors at 1. Example: from 1 it drops to 0 and is reset to 1.
            if (--_expand_count < 1)
            {
                _expand_count = 1;
            }

            UpdateExpandValue(_cur_skip_count, _expand_count);
        }
        else if(name == _btn_ok)
        {
            // An addition of 0, which the clamp produces when the current count already equals the
            // maximum, sends nothing.
            if (_expand_count < 1)
            {
                return;
            }

            int cost = fcSingleton<fcDataManager>.Instance._other_data.GetMissionSkipCost(_cur_skip_count, _expand_count);

            if (cost > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
                {
                    if(confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        return;
                    }

                    // Records the current UI type and part as the reserved scene, then switches to
                    // the shop on its gold part.
                    fcSingleton<fcUIManager>.Instance.SetReservationScene(fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                    fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
                });

                return;
            }

            // The popup closes right after the request is sent. It does not wait for a reply.
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ExpandSkipCntReq(_expand_count);
            Show(false);
        }
        else if(name == _btn_cancel || name == _bg)
        {
            Show(false);
        }
    }
    //--------------------------------------
    public void Event_Press(string name)
    {
        // A press on a step button runs the same step as a click. Other names are ignored.
        if(name == _btn_up)
        {
            Event_Click(_btn_up);
        }
        else if(name == _btn_down)
        {
            Event_Click(_btn_down);
        }
    }
    //--------------------------------------
    public void Event_Up(string name)
    {

    }
    //--------------------------------------
    public void Show(bool show)
    {
        if(show)
        {
            gameObject.SetActive(true);

            // Read again on every show, so the cap and the cost use the player's count at that
            // moment.
            _cur_skip_count = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mission_max_skip_count;
            _expand_count = 1;

            UpdateExpandValue(_cur_skip_count, _expand_count);
            // Called directly so the count and cost labels are filled from these values whether or
            // not setting the field raised a change.
            OnChangeExpandValue();

            _tw.Forward();
        }
        else
        {
            // The object stays active while the closing tween plays and is deactivated in the
            // tween's finish callback.
            _tw.Reverse(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
