/*
 * Drives the animated result panel for item smithing: reinforce (single and automatic runs),
 * dismantle and alchemy, option reroll and reset, combination, abnormal reset, artifact reinforce,
 * combination and transform, and avatar option reinforce and transfer. Each operation has a Show
 * method that clears the shared widgets through ClaerUI and displays the item. A later callback
 * then carries the result, stores it and sets _update_next. Update runs that action once no
 * counted tween is playing, and each step chains the next through fcTimer_Callback delays. Most
 * chains end in Callback_Quit, which reverses the tweens and defers Quit_Result to hide the panel.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_ResultSmithing : MonoBehaviour
{
    /// <summary>
    /// Ten icon textures with their backgrounds, bound by index in Awake to children
    /// "Item_Background_0" through "Item_Background_9". ShowResultSmithing_Dismantle fills them by
    /// the index of each item passed in, so it must get at most ten items.
    /// </summary>
    UITexture[] _lst_item_texture = new UITexture[10];
    GameObject[] _lst_item_background = new GameObject[10];

    /// <summary>
    /// Button names are compared against the name passed to Event_Click, so they must match the
    /// child object names registered in Awake.
    /// </summary>
    string _btn_name = "Btn_OK";
    string _str_btn_result = "Center_Result";
    GameObject _go_center_result = null;
    GameObject _go_dismantle_result = null;
    GameObject _go_bg_reinforce = null;
    GameObject _go_bg_dismantle = null;
    GameObject _go_bg_reioption = null;
    GameObject _go_bg_combination = null;
    GameObject _go_dismantle_slot = null;

    /// <summary>
    /// Serves two roles. In artifact reinforce it lets Update animate the exp slider. In the
    /// reoption and avatar option flows it works as a lock: it is true while the choice buttons
    /// tween in and after a choice is made, and the choice handlers ignore clicks while it is set.
    /// </summary>
    bool _play_slider = false;
    #region Artifact
    /// <summary>
    /// The slider value is a fill fraction from 0 to 1 of the exp needed for the next level.
    /// </summary>
    UISlider _slider_artifact_exp = null;
    /// <summary>
    /// Target fill fraction, floored to three decimals when computed.
    /// </summary>
    float _taget_slider_exp = 0f;
    /// <summary>
    /// Item instance kept as given for the avatar transfer flow. It is not looked up again by uid.
    /// </summary>
    fcItemInfo _item_taget = null;
    #endregion
    /// <summary>
    /// Shared slot that shows the item in every flow. Several string builders read p_item_info from
    /// it, so SetItem must run before them.
    /// </summary>
    fcUIM_ItemSlot _item_slot = null;
    /// <summary>
    /// The effect currently shown. SmithingEffect replaces it, and ClaerUI and Callback_Dismantle_E
    /// destroy it.
    /// </summary>
    fcEffectObject _smithing_effect = null;
    GameObject _go_effect_position = null;
    /// <summary>
    /// Uid of the item being worked on. Later steps look the item up again through fcPlayerInfo
    /// instead of keeping the instance, and quit if it is gone.
    /// </summary>
    ulong _item_uid = 0;
    /// <summary>
    /// Key of the item that combination flows build with new fcItemInfo to show the result.
    /// </summary>
    int _item_key=0;
    /// <summary>
    /// Gain reported by the reinforce result. It is shown as "(+value)" and also chooses the talk
    /// box bracket in CallBack_Reinforce_E.
    /// </summary>
    ushort _reinforce_value = 0;
    /// <summary>
    /// Whether the last reinforce changed the item. For artifacts it is set when the level went up.
    /// </summary>
    bool _reinforce_change = false;

    UILabel _label_smithing_info;
    UILabel _label_smithing_info_effect;
    UILabel _label_smithing_info_newline;
    UILabel _label_smithing_info_newline_effect;

    GameObject _go_message_box = null;
    UILabel _label_message_box_title = null;
    GameObject[] _go_message_item = new GameObject[3];
    UILabel[] _label_message_item = new UILabel[3];
    UITexture[] _texture_message_item = new UITexture[3];

    string _btn_old_name = "Btn_Old_Option";
    string _btn_new_name = "Btn_New_Option";
    GameObject _btn_old_option = null;
    GameObject _btn_new_option = null;
    /// <summary>
    /// Receives CANCEL when the old option is kept and OK when the new one is taken.
    /// </summary>
    Callback_1 _reoption_callback = null;
    /// <summary>
    /// Counts the UITweeners started by the last PlayTweener call that have not finished yet. While
    /// it is above zero, Update returns early, which holds back both _update_next and the slider
    /// animation.
    /// </summary>
    int _active_tween = 0;
    /// <summary>
    /// One-shot step that Update runs on the first frame with no counted tween, then clears. Result
    /// callbacks set it instead of acting directly, so their work waits for the panel's intro
    /// tweens to finish.
    /// </summary>
    System.Action _update_next = null;

    //아티팩트 강화를 위한 쓸 변수
    int _start_level = 0;
    int _taget_level = 0;
    int _max_level = 0;
    uint _exp = 0;

    /// <summary>
    /// Level and artifact value captured when the panel opens. GetReinforceArtifact_String measures
    /// its "(+x)" deltas against them.
    /// </summary>
    int _start_level_save = 0;
    float _value = 0f;

    #region 자동강화 관련
    const string _btn_auto_cancel = "Btn_Auto_Reinforce_cancel";
    GameObject _go_auto_ui = null;

    /// <summary>
    /// Set by the cancel button and reported as a failed run to the auto result window or to
    /// AutoReReinforce.
    /// </summary>
    bool _auto_cancel = false;
    bool _auto_playing = false;                                                                     // 지금 플레이중인가?
    int _max_reinforce_count = 0;                                                                    // 최대 몇번을 플레이 할것인가?
    fcUIM_HeroInfo_View_Smithing_ReinforceResultWindow _auto_reinforce_result = null;               //AutoReinforce UI

    /// <summary>
    /// Totals gathered across an automatic run and handed to the summary window at its end. ClaerUI
    /// and Callback_Quit zero them.
    /// </summary>
    int _use_consumable_count = 0;
    int _use_gold = 0;
    int _play_count = 0;
    /// <summary>
    /// Nonzero values send the end of an automatic run to AutoReReinforce instead of the summary
    /// window.
    /// </summary>
    int _change_index = 0;

    string _old_option_name = null;
    string _new_option_name = null;

    public bool p_show { get { return gameObject.activeSelf; } }
    /// <summary>
    /// Must be set before ShowResultSmithing_Reinforce, because ClaerUI turns on _auto_playing only
    /// when this count is above zero.
    /// </summary>
    public int p_max_reinforce_count { get { return _max_reinforce_count; } set { _max_reinforce_count = value; } }
    public bool p_auto_playing { get { return _auto_playing; } set { _auto_playing = value; } }
    public fcUIM_HeroInfo_View_Smithing_ReinforceResultWindow p_auto_reinforce_result { get { return _auto_reinforce_result; } set { _auto_reinforce_result = value; } }
    #endregion

    #region 초기화
    void Awake()
    {
        // EventClick returns the child object. The center result is also a click target, and
        // clicking it skips the artifact slider animation.
        _go_center_result = fcUIEventButton.EventClick(gameObject, _str_btn_result, fcE_SOUND_TYPE.Button);
        _go_dismantle_result = fcGameObject.FindChild(gameObject, "Dismantle_Result");

        _go_bg_reinforce = fcGameObject.FindChild(gameObject, "ItemBG_Reinforce");
        _go_bg_dismantle = fcGameObject.FindChild(gameObject, "ItemBG_Dismantle");
        _go_bg_reioption = fcGameObject.FindChild(gameObject, "ItemBG_Reoption");
        _go_bg_combination = fcGameObject.FindChild(gameObject, "ItemBG_Combination");

        _go_auto_ui = fcGameObject.FindChild(gameObject, "AutoReinforceUI");

        _go_dismantle_slot = fcGameObject.FindChild(gameObject, "Dismantle_Slot");
        // The item slot is created once under "Item_Pos" and reused by every flow.
        _item_slot = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_Pos").transform, "UIM_ItemSlot", true);

        // Both arrays hold ten entries, so one loop binds them. Each TweenPosition starts from the
        // laid-out position and runs for 0.3 s, so the dismantle slide in Callback_Dismantle_B
        // moves away from where the icons sit.
        for (int i = 0; i < _lst_item_texture.Length; i++)
        {
            _lst_item_background[i] = fcGameObject.FindChild(gameObject, "Item_Background_" + i);
            fcGameObject.FindComponent(_lst_item_background[i], "Texture", ref _lst_item_texture[i]);

            TweenPosition tween = _lst_item_background[i].GetComponent<TweenPosition>();
            tween.from = _lst_item_background[i].transform.localPosition;
            tween.duration = 0.3f;
        }

        _go_effect_position = fcGameObject.FindChild(gameObject, "Effect_Position");

        fcGameObject.FindComponent(gameObject, "Label_SmithingInfo", ref _label_smithing_info);
        fcGameObject.FindComponent(gameObject, "Label_SmithingInfo_ScaleEffect", ref _label_smithing_info_effect);
        fcGameObject.FindComponent(gameObject, "Label_SmithingInfo_NewLine", ref _label_smithing_info_newline);
        fcGameObject.FindComponent(gameObject, "Label_SmithingInfo_NewLine_ScaleEffect", ref _label_smithing_info_newline_effect);

        fcGameObject.FindComponent<fcUIM_HeroInfo_View_Smithing_ReinforceResultWindow>(gameObject, "AutoReinforceWindowUI", ref _auto_reinforce_result);

        _go_message_box = fcGameObject.FindChild(gameObject, "MessageUI");
        fcGameObject.FindComponent(_go_message_box, "Label_Title", ref _label_message_box_title);
        // Cleared so that a box opened before Result_Dismantle or Result_Alchemy sets a title
        // shows no stale text.
        _label_message_box_title.text = string.Empty;

        fcUIEventButton.EventClick(gameObject, _btn_name, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_auto_cancel, fcE_SOUND_TYPE.Button);

        // A missing "Item_n" child leaves that slot null. SetMessageItem checks for this, so the
        // box works with fewer than three items.
        for (int i = 0; i < _go_message_item.Length; i++)
        {
            _go_message_item[i] = fcGameObject.FindChild(_go_message_box, "Item_" + i);
            if (_go_message_item[i] != null)
            {
                fcGameObject.FindComponent(_go_message_item[i], "Label", ref _label_message_item[i]);
                fcGameObject.FindComponent(_go_message_item[i], "Texture", ref _texture_message_item[i]);
                _go_message_item[i].SetActive(false);
            }
        }

        _btn_old_option = fcUIEventButton.EventClick(gameObject, _btn_old_name, fcE_SOUND_TYPE.Button);
        _btn_new_option = fcUIEventButton.EventClick(gameObject, _btn_new_name, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent(gameObject, "ProgressBar_Exp", ref _slider_artifact_exp);
        _slider_artifact_exp._use_label_f1 = true;
        ResetUILabel();
    }
    /// <summary>
    /// Applies localized text keys to the OK, option choice and auto reinforce labels. It is public
    /// so the labels can be applied again after Awake.
    /// </summary>
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(_go_message_box, _btn_name, "GT_OK");
        fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_old_option, "Title", "GT_ResultSmithing_Reoption_Old");
        fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_new_option, "Title", "GT_ResultSmithing_Reoption_New");
        fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_old_option, "SelectLabel", "GT_ResultSmithing_Reoption_Old");
        fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_new_option, "SelectLabel", "GT_ResultSmithing_Reoption_New");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(_go_auto_ui, _btn_auto_cancel, "GT_Cancel");
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_auto_ui, "AutoPlay_Label", "GT_Auto_Reinforce_Play");
    }


    /// <summary>
    /// Hides every shared widget and resets per-run state, so each Show method starts from the same
    /// blank panel. Auto mode comes back on here only when a reinforce count is still pending.
    /// </summary>
    void ClaerUI()
    {
        if (fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view)
        {
            fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.ClosePopup();
        }

        if (fcSingleton<fcUIManager>.Instance.p_sync_popup_iteminfo_view)
        {
            fcSingleton<fcUIManager>.Instance.p_sync_popup_iteminfo_view.ClosePopup();
        }

        _go_center_result.SetActive(false);
        _go_dismantle_result.SetActive(false);

        // Drops any deferred step from the previous run, so a late Quit_Result cannot hide a panel
        // that is just being shown.
        _active_tween = 0;
        _update_next = null;

        _label_smithing_info.gameObject.SetActive(false);
        _label_smithing_info_effect.gameObject.SetActive(false);
        _label_smithing_info_newline.gameObject.SetActive(false);
        _label_smithing_info_newline_effect.gameObject.SetActive(false);

        _item_slot.gameObject.SetActive(false);
        _go_message_box.SetActive(false);
        _label_message_box_title.text = string.Empty;

        foreach (UITexture tex in _lst_item_texture)
        {
            tex.gameObject.SetActive(false);
        }
        foreach (GameObject go in _lst_item_background)
        {
            go.SetActive(false);
        }

        _btn_old_option.SetActive(false);
        _btn_new_option.SetActive(false);

        _go_bg_reinforce.SetActive(false);
        _go_bg_dismantle.SetActive(false);
        _go_bg_reioption.SetActive(false);
        _go_bg_combination.SetActive(false);

        _play_slider = false;
        _auto_cancel = false;
        _auto_playing = false;
        _use_consumable_count = 0;
        _use_gold = 0;
        _play_count = 0;

        _slider_artifact_exp.gameObject.SetActive(false);
        _go_auto_ui.SetActive(false);

        // Closes the automatic run summary if it is still open from a previous run.
        if (_auto_reinforce_result.p_active)
            _auto_reinforce_result.Close();

        // Example: a caller sets p_max_reinforce_count to 5 and then calls
        // ShowResultSmithing_Reinforce. _auto_playing is cleared above and turned on again here,
        // so the rounds that follow count down from 5.
        if (_max_reinforce_count > 0)
            _auto_playing = true;

        // Removes the previous run's effect so two effects never overlap at _go_effect_position.
        if (_smithing_effect)
            fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);
    }

    /// <summary>
    /// Receives the names of the buttons registered in Awake and routes each one to its step.
    /// </summary>
    void Event_Click(string event_name)
    {
        if (event_name == _btn_name)
        {
            _go_message_box.SetActive(false);
            Callback_Quit();
        }
        else if (event_name == _btn_old_name)
        {
            Callback_Reoption_B(true);
        }
        else if (event_name == _btn_new_name)
        {
            Callback_Reoption_B(false);
        }
        else if (event_name == _str_btn_result)
        {
            // Skips the artifact slider animation. Setting the level and fill to their targets
            // makes the next Update frame take the completion branch, which shows the final text
            // and schedules Callback_Reinforce_Artifact_E.
            if (_play_slider && _slider_artifact_exp.gameObject.activeSelf)
            {
                _start_level = _taget_level;
                _slider_artifact_exp.value = _taget_slider_exp;
            }
        }
        else if (event_name == _btn_auto_cancel)
        {
            // Zeroing the count makes Callback_Reinforce_D end the run after the current round
            // instead of starting another. The cancel flag marks the summary as a failed run.
            _max_reinforce_count = 0;
            _auto_cancel = true;
        }
    }

    /// <summary>
    /// Closing goes through the same path as the OK button, so the auto state is cleared and the
    /// tweens reverse.
    /// </summary>
    public void Close()
    {
        Event_Click(_btn_name);
    }



    /// <summary>
    /// Destroys the current effect before creating the new one, then plays the sound that matches
    /// each of the four smithing effect types. The speed argument lets automatic reinforce play the
    /// effect faster.
    /// </summary>
    void SmithingEffect(fcE_EFFECT_TYPE type, float speed = 1.0f)
    {
        fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);
        _smithing_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(type, _go_effect_position, 1000, speed);
        if (type == fcE_EFFECT_TYPE.Smithing_Dismantle_A)
            fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultSmithing_Dismantle, true);
        else if (type == fcE_EFFECT_TYPE.Smithing_Reoption_A)
            fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultSmithing_ReOption, true);
        else if (type == fcE_EFFECT_TYPE.Smithing_Reinforce_A)
            fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultSmithing_Reinforce, true);
        else if (type == fcE_EFFECT_TYPE.Smithing_Combination_A)
            fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultSmithing_Combination, true);
    }

    /// <summary>
    /// Restarts every UITweener on the object, forward from factor 0 or backward from factor 1. It
    /// resets the counter, adds one per tween, and subtracts one when each tween finishes. An
    /// object with no tweens leaves the counter at 0, so Update goes on at once.
    /// </summary>
    void PlayTweener(GameObject go, bool play_forward = true)
    {
        _active_tween = 0;

        var tweens = go.GetComponents<UITweener>();
        foreach (var item in tweens)
        {
            if (play_forward)
            {
                item.ResetToBeginning();
                item.tweenFactor = 0f;
                item.PlayForward();
            }
            else
            {
                item.ResetToBeginning();
                item.tweenFactor = 1f;
                item.PlayReverse();
            }

            ++_active_tween;
            item.SetOnFinished(() => { --_active_tween; });
        }
    }
    #endregion

    #region 콜백
    /// <summary>
    /// Common exit for all flows. It refreshes item slots, plays both result roots backward and
    /// clears the auto state. Hiding the panel is deferred to Quit_Result, which runs once the
    /// counted tweens end.
    /// </summary>
    public void Callback_Quit()
    {
        fcSingleton<fcUIManager>.Instance.UpdateItemSlot(false);
        _active_tween = 0;
        PlayTweener(_go_center_result, false);
        PlayTweener(_go_dismantle_result, false);

        _update_next = Quit_Result;
        // Zeroing the count means a later ClaerUI will not turn auto mode back on.
        _max_reinforce_count = 0;

        _auto_playing = false;
        _use_consumable_count = 0;
        _use_gold = 0;
        _play_count = 0;
    }

    /// <summary>
    /// Final hide. It shows the title bar again, which the result callbacks hide while they
    /// animate.
    /// </summary>
    void Quit_Result()
    {
        gameObject.SetActive(false);
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
    }

    void Callback_CloseTalkBox()
    {
        fcSingleton<fcUIManager>.Instance.p_talk_box.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each frame it first waits for counted tweens, then advances the artifact slider if it is
    /// active, then runs the pending one-shot step.
    /// </summary>
    void Update()
    {
        if (_active_tween > 0)
            return;

        if (_play_slider && _slider_artifact_exp.gameObject.activeSelf)
        {
            // Fills the bar at 1.5 per second, about 0.67 s for a full bar. Example: start level
            // 3, target 5, target fill 0.4. The bar fills and the level becomes 4, then resets to
            // 0. It fills again, the level becomes 5, and it resets to 0. It then fills to 0.4 and
            // the completion branch runs. At the max level the bar stays full instead of
            // resetting.
            if (_slider_artifact_exp.value <= _taget_slider_exp || _start_level <= _taget_level)
            {
                _slider_artifact_exp.value += Time.deltaTime * 1.5f;
                if (_start_level < _taget_level && _slider_artifact_exp.value >= 1f)
                {
                    ++_start_level;
                    _item_slot.SetReinforce(_start_level);
                    _label_smithing_info_newline.text = GetReinforceArtifact_String(_start_level);
                    if (_start_level >= _max_level)
                    {
                        _slider_artifact_exp.value = 1f;
                    }
                    else
                    {
                        _slider_artifact_exp.value = 0;
                    }
                }
                // Completion: it snaps the bar to the exact target, or to full at the max level,
                // and shows the final level text with its scale effect. Clearing _play_slider
                // stops the animation. Callback_Reinforce_Artifact_E runs one second later.
                if (_start_level >= _taget_level && _slider_artifact_exp.value >= _taget_slider_exp)
                {
                    if (_start_level >= _max_level)
                    {
                        _slider_artifact_exp.value = 1f;
                    }
                    else
                    {
                        _slider_artifact_exp.value = _taget_slider_exp;
                    }
                    _item_slot.SetReinforce(_taget_level);
                    _label_smithing_info_newline.text = GetReinforceArtifact_String(_taget_level);
                    _label_smithing_info_newline_effect.gameObject.SetActive(true);
                    _label_smithing_info_newline_effect.text = _label_smithing_info_newline.text;
                    _play_slider = false;

                    PlayTweener(_label_smithing_info_newline_effect.gameObject);
                    fcTimer_Callback.Begin(gameObject, 1f, Callback_Reinforce_Artifact_E);
                }
            }
        }
            
        if (_update_next != null)
        {
            _update_next();
            _update_next = null;
        }
    }
    #endregion


    #region 강화
    /// <summary>
    /// Opens the reinforce panel with the item's current ability text. Passing 0 shows the stat
    /// without a gain suffix. A null item leaves the panel untouched.
    /// </summary>
    public void ShowResultSmithing_Reinforce(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reinforce.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info.text = GetReinforce_String(0);

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Receives one reinforce result: the item uid, the gain, whether the item changed, and an
    /// option index. If the item no longer exists, it quits. In auto mode it adds this round's cost
    /// to the running totals, then defers the effect to Update.
    /// </summary>
    public void Callback_Reinforce_A(ulong uid, ushort value, bool change, int change_index = 0)
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        _auto_cancel = false;
        _item_uid = uid;
        _change_index = change_index;

        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
        if (item == null)
        {
            Callback_Quit();
            return;
        }


        // 자동강화 일때,
        if (_auto_playing)
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "AutoNormalUI", true);
            _go_auto_ui.SetActive(true);
        }

        if (_auto_playing && _max_reinforce_count > 0)
        {
            int consumable_count = 0;
            int gold = 0;
            // The cost is read for the level one above the item's current reinforce level.
            fcSingleton<fcDataManager>.Instance._other_data.GetReinforceCost(item.p_data, false, ref consumable_count, ref gold, item.p_reinforce_level + 1);

            int percent = 0;
            fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ReinforcementDiscount, ref percent);
            // Example: gold 1000 with a 20 percent discount gives 1000 - (int)(0.2 * 1000) = 800.
            // The int cast truncates the discount, so odd amounts round in the player's disfavour.
            if (percent != 0)
                gold -= (int)(((percent) / 100f) * gold);

            _use_consumable_count += consumable_count;
            _use_gold += gold;
            ++_play_count;
        }

        _reinforce_value = value;
        _reinforce_change = change;

        fcSingleton<fcUIManager>.Instance.UpdateItemSlot(false);        
        _update_next = Callback_Reinforce_B;
    }

    /// <summary>
    /// Automatic rounds play the effect 1.5 times faster and wait 1.5 s instead of 2 s before
    /// showing the result.
    /// </summary>
    void Callback_Reinforce_B()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Reinforce_A, _auto_playing ? 1.5f : 1.0f);
        fcTimer_Callback.Begin(gameObject, _auto_playing ? 1.5f : 2f, Callback_Reinforce_C);

    }

    /// <summary>
    /// Reloads the item by uid so the slot shows its updated stats. It then shows "stat:
    /// value(+gain)", pulses the effect label and moves to Callback_Reinforce_D after one second.
    /// </summary>
    void Callback_Reinforce_C()
    {
        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
        if (item == null)
        {
            Callback_Quit();
            return;
        }

        _item_slot.SetItem(item, true);
        _label_smithing_info.text = GetReinforce_String(_reinforce_value);

        _label_smithing_info_effect.gameObject.SetActive(true);
        _label_smithing_info_effect.text = _label_smithing_info.text;

        PlayTweener(_label_smithing_info_effect.gameObject);
        fcTimer_Callback.Begin(gameObject, 1f, Callback_Reinforce_D);
    }

    /// <summary>
    /// Decides what follows a round. In auto mode it decrements the remaining count and starts
    /// another round through the reinforce view's Process while rounds remain. When the count
    /// reaches zero, including after cancel, it ends the run. Manual reinforce goes to the talk
    /// box. Example: a count of 3 becomes 2 and 1 with Process each time, then 0 ends the run.
    /// </summary>
    void Callback_Reinforce_D()
    {
        if (_auto_playing && _max_reinforce_count > 0)
        {
            --_max_reinforce_count;
        }

        if (_auto_playing && _max_reinforce_count > 0)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_reinforce.Process();
        }
        else if (_auto_playing && _max_reinforce_count <= 0)
        {
            fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
            if (_change_index <= 0)
            {
                // With no option index, the run ends in the summary window. It gets success as the
                // inverse of the cancel flag, the final level and the totals, and closes through
                // Callback_Quit.
                _auto_reinforce_result.ReinforceResult(_auto_cancel ? false : true, item.p_reinforce_level, _use_gold, _use_consumable_count, Callback_Quit);
            }
            else
            {
                // With an option index, it writes the gain into that option of the item and lets
                // the reinforce view decide whether to continue. A true return keeps the auto
                // state as it is.
                if (_reinforce_change)
                {
                    item.SetReinforceInfo(_change_index, _reinforce_value);
                }

                if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_reinforce.AutoReReinforce(true, _auto_cancel, Callback_Quit))
                {
                    return;
                }
            }
            _auto_playing = false;
            _auto_cancel = false;
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "AutoNormalUI", false);
        }
        else
        {
            CallBack_Reinforce_E();
        }
    }

    /// <summary>
    /// Chooses the closing talk box text by how large the gain is compared with the item's maximum
    /// reinforce amount. Random.Range with int bounds excludes the upper bound, so (1, 4) picks 1
    /// to 3. OK in the talk box closes through Callback_Quit.
    /// </summary>
    public void CallBack_Reinforce_E()
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
        ushort max_ability_value = 0;
        float max_ratio = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValue(_item_slot.p_item_info.p_data.p_item_equip_type);
        if (_item_slot.p_item_info.p_data._ability_value > 0)
        {
            // Example: ability 200 with a max ratio of 15 gives ceil(200 * 15 / 100) = 30. A gain
            // of 30 or more picks keys 1 to 3, above 15 picks 4 to 8, and otherwise 9 to 13. If
            // the base ability is 0, the maximum stays 0 and any change falls in the top bracket.
            max_ability_value = (ushort)Mathf.CeilToInt(_item_slot.p_item_info.p_data._ability_value * max_ratio / 100f);
        }

        if (!_reinforce_change)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reinforce_NotThingChange_" + Random.Range(1, 4), Callback_Quit, true);
        }
        else if (_reinforce_value >= max_ability_value)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reinforce_" + Random.Range(1, 4), Callback_Quit, true);
        }
        else if (_reinforce_value > max_ability_value / 2f)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reinforce_" + Random.Range(4, 9), Callback_Quit, true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reinforce_" + Random.Range(9, 14), Callback_Quit, true);
        }
    }

    /// <summary>
    /// Builds "stat name: reinforced ability" followed by a colour tag and "(+gain)" when the gain
    /// is positive. It returns an empty string when the slot has no item or the item's base ability
    /// is not positive.
    /// </summary>
    string GetReinforce_String(int reinforce_value)
    {
        if (_item_slot.p_item_info != null)
        {
            if (reinforce_value > 0)
            {
                if (_item_slot.p_item_info.p_data._ability_value > 0)
                {
                    return string.Format("{0}: {1}[00ff00](+{2})",
                        fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + _item_slot.p_item_info.p_data._ability_type, true),
                        _item_slot.p_item_info.p_ability_reinforce,
                        reinforce_value);
                }
            }
            else
            {
                if (_item_slot.p_item_info.p_data._ability_value > 0)
                {
                    return string.Format("{0}: {1}[00ff00]",
                        fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + _item_slot.p_item_info.p_data._ability_type, true),
                        _item_slot.p_item_info.p_ability_reinforce);
                }
            }
        }
        
        return string.Empty;
    }

    #endregion



    #region 분해
    /// <summary>
    /// Shows an icon for each item passed in and activates all ten backgrounds, including slots
    /// with no item. Each position tween is reset and disabled, so the backgrounds sit at their
    /// start positions until Callback_Dismantle_B plays them.
    /// </summary>
    public void ShowResultSmithing_Dismantle(fcItemInfo[] lst_item)
    {
        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_dismantle.SetActive(true);

        for (int i = 0; i < lst_item.Length; i++)
        {
            fcSingleton<fcUIManager>.Instance.CreateTexture(_lst_item_texture[i], lst_item[i].p_data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
            _lst_item_texture[i].gameObject.SetActive(true);
        }

        foreach (var item in _lst_item_background)
        {
            item.SetActive(true);
            TweenPosition tween = item.GetComponent<TweenPosition>();
            tween.ResetToBeginning();
            tween.enabled = false;
        }

        _go_dismantle_slot.SetActive(true);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Prepares the first two message rows with the option change and reinforce points returned.
    /// Rows are packed from index 0, so a single reward shows in the first row. Row 2 is not
    /// changed here. The slide is deferred to Update.
    /// </summary>
    public void Callback_Dismantle_A(int option, int reinforce)
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        SetMessageItem(0);
        SetMessageItem(1);

        int index = 0;
        if (option > 0)
        {
            SetMessageItem(index, fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.OptionChange), option);
            ++index;
        }

        if (reinforce > 0)
        {
            SetMessageItem(index, fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.Reinforce), reinforce);
            ++index;
        }

        _update_next = Callback_Dismantle_B;
    }

    /// <summary>
    /// Staggers the slide: each background starts 0.1 s after the previous one, giving delays of 0
    /// to 0.9 s, and the loop ends with delay at 1.0. With 0.3 s tweens the last one ends at 1.2 s,
    /// and the effect starts at 1.5 s.
    /// </summary>
    void Callback_Dismantle_B()
    {
        float delay = 0f;
        for (int i = 0; i < _lst_item_background.Length; i++)
        {
            TweenPosition tween = _lst_item_background[i].GetComponent<TweenPosition>();
            tween.ResetToBeginning();
            tween.delay = delay;
            delay += 0.1f;
            tween.PlayForward();
            tween.enabled = true;
        }
        fcTimer_Callback.Begin(gameObject, 0.5f + delay, Callback_Dismantle_C);
    }
    /// <summary>
    /// After the effect the dismantle slot is hidden at one second. One second later the effect is
    /// removed and the message box appears, and its OK button closes the panel.
    /// </summary>
    void Callback_Dismantle_C()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Dismantle_A);
        fcTimer_Callback.Begin(gameObject, 1f, Callback_Dismantle_D);
    }
    void Callback_Dismantle_D()
    {
        _go_dismantle_slot.SetActive(false);
        fcTimer_Callback.Begin(gameObject, 1f, Callback_Dismantle_E);
    }
    void Callback_Dismantle_E()
    {
        if (_smithing_effect)
            fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);

        _go_message_box.SetActive(true);
    }
    #endregion


    #region 메세지 박스
    /// <summary>
    /// Shows "name xcount" with the item's icon only when an item and a positive count are given.
    /// Otherwise it hides the row, so calling it with just an index clears that row. Missing rows
    /// are skipped.
    /// </summary>
    void SetMessageItem(int index, fcDataInfoItem item = null, int count = 0)
    {
        GameObject go = _go_message_item[index];
        if (go != null)
        {
            if (item != null && count > 0)
            {
                go.SetActive(true);
                _label_message_item[index].text = string.Format("{0} x{1}", item._name, count);
                fcSingleton<fcUIManager>.Instance.CreateTexture(_texture_message_item[index], item._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
            }
            else
            {
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the dismantle reward box. The second pair is checked for option change points and the
    /// first pair for reinforce points, then the artifact decompose rewards follow. An index packs
    /// the shown rows from the top. Example: option change x2 in the second pair and reinforce x5
    /// in the first pair fill rows 0 and 1.
    /// </summary>
    public void Result_Dismantle(int item_key1, int item_cnt1, int item_key2, int item_cnt2)
    {
        _label_message_box_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_DISMANTLE_RESULT", true);
        SetMessageItem(0);
        SetMessageItem(1);
        SetMessageItem(2);

        int index = 0;
        if (item_key2 == fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.OptionChange)._key)
        {
            if (item_cnt2 > 0)
            {
                SetMessageItem(index, fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.OptionChange), item_cnt2);
                ++index;
            }
        }
        if (item_key1 == fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.Reinforce)._key)
        {
            if (item_cnt1 > 0)
            {
                SetMessageItem(index, fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.Reinforce), item_cnt1);
                ++index;
            }

        }

        // 장비 분해 고대 유물 전용
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AncientArtifactDecompose))
        {
            if (item_key2 == fcSingleton<fcDataManager>.Instance._other_data._artifact_ancient_decompose_reward_key && item_cnt2 > 0)
            {
                SetMessageItem(index, fcSingleton<fcDataManager>.Instance._other_data._artifact_ancient_decompose_reward, item_cnt2);
                ++index;
            }
        }

        if (item_key1 == fcSingleton<fcDataManager>.Instance._other_data._artifact_decompose_reward_key && item_cnt1 > 0)
        {
            SetMessageItem(index, fcSingleton<fcDataManager>.Instance._other_data._artifact_decompose_reward, item_cnt1);
            ++index;
        }
    }

    /// <summary>
    /// The alchemy result always goes in the last row, with the first two rows hidden.
    /// </summary>
    public void Result_Alchemy(int key, int count)
    {
        _label_message_box_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ALCHEMY_RESULT", true);
        SetMessageItem(0);
        SetMessageItem(1);
        SetMessageItem(2, fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item), count);
    }

    /// <summary>
    /// Alternative dismantle presentation built on the _go_dismantle_result root instead of the
    /// center result.
    /// </summary>
    public void Show_Dismantle()
    {
        ClaerUI();
        _go_dismantle_result.SetActive(true);
        gameObject.SetActive(true);
        PlayTweener(_go_dismantle_result);
    }

    /// <summary>
    /// Shows and tweens the box without setting its content. Result_Dismantle or Result_Alchemy
    /// supplies the title and rows.
    /// </summary>
    public void Show_Dismantle_MessageBox()
    {
        _go_message_box.SetActive(true);
        PlayTweener(_go_message_box);
    }
    #endregion


    #region 재옵션
    /// <summary>
    /// Opens the reroll panel with the choice buttons hidden until the effect has played.
    /// </summary>
    public void ShowResultSmithing_Reoption(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reioption.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _btn_old_option.SetActive(false);
        _btn_new_option.SetActive(false);

        gameObject.SetActive(true);
    }


    /// <summary>
    /// Writes the old and new option text onto the two choice buttons and keeps it for the result
    /// label. The callback is stored to report the choice. If the item is not found, the panel
    /// stays as it was shown and nothing is deferred.
    /// </summary>
    public void Callback_Reoption_A(ulong uid, string old_option, string new_option, Callback_1 callback)
    {
        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(uid);
        if (item == null)
            return;

        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_old_option.name, old_option);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_new_option.name, new_option);

        _old_option_name = old_option;
        _new_option_name = new_option;

        _reoption_callback = callback;
        _update_next = Callback_Reoption_A_1;
    }

    void Callback_Reoption_A_1()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Reoption_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Reoption_A_2);
    }

    /// <summary>
    /// Raises the lock while the buttons tween in for one second, so an early click cannot choose
    /// before they are in place.
    /// </summary>
    void Callback_Reoption_A_2()
    {
        _play_slider = true;
        _btn_old_option.SetActive(true);
        _btn_new_option.SetActive(true);

        PlayTweener(_btn_old_option);
        PlayTweener(_btn_new_option);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Reoption_A_3);
    }

    /// <summary>
    /// Releases the lock and shows the prompt in the talk box. From here Event_Click can reach
    /// Callback_Reoption_B.
    /// </summary>
    void Callback_Reoption_A_3()
    {
        _play_slider = false;
        fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reoption_1", Callback_CloseTalkBox);
        fcSingleton<fcUIManager>.Instance.p_talk_box.DisableCollisionBG();
    }

    /// <summary>
    /// Accepts one choice. The lock stays set afterward, so repeated clicks are ignored until the
    /// next ClaerUI. Keeping the old option reports CANCEL and taking the new one reports OK. The
    /// chosen text goes to the result label, the buttons reverse, and Callback_Reoption_C follows
    /// after 0.5 s.
    /// </summary>
    void Callback_Reoption_B(bool use_old)
    {
        if (_play_slider)
            return;

        _play_slider = true;
        Callback_CloseTalkBox();

        if (use_old)
        {
            _reoption_callback(fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL);
            _label_smithing_info.text = _old_option_name;
            _label_smithing_info_effect.text = _label_smithing_info.text;
        }
        else
        {
            _reoption_callback(fcE_MESSAGE_BOX_CONFIRM_TYPE.OK);
            _label_smithing_info.text = _new_option_name;
            _label_smithing_info_effect.text = _label_smithing_info.text;
        }

        PlayTweener(_btn_new_option, false);
        PlayTweener(_btn_old_option, false);

        fcTimer_Callback.Begin(gameObject, 0.5f, Callback_Reoption_C);
    }

    void Callback_Reoption_C()
    {
        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info_effect.gameObject.SetActive(true);
        PlayTweener(_label_smithing_info_effect.gameObject);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Quit);
    }

    /// <summary>
    /// Opens the panel showing the option at a one-based index, so index 1 reads p_options[0]. An
    /// index of 0 or below falls outside the array.
    /// </summary>
    public void ShowResultSmithing_Reoption_ResetCount(fcItemInfo item, int index)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reioption.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info.text = item.p_options[index - 1].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);

        gameObject.SetActive(true);
    }


    /// <summary>
    /// Reads the new option text from the item already held by the slot, using the same one-based
    /// index. After 2 s the text is shown. No smithing effect is played in this flow.
    /// </summary>
    public void Callback_Reoption_ResetCount(int index)
    {
        _new_option_name = _item_slot.p_item_info.p_options[index - 1].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Reoption_ResetCount_End);

    }

    void Callback_Reoption_ResetCount_End()
    {
        _label_smithing_info_effect.text = _new_option_name;
        _label_smithing_info.text = _new_option_name;

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info_effect.gameObject.SetActive(true);
        PlayTweener(_label_smithing_info_effect.gameObject);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Quit);
    }
    #endregion


    #region 조합합성
    /// <summary>
    /// Reads the result key before clearing the UI: the first entry of the combine group's result
    /// list for the player hero's character type. That list must not be empty. The key is used
    /// later to build the result item for display.
    /// </summary>
    public void ShowResultSmithing_Combination(fcItemInfo item)
    {
        if (item == null)
            return;

        _item_key = item.p_data._item_combine_group.GetResultList(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type)[0]._value_item._key;

        
        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_combination.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info.text = item.p_item_name;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the title bar and defers the effect until the intro tweens end.
    /// </summary>
    public void Callback_Combination_A()
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        _update_next = Callback_Combination_B;
    }
    public void Callback_Combination_B()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Combination_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Combination_C);
    }

    /// <summary>
    /// Builds a display-only item from the stored key, shows its name with the scale effect, then
    /// quits after 2 s.
    /// </summary>
    public void Callback_Combination_C()
    {
        fcItemInfo item = new fcItemInfo(_item_key);
        if (item == null)
        {
            Callback_Quit();
            return;
        }

        _item_slot.SetItem(item, true);
        _label_smithing_info.text = item.p_item_name;

        _label_smithing_info_effect.gameObject.SetActive(true);
        _label_smithing_info_effect.text = _label_smithing_info.text;

        PlayTweener(_label_smithing_info_effect.gameObject);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Quit);
    }
    #endregion

    

    #region 재설정
    /// <summary>
    /// Uses the reoption background. The abnormal text is set while the label is still hidden by
    /// ClaerUI, and Callback_Reabnormal_2 makes it visible.
    /// </summary>
    public void ShowResultSmithing_Reabnormal(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reioption.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        if (item.p_data_abnormal != null)
        {
            _label_smithing_info.text = item.p_data_abnormal.ToGameText_ItemAbnormal(
                fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, false, 1 , 1);
        }
        else
        {
            _label_smithing_info.text = string.Empty;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// The slot takes the updated item at once, and the label text changes 2 s later, after the
    /// effect.
    /// </summary>
    public void Callback_Reabnormal(fcItemInfo item)
    {
        _item_slot.SetItem(item, true);
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Reoption_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Reabnormal_2);
    }

    void Callback_Reabnormal_2()
    {
        // If the slot's item has no abnormal data, the labels keep their previous text but are
        // still shown.
        if (_item_slot.p_item_info != null && _item_slot.p_item_info.p_data_abnormal != null)
        {
            _label_smithing_info.text = _item_slot.p_item_info.p_data_abnormal.ToGameText_ItemAbnormal(
                fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, false, 1, 1);
            _label_smithing_info_effect.text = _label_smithing_info.text;
        }

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info_effect.gameObject.SetActive(true);
        PlayTweener(_label_smithing_info_effect.gameObject);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Quit);
    }
    #endregion


    #region 아티팩트 강화
    /// <summary>
    /// Records the baseline level and artifact value for later deltas, sets start and target to the
    /// current level, and fills the bar with the current exp.
    /// </summary>
    public void ShowResultSmithing_Reinforce_Artifact(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reinforce.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _slider_artifact_exp.gameObject.SetActive(true);
        _label_smithing_info_newline.gameObject.SetActive(true);

        _start_level_save = item.p_reinforce_level;
        _value = item.p_data._item_option_data.Get_ArtifactValue(item.p_reinforce_level);


        _label_smithing_info_newline.text = GetReinforceArtifact_String(item.p_reinforce_level);

        _start_level = item.p_reinforce_level;
        _taget_level = _start_level;
        _max_level = item.GetArtifact_MaxReinforceLevel();
        _exp = item.p_artifact_exp;

        gameObject.SetActive(true);

        float t_value = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(item.p_data.p_item_grade, item.p_reinforce_level + 1);

        // Example: exp 457 against 1000 needed for the next level gives floor(457) * 0.001 =
        // 0.457. Exp 1 against 3000 floors to 0.
        _taget_slider_exp = Mathf.Floor((float)_exp / t_value * 1000f) * 0.001f;
        _slider_artifact_exp.value = _taget_slider_exp;

    }
    /// <summary>
    /// Receives the new level and exp. A higher level than the one shown marks a level up, which
    /// later selects the level up message. The animation is deferred.
    /// </summary>
    public void Callback_Reinforce_Artifact_Start(ulong uid, int level, uint exp)
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        _item_uid = uid;

        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
        if (item == null)
        {
            Callback_Quit();
            return;
        }

        _taget_level = level;
        _exp = exp;
        if (_taget_level > _start_level)
        {
            _reinforce_change = true;
        }

        _update_next = Callback_Reinforce_Artifact_B;
    }

    void Callback_Reinforce_Artifact_B()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Reinforce_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Reinforce_Artifact_C);
    }

    /// <summary>
    /// Puts the updated item in the slot but shows the starting level, so the slider can step up
    /// through each level. The target fill is full at the max level, otherwise exp over the next
    /// level's requirement. Setting _play_slider hands control to Update.
    /// </summary>
    void Callback_Reinforce_Artifact_C()
    {
        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
        _item_slot.SetItem(item, true);
        _item_slot.SetReinforce(_start_level);

        if (_taget_level >= _max_level)
        {
            _taget_slider_exp = 1f;
        }
        else
        {
            float t_value = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(item.p_data.p_item_grade, _taget_level + 1);
            _taget_slider_exp = Mathf.Floor((float)_exp / t_value * 1000f) * 0.001f;
        }
     
        _play_slider = true;
    }


    /// <summary>
    /// Shows the level up message when the level rose and the exp message otherwise. Either message
    /// closes through Callback_Quit.
    /// </summary>
    void Callback_Reinforce_Artifact_E()
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
        if (_reinforce_change)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reinforce_Artifact_LevelUp", Callback_Quit, true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reinforce_Artifact_Exp", Callback_Quit, true);
        }
    }

    /// <summary>
    /// Describes the artifact option at a level. The "(+x)" gain is the value at that level minus
    /// the value when the panel opened. It is shown to one decimal when above 0.001 and only up to
    /// level 10.
    /// </summary>
    string GetReinforceArtifact_String(int level)
    {
        if (_item_slot.p_item_info != null)
        {
            float result = _item_slot.p_item_info.p_data._item_option_data.Get_ArtifactValue(level) - _value;
            string add_str = string.Empty;
            if (result > 0.001f && level <= 10)
                add_str = string.Format("{0} [00ff00](+{1})", _item_slot.p_item_info.p_data._item_option_data.ToGameText_Artifact(level, true), result.ToString("F1"));
            else
                add_str = _item_slot.p_item_info.p_data._item_option_data.ToGameText_Artifact(level, true);

            // Above level 10, options with equal min and max values get an extra coloured line for
            // min * (level - 10). It adds "(+min)" when the level is past the one the panel opened
            // at. Example: min 2, level 13, opened at 11 gives an amount of 6 with "(+2)".
            if (level > 10 && _item_slot.p_item_info.p_data._item_option_data._min_value == _item_slot.p_item_info.p_data._item_option_data._max_value)
            {
                int value = level - 10 < 0 ? 0 : level - 10;
                if (level > _start_level_save)
                {
                    add_str += string.Format("\n[ed841a]{0} (+{1})", _item_slot.p_item_info.p_data._item_option_data.ToGameText_Artifact_transcendence(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, (_item_slot.p_item_info.p_data._item_option_data._min_value * value), true), _item_slot.p_item_info.p_data._item_option_data._min_value);
                }
                else
                {
                    add_str += string.Format("\n[ed841a]{0}", _item_slot.p_item_info.p_data._item_option_data.ToGameText_Artifact_transcendence(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, (_item_slot.p_item_info.p_data._item_option_data._min_value * value), true));
                }
            }

            return add_str;
        }

        return string.Empty;
    }

    #endregion


    #region 아티팩트 조합합성
    /// <summary>
    /// Same flow as combination, but the result key arrives with
    /// Callback_Combination_Artifact_Start instead of coming from the combine group.
    /// </summary>
    public void ShowResultSmithing_Combination_Artifact(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_combination.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info.text = item.p_item_name;

        gameObject.SetActive(true);
    }

    public void Callback_Combination_Artifact_Start(int item_key)
    {
        _item_key = item_key;
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        _update_next = Callback_Combination_Artifact_B;
    }
    public void Callback_Combination_Artifact_B()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Combination_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Combination_Artifact_C);
    }

    /// <summary>
    /// The result item is built from the key for display only, then the panel quits after 2 s.
    /// </summary>
    public void Callback_Combination_Artifact_C()
    {
        fcItemInfo item = new fcItemInfo(_item_key);
        if (item == null)
        {
            Callback_Quit();
            return;
        }

        _item_slot.SetItem(item, true);
        _label_smithing_info.text = item.p_item_name;

        _label_smithing_info_effect.gameObject.SetActive(true);
        _label_smithing_info_effect.text = _label_smithing_info.text;

        PlayTweener(_label_smithing_info_effect.gameObject);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Quit);
    }
    #endregion


    #region 아티팩트 변환
    public void ShowResultSmithing_Trans_Artifact(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_combination.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info.text = item.p_item_name;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Stores the uid. The transformed item is looked up only after the effect, so the slot shows
    /// the state the player holds at that moment.
    /// </summary>
    public void Callback_Trans_Artifact_Start(ulong uid)
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        _item_uid = uid;
        _update_next = Callback_Trans_Artifact_B;
    }
    public void Callback_Trans_Artifact_B()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Combination_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Trans_Artifact_C);
    }

    public void Callback_Trans_Artifact_C()
    {
        // A missing item ends the flow at once through Callback_Quit.
        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_uid);
        if (item == null)
        {
            Callback_Quit();
            return;
        }

        _item_slot.SetItem(item, true);
        _label_smithing_info.text = item.p_item_name;

        _label_smithing_info_effect.gameObject.SetActive(true);
        _label_smithing_info_effect.text = _label_smithing_info.text;

        PlayTweener(_label_smithing_info_effect.gameObject);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Quit);
    }
    #endregion


    #region 아바타 옵션 강화
    /// <summary>
    /// Mirrors the reroll panel for avatar option reinforce, with the choice buttons hidden until
    /// the effect ends.
    /// </summary>
    public void ShowResultSmithing_Avatar_ReinforceOption(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reioption.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        _btn_old_option.SetActive(false);
        _btn_new_option.SetActive(false);

        gameObject.SetActive(true);
    }
    /// <summary>
    /// Same preparation as Callback_Reoption_A, continuing into the avatar option chain.
    /// </summary>
    public void Callback_Avatar_ReinforceOption_A(ulong uid, string old_option, string new_option, Callback_1 callback)
    {
        fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.FindItem(uid);
        if (item == null)
            return;

        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_old_option.name, old_option);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_new_option.name, new_option);

        _old_option_name = old_option;
        _new_option_name = new_option;

        _reoption_callback = callback;
        _update_next = Callback_Avatar_ReinforceOption_A_1;
    }

    void Callback_Avatar_ReinforceOption_A_1()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Reoption_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Avatar_ReinforceOption_A_2);
    }

    /// <summary>
    /// Raises the lock while the choice buttons tween in for one second.
    /// </summary>
    void Callback_Avatar_ReinforceOption_A_2()
    {
        _play_slider = true;
        _btn_old_option.SetActive(true);
        _btn_new_option.SetActive(true);

        PlayTweener(_btn_old_option);
        PlayTweener(_btn_new_option);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Avatar_ReinforceOption_A_3);
    }

    void Callback_Avatar_ReinforceOption_A_3()
    {
        _play_slider = false;
        fcSingleton<fcUIManager>.Instance.p_talk_box.SetData("GT_ResultSmithing_Reoption_1", Callback_CloseTalkBox);
        fcSingleton<fcUIManager>.Instance.p_talk_box.DisableCollisionBG();
    }
    /// <summary>
    /// Same one-shot choice handling as Callback_Reoption_B: CANCEL for the old option, OK for the
    /// new one, then the labels and buttons update. Callback_Avatar_ReinforceOption_C follows after
    /// 0.5 s.
    /// </summary>
    void Callback_Avatar_ReinforceOption_B(bool use_old)
    {
        if (_play_slider)
            return;

        _play_slider = true;
        Callback_CloseTalkBox();

        if (use_old)
        {
            _reoption_callback(fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL);
            _label_smithing_info.text = _old_option_name;
            _label_smithing_info_effect.text = _label_smithing_info.text;
        }
        else
        {
            _reoption_callback(fcE_MESSAGE_BOX_CONFIRM_TYPE.OK);
            _label_smithing_info.text = _new_option_name;
            _label_smithing_info_effect.text = _label_smithing_info.text;
        }

        PlayTweener(_btn_new_option, false);
        PlayTweener(_btn_old_option, false);

        fcTimer_Callback.Begin(gameObject, 0.5f, Callback_Avatar_ReinforceOption_C);
    }

    void Callback_Avatar_ReinforceOption_C()
    {
        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info_effect.gameObject.SetActive(true);
        PlayTweener(_label_smithing_info_effect.gameObject);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Quit);
    }


    //reset 
    public void ShowResultSmithing_Avatar_ReinforceOption_Reset(fcItemInfo item)
    {
        // Only swaps the slot's item. Unlike the other Show methods it neither calls ClaerUI nor
        // activates the panel, so it depends on the panel's current state.
        if (item == null)
            return;

        _item_slot.SetItem(item, true);
    }

    /// <summary>
    /// One-based index into the options of the item set by the reset Show call. The text appears
    /// after 2 s without a smithing effect.
    /// </summary>
    public void Callback_Avatar_ReinforceOption_ResetCount( int index)
    {
        _new_option_name = _item_slot.p_item_info.p_options[index - 1].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Avatar_ReinforceOption_ResetCount_End); 
    }

    void Callback_Avatar_ReinforceOption_ResetCount_End()
    {
        _label_smithing_info_effect.text = _new_option_name;
        _label_smithing_info.text = _new_option_name;

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info_effect.gameObject.SetActive(true);
        PlayTweener(_label_smithing_info_effect.gameObject);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Quit);
    }
    #endregion

    #region 아바타 옵션 전이
    /// <summary>
    /// Opens the panel for option transfer using the reoption background.
    /// </summary>
    public void ShowResultSmithing_Avatar_TransferOption(fcItemInfo item)
    {
        if (item == null)
            return;

        ClaerUI();

        _go_center_result.SetActive(true);
        PlayTweener(_go_center_result, true);
        _go_bg_reioption.SetActive(true);

        _item_slot.gameObject.SetActive(true);
        _item_slot.SetItem(item, true);

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Keeps the item instance and the new option text as given, then defers the effect.
    /// </summary>
    public void Callback_Avatar_TransferOption_Start(fcItemInfo item,string new_option)
    {
        _item_taget = item;
        _new_option_name = new_option;

        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
        _update_next = Callback_Avatar_TransferOption_B;
    }
    public void Callback_Avatar_TransferOption_B()
    {
        SmithingEffect(fcE_EFFECT_TYPE.Smithing_Reoption_A);
        fcTimer_Callback.Begin(gameObject, 2f, Callback_Avatar_TransferOption_C);
    }

    /// <summary>
    /// Shows the kept item and the transferred option text, then quits after one second. A null
    /// item ends the flow at once.
    /// </summary>
    public void Callback_Avatar_TransferOption_C()
    {
        fcItemInfo item = _item_taget;
        if (item == null)
        {
            Callback_Quit();
            return;
        }

        _item_slot.SetItem(item, true);

        _label_smithing_info_effect.text = _new_option_name;
        _label_smithing_info.text = _new_option_name;

        _label_smithing_info.gameObject.SetActive(true);
        _label_smithing_info_effect.gameObject.SetActive(true);
        PlayTweener(_label_smithing_info_effect.gameObject);

        fcTimer_Callback.Begin(gameObject, 1f, Callback_Quit);
    }
    #endregion


}
