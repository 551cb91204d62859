/*
 * Shows one reward at a time as an animated popup and queues any reward that arrives while it is
 * already visible. `Show` (for reward data) and `ShowSkill` (for a skill) each either append to
 * `_data_list`, when the object is active, or lay out the widgets, start the forward tween and
 * spawn the effect. `Hide` plays the tween in reverse, and its completion callback does the rest
 * in order: it destroys the effect, deactivates the object and runs the close callback. After that
 * it either sends the re-purchase request or replays the oldest queued entry. `Awake` must have
 * cached the widgets before any `Show` call, and it deactivates the object so the first request is
 * displayed rather than queued.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIG_RewardPopup : fcUIGlobal
{
    /// <summary>
    /// These child names are looked up when buttons are registered, and they come back as the
    /// `strName` that `Event_Click` compares against.
    /// </summary>
    private const string _btn_ok = "Btn_OK";
    private const string _bg = "FullBG";
    private const string _btn_check = "Btn_Check";
    private const string _btn_re_purchase = "Btn_DrawAgain";

    /// <summary>
    /// `Awake` fills each of these widget references by looking up a child by name.
    /// </summary>
    UITexture _item_icon = null;
    UITexture _skill_icon = null;
    UISprite _skill_border = null;
    UISprite _skill_grade = null;
    UISprite _skill_type = null;
    UISprite _avatar_grade = null;
    UILabel _name = null;
    UILabel _count = null;
    UILabel _skill_transcendence = null;

    /// <summary>
    /// Runs once from `Hide`'s tween completion and is then cleared; the `ShopProduct` case in
    /// `Show` can replace the caller's callback here.
    /// </summary>
    Callback _on_close = null;
    /// <summary>
    /// Assigned only by `Show` when the redraw conditions hold, and invoked by `Hide` when
    /// `_is_re_purchase` is set.
    /// </summary>
    Callback _re_purchase = null;
    /// <summary>
    /// Forward on show, Reverse on hide; every close-time step waits for the Reverse completion
    /// callback.
    /// </summary>
    fcUITween _tw = null;

    //기본 이펙트 연출..
    fcEffectObject _eo = null;

    /// <summary>
    /// `_one_btn` is the object returned when OK is registered; `_two_btn` is the `TwoBTN` child.
    /// `Show` and `ShowSkill` make exactly one of the two visible.
    /// </summary>
    GameObject _one_btn = null;
    GameObject _two_btn = null;

    /// <summary>
    /// Set only by the redraw button and reset on every non-queued `Show`, so a redraw choice never
    /// leaks into the next popup.
    /// </summary>
    bool _is_re_purchase = false;

    /// <summary>
    /// FIFO queue: entries are appended while visible and consumed from index 0 in `Hide`.
    /// </summary>
    List<fcRewardPopupInfo> _data_list = new List<fcRewardPopupInfo>();

    public bool p_is_show { get { return this.gameObject.activeSelf; } }

    /// <summary>
    /// Holds either reward data or a skill; a non-null `_skill` makes replay go through `ShowSkill`
    /// instead of `Show`.
    /// </summary>
    class fcRewardPopupInfo
    {
        public fcRewardData _data = null;
        public fcSkill _skill = null;
        public Callback _cb = null;
        public fcDataInfoShop _re_purchase_data = null;
    }

	// Use this for initialization
	void Awake ()
    {
        // Caches widgets by child name under this object; later code dereferences most of them
        // without null checks.
        fcGameObject.FindComponent<UITexture>(this.gameObject, "ItemIcon", ref _item_icon);
        fcGameObject.FindComponent<UITexture>(this.gameObject, "AngelStoneIcon", ref _skill_icon);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "AngelStoneBG", ref _skill_border);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "Grade", ref _skill_grade);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "SkillType", ref _skill_type);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "AvatarGrade", ref _avatar_grade);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Name", ref _name);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Count", ref _count);

        fcGameObject.FindComponent<fcUITween>(this.gameObject, "UI", ref _tw, true);

        fcGameObject.FindComponent<UILabel>(this.gameObject, "UltimateLabel", ref _skill_transcendence);
        // Starts blank so no transcendence number appears until `ShowSkill` sets one.
        if (_skill_transcendence != null)
            _skill_transcendence.text = string.Empty;

        // The background and check button are registered for clicks, but their returned objects
        // are not kept.
        fcUIEventButton.EventClick(this.gameObject, _bg, fcE_SOUND_TYPE.Button);
        _one_btn = fcUIEventButton.EventClick(this.gameObject, _btn_ok, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_check, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_re_purchase, fcE_SOUND_TYPE.Button);

        _two_btn = fcGameObject.FindChild(this.gameObject, "TwoBTN");

        ResetUILabel();

        // Starts hidden; since `activeSelf` decides between displaying and queueing, this makes
        // the first request display immediately.
        gameObject.SetActive(false);
	}

    public void ResetUILabel()
    {
        // OK and check buttons both get the same text key.
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_ok, "GT_OK");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_check, "GT_OK");
    }

    void CreateEffect()
    {
        // Any previous effect is destroyed first so only one effect object exists at a time.
        if (_eo != null)
        {
            Destroy(_eo.gameObject);
            _eo = null;
        }

        // Parented to the tweened object, so the effect belongs to the animated UI root.
        _eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.RewardPopup, _tw.gameObject);
        fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.RewardPopup);
    }

    //UI이벤트
    void Event_Click(string strName)
    {
        // Background, OK and check all close normally; `Update` also routes the Space key here as
        // a background click.
        if (strName == _btn_ok ||
            strName == _btn_check ||
            strName == _bg)
        {
            Hide();
        }
        else if(strName == _btn_re_purchase)
        {
            // The flag is set before `Hide` because `Hide` only reads it later, inside the tween
            // completion.
            _is_re_purchase = true;
            Hide();
        }
    }

    /// <summary>
    /// Returns true when the back action was consumed by closing a visible popup.
    /// </summary>
    public override bool OnBack()
    {
        if (this.gameObject.activeSelf)
        {
            Hide();
            return true;
        }

        return false;
    }

    //UI보여주기..show만 할뿐이지 외부에서 숨기는 로직은 없다..여러개 show할 수 있으므로 ㅎ
    public void Show(fcRewardData data, Callback cb = null, string add_string = "", fcDataInfoShop shop_data = null)
    {
        // `None` rewards are dropped outright, not queued.
        if (data.type == fcE_REWARD_TYPE.None)
            return;

        //패킷은 순차적으로 올 수 없는 경우도 존재하기 때문에 UI db데이터 셋팅은 따로 있어야한다..
        if (this.gameObject.activeSelf == true)
        {
            // While visible, the request is only stored; it is shown when `Hide` finishes the
            // current one.
            fcRewardPopupInfo info = new fcRewardPopupInfo();
            info._data = data;
            info._cb = cb;

            info._re_purchase_data = shop_data;

            this._data_list.Add(info);

            return;
        }

        // The redraw label is reset on each show because the `Item` case may switch it to
        // `GT_Buy`.
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_re_purchase, "GT_AgainDraw");
        
        _on_close = cb;
        this.gameObject.SetActive(true);
        _tw.Forward();

        // Default layout: only the item icon is visible, and each reward case turns on what it
        // needs.
        _skill_icon.gameObject.SetActive(false);
        _skill_border.gameObject.SetActive(false);
        _skill_grade.gameObject.SetActive(false);
        _skill_type.gameObject.SetActive(false);
        _item_icon.gameObject.SetActive(true);
        _count.gameObject.SetActive(false);

        this._one_btn.SetActive(false);
        this._two_btn.SetActive(false);

        _avatar_grade.gameObject.SetActive(false);

        _is_re_purchase = false;

        // Redraw is offered only with shop data whose `_time` is zero or less and whose sell type
        // is not `Gold`; the closure captures that `shop_data` for the purchase request.
        if(shop_data != null && shop_data._time <= 0 && shop_data._shop_sell_type != fcE_SHOP_SELL_TYPE.Gold)
        {
            this._re_purchase = () =>
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_PurchaseShopItemReq(shop_data);
                };

            this._two_btn.SetActive(true);
        }
        else
        {
            this._one_btn.SetActive(true);
        }

        // The effect and sound start before content is filled, so they play even if a case below
        // returns early.
        CreateEffect();

        switch (data.type)
        {
            case fcE_REWARD_TYPE.AngelStone:
                {
                    fcDataInfoSkill info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(data.value, fcE_DATAINFO_TYPE.Skill);
                    // On a missing table entry the popup stays open with the default layout and
                    // the previous name text.
                    if (info == null) return;

                    this._item_icon.gameObject.SetActive(false);
                    this._skill_icon.gameObject.SetActive(true);
                    this._skill_border.gameObject.SetActive(true);
                    this._count.gameObject.SetActive(true);
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_skill_icon, info._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    this._name.text = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(info);
                    this._count.text = data.count.ToString();

                    // The skill-stone type's enum name is spliced between a fixed prefix and
                    // suffix to form the border sprite name.
                    _skill_border.spriteName = "BTN_" + info._item_skillstone_type.ToString() + "SkillStoneBG";
                    _skill_border.MakePixelPerfect();

                    UITable table = null;
                    // The name table is repositioned after its text changes so the layout fits the
                    // new width.
                    fcGameObject.FindComponent<UITable>(this.gameObject, "NameInfo", ref table);
                    table.Reposition();

                }
                break;
            case fcE_REWARD_TYPE.CaratPurchase:
            // Purchased and rewarded carats display identically: a carat icon and the
            // comma-formatted count.
            case fcE_REWARD_TYPE.CaratReward:
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(this._item_icon, "Carat", fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    this._name.text = fcSingleton<fcGameText>.Instance.GetNumberComma(data.count);
                }
                break;
            case fcE_REWARD_TYPE.Item:
                {
                    fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data.value, fcE_DATAINFO_TYPE.Item);
                    if (info == null) return;

                    if (info.p_is_artifact == true)
                    {
                        _skill_grade.gameObject.SetActive(true);
                        // Sprite names are one-based, so grade enum value 0 maps to `Grade1`.
                        int grade = (int)(info.p_item_grade) + 1;
                        _skill_grade.spriteName = "Grade" + grade.ToString();
                        _skill_grade.MakePixelPerfect();
                    }
                    else if (info.p_is_avatar == true)
                    {
                        _avatar_grade.gameObject.SetActive(true);
                        _avatar_grade.spriteName = "Grade" + info.GetAvatarGradeString((int)(info.p_item_grade) + 1);
                    }
                    else if(shop_data != null && shop_data._random_group_key <= 0)
                    {
                        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_re_purchase, "GT_Buy");
                    }

                    fcSingleton<fcUIManager>.Instance.CreateTexture(this._item_icon, info._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

                    // `fcGameText` is a shared static buffer, so it is reset before appending and
                    // read back through `p_temp_text`.
                    fcGameText.Reset();
                    fcGameText.Append(fcItemManager.GetItemGradeColorString(info.p_item_grade, info.p_is_avatar) + info._name);
                    
                    if(info.p_item_consumable_type != fcE_ITEM_CONSUMABLE_TYPE.None || info.p_item_consumable_type != fcE_ITEM_CONSUMABLE_TYPE.Count)
                        fcGameText.Append(" x" + fcSingleton<fcGameText>.Instance.GetNumberComma(data.count));

                    // `[-]` ends the color tag opened by the grade color string, in NGUI's markup.
                    fcGameText.Append("[-]");

                    this._name.text = fcGameText.p_temp_text;
                }
                break;
            case fcE_REWARD_TYPE.Gold:
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(this._item_icon, "Gold", fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    this._name.text = fcSingleton<fcGameText>.Instance.GetNumberComma(data.count);
                }
                break;
            case fcE_REWARD_TYPE.Stamina:
                {
                    string resource_str = fcSingleton<fcUIManager>.Instance.GetTextureNameRewardType(data.type, data.value);
                    // When no texture name comes back, the icon keeps whatever texture it already
                    // had.
                    if (resource_str != string.Empty)
                        fcSingleton<fcUIManager>.Instance.CreateTexture(this._item_icon, resource_str, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

                    this._name.text = fcSingleton<fcGameText>.Instance.GetNumberComma(data.count);
                }
                break;
            case fcE_REWARD_TYPE.PlayerExp:
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(this._item_icon, "Exp", fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    this._name.text = fcSingleton<fcGameText>.Instance.GetNumberComma(data.count);
                }
                break;
            case fcE_REWARD_TYPE.SkipCard:
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_item_icon, "Skip", fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    this._name.text = fcSingleton<fcGameText>.Instance.GetText("GT_Mission_SkipCard", true) + " x" + fcSingleton<fcGameText>.Instance.GetNumberComma(data.count);
                }
                break;
            case fcE_REWARD_TYPE.ShopProduct:
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(this._item_icon, "ShopProduct", fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

                    fcDataManager dm = fcSingleton<fcDataManager>.Instance;

                    fcGameText.Reset();

                    // Linear scan of all shop entries for the one whose key equals `data.value`;
                    // the first match is used, then the loop breaks.
                    foreach (fcDataInfoBase id in dm._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
                    {
                        fcDataInfoShop info = id as fcDataInfoShop;
                        if (info._key != data.value) continue;

                        fcGameText.Append(info._shop_name);
                        // Placeholders are substituted in the buffer after appending, so they
                        // apply to the shop name text.
                        fcGameText.Replace("{Value}", info._shop_sell_value.ToString());
                        fcGameText.Append(" x" + fcSingleton<fcGameText>.Instance.GetNumberComma(data.count));

                        if (info._shop_sell_type == fcE_SHOP_SELL_TYPE.Buff)
                        {
                            fcDataInfoPlayerBuff db = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(info._shop_param1, fcE_DATAINFO_TYPE.PlayerBuff);
                            fcGameText.Replace("{Buff}", fcSingleton<fcGameText>.Instance.GetNumberComma(db._value));
                        }

                        // This replaces the caller's callback for a matched shop product: closing
                        // then asks whether to open the shop.
                        this._on_close = () =>
                        {
                            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Go_Shop", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (ok) =>
                            {
                                if(ok == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                                {
                                    // The current scene and part are reserved before switching to
                                    // the shop, then the shop moves to the product's part.
                                    fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                                    fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, (int)fcE_UI_PART.None);
                                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(info._part);
                                }
                            });
                        };
                        break;
                    }

                    this._name.text = fcGameText.p_temp_text;
                }
                
                break;
        }

        // The extra text is appended after every case, so it follows the formatted name or count.
        if(add_string != string.Empty)
        {
            this._name.text += add_string;
        }
    }

    /// <summary>
    /// Only the name label is refreshed; nothing happens if the skill key is unknown.
    /// </summary>
    public void UpdateAngelstoneRewardInfo(int skill_key)
    {
        fcDataInfoSkill info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(skill_key, fcE_DATAINFO_TYPE.Skill);

        if (info != null && this._name != null)
            this._name.text = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(info);
    }

    public void ShowSkill(fcSkill skill, Callback cb = null)
    {
        if (skill == null) return;

        //패킷은 순차적으로 올 수 없는 경우도 존재하기 때문에 UI db데이터 셋팅은 따로 있어야한다..
        if (this.gameObject.activeSelf == true)
        {
            // Queued skills keep only the skill and callback.
            fcRewardPopupInfo info = new fcRewardPopupInfo();
            info._skill = skill;
            info._cb = cb;
            this._data_list.Add(info);
            return;
        }

        _on_close = cb;
        this.gameObject.SetActive(true);
        _tw.Forward();
        
        _item_icon.gameObject.SetActive(false);
        CreateEffect();
      
        // The skill layout shows the skill icon, border, grade and type, and always uses the
        // single OK button.
        _skill_icon.gameObject.SetActive(true);
        _skill_border.gameObject.SetActive(true);
        _skill_grade.gameObject.SetActive(true);
        _skill_type.gameObject.SetActive(true);
        this._count.gameObject.SetActive(false);
        _avatar_grade.gameObject.SetActive(false);

        this._one_btn.SetActive(true);
        this._two_btn.SetActive(false);

        fcSingleton<fcUIManager>.Instance.CreateTexture(_skill_icon, skill.p_data_skill._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        _name.text = skill.p_data_skill._name;

        int grade = skill.p_skill_grade;

        // Grades above `SixStar` use the top grade sprite and show the excess as a number; for
        // example, a grade two above `SixStar` shows "2".
        if (grade > (int)fcE_SKILL_GRADE.SixStar)
        {
            _skill_grade.spriteName = "Grade" + ((int)(fcE_SKILL_GRADE.Count)).ToString();

            if (_skill_transcendence != null)
                _skill_transcendence.text = (grade - (int)fcE_SKILL_GRADE.SixStar).ToString();
        }
        else
        {
            _skill_grade.spriteName = "Grade" + grade.ToString();

            // Cleared on the normal branch because this label persists between shows.
            if (_skill_transcendence != null)
                _skill_transcendence.text = string.Empty;
        }
        
        _skill_grade.MakePixelPerfect();
        _skill_border.spriteName = "SkillBG";
        _skill_border.MakePixelPerfect();
        _skill_type.spriteName = "Icon_SkillSton" + skill.p_data_skill._item_skillstone_type.ToString();


        //여기도 테이블을 리포맷해줘야 스킬일때..글자수가 바뀜..
        UITable table = null;
        fcGameObject.FindComponent<UITable>(this.gameObject, "NameInfo", ref table);
        // Name length changes with the skill name, so the table must be repositioned here too.
        table.Reposition();
    }

    //UI숨기기..
    public void Hide(bool run_callback = true)
    {
        // The reward sound is removed with a 0.5 argument when closing starts, before the tween
        // finishes.
        fcSingleton<fcSoundManager>.Instance.RemoveSound(fcE_SOUND_TYPE.RewardPopup, 0.5f);

        // Everything below waits for the reverse tween; until then the object is still active, so
        // new `Show` calls are queued.
        _tw.Reverse(() =>
        {
            if (_eo != null)
            {
                Destroy(_eo.gameObject);
                _eo = null;
            }

            this.gameObject.SetActive(false);

            // Closing without callbacks also empties the queue, so no further rewards appear; the
            // redraw flag is still checked afterwards.
            if (run_callback == false)
            {
                _on_close = null;
                _data_list.Clear();
            }

            if (_on_close != null)
            {
                _on_close();
                _on_close = null;
            }

            // The redraw path sends the purchase request and skips advancing the queue.
            if (_is_re_purchase == true)
            {
                _re_purchase();
            }
            else
            {
                if (fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.p_reward_shop_data = null;
                }
                
                if (this._data_list.Count > 0)
                {
                    // The object is already inactive here, so the replayed `Show` displays at
                    // once. Queued data is replayed without its shop data, so it gets the single
                    // OK button.
                    fcRewardPopupInfo info = this._data_list[0];
                    if (info._skill == null)
                    {
                        this.Show(info._data, info._cb);
                    }
                    else
                    {
                        this.ShowSkill(info._skill, info._cb);
                    }
                    
                    // The entry is removed only after it has been shown.
                    this._data_list.RemoveAt(0);
                }
            }
        });
	}

    /// <summary>
    /// `Update` runs only while the object is active, so Space closes only a visible popup.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
            Event_Click(_bg);
    }
}
