/*
 * Drives the equipment option-change panel of the smithing screen, where the player picks an
 * equipped item, chooses one of its option slots and pays materials and gold to reroll it, or pays
 * carats to reset the reroll count once it is used up. SelectItem and the button handlers change
 * the shared selection state (_item_taget, _select_option, _select_reoption_key), then call
 * UpdateInfo, which redraws prices, slots and buttons and then calls ShowOptionList and
 * UpdateMaker. IsCanResetCount splits the panel into two modes: a process mode showing candidate
 * options as text, and a reset mode showing them as selectable grid buttons. Server requests go
 * out through the item packet handler, and SelectOption and ConfirmSelectOption handle the reroll
 * result by showing a comparison and sending the player's answer.
 */
using System.Collections.Generic;

using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_ReOption : MonoBehaviour
{
    /// <summary>
    /// The equipment being reworked; null means nothing is selected, and UpdateInfo also drops it
    /// when the player no longer owns an item with its uid.
    /// </summary>
    private fcItemInfo _item_taget;

    /// <summary>
    /// One-based index of the option slot chosen for change, matching p_reoption_no; 0 means no
    /// slot is chosen, and every index into p_options or the slot arrays subtracts one.
    /// </summary>
    private byte _select_option;
    /// <summary>
    /// Key of the replacement option picked from the reset grid; 0 means none, which makes
    /// ResetCount_ReOption refuse to proceed.
    /// </summary>
    private int _select_reoption_key;
    /// <summary>
    /// Key of the material item shown in the icon; 0 when no item is selected, which makes
    /// Event_Press do nothing.
    /// </summary>
    private int _meterial_key;

    private GameObject _btn_process, _btn_reset;

    private fcUIM_ItemSlot _item_slot;

    private UITexture _icon_meterial;
    private UILabel _icon_meterial_count;

    private GameObject[] _btn_option;
    private GameObject[] _btn_select;
    private UILabel[] _label_option;

    private UILabel _label_reoption_count;
    private UILabel _label_reset_price;
    private UILabel _label_meterial;
    private UILabel _label_reoption_info;
    private UILabel _label_price;

    private GameObject _go_option_list;
    private UILabel _label_select_option;
    private UILabel _label_change_options;
    private UIGrid _grid_change_options;

    /// <summary>
    /// Sizes the reset-grid arrays below and the Btn_Reset_Option0 to Btn_Reset_Option9 lookups in
    /// Awake, so the grid can show at most this many candidate options.
    /// </summary>
    private static int _MAX_RESET_OPTION_ = 10;

    private string _str_btn_close = "Btn_Close";
    private string _str_btn_process = "Btn_Process";
    private string _str_btn_reset = "Btn_Reset";
    private string _str_btn_icon_metarial = "Icon_Meterial";
    private string _str_btn_tip = "Btn_Tip";
    private string[] _str_btn_option = new string[4] { "Btn_Option01", "Btn_Option02" ,"Btn_Option03" ,"Btn_Option04"};
    private string _str_btn_close_list = "Btn_Close_List";
    private GameObject _reoption_sale_label;
    /// <summary>
    /// Discount percent from the ReoptionDiscount event, 0 when none; refreshed by _SetEvent and
    /// subtracted from the gold cost.
    /// </summary>
    private int _reoption_sale_value;

    private GameObject[] _lst_btn_reoptions = new GameObject[_MAX_RESET_OPTION_];
    private GameObject[] _lst_select_reoptions = new GameObject[_MAX_RESET_OPTION_];
    private UILabel[] _lst_label_reoptions = new UILabel[_MAX_RESET_OPTION_];
    private int[] _lst_reoption_key = new int[_MAX_RESET_OPTION_];

    private UIScrollView _scroll_view;

    /// <summary>
    /// Returns the selected item's uid, or 0 when nothing is selected.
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
        // The item slot is instantiated from a prefab and reparented under Item_Background rather
        // than found in the hierarchy.
        GameObject slot = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
        _item_slot = slot.GetComponent<fcUIM_ItemSlot>();
        _item_slot.ReplaceTransform(fcGameObject.FindChild(gameObject, "Item_Background").transform);
        // Clicking the slot toggles the item popup: if the popup shows a different item key it
        // opens for this item and hides the option list, otherwise the open popup is closed.
        _item_slot._on_click_callback = (slot_item) =>
        {
            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot_item.p_item_info.p_key)
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot_item.p_item_info);
                _go_option_list.SetActive(false);
            }
            else
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
        };

        fcGameObject.FindComponent<UITexture>(gameObject, _str_btn_icon_metarial, ref _icon_meterial);
        fcGameObject.FindComponent<UILabel>(_icon_meterial.gameObject, "Label", ref _icon_meterial_count);

        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Reoption_Count", ref _label_reoption_count);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Reset_Price", ref _label_reset_price);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Meterial", ref _label_meterial);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReoptionInfo", ref _label_reoption_info);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Price", ref _label_price);

        _go_option_list = fcGameObject.FindChild(gameObject, "View_OptionList");
        fcGameObject.FindComponent<UILabel>(_go_option_list, "Label_SelectOption", ref _label_select_option);
        fcGameObject.FindComponent<UILabel>(_go_option_list, "Label_ChangeOptionInfo", ref _label_change_options);
        fcGameObject.FindComponent<UIScrollView>(_go_option_list, "ScrollView_OptionInfo", ref _scroll_view);
        _go_option_list.SetActive(false);

        fcGameObject.FindComponent<UIGrid>(gameObject, "Grid_ChangeOptionInfo", ref _grid_change_options);
        // Looks up the reset-grid buttons by numbered name, caching each one's Select highlight
        // and label, and hides them all until ShowOptionList fills them.
        for (int i = 0; i < _MAX_RESET_OPTION_; ++i)
        {
            _lst_btn_reoptions[i] = fcUIEventButton.EventClick(gameObject, "Btn_Reset_Option" + i, fcE_SOUND_TYPE.Button);
            _lst_select_reoptions[i] = fcGameObject.FindChild(_lst_btn_reoptions[i], "Select");
            fcGameObject.FindComponent<UILabel>(_lst_btn_reoptions[i], "Label", ref _lst_label_reoptions[i]);
            _lst_btn_reoptions[i].SetActive(false);
        }
        _grid_change_options.gameObject.SetActive(false);

        fcUIEventButton.EventClick(gameObject, _str_btn_close);
        fcUIEventButton.EventClick(gameObject, _str_btn_close_list);

        _btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process);
        _btn_reset = fcUIEventButton.EventClick(gameObject, _str_btn_reset);

        fcUIEventButton.EventClick(gameObject, _str_btn_tip);

        // These three arrays share the length of _str_btn_option, so index i in each refers to the
        // same Btn_OptionNN button.
        _btn_option = new GameObject[_str_btn_option.Length];
        _btn_select = new GameObject[_str_btn_option.Length];
        _label_option = new UILabel[_str_btn_option.Length];

        _reoption_sale_label = fcGameObject.FindChild(gameObject, "ReoptionSaleLabel");

        for (int i = 0; i < _btn_option.Length; ++i)
        {
            _btn_option[i] = fcUIEventButton.EventClick(gameObject, _str_btn_option[i]);
            _btn_select[i] = fcGameObject.FindChild(_btn_option[i], "Select");
            fcGameObject.FindComponent<UILabel>(_btn_option[i], "Label", ref _label_option[i]);
        }

        // The material icon is bound to press and release rather than click, pairing with
        // Event_Press and Event_Up so its popup stays open only while held.
        fcUIEventButton.EventPressUp(gameObject, _str_btn_icon_metarial);

        ResetUILabel();
    }

    void OnEnable()
    {
        // The guidance text is reset on every enable, so it is back to the process message each
        // time the panel opens.
        _label_reoption_info.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REOPTION_PROCESS");
    }

    void OnDisable()
    {
        // Clearing the target here means the panel opens with nothing selected next time.
        _item_taget = null;
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title", "GT_ITEM_REOPTION_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Reset", "GT_REOPTION_RESET");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process", "GT_ITEM_REABNORMAL_PROCESS");

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_OptionListTitle", "GT_ITEM_REOPTION_LIST_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_SelectOptionTitle", "GT_ITEM_REOPTION_LIST_SELECT_OPTION");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_ChangeOptionTitle", "GT_ITEM_REOPTION_LIST_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_ChangeOptionDesc", "GT_ITEM_REOPTION_LIST_DESC");
    }

    public void SelectItem(fcItemInfo send_item)
    {
        if (gameObject.activeSelf == false)
            return;

        // A new, different item becomes the target and starts from its stored reoption slot;
        // passing null or the item already selected clears the selection, so picking the same item
        // twice toggles it off. An item failing IsCanReoption returns early and leaves the current
        // target untouched.
        if (null != send_item && send_item != _item_taget)
        {
            if (send_item.IsCanReoption() == false)
                return;

            send_item._show_equip_effect = true;

            _item_taget = send_item;
            _select_option = _item_taget.p_reoption_no;
        }
        else
        {
            _item_taget = null;
            _select_option = 0;

            ShowOptionList(false);
        }

        // Any replacement choice belonged to the previous selection, so it is dropped on every
        // change.
        _select_reoption_key = 0;

        UpdateInfo();
    }

    /// <summary>
    /// Redraws the whole panel from the current target: item slot, remaining count, gold and carat
    /// prices, option slots, material icon and button states, then refreshes the inventory marker.
    /// </summary>
    private void UpdateInfo()
    {
        if (gameObject.activeSelf == false)
            return;

        // The target may have been consumed or removed since it was picked, so it is dropped when
        // the player's inventory no longer has its uid.
        if (_item_taget != null
            && fcSingleton<fcPlayerInfo>.Instance.FindItem(_item_taget.p_uid) == null)
            _item_taget = null;

        // All four slots are hidden first; the branch below shows only those that apply to the
        // item.
        for (int i = 0; i < _btn_option.Length; ++i)
        {
            _btn_select[i].SetActive(false);
            _btn_option[i].SetActive(false);
        }

        if (null != _item_taget)
        {
            _item_slot.SetItem(_item_taget, false);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

            _label_reoption_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REOPTION_COUNT");
            // The label shows remaining rerolls: with a maximum of 5 and p_reoption_count 2,
            // {cur_value} becomes 3 and {max_value} 5.
            _label_reoption_count.text = _label_reoption_count.text.Replace("{cur_value}",
                               (fcSingleton<fcDataManager>.Instance._other_data._max_item_reoption - _item_taget.p_reoption_count).ToString());
            _label_reoption_count.text = _label_reoption_count.text.Replace("{max_value}", fcSingleton<fcDataManager>.Instance._other_data._max_item_reoption.ToString());

            int count = 0;
            int gold = 0;

            // Fills count with the material points and gold with the gold price for the item's
            // current reoption count.
            fcSingleton<fcDataManager>.Instance._other_data.GetOptionChangeCost(_item_taget.p_data, _item_taget.p_reoption_count,
                ref count, ref gold);

            // The process button's visibility is set before _SetEvent because _SetEvent only
            // refreshes the discount while that button is active, and the discount must be current
            // before the gold price below is reduced.
            _btn_process.SetActive(IsCanResetCount() == false);
            _SetEvent();

            if (0 != _reoption_sale_value)
            {
                // The discount is truncated toward zero: with 20 percent and 1000 gold, 1000 -
                // (int)(0.2 * 1000) gives 800.
                gold -= (int)((_reoption_sale_value / 100f) * gold);
            }

            // The NGUI color tag [ff0000] shows the price in red when the player has less gold
            // than needed; the carat price below follows the same rule.
            if (gold > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold)
                _label_price.text = "[ff0000]" + fcSingleton<fcGameText>.Instance.GetNumberComma(gold);
            else
                _label_price.text = fcSingleton<fcGameText>.Instance.GetNumberComma(gold);

            gold = fcSingleton<fcDataManager>.Instance._other_data.GetOptionChangeResetCaratCost(_item_taget.p_data);
            if (gold > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_carat)
                _label_reset_price.text = "[ff0000]" + gold.ToString();
            else
                _label_reset_price.text = gold.ToString();

            if (_select_option == 0)
                ShowOptionList(false);
            else
                ShowOptionList(true);

            // On the first reroll every slot is shown and any can be picked, the chosen one
            // highlighted in yellow; after that the slot is fixed to p_reoption_no and only that
            // slot is shown.
            if (_item_taget.p_frist_time_reoption == true)
            {
                for (int i = 0; i < _item_taget.p_option_count; ++i)
                {
                    _btn_option[i].SetActive(true);
                    if (_select_option == i + 1)
                    {
                        _label_option[i].text = "[ffff00]" +
                            _item_taget.p_options[i].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, true);
                        _btn_select[i].SetActive(true);
                    }
                    else
                        _label_option[i].text = _item_taget.p_options[i].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, true);
                }
            }
            else
            {
                _select_option = _item_taget.p_reoption_no;
                _label_option[_select_option - 1].text =
                    _item_taget.p_options[_select_option - 1].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, true);
                _btn_select[_select_option - 1].SetActive(true);
                _btn_option[_select_option - 1].SetActive(true);
            }

            // The material icon, name and key come from the contents point data for option change,
            // not from the item.
            fcDataInfoItem item_data = fcSingleton<fcPlayerInfo>.Instance.GetContentsPointData(fcE_CONTENTS_POINT_TYPE.OptionChange);
            fcSingleton<fcUIManager>.Instance.CreateTexture(_icon_meterial, item_data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
            _label_meterial.text = item_data._name;
            _meterial_key = item_data._key;

            // When the player holds fewer points than needed, the icon turns gray and the count
            // red.
            if (count > fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange))
            {
                _icon_meterial.color = Color.gray;
                _icon_meterial_count.text = string.Format("[ff0000]{0}", count);
            }
            else
            {
                _icon_meterial.color = Color.white;
                _icon_meterial_count.text = string.Format("[ffffff]{0}", count);
            }
        }
        else
        {
            // With no target, prices read 0 and the material display is emptied so a stale icon
            // does not remain.
            _item_slot.SetItem(null, false);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

            _label_reoption_count.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_SELECT");

            _label_price.text = "0";
            _label_reset_price.text = "0";

            _icon_meterial.mainTexture = null;
            _label_meterial.text = string.Empty;
            _icon_meterial_count.text = string.Empty;

            _meterial_key = 0;
        }

        fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, null != _item_taget);
        // Process and reset buttons are never shown together: reset appears only once
        // IsCanResetCount reports that the reoption count has reached the maximum.
        if (IsCanResetCount() == false)
        {
            _btn_process.SetActive(true);
            _btn_reset.SetActive(false);
        }
        else
        {
            _btn_process.SetActive(false);
            _btn_reset.SetActive(true);
        }

        // Called again because the button visibility may have just changed, which decides whether
        // the discount label is refreshed.
        _SetEvent();

        UpdateMaker();
    }

    /// <summary>
    /// Clears every inventory marker and then marks only the selected item in red, so at most one
    /// item carries this view's marker.
    /// </summary>
    public void UpdateMaker()
    {
        if (gameObject.activeSelf == false)
            return;

        fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

        if (_item_taget != null)
            fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget, Color.red);
    }

    public void UpdateView()
    {
        UpdateInfo();
    }

    /// <summary>
    /// Dispatches on the button name passed in; fixed buttons are checked first, and option slot
    /// and reset grid buttons are handled only while an item is selected.
    /// </summary>
    private void Event_Click(string event_name)
    {
        if (event_name == _str_btn_close)
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None);
        else if (event_name == _str_btn_process)
            Process_ReOption();
        else if (event_name == _str_btn_reset)
            ResetCount_ReOption();
        else if (event_name == _str_btn_close_list)
            ShowOptionList(false);
        else if (event_name == _str_btn_tip)
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_ChangeOption"), string.Empty);
        else if (_item_taget != null)
        {
            for (int i = 0; i < _item_taget.p_option_count; ++i)
            {
                if (event_name == _str_btn_option[i])
                {
                    _select_reoption_key = 0;

                    // The slot can be switched only before the first reroll; later clicks just
                    // reopen the list for the fixed slot.
                    if (_item_taget.p_frist_time_reoption == true)
                    {
                        _select_option = (byte)(i + 1);
                        UpdateInfo();
                    }
                    ShowOptionList(true);
                    break;
                }
            }

            // Grid buttons are matched by object name, and the option key cached at the same index
            // by ShowOptionList becomes the replacement choice.
            for (int i = 0; i < _lst_btn_reoptions.Length; ++i)
            {
                if (event_name == _lst_btn_reoptions[i].name)
                {
                    _select_reoption_key = _lst_reoption_key[i];
                    ShowOptionList(true);
                    break;
                }
            }
        }
    }

    private void Event_Press(string event_name)
    {
        // A temporary fcItemInfo is built from the material key just to feed the popup.
        if (event_name == _str_btn_icon_metarial && _meterial_key != 0)
        {
            fcItemInfo item = new fcItemInfo(_meterial_key);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup(item);
        }
    }

    private void Event_Up(string event_name)
    {
        if (event_name == _str_btn_icon_metarial)
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
    }

    /// <summary>
    /// Hides the list when asked or when no item is selected; otherwise builds the candidate
    /// options from the item's option group and shows them as text in process mode or as selectable
    /// buttons in reset mode.
    /// </summary>
    private void ShowOptionList(bool show)
    {
        if (show == false || _item_taget == null)
        {
            _go_option_list.SetActive(false);
            return;
        }

        _go_option_list.SetActive(true);
        fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

        {
            string str = string.Empty;
            List<fcDataInfoItemOption> lst_designation_option = new List<fcDataInfoItemOption>();

            if (_item_taget.p_data._option_group != null)
                _item_taget.p_data._option_group.GetItemOptionList(ref lst_designation_option);

            // Options on the other slots are removed from the candidates so they are not offered
            // again, while the selected slot's own option is left in and its text fills the
            // selected option label.
            for (int i = 0; i < _item_taget.p_option_count; ++i)
            {
                // 옵션선택
                if (_select_option == i + 1)
                    _label_select_option.text = _item_taget.p_options[i].ToGameText_ItemOption(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
                else
                    lst_designation_option.Remove(_item_taget.p_options[i].p_data_itemoption);
            }

            // 옵션변경
            if (IsCanResetCount() == false)
            {
                // Process mode lists candidates as plain text, one per line.
                foreach (var v in lst_designation_option)
                {
                    str += v.ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
                    str += '\n';
                }
                _label_change_options.text = str;
                // The collider is resized to the new text so the scroll view can drag over the
                // whole list.
                NGUITools.UpdateWidgetCollider(_label_change_options.gameObject);

                _label_change_options.gameObject.SetActive(true);
                _grid_change_options.gameObject.SetActive(false);

                _scroll_view.ResetPosition();
            }
            else
            {
                // All grid buttons are hidden first so buttons left over from a longer previous
                // list do not stay visible.
                for (int i = 0; i < _MAX_RESET_OPTION_; ++i)
                {
                    _lst_btn_reoptions[i].SetActive(false);
                }

                for (ushort i = 0; i < lst_designation_option.Count; ++i)
                {
                    // The key is cached at the same index as its button so Event_Click can map a
                    // clicked button back to the option key.
                    _lst_reoption_key[i] = lst_designation_option[i]._key;
                    if (_select_reoption_key == lst_designation_option[i]._key)
                    {
                        _lst_label_reoptions[i].text =
                            "[ffff00]" + lst_designation_option[i].ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
                        _lst_select_reoptions[i].SetActive(true);
                    }
                    else
                    {
                        _lst_label_reoptions[i].text =
                            lst_designation_option[i].ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
                        _lst_select_reoptions[i].SetActive(false);
                    }
                    _lst_btn_reoptions[i].SetActive(true);
                }

                _label_change_options.gameObject.SetActive(false);
                _grid_change_options.gameObject.SetActive(true);
            }
        }

        _scroll_view.UpdatePosition();
    }

    /// <summary>
    /// Checks reroll preconditions in order (item, equip type, chosen slot, fixed slot match,
    /// remaining count, cost lookup, material points, gold) and returns false at the first failure,
    /// showing a message for most failures only when messagebox is true.
    /// </summary>
    private bool IsCanProcessReoption(bool messagebox = false)
    {
        if (_item_taget == null)
        {
            if (messagebox)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_NEED_ITEM"));
            return false;
        }

        if (_item_taget.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
        {
            if (messagebox)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_NEED_ITEM"));
            return false;
        }

        if (_select_option == 0)
        {
            if (messagebox)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_SELECT_OPTION"));
            return false;
        }

        // After the first reroll only the slot stored on the item may be rerolled.
        if (_item_taget.p_frist_time_reoption == false)
        {
            if (_item_taget.p_reoption_no != _select_option)
            {
                if (messagebox)
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_SELECT_OPTION"));
                return false;
            }
        }

        if (_item_taget.p_reoption_count >= fcSingleton<fcDataManager>.Instance._other_data._max_item_reoption)
        {
            if (messagebox)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_REOPTION_LIMIT"));
            return false;
        }

        {
            int count = 0;
            int gold = 0;

            // A failed cost lookup returns false without any message.
            if (fcSingleton<fcDataManager>.Instance._other_data.GetOptionChangeCost(_item_taget.p_data, _item_taget.p_reoption_count,
                ref count, ref gold) == false)
                return false;

            if (0 != _reoption_sale_value)
            {
                gold -= (int)((_reoption_sale_value / 100f) * gold);
            }

            if (fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange) < count)
            {
                if (messagebox)
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_REOPTION_ITEM"));
                return false;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < gold)
            {
                if (messagebox)
                {
                    // A gold shortage offers to leave for the gold shop; the current UI type and
                    // part are saved as a reservation before the scene change, then the shop opens
                    // on the gold tab.
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold",
                        fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (confirm) =>
                        {
                            if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) return;

                            fcSingleton<fcUIManager>.Instance.SetReservationScene(
                                (fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
                            fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
                        });
                }
                return false;
            }
        }

        return true;
    }

    private void Process_ReOption()
    {
        // Validation runs with messages, then the result view opens for the item before the reroll
        // request is sent with the item uid and the selected slot.
        if (IsCanProcessReoption(true) == false)
            return;

        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Reoption(_item_taget);

        {
            int count = 0;
            int gold = 0;

            fcSingleton<fcDataManager>.Instance._other_data.GetOptionChangeCost(_item_taget.p_data, _item_taget.p_reoption_count,
                ref gold, ref count);

            if (0 != _reoption_sale_value)
            {
                count -= (int)((_reoption_sale_value / 100f) * count);
            }

            fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ReOptionReq(_item_taget.p_uid, _select_option, count);
        }
    }

    /// <summary>
    /// True only for equipment whose reoption count is at or above the maximum, which is what puts
    /// the panel into reset mode.
    /// </summary>
    private bool IsCanResetCount()
    {
        if (_item_taget == null)
            return false;

        if (_item_taget.p_data.p_item_type != fcE_ITEM_TYPE.Equip)
            return false;

        if (_item_taget.p_reoption_count < fcSingleton<fcDataManager>.Instance._other_data._max_item_reoption)
            return false;

        return true;
    }

    private void ResetCount_ReOption()
    {
        if (IsCanResetCount() == false)
            return;

        // A reset needs both a slot and a replacement option key picked from the grid.
        if (_select_reoption_key == 0 || _select_option == 0)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_SELECT_OPTION"));
            return;
        }

        // Without the VIP reset right the reset is refused; a true ReLoadContents adds a reload
        // notice, and the VIP level-up hint is appended only when the ShowVIP contents switch is
        // on.
        if (fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.EquipMagicInitRigtht) <= 0)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.ReLoadContents())
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ReLoading_Message");

            string text = fcSingleton<fcGameText>.Instance.GetText("GT_Vip_Use_Error");

            if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP) == true)
                text += '\n' + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_Level_Up_Please");
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(text);
            return;
        }

        // Nothing further happens unless ConsumeCarat returns true for the reset carat cost.
        if (fcBuyUtil.ConsumeCarat(fcSingleton<fcDataManager>.Instance._other_data.GetOptionChangeResetCaratCost(_item_taget.p_data)) == false)
            return;

        // The purchase popup repeats the same carat cost; on confirm it opens the result view and
        // sends the reset request, with the replacement key narrowed to ushort, so keys must fit 0
        // to 65535.
        fcSingleton<fcUIManager>.Instance.p_purchase.SetData(
            fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REOPTION_RESET_REQ"),
            fcSingleton<fcDataManager>.Instance._other_data.GetOptionChangeResetCaratCost(_item_taget.p_data),
            fcE_SHOP_BUY_TYPE.Carat, () =>
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Reoption(_item_taget);
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_InitOptionCountReq(_item_taget.p_uid, _select_option, (ushort)_select_reoption_key);
            });
    }

    /// <summary>
    /// Handles a reroll result: it is ignored for a different item, an option without data or no
    /// chosen slot; the current option is read before any swap so the comparison shows old and new
    /// text with their values.
    /// </summary>
    public void SelectOption(fcItemInfo reoption_item, fcItemOption new_option)
    {
        if (_item_taget != reoption_item || new_option.p_data_itemoption == null
            || _select_option == 0)
            return;

        // 스왑전
        fcItemOption old_option = reoption_item.p_options[_select_option - 1];

        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Callback_Reoption_A(_item_taget.p_uid,
            old_option.p_data_itemoption.ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, old_option.p_value),
            new_option.p_data_itemoption.ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, new_option.p_value),
            ConfirmSelectOption);
    }

    /// <summary>
    /// An OK answer sends false and any other answer sends true with the item uid, then the panel
    /// is redrawn.
    /// </summary>
    public void ConfirmSelectOption(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SelectReOptionReq(_item_taget.p_uid, false);
        else
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SelectReOptionReq(_item_taget.p_uid, true);

        UpdateView();
    }

    private void OnTweenAlpahaFinished_Close()
    {
        // Hides the panel once its closing fade ends, which triggers OnDisable and clears the
        // selection.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes the discount only while the process button is visible, showing the sale label with
    /// its percent when the event is active.
    /// </summary>
    void _SetEvent()
    {
        if (_btn_process.activeSelf)
        {
            // The value is cleared first so it stays 0 when no discount event is found.
            _reoption_sale_value = 0;
            _reoption_sale_label.SetActive(fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ReoptionDiscount, ref _reoption_sale_value));
            if (0 != _reoption_sale_value)
            {
                fcSingleton<fcUIManager>.Instance.SetUILabel(_reoption_sale_label, "Label", _reoption_sale_value + "%", false);
            }
        }
    }
}
