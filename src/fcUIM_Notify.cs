/*
 * Event notice scene. When shown, it clears its text and requests coming events; SetUI fills the
 * list and the no-event marker, and SetData shows the selected event's title and body.
 * fcUIM_Notify_Item rows call SetData when clicked, and also while being filled if nothing is
 * selected yet, so the first filled row becomes selected. SetUI also stores the newest event
 * number in the user config.
 */
using System;
using Toast;
using UnityEngine;

public class fcUIM_Notify : fcUIScene
{
    fcUIM_Notify_ScrollView _scroll;
    fcUIM_Notify_ScrollView _label_scroll;
    UILabel _contents_label;
    UILabel _contents_title_label;

    UISprite _back_bg;

    fcUIM_Notify_Item _select_item;

    GameObject _no_event;

   /// <summary>
   /// Update uses the last frame's time and the summed elapsed seconds to time a single delayed
   /// call.
   /// </summary>
   System.DateTime _update_time = System.DateTime.Now;
    double _update_time_sum = 0;
    bool _test_send = false;

    public fcUIM_Notify_Item p_select_item
    {
        get
        {
            return _select_item;
        }
        set
        {
            _select_item = value;
        }
    }

    void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Notify_ScrollView>(gameObject, "Notify_ScrollView", ref _scroll, false);
        fcGameObject.FindComponent<fcUIM_Notify_ScrollView>(gameObject, "ScrollView", ref _label_scroll, false);

        fcGameObject.FindComponent<UILabel>(gameObject, "Notify_Contents_Label", ref _contents_label, false);
        fcGameObject.FindComponent<UILabel>(gameObject, "Notify_Title_Label", ref _contents_title_label, false);

        fcGameObject.FindComponent<UISprite>(gameObject, "BackBG", ref _back_bg, false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Not_Event_Label", "GT_Event_Date_Not", true);
        _no_event = fcGameObject.FindChild(gameObject, "NoEvent");
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Date_Label", fcSingleton<fcGameText>.Instance.GetDateYMDW(System.DateTime.Now, true), false);

        if (_contents_label != null)
        {
            _contents_label.text = string.Empty;
        }

        if (_contents_title_label != null)
        {
            _contents_title_label.text = string.Empty;
        }
    }

    void Update()
    {
        // Real time between frames is summed. When the sum reaches 1 second (about 60 frames of
        // 0.016 s), it resets and TestSetEventData runs, but only the first time, because
        // _test_send is never cleared here.
        System.TimeSpan diff = System.DateTime.Now - _update_time;
        _update_time = System.DateTime.Now;

        _update_time_sum += diff.TotalSeconds;

        if (_update_time_sum >= 1)
        {
            _update_time_sum = 0;
            if (!_test_send)
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.TestSetEventData();
                _test_send = true;
            }
        }
    }

    public override void _ChangeScene(int iPartType)
    {
        ResetUILabel();
        fcSingleton<fcNetManager>.Instance.m_WebApiValrelioEvent.GetEventsComing(fcSingleton<fcPlayerInfo>.Instance.p_world_no, fcSingleton<fcPlayerInfo>.Instance._user_country);
    }

    public override void _CloseScene()
    {
        // Clearing the selection lets the next row that is filled select itself when the scene
        // reopens.
        _select_item = null;
    }

    public void SetData(fcUIM_Notify_Item data)
    {
        // The previous row's highlight is turned off before the new one is marked, so only one row
        // shows as selected.
        if (_select_item != null)
        {
            _select_item.p_select.SetActive(false);
        }

            _select_item = data;
            _select_item.p_select.SetActive(true);
            
            _contents_label.text = data.p_contents;
            _contents_title_label.text = data.p_title;

            // The background is sized to the new body label, and the text view returns to its top.
            _back_bg.height = _contents_label.height;
            _label_scroll.SetPivot(UIWidget.Pivot.Top);
    }

    public void SetUI()
    {
        _contents_label.text = string.Empty;
        _contents_title_label.text = string.Empty;
        _scroll.SetData();
        _no_event.SetActive(fcSingleton<fcEventManager>.Instance.GetEventOpen() ? false : true);

        // The number is written only when the top event number is higher, and it is saved at once
        // through fcGameConfig.
        if (fcSingleton<fcUserConfig>.Instance.p_new_event_number < fcSingleton<fcEventManager>.Instance.p_top_evnet_number)
        {
            fcSingleton<fcUserConfig>.Instance.p_new_event_number = fcSingleton<fcEventManager>.Instance.p_top_evnet_number;
            fcGameConfig.Set("NewEventNumber", fcSingleton<fcUserConfig>.Instance.p_new_event_number);
            fcGameConfig.Save();
        }
    }

    public override bool OnBack()
    {
        return false;
    }

}
