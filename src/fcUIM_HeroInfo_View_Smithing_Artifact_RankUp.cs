/*
 * A single panel drives three artifact smithing actions (rank-up, combination and transfer), with
 * the current one chosen by SetMode. The player fills a target slot and then a material slot
 * through SelectItem and SelectMaterial, and each change runs UpdateInfo. UpdateInfo redraws the
 * price, the preview slot, the info text and the process button, and then UpdateMaker redraws the
 * inventory highlights. The process button runs Process_RankUp or Process_Trans, which check slots
 * and gold, send the request, show the result view and clear the slots. State is shared only
 * through the three slots, the mode field and the UI manager singletons.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_Artifact_RankUp : MonoBehaviour
{
    #region Member Fields

    /// <summary>
    /// Holds the enum's default value until SetMode runs, so every mode branch below stays inactive
    /// before that call.
    /// </summary>
    private fcUIM_HeroInfo_Scene_Smithing.eSmithingView _mode;

    /// <summary>
    /// Target, material and preview slots, filled in that order in Awake; the preview slot is only
    /// ever set by UpdateInfo.
    /// </summary>
    private fcUIM_ItemSlot _item_taget = null;
    private fcUIM_ItemSlot _item_material = null;
    private fcUIM_ItemSlot _item_upgrade= null;

    private UILabel _label_title = null;
    private UILabel _label_process = null;
    private UILabel _label_info = null;
    private UILabel _label_result = null;
    private UILabel _label_price = null;
    private UILabel _label_count = null;

    /// <summary>
    /// Placeholder sprites: the grade sprite shows the coming grade for rank-up and combination,
    /// and the slot sprite stands in for an unknown combination result.
    /// </summary>
    private UISprite _sprite_unknow_slot = null;
    private UISprite _sprite_unknow_grade = null;

    /// <summary>
    /// Kept so UpdateInfo can switch the process button's enabled colour as the slots change.
    /// </summary>
    private GameObject _go_btn_process = null;

    /// <summary>
    /// These names must match the child button objects passed to fcUIEventButton.EventClick,
    /// because Event_Click compares the incoming event name against them.
    /// </summary>
    private string _str_btn_close = "Btn_Close";
    private string _str_btn_process = "Btn_Process";
    private string _str_btn_tip = "Btn_Tip";

    #endregion

    #region Properties

    /// <summary>
    /// Gives 0 when the slot is empty. This dereferences the slot itself, so it may only be read
    /// after Awake has created the slots.
    /// </summary>
    public ulong p_item_taget_uid
    { get { return(_item_taget.p_item_info != null) ? _item_taget.p_item_info.p_uid : 0; } }

    public ulong p_item_material_uid
    { get { return(_item_material.p_item_info != null) ? _item_material.p_item_info.p_uid : 0; } }

    #endregion

    #region Unity Event Methods

    /// <summary>
    /// Builds the three slots under Item_A, Item_B and Item_C, wires their click handlers,
    /// registers the buttons and looks up labels and sprites. OnEnable and OnDisable use all of
    /// these fields without null checks, so this setup must finish before them.
    /// </summary>
    private void Awake()
    {
        _item_taget = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_A").transform, "UIM_ItemSlot", true);
        // Clicking the target toggles its info popup: if the popup shows an item with a different
        // key it opens for this one, and if it already shows this key it closes; an empty slot is
        // ignored.
        _item_taget._on_click_callback = (fcUIM_ItemSlot slot) =>
        {
            if (slot.p_item_info == null)
                return;

            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info, null, null, false);
            else
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
        };

        _item_material = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_B").transform, "UIM_ItemSlot", true);
        // Clicking the material slot removes the material even when the slot is already empty,
        // then closes the popup and refreshes the panel.
        _item_material._on_click_callback = (fcUIM_ItemSlot slot) =>
        {
            _item_material.SetItem(null);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
            UpdateInfo();
        };

        _item_upgrade = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_C").transform, "UIM_ItemSlot", true);
        // Same toggle as the target slot, but it opens the sync popup, which gets both the preview
        // item and the current target so the two can be shown together.
        _item_upgrade._on_click_callback = (fcUIM_ItemSlot slot) =>
        {
            if (slot.p_item_info == null)
                return;

            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup(slot.p_item_info, _item_taget.p_item_info, true);
            else
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
        };

        fcUIEventButton.EventClick          (gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick          (gameObject, _str_btn_close, fcE_SOUND_TYPE.Button);
        _go_btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<UILabel>  (gameObject, "Label_Title",     ref _label_title,     false);
        fcGameObject.FindComponent<UILabel>  (gameObject, "Label_Process",   ref _label_process,   false);
        fcGameObject.FindComponent<UILabel>  (gameObject, "Label_Info",      ref _label_info,      false);
        fcGameObject.FindComponent<UILabel>  (gameObject, "Label_Result",    ref _label_result,    false);
        fcGameObject.FindComponent<UILabel>  (gameObject, "Label_Price",     ref _label_price,     false);
        fcGameObject.FindComponent<UILabel>  (gameObject, "Label_Count",     ref _label_count,     false);
        fcGameObject.FindComponent<UISprite> (gameObject, "Unknow_Grade",    ref _sprite_unknow_grade,    false);
        fcGameObject.FindComponent<UISprite> (gameObject, "Unknow_Slot",     ref _sprite_unknow_slot,    false);

        // The panel starts hidden, and the labels set by ResetUILabel are filled even while it is
        // inactive.
        gameObject.SetActive(false);
        ResetUILabel();
    }

    /// <summary>
    /// Each showing starts from empty slots with both placeholder sprites hidden. UpdateInfo then
    /// takes its no-target path, so the price reads 0 and the process button is disabled.
    /// </summary>
    private void OnEnable()
    {
        _item_taget.SetItem(null);
        _item_material.SetItem(null);
        _item_upgrade.SetItem(null);
        _sprite_unknow_grade.gameObject.SetActive(false);
        _sprite_unknow_slot.gameObject.SetActive(false);
        
        UpdateInfo();
    }

    /// <summary>
    /// Clears the slots on hiding so that a later OnEnable, or an inventory selection, never sees
    /// items left from the previous session.
    /// </summary>
    private void OnDisable()
    {
        _item_taget.SetItem(null);
        _item_material.SetItem(null);
        _item_upgrade.SetItem(null);
        _sprite_unknow_grade.gameObject.SetActive(false);
        _sprite_unknow_slot.gameObject.SetActive(false);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Sets the title, process and info texts for the three artifact modes, and hides the count
    /// label in each of them. Any other mode value is stored but changes no labels. This does not
    /// call UpdateInfo, so the slot-dependent texts refresh on the next selection or UpdateView.
    /// </summary>
    public void SetMode(fcUIM_HeroInfo_Scene_Smithing.eSmithingView mode)
    {
        _mode = mode;
        if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact)
        {
            _label_title.text    = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_COMBINATION_ARTIFACT_TITLE", true);
            _label_process.text  = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_ARTIFACT_PROCESS", true);
            _label_info.text     = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_ARTIFACT_INFO", true);
            _label_count.gameObject.SetActive(false);
        }
        else if(_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact)
        {
            _label_title.text    = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_TITLE", true);
            _label_process.text  = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_PROCESS", true);
            _label_info.text     = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_INFO", true); ;
            _label_count.gameObject.SetActive(false);
        }
        else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            _label_title.text    = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_TITLE", true);
            _label_process.text  = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_PROCESS", true);
            _label_info.text     = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_INFO", true); ;
            _label_count.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Fills three fixed child labels, found by name, from game text keys. These texts are the same
	/// in all modes.
	/// </summary>
	public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Item",    "GT_ITEM_SMITHING_RANKUP_ARTIFACT_ITEM", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Item2",  "GT_ITEM_SMITHING_RANKUP_ARTIFACT_ITEM2", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Upgrade", "GT_ITEM_SMITHING_RANKUP_ARTIFACT_UPGRADE", true);
    }

    /// <summary>
    /// Ignored while the panel is hidden. Null clears both target and material. An item that fails
    /// its mode check leaves both slots unchanged, and the panel is still refreshed. Rank-up and
    /// combination share the IsCanArtifactRankUp test; transfer uses IsCanArtifactTrans.
    /// </summary>
    public void SelectItem(fcItemInfo item)
    {
        if (gameObject.activeSelf == false)
            return;

        if(item == null)
        {
            _item_taget.SetItem(null);
            _item_material.SetItem(null);
        }
        else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact && item.IsCanArtifactRankUp(true)
            || _mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact && item.IsCanArtifactRankUp(true)
            || _mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact && item.IsCanArtifactTrans(true))
        {
            item._show_equip_effect = true;
            // The material is cleared only when the target actually changes. Picking the same uid
            // again keeps the material, because it was already checked against this target.
            if (_item_taget.p_item_info == null || _item_taget.p_item_info.p_uid != item.p_uid)
                _item_material.SetItem(null);
            _item_taget.SetItem(item);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
        }

        UpdateInfo();
    }

    /// <summary>
    /// Has an effect only while the panel is active and a target is set; otherwise the material
    /// slot is emptied. The candidate must pass the mode's material check against the current
    /// target.
    /// </summary>
    public void SelectMaterial(fcItemInfo item)
    {
        if (gameObject.activeSelf == false)
            return;

        if(item == null || _item_taget.p_item_info == null)
        {
            _item_material.SetItem(null);
        }
        else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact && item.IsCanArtifactMaterial_RankUp(_item_taget.p_item_info)
            || _mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact && item.IsCanArtifactMaterial_Combination(_item_taget.p_item_info) 
            || _mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact && item.IsCanArtifactMaterial_Trans(_item_taget.p_item_info))
        {
            // Works as a toggle: choosing the item already in the material slot, matched by uid,
            // removes it instead of setting it again.
            if(_item_material.p_item_info == null || _item_material.p_item_info.p_uid != item.p_uid)
            {
                item._show_equip_effect = true;
                _item_material.SetItem(item);
            }
            else
            {
                _item_material.SetItem(null);
            }
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
        }

        UpdateInfo();
    }

    /// <summary>
    /// Chooses one of three layouts: both slots filled, target only, or no target. A material can
    /// only be placed while a target exists, and changing the target clears the material. So the
    /// target-only pass has always run for the current target before the both-filled pass, and the
    /// price, preview and count set there stay on screen.
    /// </summary>
    private void UpdateInfo()
    {
        if (gameObject.activeSelf == false)
            return;

        if (_item_taget.p_item_info != null && _item_material.p_item_info != null)
        {
            if(_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact && _item_taget.p_item_info != null)
            {
                // The cast binds before the addition, so the sum is an int and cannot wrap as a
                // byte; for example, grade 3 fills {grade} with 5.
                _label_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_ARTIFACT_INFO_2", true).Replace("{grade}", ((byte)_item_taget.p_item_info.p_data.p_item_grade+2).ToString());
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact && _item_taget.p_item_info != null)
            {
                _label_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_INFO_2", true).Replace("{grade}", ((byte)_item_taget.p_item_info.p_data.p_item_grade + 2).ToString());
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact && _item_taget.p_item_info != null)
            {
                _label_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_INFO_2", true);
            }

            // Both slots are filled, so processing is enabled. Gold is not checked here;
            // Process_RankUp and Process_Trans check it when the button is pressed.
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, true);
        }
        else if (_item_taget.p_item_info != null)
        {
            // Target only: show the cost, a preview of the result and the next-step text. Gold
            // below the cost puts a colour markup prefix in front of the number; equal gold counts
            // as enough.
            if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact)
            {
                int cost = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMixAndGradeUpCost(_item_taget.p_item_info.p_data.p_item_grade);
                string str = fcSingleton<fcGameText>.Instance.GetNumberComma(cost);
                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
                    _label_price.text = "[ff0000]" + str;
                else
                    _label_price.text = str;

                // The preview is a new item built from the target data's _change_item_key, with
                // its grade display set to 0. The grade sprite beside it shows grade+2, so grade 3
                // gives "ArtifactType_Grade5".
                fcItemInfo r_item = new fcItemInfo(_item_taget.p_item_info.p_data._change_item_key);
                _item_upgrade.SetItem(r_item);
                _item_upgrade.SetGrade(0);
                _sprite_unknow_grade.gameObject.SetActive(true);
                _sprite_unknow_grade.spriteName = string.Format("ArtifactType_Grade{0}", (byte)_item_taget.p_item_info.p_data.p_item_grade + 2);
                _sprite_unknow_grade.MakePixelPerfect();
                _sprite_unknow_slot.gameObject.SetActive(false);

                _label_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_INFO_1", true).Replace("{grade}", ((byte)_item_taget.p_item_info.p_data.p_item_grade+2).ToString());
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact)
            {
                int cost = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMixAndGradeUpCost(_item_taget.p_item_info.p_data.p_item_grade);
                string str = fcSingleton<fcGameText>.Instance.GetNumberComma(cost);
                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
                    _label_price.text = "[ff0000]" + str;
                else
                    _label_price.text = str;
                
                // Combination shows no concrete result. The preview slot is emptied and both the
                // unknown-slot and grade placeholders appear, with the sprite at grade+2.
                _item_upgrade.SetItem(null);
                _sprite_unknow_grade.gameObject.SetActive(true);
                _sprite_unknow_grade.spriteName = string.Format("ArtifactType_Grade{0}", (byte)_item_taget.p_item_info.p_data.p_item_grade+2);
                _sprite_unknow_grade.MakePixelPerfect();
                _sprite_unknow_slot.gameObject.SetActive(true);

                // This text uses grade+1, unlike the sprite above, so grade 3 shows 4 here and
                // Grade5 in the sprite.
                _label_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_ARTIFACT_INFO_1", true).Replace("{grade}", ((byte)_item_taget.p_item_info.p_data.p_item_grade+1).ToString());
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
            {
                // Transfer cost is looked up by the next reinforce step; a target at reinforce 2
                // asks for the cost of 3. Process_Trans uses the same formula, so the shown price
                // matches the one it checks.
                int cost = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactTrans_Cost(_item_taget.p_item_info.p_reinforce_value+1);
                string str = fcSingleton<fcGameText>.Instance.GetNumberComma(cost);
                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
                    _label_price.text = "[ff0000]" + str;
                else
                    _label_price.text = str;
                
                // The preview is a copy built from the target with its reinforce value raised by
                // one, so the player sees the result before sending. The ushort cast fits the
                // setter's parameter type.
                fcItemInfo r_item = new fcItemInfo(_item_taget.p_item_info, 0);
                r_item.SetArtifact_ReinforceValue((ushort)(r_item.p_reinforce_value + 1));
                _item_upgrade.SetItem(r_item);
                _sprite_unknow_grade.gameObject.SetActive(false);
                _sprite_unknow_slot.gameObject.SetActive(false);
                
                _label_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_INFO_1", true);
                _label_count.gameObject.SetActive(true);
                // Shows the target's current reinforce value against the configured maximum, for
                // example "2 / 5" in place of {value}.
                _label_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TRANS_ARTIFACT_COUNT", true).Replace("{value}",
                    string.Format("{0} / {1}", _item_taget.p_item_info.p_reinforce_value, fcSingleton<fcDataManager>.Instance._other_data.GetArtifactTrans_MaxCount()));
            }

            // Applied after every target-only branch, including transfer, where the sprite is
            // hidden at this point.
            _sprite_unknow_grade.transform.localScale = new Vector3(1.8f, 1.8f, 1.0f);
        }
        else
        {
            // Reached whenever there is no target, whether or not a material is set. The preview,
            // price and count reset, and the info text goes back to the mode's default.
            _label_count.gameObject.SetActive(false);
            _label_price.text = "0";
            _item_upgrade.SetItem(null);
            _sprite_unknow_grade.gameObject.SetActive(false);
            _sprite_unknow_slot.gameObject.SetActive(false);
            // The target is always null in this branch, so the button is always given false here.
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_btn_process, (_item_taget.p_item_info == null) ? false : true);

            if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact)
            {
                _label_info.text    = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_ARTIFACT_INFO", true);
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact)
            {
                _label_info.text    = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_INFO", true);
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
            {
                _label_info.text    = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_INFO", true);
            }
        }

        // Runs at the end of every path, so the inventory highlights always follow the slot
        // contents.
        UpdateMaker();
    }

    /// <summary>
    /// Clears all inventory markers, then marks the target green and the material red. The
    /// mode-specific Disable call is always made, even when the target is null, and receives that
    /// null. It does nothing when no inventory view exists or while this panel is hidden.
    /// </summary>
    public void UpdateMaker()
    {
        if (gameObject.activeSelf == false)
            return;

        if (fcSingleton<fcUIManager>.Instance.p_inven_view != null)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();
            if ( _item_taget.p_item_info != null)
                fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget.p_item_info, Color.green);

            if (_item_material.p_item_info != null)
                fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_material.p_item_info, Color.red);

            if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_ArtifactCombination(_item_taget.p_item_info);
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_ArtifactRankUp(_item_taget.p_item_info);
            }
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_ArtifactTrans(_item_taget.p_item_info);
            }
        }
    }

    /// <summary>
    /// Public entry for outside callers, since UpdateInfo itself is private.
    /// </summary>
    public void UpdateView()
    {
        UpdateInfo();
    }

    #endregion

    #region EventButtons

    /// <summary>
    /// Close returns the smithing scene to its None view. The process button sends rank-up and
    /// combination to one handler and transfer to the other. Tip opens the artifact help tooltip
    /// with an empty second argument.
    /// </summary>
    private void Event_Click(string event_name)
    {
        if (event_name == _str_btn_close)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None);
        }
        else if (event_name == _str_btn_process)
        {
            if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact || _mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact)
            {
                Process_RankUp();
            }
            else if(_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
            {
                Process_Trans();
            }
        }
        else if(event_name == _str_btn_tip)
        {
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Artifact_RankUp", true), string.Empty);
        }
    }

    /// <summary>
    /// Checks run in a fixed order: both slots, then gold, then whether the target is equipped,
    /// then the material check again. Each failing check shows a message and stops, so at most one
    /// request is sent per press.
    /// </summary>
    private void Process_RankUp()
    {
        if(_item_taget.p_item_info == null || _item_material.p_item_info == null)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM");
            return;
        }

        // With cost 1000 and gold 999 the shop prompt appears; with gold exactly 1000 the check
        // passes. Confirming stores the current UI type and part as the reservation scene before
        // switching to the gold shop page.
        int cost = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMixAndGradeUpCost(_item_taget.p_item_info.p_data.p_item_grade);
        if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
        {
            // 유물 차감 골드가 부족할 경우 골드상점으로 이동합니다.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL
                , (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
                {
                    if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        return;

                    fcSingleton<fcUIManager>.Instance.SetReservationScene(fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                    fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
                }
            );
        }
        else if(_item_taget.p_item_info.p_list_type == fcItemManager.eListType.equip)
        {
            // An equipped target is not processed. After the player confirms, it is only
            // unequipped, provided one free inventory slot exists, and the player has to press
            // process again once the item is back in the inventory list.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_RANKUP_ARTIFACT_ERROR_EQUIP", true), fcE_MESSAGE_BOX_TYPE.OK_CANCEL
                , (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
                {
                    if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1, false) == false)
                        {
                            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE", true), fcE_MESSAGE_BOX_TYPE.OK);
                        }
                        else
                        {
                            // The effect flag is set on the target right after the unequip request
                            // goes out.
                            fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOffReq(_item_taget.p_item_info.p_uid);
                            _item_taget.p_item_info._show_equip_effect = true;
                        }
                    }
                }
            );
        }
        else
        {
            // Catches a material that no longer passes the mode's check against the target, and
            // drops it so the player must choose again.
            if (!(_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact && _item_material.p_item_info.IsCanArtifactMaterial_RankUp(_item_taget.p_item_info))
                && !(_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact && _item_material.p_item_info.IsCanArtifactMaterial_Combination(_item_taget.p_item_info)))
            {
                _item_material.SetItem(null);
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM");
                UpdateInfo();
                return;
            }

            // The result view opens before the request is sent. The combination result method is
            // used for both rank-up and combination.
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Combination_Artifact(_item_taget.p_item_info);

            // The material is checked again against the target before sending. If the check fails,
            // the material is taken out above and nothing is opened, sent or cleared.
            if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact && _item_material.p_item_info.IsCanArtifactMaterial_RankUp(_item_taget.p_item_info))
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ArtifactGradeUpReq(_item_taget.p_item_info.p_uid, _item_material.p_item_info.p_uid);
            else if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact && _item_material.p_item_info.IsCanArtifactMaterial_Combination(_item_taget.p_item_info))
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ArtifactCombinationReq(_item_taget.p_item_info.p_uid, _item_material.p_item_info.p_uid);
                
            // The slots are cleared right after sending, without waiting for a reply. The
            // following UpdateInfo resets the panel and the inventory markers.
            _item_taget.SetItem(null);
            _item_material.SetItem(null);
            _sprite_unknow_grade.gameObject.SetActive(false);
            _sprite_unknow_slot.gameObject.SetActive(false);
            
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
            UpdateInfo();
        }
    }

    /// <summary>
    /// Follows the same order as Process_RankUp, but starts with a content-switch gate and has no
    /// equipped-item step.
    /// </summary>
    private void Process_Trans()
    {
        // While the MatchGameMode content switch is on, transfer is refused with a message before
        // any slot or gold check.
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode)
            && _mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        if (_item_taget.p_item_info == null || _item_material.p_item_info == null)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM");
            return;
        }

        int cost = fcSingleton<fcDataManager>.Instance._other_data.GetArtifactTrans_Cost(_item_taget.p_item_info.p_reinforce_value+1);
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost)
        {
            // 유물 차감 골드가 부족할 경우 골드상점으로 이동합니다.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL
                , (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
                {
                    if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        return;

                    fcSingleton<fcUIManager>.Instance.SetReservationScene(fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                    fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
                }
            );
        }
        else
        {
            // Repeats the transfer material check at send time; a failing material is removed and
            // the panel is refreshed.
            if (!(_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact && _item_material.p_item_info.IsCanArtifactMaterial_Trans(_item_taget.p_item_info)))
            {
                _item_material.SetItem(null);
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM");
                UpdateInfo();
                return;
            }

            // As with rank-up, the result view opens before the transfer request is sent.
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Trans_Artifact(_item_taget.p_item_info);

            if (_mode == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact && _item_material.p_item_info.IsCanArtifactMaterial_Trans(_item_taget.p_item_info))
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ArtifactTransReq(_item_taget.p_item_info.p_uid, _item_material.p_item_info.p_uid);

            // Clearing both slots and running UpdateInfo puts the panel back in its no-target
            // state, ready for the next selection.
            _item_taget.SetItem(null);
            _item_material.SetItem(null);
            _sprite_unknow_grade.gameObject.SetActive(false);
            _sprite_unknow_slot.gameObject.SetActive(false);

            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
            UpdateInfo();
        }
    }

    #endregion
}
