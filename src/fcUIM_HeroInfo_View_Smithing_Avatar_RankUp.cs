/*
 * Drives the avatar rank-up panel of the smithing screen. The player picks one target avatar and
 * five material avatars, which are kept in an ordered list and mirrored into five slots, a grade
 * preview and green or red markers in the inventory view. Awake builds the slots and wires the
 * buttons, and OnEnable/OnDisable reset the target. SelectItem, SelectMaterial and the slot
 * callbacks change the selection and then call UpdateInfo, which redraws everything and ends in
 * UpdateMaker. Process_RankUp sends one combination request. Process_Auto_RankUp works out how
 * many automatic runs the player can afford and passes that count to a separate auto rank-up view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class fcUIM_HeroInfo_View_Smithing_Avatar_RankUp : MonoBehaviour
{
    /// <summary>
    /// Slot for the avatar being ranked up; its p_item_info is the single source for "is a target
    /// selected" throughout the class.
    /// </summary>
    fcUIM_ItemSlot _item_taget;
    /// <summary>
    /// Preview slot showing the result: the target's look when the keep checkbox is on, always with
    /// the target grade plus two.
    /// </summary>
    fcUIM_ItemSlot _item_upgrade;

    UILabel _label_result;
    UILabel _label_price;

    GameObject _btn_process;

    /// <summary>
    /// When on, the request asks to keep the target's shape, and the preview shows the target item;
    /// Awake turns it on.
    /// </summary>
    UIToggle _keep_checkbox;

    /// <summary>
    /// Number of materials a rank-up needs; the slot array below is sized from it when the
    /// component is constructed, so later changes would not resize it.
    /// </summary>
    public static int METERIAL_SLOT_COUNT = 5;

    string _str_btn_close = "Btn_Close";
    string _str_btn_process = "Btn_Process";
    string _str_btn_tip = "Btn_Tip";

    string _str_btn_auto_c = "Btn_Auto_C";
    string _str_btn_auto_b = "Btn_Auto_B";
    string _str_btn_auto_a = "Btn_Auto_A";
    string _str_btn_auto_s = "Btn_Auto_S";


    string _str_btn_keep_checkbox = "KeepCheckBox";

    /// <summary>
    /// Returns 0 when no target is selected, so callers can treat 0 as "empty".
    /// </summary>
    public ulong p_item_taget_uid { get { return _item_taget.p_item_info != null ? _item_taget.p_item_info.p_uid : 0; } }

    fcUIM_ItemSlot[] _item_meterial_slot = new fcUIM_ItemSlot[METERIAL_SLOT_COUNT];
    /// <summary>
    /// Selected materials in pick order; UpdateInfo fills slot i from entry i, and Process_RankUp
    /// sends the uids in this same order.
    /// </summary>
    List<fcItemInfo> _metarial_info = new List<fcItemInfo>();

    string _btn_update_item = "UIM_ItemSlot_Update";

    //==============================

    void Awake()
    {
        #region Taget Item
        _item_taget = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(gameObject, "Item_Background").transform, "UIM_ItemSlot");
        // Clicking the target toggles the result popup: it opens for this item unless the popup
        // already shows an item with the same key, in which case it closes. Empty slots do
        // nothing.
        _item_taget._on_click_callback = (slot) =>
        {
            if (slot.p_item_info == null)
                return;
            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.p_item_key != slot.p_item_info.p_key)
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowPopup(slot.p_item_info);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
            }
        };

        var upgrade_background = fcGameObject.FindChild(gameObject, "UpgradeItem_Background");
        _item_upgrade = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(upgrade_background.transform, "UIM_ItemSlot");
        #endregion

        //==============================

        fcUIEventButton.EventClick(gameObject, _str_btn_tip);
        fcUIEventButton.EventClick(gameObject, _str_btn_close);

        _btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process);

        fcUIEventButton.EventClick(gameObject, _str_btn_auto_c);
        fcUIEventButton.EventClick(gameObject, _str_btn_auto_b);
        fcUIEventButton.EventClick(gameObject, _str_btn_auto_a);
        fcUIEventButton.EventClick(gameObject, _str_btn_auto_s);
        #region 합성 머테리얼
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Result", out _label_result);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Price", out _label_price);

        for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
        {
            // Material slots are loaded from a prefab and moved under the "Item_Slot_i" children,
            // rather than created through CreateUI like the target slots.
            GameObject _item = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
            _item_meterial_slot[i] = _item.GetComponent<fcUIM_ItemSlot>();
            _item_meterial_slot[i].ReplaceTransform(fcGameObject.FindChild(gameObject, "Item_Slot_" + i.ToString()).transform);

            // Clicking a filled material slot deselects that material; later materials then shift
            // down one slot on the next UpdateInfo. An empty slot's item is not in the list, so
            // the click only redraws.
            _item_meterial_slot[i]._on_click_callback = (slot) =>
            {
                if (_metarial_info.Contains(slot.p_item_info))
                {
                    _metarial_info.Remove(slot.p_item_info);
                }
                UpdateInfo();
            };
        }
        #endregion
        //==============================

        fcGameObject.FindComponent<UIToggle>(gameObject, _str_btn_keep_checkbox, out _keep_checkbox);
        _keep_checkbox.value = true;

        fcUIEventButton.EventClick(gameObject, _str_btn_keep_checkbox);

        // The panel starts hidden, and the labels are set while inactive; UpdateInfo and the
        // selection methods do nothing until the panel is shown again.
        gameObject.SetActive(false);

        ResetUILabel();
    }

    void OnEnable()
    {
        // Opening the panel always starts with no target; materials from earlier are kept until
        // the next SelectItem clears them.
        _item_taget.SetItem();
        _item_upgrade.SetItem();

        UpdateInfo();
    }

    void OnDisable()
    {
        _item_taget.SetItem();
        _item_upgrade.SetItem();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Title", "GT_Avatar_Combination_Rankup");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Process", "GT_Combination_Rankup");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Item", "GT_ITEM_COMBINATION_ITEM");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Upgrade", "GT_ITEM_COMBINATION_UPGRADE");

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Meterial", "GT_Avatar_Rankup_Material");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Keep", "GT_Avatar_Keep_Shape");

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_About", string.Empty, false);
    }


    /// <summary>
    /// Changing the target always drops every selected material first. A null or locked item leaves
    /// the target empty.
    /// </summary>
    public void SelectItem(fcItemInfo send_item)
    {
        if (!gameObject.activeSelf)
            return;
        _metarial_info.Clear();
        if (send_item == null || send_item.p_is_lock == true)
        {
            _item_taget.SetItem();
        }
        else
        {
            // 장착중인 아이템을 선택했을때 해제 시킴

            if (send_item.p_list_type == fcItemManager.eListType.equip)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_AVATAR_REINFORCE_TRANSFER_ERROR_EQUIP"), fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
                {

                    if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        if (!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1, false))
                        {
                            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK);
                        }
                        else
                        {
                            fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOffReq(send_item.p_uid);
                            send_item._show_equip_effect = true;
                        }
                    }
                });
                return;
            }


            send_item._show_equip_effect = true;
            _item_taget.SetItem(send_item);
            fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();
        }

        UpdateInfo();
    }

    /// <summary>
    /// Toggles a material: an item already in the list is removed. A new item is added only while
    /// fewer than five are chosen and it is not locked. Either way, the view is redrawn.
    /// </summary>
    public void SelectMaterial(fcItemInfo item)
    {
        if (!gameObject.activeSelf)
            return;

        if (_metarial_info.Contains(item))
        {
            _metarial_info.Remove(item);
        }
        else
        {
            if (_metarial_info.Count >= METERIAL_SLOT_COUNT)
                return;
            if (item.p_is_lock == true)
                return;
            item._show_equip_effect = true;
            _metarial_info.Add(item);
        }

        UpdateInfo();
    }

    /// <summary>
    /// Redraw order matters: all five material slots are emptied first so slots past the list end
    /// show nothing, then list entries are placed from slot 0.
    /// </summary>
    void UpdateInfo()
    {
        if (!gameObject.activeSelf)
            return;

        for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
        {
            _item_meterial_slot[i].SetItem();
        }

        if (_item_taget.p_item_info != null)
        {
            if (_keep_checkbox.value)
            {
                _item_upgrade.SetItem(_item_taget.p_item_info);
            }
            // The preview grade is the target's grade value plus two; for example, a grade value
            // of 1 shows grade 3.
            _item_upgrade.SetAvatarGrade((int)_item_taget.p_item_info.p_data.p_item_grade + 2);

            // Price and button state are only refreshed when at least one material is chosen; with
            // a target but no materials, they keep their previous values.
            if (_metarial_info.Count > 0)
            {
                // The process button only gets its enabled color with exactly five materials;
                // Process_RankUp checks the same count again.
                if (_metarial_info.Count == METERIAL_SLOT_COUNT)
                {
                    fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, true);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, false);
                }

                int i = 0;
                foreach (var metarial_data in _metarial_info)
                {
                    _item_meterial_slot[i].SetItem(metarial_data);
                    i++;
                }

                int upgrade_cost = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarUpgradeCost(_item_taget.p_item_info.p_data.p_item_grade);

                string value = fcSingleton<fcGameText>.Instance.GetNumberComma(upgrade_cost);

                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < upgrade_cost)
                {
                    // The "[ff0000]" prefix is color markup that shows the cost in red when the
                    // player's gold is below it.
                    _label_price.text = "[ff0000]" + value;
                }
                else
                {
                    _label_price.text = value;
                }
            }
        }
        else // 강화 아이템이 없음.
        {
            _label_price.text = "0";
            _item_upgrade.SetItem();
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, false);
        }

        UpdateMaker();
    }

    /// <summary>
    /// Rebuilds the inventory markers from scratch: all are cleared, the target is marked green,
    /// and each material is marked red. Then DisableMaker_AvatarRankUp is called with the target,
    /// which may be null. It does nothing when no inventory view exists.
    /// </summary>
    public void UpdateMaker()
    {
        if (!gameObject.activeSelf)
            return;

        if (fcSingleton<fcUIManager>.Instance.p_inven_view != null)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

            if (_item_taget.p_item_info != null)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(_item_taget.p_item_info, Color.green);
            }

            foreach (var item_info in _metarial_info)
            {
                fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker(item_info, Color.red);
            }

            fcSingleton<fcUIManager>.Instance.p_inven_view.DisableMaker_AvatarRankUp(_item_taget.p_item_info);
        }
    }

    public void UpdateView()
    {
        UpdateInfo();
    }
    /// <summary>
    /// Dispatches button clicks by the child object names registered in Awake.
    /// </summary>
    void Event_Click(string event_name)
    {
        if (event_name == _str_btn_close)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None);
        }
        else if (event_name == _str_btn_process)
        {
            Process_RankUp();
        }
        else if (event_name == _str_btn_tip)
        {
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_CombinationRankup_Tip"), string.Empty);
        }

        else if (event_name == _str_btn_auto_c)
        {
            string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Auto_Rankup_Popup").Replace("{Rank}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_Common"));
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
                {
                    if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        Process_Auto_RankUp(fcE_ITEM_GRADE.Common);
                    }
                }
            );
        }
        else if (event_name == _str_btn_auto_b)
        {
            string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Auto_Rankup_Popup").Replace("{Rank}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_Rare"));
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
            {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    Process_Auto_RankUp(fcE_ITEM_GRADE.Rare);
                }
            }
            );
        }
        else if (event_name == _str_btn_auto_a)
        {
            string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Auto_Rankup_Popup").Replace("{Rank}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_Epic"));
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
            {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    Process_Auto_RankUp(fcE_ITEM_GRADE.Epic);
                }
            }
            );
        }
        else if (event_name == _str_btn_auto_s)
        {
            string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Auto_Rankup_Popup").Replace("{Rank}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_Legend"));
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
            {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    Process_Auto_RankUp(fcE_ITEM_GRADE.Legend);
                }
            }
            );
        }

        else if (event_name == _str_btn_keep_checkbox)
        {
            if (_item_taget.p_item_info != null)
            {
                if (_keep_checkbox.value)
                {
                    _item_upgrade.SetItem(_item_taget.p_item_info);
                }
                else
                {
                    _item_upgrade.SetItem();
                }
                _item_upgrade.SetAvatarGrade((int)_item_taget.p_item_info.p_data.p_item_grade + 2);
            }
        }
    }

    /// <summary>
    /// Grades above Legend are refused.
    /// </summary>
    void Process_Auto_RankUp(fcE_ITEM_GRADE grade)
    {

        if (grade > fcE_ITEM_GRADE.Legend)
            return;

        List<fcItemInfo> AvatarList = FindAvatarList(grade);
        
        // Each run is counted as six avatars, using integer division; for example, 20 matching
        // avatars give 3 runs.
        int cnt = AvatarList.Count / 6;

        int cost = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarUpgradeCost(grade);

        // Lowers the run count one at a time until the total cost fits the player's gold. For
        // example, with a cost of 1000, 2500 gold and 3 runs, the count drops to 2.
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost * cnt)
        {
            for (; fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < cost * cnt; cnt--) ;
        }

        // The result is capped at 10 runs; zero runs shows the failure message instead of
        // starting.
        cnt = cnt > 10 ? 10 : cnt;

        if (cnt <= 0)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Avatar_Auto_Rankup_Fail", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }
        
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_auto_Avatar_RankUp.Show(true);
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_auto_Avatar_RankUp.InitAndStart(cnt, grade);

        // The current manual selection is cleared so it does not stay on screen while the auto
        // process runs.
        _item_taget.SetItem();
        _metarial_info.Clear();

        UpdateInfo();
    }

    /// <summary>
    /// Gathers unlocked avatars of exactly the given grade, warehouse items first, then inventory.
    /// The result is a new list and may be empty.
    /// </summary>
    public static List<fcItemInfo> FindAvatarList(fcE_ITEM_GRADE grade)
    {
        List<fcItemInfo> ret = new List<fcItemInfo>();

        List<fcItemInfo> Avatars = new List<fcItemInfo>();

        Avatars.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
        Avatars.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));

        foreach (var item in Avatars)
        {
            if (item.p_data.p_item_grade == grade && item.p_is_lock == false)
            {
                ret.Add(item);
            }
        }


        return ret;
    }

    /// <summary>
    /// Checks run in a fixed order: target and full material set, then gold, then target lock. Only
    /// when all pass is the request sent.
    /// </summary>
    void Process_RankUp()
    {
        // 강화를 할 아이템이 없음.
        if (_item_taget.p_item_info == null || _metarial_info.Count != METERIAL_SLOT_COUNT)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_ITEM", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        int upgrade_cost = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarUpgradeCost(_item_taget.p_item_info.p_data.p_item_grade);

        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < upgrade_cost)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, confirm =>
            {
                if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) return;
                // The current UI type and part are stored with SetReservationScene before the
                // switch to the gold shop part.
                fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
                fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
            });
            return;
        }

        if (_item_taget.p_item_info.p_is_lock == true)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Avatar_Rankup_Fail_Lock", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        // The result screen is opened with the target before the request is sent, while
        // p_item_info is still set.
        fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.ShowResultSmithing_Combination_Artifact(_item_taget.p_item_info);

        // Material uids are taken in selection order; the count check above guarantees all five
        // indexes exist.
        ulong[] meterial_uid = new ulong[METERIAL_SLOT_COUNT];
        for (int i = 0; i < METERIAL_SLOT_COUNT; i++)
        {
            meterial_uid[i] = _metarial_info[i].p_uid;
        }

        fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_AvatarCombinationReq(_item_taget.p_item_info.p_uid, meterial_uid, _keep_checkbox.value);

        // The local selection is cleared right after sending, without waiting for a reply, and the
        // view is redrawn empty.
        _item_taget.SetItem();
        _metarial_info.Clear();

        fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ClosePopup();

        UpdateInfo();
    }
}
