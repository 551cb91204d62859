/*
 * Offers a choice between virtual pad and touch movement. Show(true, cb) activates the panel and
 * stores the callback. Clicking a button passes true for virtual pad or false for touch, clears
 * the callback so it fires once, and hides the panel. ResetTween rewinds and replays the position
 * tweens under VirtualPad_Control.
 */
using UnityEngine;

public class fcUI_Tutorial_Select_MoveType : MonoBehaviour
{
    public delegate void SelectCallBack(bool is_virtual_pad);

    const string _btn_virtual_pad = "Btn_VirtualPad";
    const string _btn_touch = "Btn_Touch";

    TweenPosition[] _tp;

    public SelectCallBack _callback;

    private void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_virtual_pad);
        fcUIEventButton.EventClick(this.gameObject, _btn_touch);

        GameObject _go = fcGameObject.FindChild(this.gameObject, "VirtualPad_Control");
        // Collects the tweens once. ResetTween returns early if they were never collected.
        _tp = _go.GetComponentsInChildren<TweenPosition>();

        ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuideDesc", "GT_Select_Move_Type", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_virtual_pad, "GT_GameMenu_VirtualPad", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_touch, "GT_Touch", true);
    }

    public void Show(bool is_show, SelectCallBack cb = null)
    {
        if (is_show)
        {
            this.gameObject.SetActive(true);
            // Hiding leaves any stored callback in place; only a button click clears it.
            _callback = cb;
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void Event_Click(string name)
    {
        if (name == _btn_virtual_pad)
        {
            if (_callback != null)
            {
                _callback(true);
                _callback = null;
            }
            Show(false);
        }
        else if (name == _btn_touch)
        {
            if (_callback != null)
            {
                _callback(false);
                _callback = null;
            }
            Show(false);
        }
    }

    public void ResetTween()
    {
        if (_tp == null)
            return;

        for (int i = 0; i < _tp.Length; i++)
        {
            // Setting tweenFactor to 0 returns each tween to its start before PlayForward plays it
            // again.
            _tp[i].tweenFactor = 0;
            _tp[i].PlayForward();
        }
    }
}
