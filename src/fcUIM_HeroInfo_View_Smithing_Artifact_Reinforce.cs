/*
 * Runs the artifact reinforcement panel. The player picks one artifact as the target and up to
 * twelve material items. The panel previews the experience they add, the gold price and the level
 * the target would reach, then sends a level-up request. Selection goes through SelectItem and
 * SelectItem_Meterial into UpdateInfo and UpdateInfo_meterial, which refill the slots, labels,
 * price and inventory markers. The fields _apply_exp, _total_exp, _current_level and _current_exp
 * are shared with Update, which moves the experience bar toward the new total a little each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_Artifact_Reinforce : MonoBehaviour
{
    /// <summary>
    /// Uid of the current target for the level-up packet, or 0 when no target is selected.
    /// </summary>
    public ulong p_item_taget_uid
    {
        get
        {
            if (_item_taget != null)
                return _item_taget.p_uid;
            return 0;
        }
    }

    void Awake()
    {
        // Awake builds every slot and label reference the other methods use without null checks,
        // so it must run before any selection or refresh.
        _reinforce_sale_label = fcGameObject.FindChild(gameObject, "ReinforceSaleLabel");
        // The returned button object is kept because later code recolours it as enabled or
        // disabled and finds the price label under it.
        _go_btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<UILabel>(_go_btn_process, "Label_Price", ref _label_price);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Current_Option", ref _label_current_option);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Tip", ref _label_tab);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Lv", ref _label_lv);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Count", ref _label_count);
        fcUIEventButton.EventClick(gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_common, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_rare, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_eqic, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<UISlider>(gameObject, "ProgressBar_ReinforceExp", ref _slider_artifact_reinforce_exp);
        // Bar values are set in steps of 0.001 elsewhere, so the label is switched to its
        // one-decimal form.
        _slider_artifact_reinforce_exp._use_label_f1 = true;
        GameObject item = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
        if (item)
        {
            _item_slot = item.GetComponent<fcUIM_ItemSlot>();
            _item_slot.ReplaceTransform(fcGameObject.FindChild(gameObject, "Item_Slot").transform);
            // Clicking the target slot toggles the detail popup: it opens for this item if the
            // popup holds another key, and closes it if it already shows this item.
            _item_slot._on_click_callback = (fcUIM_ItemSlot slot) =>
                {
                    if (slot.p_item_info == null)
                        return;
                    if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
                        fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null, null, false);
                    else
                        fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
                };
        }

        // Creates one slot per material position, bound to children named Item_Meterial_0 through
        // Item_Meterial_11; a click on a filled slot toggles that material off again through
        // SelectItem_Meterial.
        for (int i = 0; i < _MAX_REINFORCE_METERIAL; i++)
        {
            var _item_meterial = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
            _item_meterial_slot[i] = _item_meterial.GetComponent<fcUIM_ItemSlot>();
            _item_meterial_slot[i].ReplaceTransform(fcGameObject.FindChild(gameObject, "Item_Meterial_" + i).transform);
            _item_meterial_slot[i]._on_click_callback = (fcUIM_ItemSlot slot) =>
            {
                SelectItem_Meterial(slot.p_item_info);
            };
        }

        // Localized texts, including the max-level message used by several checks, are loaded once
        // here and again whenever ResetUILabel is called.
        ResetUILabel();
    }

    void OnEnable()
    {
        // Clearing the materials before SelectItem(null) leaves the panel with no target, no
        // materials and its bars and labels reset.
        _lst_items.Clear();
        SelectItem(null);
    }

    void OnDisable()
    {
        _lst_items.Clear();
        SelectItem(null);
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title", "GT_ITEM_REINFORCE_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process", "GT_ITEM_SMITHING_REINFORCE_ARTIFACT_PROCESS");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Info", "GT_ITEM_SMITHING_REINFORCE_ARTIFACT_INFO");
        _string_max_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_ARTIFACT_REINFORCE_LIMIT_MESSAGE");
    }

    /// <summary>
    /// Sets or toggles the reinforcement target and then rebuilds the panel through UpdateInfo. A
    /// non-artifact is ignored. An artifact already at max level only shows the limit message, so
    /// the current target stays. Picking the current target again clears it. Null always clears it.
    /// </summary>
    public void SelectItem(fcItemInfo send_item)
    {
        if (!gameObject.activeSelf)
            return;

        // 아이템 슬롯에 장착시킬 아이템이 있다면 통과, Null이라면 기존에 Target이 된 아이템을 지운다.
        if (send_item != null)
        {
            if (!send_item.IsArtifactItem())
                return;

            // 강화 최고레벨에서는 재료가 들어가지 않는다
            if (send_item.IsArtifactMaxReinforceLevel())
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(_string_max_reinforce_desc);
                return;
            }
            
            // Same item again means deselect, so one click on an inventory item toggles it as the
            // target.
            if (_item_taget == send_item)
            {
                _item_taget = null;
            }
            else
            {
                // Flags the item so its slot and inventory entry show the selection effect.
                if (send_item != null)
                    send_item._show_equip_effect = true;
                _item_taget = send_item;
            }

            UpdateInfo();
        }
        else
        {
            if (_item_taget == send_item)
            {
                _item_taget = null;
            }
            else
            {
                if (send_item != null)
                    send_item._show_equip_effect = true;
                _item_taget = send_item;
            }

            UpdateInfo();
        }
    }

    /// <summary>
    /// Toggles one material for the current target. The item must not be the target, must not be of
    /// a higher grade than the target, and must pass IsCanArtifactMaterial_Reinforce. Removing is
    /// always allowed. Adding stops at twelve items or once the predicted level already reaches the
    /// cap. That check uses the level before this item is counted, so the last item added may push
    /// the prediction past the cap.
    /// </summary>
    public void SelectItem_Meterial(fcItemInfo send_item)
    {
        if (!gameObject.activeSelf)
            return;

        if (_item_taget == send_item || _item_taget == null || send_item == null)
            return;

        // Grade order is by enum value, so a Common target rejects Rare or Epic materials.
        if (_item_taget.p_data.p_item_grade < send_item.p_data.p_item_grade)
            return;

        if (send_item == null || !send_item.IsCanArtifactMaterial_Reinforce())
            return;

        if (_lst_items.Contains(send_item))
        {
            _lst_items.Remove(send_item);
        }
        else
        {
            if (_lst_items.Count >= _MAX_REINFORCE_METERIAL)
                return;

            if (_item_taget != null)
            {
                if (_item_taget.IsArtifactMaxReinforceLevel())
                {
                    // After the player confirms the message the target is cleared through
                    // SelectItem(null).
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(_string_max_reinforce_desc, fcE_MESSAGE_BOX_TYPE.OK, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm_type) =>
                    {
                        SelectItem(null);
                    });
                    
                    return;
                }
                else
                {
                    if (GetCurrentLevel() >= _item_taget.GetArtifact_MaxReinforceLevel())
                    {
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(_string_max_reinforce_desc);
                        return;
                    }                        
                }
            }            

            send_item._show_equip_effect = true;
            _lst_items.Add(send_item);
        }
            
        // Only the material part of the panel is refreshed, so the target's labels and the bar
        // animation state carry on.
        UpdateInfo_meterial();
    }

    /// <summary>
    /// Refreshes the material slots, the exp bar, the price and the inventory markers after the
    /// material list changes. It does nothing without a target.
    /// </summary>
    void UpdateInfo_meterial()
    {
        if (_item_taget == null)
            return;

        for (int i = 0; i < _MAX_REINFORCE_METERIAL; i++)
        {
            if (i < _lst_items.Count)
                _item_meterial_slot[i].SetItem(_lst_items[i], false);
            else
                _item_meterial_slot[i].SetItem(null, false);
        }

        // Only the change in total material exp is added to _apply_exp, the amount Update still
        // has to animate. Example: a total of 100 already animated, with one item removed so the
        // total is now 60, gives _apply_exp -40 and _total_exp 60, and Update then runs the bar
        // back down.
        if (_item_taget.IsArtifactMaxReinforceLevel() == false)
        {
            int apply_exp = GetApplyExp();
            _apply_exp += apply_exp - _total_exp;
            _total_exp = apply_exp;

            if (apply_exp <= 0)
                _label_tab.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_ARTIFACT_Tip02");

            var artifact_max_exp = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item_taget.p_data.p_item_grade, _item_taget.p_reinforce_level + 1);

            // Shows the target's stored exp as a fraction of the next level's requirement, cut
            // down to 0.001. Example: 333 of 1000 gives 0.333.
            if (artifact_max_exp > 0 && _apply_exp != 0)
                _slider_artifact_reinforce_exp.value = (float)(Mathf.Floor((float)_item_taget.p_artifact_exp / artifact_max_exp * 1000f) * 0.001f);
        }
        else
        {
            _slider_artifact_reinforce_exp.value = 1.0f;
        }

        // Only the button colour changes here; whether the request can go ahead is checked again
        // in Process_Reinforce.
        fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, true);
        
        int price = GetMeterial_ReinforceCost(_item_taget.p_data.p_item_grade);
        
        // The discount is a whole percentage cut off the price and truncated to int. Example: a
        // price of 1000 with _reinforce_sale_value 20 removes 200, leaving 800.
        if (_reinforce_sale_value != 0)
            price -= (int)((_reinforce_sale_value / 100.0f) * price);

        string price_string = fcSingleton<fcGameText>.Instance.GetNumberComma(price);

        // The price is shown in red when it is more than the player's gold.
        _label_price.text = (price > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold) ? "[ff0000]" + price_string : price_string;
        
        UpdateMaker();
    }

    /// <summary>
    /// Rebuilds the whole panel from _item_taget. It empties the material list and slots, drops the
    /// target if the player no longer owns its uid, resets the bar animation to the stored level
    /// and exp, and sets the labels, price and button state. It then refreshes the discount event
    /// and the inventory markers.
    /// </summary>
    void UpdateInfo()
    {
        if (!gameObject.activeSelf)
            return;

        _lst_items.Clear();

        for (int i = 0; i < _MAX_REINFORCE_METERIAL; i++)
        {
            _item_meterial_slot[i].SetItem(null, false);
        }
        
        ////////////////////////////////////////////////////////////////////////////////
        // 현재 아이템 정보
        if (_item_taget != null && fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_taget.p_uid) == null)
            _item_taget = null;

        if (_item_taget != null)
        {
            _item_slot.SetItem(_item_taget, false);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
            
            _current_level = _item_taget.p_reinforce_level;
            _current_exp = (int)_item_taget.p_artifact_exp;
            
            // Zero pending exp stops the animation in Update until materials are added again.
            _apply_exp = 0;
            _total_exp = 0;

            _label_tab.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_ARTIFACT_Tip02");
            
            // The material list was just cleared, so the price worked out here is always zero.
            int price = GetMeterial_ReinforceCost(_item_taget.p_data.p_item_grade);
            
            if (_reinforce_sale_value != 0)
                price -= (int)((_reinforce_sale_value / 100.0f) * price);

            string price_string = fcSingleton<fcGameText>.Instance.GetNumberComma(price);

            _label_price.text = (price > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold) ? "[ff0000]" + price_string : price_string;

            _label_lv.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_LEVEL").Replace("{level}", _item_taget.p_reinforce_level.ToString());

            _label_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_LEVEL_MAX").Replace("{level}", string.Format("{0} / {1}", _current_level, _item_taget.GetArtifact_MaxReinforceLevel()));

            // The trailing newline argument is printed after the green colour tag.
            _label_current_option.text = string.Format("[FFFFFF]{0} [00FF00]{1}", _item_taget.p_data._item_option_data.ToGameText_Artifact(_item_taget.p_reinforce_level), "\n");

            var artifact_max_exp = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item_taget.p_data.p_item_grade, _item_taget.p_reinforce_level + 1);

            if (_item_taget.IsArtifactMaxReinforceLevel())
            {
                _slider_artifact_reinforce_exp.value = 1.0f;
            }
            else if (artifact_max_exp > 0)
            {
                _slider_artifact_reinforce_exp.value = (float)(Mathf.Floor((float)_item_taget.p_artifact_exp / artifact_max_exp * 1000f) * 0.001f);
            }
            else
            {
                _slider_artifact_reinforce_exp.value = 0.0f;
            }

            // 매칭 게임 점검 중이라면 강화 버튼 비활성
            if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
            {
                if (_item_taget.IsArtifactMaxReinforceLevel())
                    fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, false);
                else
                    fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, true);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, false);
            }
        }
        else
        {
            _item_slot.SetItem(null, false);
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, false);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

            _slider_artifact_reinforce_exp.value = 0;

            _label_price.text = "0";

            _label_current_option.text = string.Empty;

            _label_lv.text = string.Empty;
            _label_count.text = string.Empty;

            _label_tab.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_ARTIFACT_Tip01");

            _current_level = 0;
            _current_exp = 0;
            _total_exp = 0;
            _apply_exp = 0;
        }

        _SetEvent();
        
        UpdateMaker();
    }
    
    /// <summary>
    /// Repaints the inventory markers: it clears them all, marks the target green, disables markers
    /// on the equip list, applies DisableMaker_ArtifactReinforce for the target (possibly null),
    /// and marks each selected material red. It does nothing while the panel is inactive or no
    /// inventory view exists.
    /// </summary>
    public void UpdateMaker()
    {
        if (gameObject.activeSelf == false)
            return;

        if (fcSingleton<fcUIManager>.Instance.p_inven_view != null)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

            if (_item_taget != null)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget, Color.green);
                fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker(fcItemManager.eListType.equip);
            }

            fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_ArtifactReinforce(_item_taget);

            for (int i = 0; i < _lst_items.Count; i++)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_lst_items[i], Color.red);
            }
        }
    }

    public void UpdateView()
    {
        UpdateInfo();
    }

    /// <summary>
    /// Dispatches button clicks by comparing the event name with the names in the _str_btn_* fields
    /// used when the buttons were registered in Awake.
    /// </summary>
    void Event_Click(string event_name)
    {
        if (event_name == _str_btn_process)
        {
            Process_Reinforce();
        }
        else if (event_name == _str_btn_tip)
        {
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Artifact_Reinforce"), string.Empty);
        }
        else if (event_name == _str_btn_common)
        {
            Reinforce_ItemGroup(fcE_ITEM_GRADE.Common);
        }
        else if (event_name == _str_btn_rare)
        {
            Reinforce_ItemGroup(fcE_ITEM_GRADE.Rare);
        }
        else if (event_name == _str_btn_eqic)
        {
            Reinforce_ItemGroup(fcE_ITEM_GRADE.Epic);
        }
    }

    /// <summary>
    /// Checks in order for a target, an artifact target, a target below max level, materials worth
    /// more than zero exp, and enough gold for the discounted price. It returns at the first
    /// failure, showing that failure's message when show_message is true.
    /// </summary>
    bool IsCanProcessReinforce(bool show_message = false)
    {
        if (_item_taget == null)
        {
            if (show_message)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
            return false;
        }

        if (!_item_taget.IsArtifactItem())
        {
            if (show_message)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
            return false;
        }

        if (_item_taget.IsArtifactMaxReinforceLevel())
        {
            if (show_message)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(_string_max_reinforce_desc, fcE_MESSAGE_BOX_TYPE.OK);
            return false;            
        }

        int apply_exp = GetApplyExp();

        if (apply_exp <= 0)
        {
            if (show_message)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_MATERIAL", fcE_MESSAGE_BOX_TYPE.OK);
            return false;
        }

        int price = GetMeterial_ReinforceCost(_item_taget.p_data.p_item_grade);

        if (_reinforce_sale_value != 0)
            price -= (int)((_reinforce_sale_value / 100.0f) * price);

        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < price)
        {
            if (show_message)
            {
                // On OK, the current UI type and part are saved as the scene to come back to
                // before switching to the gold page of the shop.
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
                {
                    if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        return;

                    fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                    fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
                }
                );
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sums the exp each artifact material gives, looked up from the target's grade and the
    /// material's grade and reinforce level; an empty list gives 0.
    /// </summary>
    int GetApplyExp()
    {
        int result = 0;
        for (int i = 0; i < _lst_items.Count; i++)
        {
            if (_lst_items[i] != null && _lst_items[i].IsArtifactItem())
            {
                result += fcSingleton<fcDataManager>.Instance._other_data.GetArtifactReinforceApplyExp(_item_taget.p_data.p_item_grade, _lst_items[i].p_data.p_item_grade, _lst_items[i].p_reinforce_level);
            }
        }
        return result;
    }

    /// <summary>
    /// The cost is per material, so the price grows with the list. Example: a grade cost of 50 and
    /// 3 materials gives 150, and no materials gives 0.
    /// </summary>
    int GetMeterial_ReinforceCost(fcE_ITEM_GRADE grade)
    {
        int cost = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactReinforceCost(grade);

        return cost * _lst_items.Count;
    }

    /// <summary>
    /// Works out the discounted price and sends the level-up request for the target. When
    /// IsGameContentsOn(MatchGameMode) is false, it first runs the full checks with messages, skips
    /// if a result view is already open, shows the result view and fills the uid list with eligible
    /// materials. Otherwise the request goes out with an empty material list.
    /// </summary>
    public void Process_Reinforce()
    {
        if (_item_taget == null)
            return;

        int price = GetMeterial_ReinforceCost(_item_taget.p_data.p_item_grade);

        if (_reinforce_sale_value != 0)
            price -= (int)((_reinforce_sale_value / 100.0f) * price);

        List<ulong> _list = new List<ulong>();

        // 매칭 게임 점검 중이라면 로컬로 강화연출
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) == false)
        {
            if (!IsCanProcessReinforce(true))
                return;

            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.gameObject.activeSelf)
                return;

            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Reinforce_Artifact(_item_taget);

            for (int i = 0; i < _lst_items.Count; i++)
            {
                if (_lst_items[i] != null && _lst_items[i].IsCanArtifactMaterial_Reinforce())
                    _list.Add(_lst_items[i].p_uid);
            }
        }

        fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ArtifactLevelUpReq(p_item_taget_uid, _list.ToArray(), price);

        // Clearing the list and then calling UpdateInfo_meterial makes _apply_exp the negative of
        // the last total, so the bar runs back from its preview.
        _lst_items.Clear();
        UpdateInfo_meterial();
    }

    /// <summary>
    /// Hides the whole panel by deactivating its GameObject.
    /// </summary>
    void OnTweenAlpahaFinished_Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Auto-fills materials of one grade from the inventory view. Nothing happens if the grade is
    /// above the target's. A max-level target shows the limit message and is cleared on confirm.
    /// Items are skipped if equipped (p_position above 0), the target itself, already reinforced,
    /// already listed or not a valid material. Filling stops at twelve items or when the predicted
    /// level reaches the cap.
    /// </summary>
    void Reinforce_ItemGroup(fcE_ITEM_GRADE grade)
    {
        if (_item_taget == null)
            return;

        if (_item_taget.p_data.p_item_grade < grade)
        {
            return;
        }        
        else if (_item_taget.IsArtifactMaxReinforceLevel())        
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(_string_max_reinforce_desc, fcE_MESSAGE_BOX_TYPE.OK, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm_type) =>
            {
                SelectItem(null);
            });
            return;
        }

        List<fcItemInfo> outValue = new List<fcItemInfo>();

        fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemByGrade(grade, ref outValue);

        foreach (fcItemInfo element in outValue)
        {
            if (_lst_items.Count >= _MAX_REINFORCE_METERIAL)
                break;
            // GetCurrentLevel sums the whole list again on each pass, so the check sees every item
            // added so far in this loop.
            if (GetCurrentLevel() >= _item_taget.GetArtifact_MaxReinforceLevel())
                break;

            if (element.p_position > 0)
                continue;

            if (_item_taget.p_uid == element.p_uid || element.p_reinforce_level > 0 || _lst_items.Contains(element))
                continue;

            if (!element.IsCanArtifactMaterial_Reinforce())
                continue;

            element._show_equip_effect = true;

            _lst_items.Add(element);
        }

        UpdateInfo_meterial();
    }

    /// <summary>
    /// Refreshes the artifact reinforcement discount while the process button is active. The value
    /// is reset to 0 before GetEvent fills it, so no stale discount stays when no event runs; the
    /// returned flag shows or hides the sale label.
    /// </summary>
    void _SetEvent()
    {
        // event_data
        if (_go_btn_process.activeSelf == true)
        {
            _reinforce_sale_value = 0;
            _reinforce_sale_label.SetActive(fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ArtifactReinforcementDiscount, ref _reinforce_sale_value));

            if (_reinforce_sale_value != 0)
                fcSingleton<fcUIManager>.Instance.SetUILabel(_reinforce_sale_label, "Label", (_reinforce_sale_value + "%"), false);
        }
    }

    /// <summary>
    /// Predicts the level the target reaches once stored exp and material exp are applied, by
    /// taking off each next level's requirement while the rest stays at or above zero. It stops at
    /// the target's max level or at a table entry of zero or less, and returns 0 with no target.
    /// </summary>
    int GetCurrentLevel()
    {
        if (_item_taget == null)
            return 0;

        int reinforce_level = _item_taget.p_reinforce_level;
        int reinforce_exp = (int)_item_taget.p_artifact_exp + GetApplyExp();

        while (reinforce_level < _item_taget.GetArtifact_MaxReinforceLevel())
        {
            // The cost looked up is the one for the predicted level plus one, so each predicted
            // level uses its own cost. Example: exp 250 at cost 100 per level from level 3
            // gives level 5.
            int artifact_max_exp = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item_taget.p_data.p_item_grade, reinforce_level + 1);

            if (artifact_max_exp <= 0)
                break;

            reinforce_exp -= artifact_max_exp;

            if (reinforce_exp >= 0)
            {
                reinforce_level++;
            }
            else
            {
                break;
            }
        }

        return reinforce_level;
    }

    /// <summary>
    /// Animates the exp bar toward the material preview while _apply_exp is non-zero. Each frame
    /// moves about twice the pending amount times the frame time, at least 1 and at most all of it.
    /// Example: 300 pending at 0.016 s gives 9. The displayed level rolls up or down as exp crosses
    /// a level boundary, and the labels are rebuilt on each frame.
    /// </summary>
    void Update()
    {
        if (_item_taget != null && _slider_artifact_reinforce_exp != null && _slider_artifact_reinforce_exp.gameObject.activeSelf && _apply_exp != 0)
        {
            int abs_exp_value = Mathf.Abs(_apply_exp);
            int amount = Mathf.Clamp((int)(abs_exp_value * Time.deltaTime * 2.0f), 1, abs_exp_value);

            if (_apply_exp < 0)
            {
                _current_exp -= amount;
                _apply_exp += amount;
            }
            else if (_apply_exp > 0)
            {
                // Once the displayed level is at the cap, positive pending exp is no longer taken
                // off, so the bar stays full.
                if (_current_level < _item_taget.GetArtifact_MaxReinforceLevel())
                {
                    _current_exp += amount;
                    _apply_exp -= amount;
                }
            }

            if (_current_exp < 0)
            {
                // The threshold is the table entry for the displayed level, so each step of the
                // animation uses that level's own cap.
                _current_exp += fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item_taget.p_data.p_item_grade, _current_level);
                // Only one level is rolled back per frame, so a large negative change comes down
                // over several frames.
                _current_level--;
            }
            else if (_current_level < _item_taget.GetArtifact_MaxReinforceLevel())
            {
                int artifact_max_exp = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item_taget.p_data.p_item_grade, _current_level + 1);

                if (_current_exp >= artifact_max_exp && artifact_max_exp > 0)
                {
                    _current_exp -= artifact_max_exp;
                    _current_level++;
                }
            }

            _label_current_option.text = string.Empty;

            // Clamps the displayed level to the cap and fills the bar, which the preview can pass
            // when extra materials are listed.
            if (_current_level >= _item_taget.GetArtifact_MaxReinforceLevel())
            {
                _current_level = _item_taget.GetArtifact_MaxReinforceLevel();
                _slider_artifact_reinforce_exp.value = 1.0f;

                _label_tab.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_ARTIFACT_REINFORCE_LIMIT");
            }
            else
            {
                float artifact_max_exp = (float)fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item_taget.p_data.p_item_grade, _current_level + 1);

                if (artifact_max_exp > 0)
                    _slider_artifact_reinforce_exp.value = (float)(Mathf.Floor((float)_current_exp / artifact_max_exp * 1000f) * 0.001f);

                if (0 >= GetApplyExp())
                    _label_tab.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_ARTIFACT_Tip02");
                else
                    _label_tab.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_ARTIFACT_Tip03");
            }

            _label_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_LEVEL_MAX").Replace("{level}", string.Format("{0} / {1}", _current_level, _item_taget.GetArtifact_MaxReinforceLevel()));
            _label_current_option.text = string.Empty;

            // While the preview is above the stored level and the stored level is below 10, the
            // option line shows the current option and the value at the previewed level. Otherwise
            // it shows the item's ability stat, if the item has one.
            if (_current_level > _item_taget.p_reinforce_level && _item_taget.p_reinforce_level < 10)
            {
                _label_current_option.text += string.Format("[FFFFFF]{0} [00FF00]▶ ({1}%)\n",
                                    _item_taget.p_data._item_option_data.ToGameText_Artifact(_item_taget.p_reinforce_level),
                                    _item_taget.p_data._item_option_data.Get_ArtifactValue(_current_level)
                                    );
            }
            else
            {
                if (_item_taget.p_data._ability_type != fcE_CHARACTER_STAT_TYPE.None)
                    _label_current_option.text += string.Format("{0}: {1}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + _item_taget.p_data._ability_type.ToString()), _item_taget.p_ability_reinforce.ToString());
            }
        }
    }

    /// <summary>
    /// Button child names, used both to register the click handlers in Awake and to tell clicks
    /// apart in Event_Click.
    /// </summary>
    string _str_btn_process = "Btn_Process";

    string _str_btn_tip = "Btn_Tip";

    string _str_btn_common = "Btn_Common";

    string _str_btn_rare = "Btn_Rare";

    string _str_btn_eqic = "Btn_Epic";

    /// <summary>
    /// Sets both the number of material slots created in Awake and the most materials the list may
    /// hold.
    /// </summary>
    static readonly int _MAX_REINFORCE_METERIAL = 12;

    fcUIM_ItemSlot _item_slot;

    /// <summary>
    /// The artifact being reinforced, or null; most methods return early or reset the panel when it
    /// is null.
    /// </summary>
    fcItemInfo _item_taget;

    /// <summary>
    /// Selected materials in the order added; slot i shows item i, and its count sets the price.
    /// </summary>
    List<fcItemInfo> _lst_items = new List<fcItemInfo>();

    fcUIM_ItemSlot[] _item_meterial_slot = new fcUIM_ItemSlot[_MAX_REINFORCE_METERIAL];

    GameObject _go_btn_process;
    UILabel _label_price;

    UISlider _slider_artifact_reinforce_exp;

    /// <summary>
    /// Level and exp currently drawn on the bar, moving toward the preview frame by frame in
    /// Update.
    /// </summary>
    int _current_level = 0;
    int _current_exp = 0;
    /// <summary>
    /// Exp still to be animated, positive or negative; _total_exp is the material total it was last
    /// worked out against.
    /// </summary>
    int _apply_exp = 0;
    int _total_exp = 0;

    UILabel _label_current_option;
    UILabel _label_tab;
    UILabel _label_lv;
    UILabel _label_count;

    /// <summary>
    /// Discount percentage from the active event, 0 when none; it is cut from every price shown or
    /// sent.
    /// </summary>
    int _reinforce_sale_value = 0;
    GameObject _reinforce_sale_label;

    string _string_max_reinforce_desc = string.Empty;
}
