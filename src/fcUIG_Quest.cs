/*
 * Shows quest-completion messages in a popup, one at a time. CompletePopup sets the label and
 * plays the tween forward, and Update counts real seconds while the popup shows. After _tw_time
 * the tween reverses, clears the label and shows the next queued message, while messages that
 * arrive during a showing wait in _list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fcUIG_Quest : fcUIGlobal
{
    fcUITween _tw;
    float _tw_time = 1.5f;
    DateTime _update_time = DateTime.Now;
    bool _show = false;
    
    Queue<string> _list = new Queue<string>();
    double _update_time_sum = 0;

    void Awake()
    {
        fcGameObject.FindComponent(gameObject, "Popup_Window", ref _tw, true);
    }

    public override void ChangeScene(fcE_UI_TYPE type, int part)
    {
    }

    public override bool OnBack()
    {
        return false;
    }

    void Update()
    {
        if (_show == true)
        {
            TimeSpan time_span = DateTime.Now - _update_time;
            // The timestamp moves every frame, so each span adds only the time since the last
            // frame.
            _update_time = DateTime.Now;

            _update_time_sum += time_span.TotalSeconds;

            if (_update_time_sum >= _tw_time)
            {
                _show = false;
                _update_time_sum = 0;
                _tw.Reverse(() => { 
                    fcUIManager.Instance.SetUILabel(gameObject, "CompletePopup_Label", string.Empty);

                    if (_list.Count > 0)
                    {
                        CompletePopup(_list.Dequeue());
                    }
                });
            }
        }
    }

    public void CompletePopup(string Contents)
    {
        if (_show == true)
        {
            _list.Enqueue(Contents);
            return;
        }
        // An empty message is skipped, and the next queued one, if any, is shown in its place.
        if (Contents.Length <= 0)
        {
            if (_list.Count > 0)
            {
                CompletePopup(_list.Dequeue());
            }
            return;
        }

        _show = true;
        _update_time = DateTime.Now;
        fcUIManager.Instance.SetUILabel(gameObject, "CompletePopup_Label", Contents);
        _tw.Forward(() => { return; });
    }
}
