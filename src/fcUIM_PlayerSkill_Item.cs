/*
 * Shows one player skill with plus and minus buttons that spend or refund points from its title's
 * shared budget on the player skill screen. _point is the saved count plus pending changes, and
 * _change_point is the pending part, so minus can only undo what was added since the last refresh.
 * Holding a button for 0.8 seconds repeats the click until a limit stops it. Each accepted click
 * forwards to the screen's PlusPoint or MinusPoint before the labels are redrawn.
 */
using UnityEngine;
using System;

public class fcUIM_PlayerSkill_Item : MonoBehaviour
{
    const string _btn_plus = "Btn_Plus";
    const string _btn_minus = "Btn_Minus";

    fcDataInfoPlayerSkill _data;
    public fcDataInfoPlayerSkill p_data { get { return _data; } }

    int _point;
    int _change_point;
    /// <summary>
    /// Count means no title yet; SetData must run before any click or DisableCheck.
    /// </summary>
    fcE_PLAYERSKILL_TITLE _title = fcE_PLAYERSKILL_TITLE.Count; 
    public int p_size_width { get { return _bg.width; } }
    public int p_size_height { get { return _bg.height; } }

    GameObject _disable_plus;
    GameObject _disable_minus;

	UITexture _tex;
	UISprite _bg;
	UISprite _btn_bg;

    string _press_btn = string.Empty;
    bool _check_press;

    /// <summary>
    /// Frame timer for the long press; _update_time_sum holds how long the current press has
    /// lasted.
    /// </summary>
    DateTime _update_time; // 타이머
    double _update_time_sum = 0; // 누적 시간

    void Awake()
    {
        _disable_plus = fcGameObject.FindChild(gameObject, "BtnDisable_Plus");
        _disable_plus.SetActive(false);
        _disable_minus = fcGameObject.FindChild(gameObject, "BtnDisable_Minus");
        _disable_minus.SetActive(false);
        
        fcUIEventButton.EventPressUp(gameObject, _btn_plus, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventPressUp(gameObject, _btn_minus, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<UITexture>(gameObject, "Image", ref _tex);
		fcGameObject.FindComponent<UISprite>(gameObject, "BG", ref _bg);
		fcGameObject.FindComponent<UISprite>(gameObject, _btn_plus, ref _btn_bg);
    }
    
    public void Update()
    {
        // The frame delta is taken every frame, pressed or not, so a new press never starts with a
        // stale gap.
        TimeSpan time = System.DateTime.Now - _update_time;
        _update_time = System.DateTime.Now;

        // 꾹 누르는 중이면
        if (_check_press)
        {
            _update_time_sum += time.TotalSeconds;

            // 0.8초 지나면 쭉쭉
            if (_update_time_sum >= 0.8)
            {
                // After 0.8 seconds the press fires up to _max_point clicks in one frame;
                // ClickButton clears _check_press at the first limit, which ends the loop, and the
                // press ends either way.
                for (int i = 0; i < _data._max_point; i++)
                {
                    if (!_check_press)
                        break;

                    ClickButton(_press_btn);
                }

                _check_press = false;
                _update_time_sum = 0;
            }
        }
    }

    /// <summary>
    /// Press only arms the repeat; the single click happens on release.
    /// </summary>
    void Event_Press(string strName)
    {
        if (strName == _btn_plus)
        {
            _press_btn = _btn_plus;
            _check_press = true;  
        }
        else if (strName == _btn_minus)
        {
            _press_btn = _btn_minus;
            _check_press = true;
        }
    }

    // 버튼 뗏을때
    void Event_Up(string strName)
    {
        // Release always clears the press and performs one click, even after a repeat burst, where
        // it is refused if a limit was reached.
        _check_press = false;
        _press_btn = string.Empty;
        _update_time_sum = 0;

        ClickButton(strName);
    }

    void ClickButton(string strName)
    {
        if (strName == _btn_plus)
        {
            // Plus is refused at the skill maximum or when the title has no points left; with max
            // 5 and point 5, 5 + 1 > 5 blocks it.
            if (_point + 1 > _data._max_point || fcSingleton<fcUIManager>.Instance.p_playerskill_ui.p_title_info[_title].p_point == 0)
            {
                _check_press = false;
                return;
            }

            _change_point++;
            _point++;

            fcSingleton<fcUIManager>.Instance.p_playerskill_ui.PlusPoint(_title, _data._key);
            _SetCountLabel();
        }
        else if (strName == _btn_minus)
        {
            // Minus only undoes pending additions, so saved points cannot be lowered here.
            if (_change_point - 1 < 0)
            {
                _check_press = false;
                return;
            }

            _change_point--;
            _point--;

            fcSingleton<fcUIManager>.Instance.p_playerskill_ui.MinusPoint(_title, _data._key);
            _SetCountLabel();
        }
    }

    public void SetData(fcE_PLAYERSKILL_TITLE title, fcDataInfoPlayerSkill data)
    {
        _data = data;
        // Saved points are looked up by skill type, not by key.
        _point = fcSingleton<fcPlayerInfo>.Instance.p_player_skill[_data._player_skill_type]._point;
        _title = title;

        // 스킬 설명
        fcGameText.Reset();
        fcGameText.Append(_data._contents);

        // The placeholder is first filled with zero, with a percent sign except for
        // AddManaInrease; _SetCountLabel then writes the same label again.
        if (_data._player_skill_type != fcE_PLAYERSKILL_TYPE.AddManaInrease)
            fcGameText.Replace("{Value}", "0%");
        else
            fcGameText.Replace("{Value}", "0");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillContents_Label", fcGameText.p_temp_text);

        // 스킬 이름
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", _data._name);

        // 이미지
        _tex.mainTexture = fcSingleton<fcResourceManager>.Instance.Load(_data._texture_name + ".png") as Texture2D;

        // 개수
        _SetCountLabel();

        DisableCheck();
    }

    // 라벨 갱신
    public void ChangeCountLabel()
    {        
        // Goes back to saved points and discards any pending count.
        _point = fcSingleton<fcPlayerInfo>.Instance.p_player_skill[_data._player_skill_type]._point;
        _change_point = 0;

        _SetCountLabel();

        DisableCheck();

    }

    void _SetCountLabel()
    {
        fcGameText.Reset();
        fcGameText.Append(_data._contents);
        // The effect shown is the per-point value times points; a value of 1.5 at 4 points shows
        // 6.0.
        float num = _data._value * _point;

        string num_text = string.Empty;

        // 일반 상태
        if (_change_point == 0)
        {
            // Without pending changes the count is white; at zero points the per-point value is
            // shown in grey instead of the total.
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count_Label", "[ffffff]" + _point.ToString() + "/" + _data._max_point.ToString());           
            if (num == 0)
            {
                num_text = "[666666]" + _data._value + "[ffffff]";
            }
            else
            {
                num_text = "[ffffff]" + num.ToString("F1");
            }
        }
        // 변화 상태
        else
        {
            // With pending changes the count and the effect are green.
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count_Label", "[00ff00]" + _point.ToString() + "/" + _data._max_point.ToString());
            num_text = "[00ff00]" + num.ToString("F1") + "[ffffff]";
        }

        if (_data._percent)
            num_text += "%";

        // This label is hidden on every redraw.
        fcGameObject.FindChild(gameObject, "Not_Apply_Label").SetActive(false);
        fcGameText.Replace("{Value}", num_text);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillContents_Label", fcGameText.p_temp_text);
    }

    public void DisableCheck()
    {
        // Minus is greyed out when nothing is pending; plus is greyed out when the title budget is
        // spent or the skill is at its maximum.
        if (_change_point <= 0)
            _disable_minus.SetActive(true);
        else
            _disable_minus.SetActive(false);

        if (fcSingleton<fcUIManager>.Instance.p_playerskill_ui.p_title_info[_title].p_point <= 0 || _point >= _data._max_point)
            _disable_plus.SetActive(true);
        else
            _disable_plus.SetActive(false);   
    }
}
