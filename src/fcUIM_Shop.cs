/*
 * Drives a shop screen whose tabs are UI parts, each showing a sorted list of shop entries drawn
 * from the shop data tables. ChangeScene is the entry point: it gates the Carat tab, builds the
 * per-part cache once, refreshes VIP and point displays, marks notice badges, fills the scroll
 * view and sets the contents label for the chosen shop type. Random-type tabs get their items from
 * a list request sent to the server, and the reset button asks for a paid refresh. After a
 * purchase, SetRewardEffect either shows the reward popup at once or first plays a two-second
 * effect overlay. _now_type, _part_data and _reward_shop_data are shared state that later calls
 * depend on.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class fcUIM_Shop : fcUIScene
{
    /// <summary>
    /// Shop entries grouped by the tab (UI part) they belong to, each list sorted by _sort; filled
    /// once by _SetShopDataInfo and then reused.
    /// </summary>
    Dictionary<fcE_UI_PART, List<fcDataInfoShop>> _purchase_tab_list = new Dictionary<fcE_UI_PART, List<fcDataInfoShop>>();
    public Dictionary<fcE_UI_PART, List<fcDataInfoShop>> p_purchase_tab_list { get { return _purchase_tab_list; } }

    private const string _btn_reset = "Btn_Reset";
    private const string _btn_benefit = "Btn_Benefit";
    private const string _btn_vip_tip = "Btn_Tip";
    private const string _btn_sendshop = "Btn_SendShop";

    /// <summary>
    /// Currently shown tab; None until the first ChangeScene and again after _CloseScene, which is
    /// what lets ChangeScene tell a fresh open from a tab switch.
    /// </summary>
    fcE_UI_PART _now_type;
    public fcE_UI_PART p_now_type { get { return _now_type; } }

    /// <summary>
    /// First active ShopPart entry whose part matches the current tab; used for the title and the
    /// send-shop button label, and keeps its old value if no entry matches.
    /// </summary>
    fcDataInfoShopPart _part_data;
    fcUIM_Shop_MultiArtifact _multi_artifact;

    fcEffectObject _effect;
    GameObject _go_effect;
    fcRewardData _reward_data;
    UITexture _tex_effect;
    fcDataInfoShop _reward_shop_data;
    public fcDataInfoShop p_reward_shop_data { get { return _reward_shop_data; } set { _reward_shop_data = value; } }

    int _event_magic_value;
    public int p_event_magic_value { get { return _event_magic_value; } }
    /// <summary>
    /// Set by SetRewardEffect so the delayed popup callback knows whether to add the follow-up
    /// confirmation message.
    /// </summary>
    bool _mail_message;

    /// <summary>
    /// Key of the random shop currently shown; set by _SetRandomShopInfo by casting the int table
    /// key to ushort.
    /// </summary>
    ushort _random_key = 1;
    public ushort p_random_key { get { return _random_key; } set { _random_key = value; } }

    /// <summary>
    /// Random shop state keyed by shop key; the reset button reads the refresh count for
    /// _random_key from here and does nothing if no entry exists.
    /// </summary>
    Dictionary<int, RandomShopInfo> _random_info = new Dictionary<int, RandomShopInfo>();
    public Dictionary<int, RandomShopInfo> p_random_info { get { return _random_info; } set { _random_info = value; } }

    fcUIM_Shop_PartScrollView _part;
    public fcUIM_Shop_PartScrollView p_part { get { return _part; } set { _part = value; } }

    fcUIM_Shop_ScrollView _scr;
    public fcUIM_Shop_ScrollView p_scr { get { return _scr; } set { _scr = value; } }

    GameObject _go_point;
    GameObject _go_random_ui;
    UISprite _point_icon;
    UISlider _vip_progress_bar;
    fcUIM_Shop_VIPBenefit _vip_window;
    UITable _button_table;
    public fcUIM_Shop_MultiArtifact p_multi_artifact { get { return _multi_artifact; } set { _multi_artifact = value; } }

    void Awake()
    {
        // Registers the four buttons by the same names that Event_Click compares against.
        fcUIEventButton.EventClick(gameObject, _btn_reset, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_benefit, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_vip_tip, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_sendshop, fcE_SOUND_TYPE.Button);

        // The effect overlay starts hidden; SetRewardEffect shows it for two seconds and OnBack
        // treats it as blocking while visible.
        _go_effect = fcGameObject.FindChild(gameObject, "Effect");
        _go_effect.SetActive(false);

        _go_point = fcGameObject.FindChild(gameObject, "PointUI");
        _go_random_ui = fcGameObject.FindChild(gameObject, "RandomUI");
        fcGameObject.FindComponent<UITexture>(gameObject, "EffectIcon", ref _tex_effect, false);
        
        fcGameObject.FindComponent<UISprite>(gameObject, "Point_Icon", ref _point_icon ,false);
        fcGameObject.FindComponent<fcUIM_Shop_PartScrollView>(gameObject, "Part_ScrollView", ref _part, false);
        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scr, false);
        fcGameObject.FindComponent<UISlider>(gameObject, "VIP_Bar", ref _vip_progress_bar, false);
        fcGameObject.FindComponent<fcUIM_Shop_VIPBenefit>(gameObject, "VIPBenefit_Window", ref _vip_window, false);
        fcGameObject.FindComponent<UITable>(gameObject, "ButtonTable", ref _button_table, false);

        // The VIP window and a full progress bar are the starting state until SetVIPData
        // recalculates them.
        _vip_window.gameObject.SetActive(false);
        _vip_progress_bar.value = 1.0f;

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Worldboss_Point_Label", string.Empty);
    }

	public override void _ChangeScene( int iPartType)
	{
        // Scene entry through the base class only reloads player contents; tab selection happens
        // in ChangeScene.
        fcSingleton<fcPlayerInfo>.Instance.ReLoadContents();
    }
  
    /// <summary>
    /// UI 변경 함수
    /// </summary>
    public void ChangeScene(fcE_UI_PART part)
    {
        // Opening the Carat tab is refused when ChageSceneCheck fails; if no tab is shown yet, the
        // first shop type is opened instead so the screen is never left empty.
        if (fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat) == part &&
                    !ChageSceneCheck(part) )
        {
            if (_now_type == fcE_UI_PART.None)
                ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetFirstShopType());

            return;
        }

        // Reselecting the current tab does nothing, so none of the refresh below runs.
        if (_now_type == part)
            return;

        SetVIPData();
        // Builds the tab cache only on the first call; later calls return immediately.
        _SetShopDataInfo();

        // Point and random UI are hidden first and turned back on only by the shop types that need
        // them in the switch below.
        _go_point.SetActive(false);
        _go_random_ui.SetActive(false);
        _now_type = part;
        _part.CreateItem();
        SetEvent();

        // Every part with unseen packages and every part with free shop data gets a notice badge,
        // except FreeBox entries while the random box timer is still running.
        foreach (fcE_UI_PART item in fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.Keys)
            _part.SetNotice(item, true);

        foreach (fcDataInfoShop info in fcSingleton<fcDataManager>.Instance._other_data.p_free_shopdata)
        {
            if (info._shop_sell_type == fcE_SHOP_SELL_TYPE.FreeBox &&
                fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time > 0)
                continue;

            _part.SetNotice(info._part, true);
        }


        // The tab being opened has its badge cleared last so the loops above cannot turn it back
        // on.
        _part.SetNotice(_now_type, false);
        _part.SetActive(_now_type);

        // Random tabs get their items from the server list request sent by _SetRandomShopInfo, so
        // their local list is cleared instead of built.
        if (part != fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Random))
            _scr.CreatePurchaseItem(_now_type);
        else
            _scr.DeleteItemAll();
        
        string contents = string.Empty;

        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Point_MileageIcon", false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Point_Icon", true);

        fcE_SHOP_TYPE type = fcSingleton<fcDataManager>.Instance._other_data.GetShopType(_now_type);

        UILabel text = null;
        fcGameObject.FindComponent<UILabel>(gameObject, "Contents_Label", ref text, false);

        // Default label width; only the Mileage case widens it to 880 for its longer info text.
        text.width = 605;

        switch (type)
        {
            case fcE_SHOP_TYPE.Carat:
                // Opening the Carat tab also triggers a purchase check with the cash-click type.
                fcSingleton<fcPurchaseManager>.Instance.CheckPurchase(fcE_Billing_CheckType.Click_Cash);
                break;
            case fcE_SHOP_TYPE.DeathMatch:
                _go_point.SetActive(true);
                _point_icon.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType(fcE_SHOP_BUY_TYPE.GamePoint, fcE_ITEM_GAMEPOINT_TYPE.DeathMatchPoint);
                break;
            case fcE_SHOP_TYPE.WorldBoss:
                _go_point.SetActive(true);
                _point_icon.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType(fcE_SHOP_BUY_TYPE.GamePoint, fcE_ITEM_GAMEPOINT_TYPE.WorldBossPoint);
                // World boss shop shows both the point counter and the random shop reset time,
                // using the world boss random shop key.
                _SetRandomShopInfo(fcSingleton<fcDataManager>.Instance._other_data._world_boss_random_shop_key, ref contents);
                break;
            case fcE_SHOP_TYPE.Guild:
                _go_point.SetActive(true);
                _point_icon.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType(fcE_SHOP_BUY_TYPE.GamePoint, fcE_ITEM_GAMEPOINT_TYPE.GuildPoint);
                break;
            case fcE_SHOP_TYPE.Event:
                // Opening the event tab saves the event shop item state through the user config.
                fcSingleton<fcUserConfig>.Instance.SaveEventShopItem();
                break;
            case fcE_SHOP_TYPE.Mileage:
                _go_point.SetActive(true);
                contents = fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Mileage_Info");
                text.width = 880;
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Point_MileageIcon", true);
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Point_Icon", false);
                break;
            case fcE_SHOP_TYPE.Random:
                _SetRandomShopInfo(fcSingleton<fcDataManager>.Instance._other_data._normal_random_shop_key, ref contents);
                break;
        }

        text.text = contents;

        // Runs after the switch because the point label is only filled for tabs whose point UI was
        // just activated.
        UpdatePointUI();

        // Picks the first active ShopPart entry for the current tab; later matches are ignored.
        foreach (fcDataInfoBase t in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.ShopPart].Values)
        {
            fcDataInfoShopPart part_data = t as fcDataInfoShopPart;

            if (part_data._active == false)
                continue;
            if (_now_type != part_data._part)
                continue;

            _part_data = part_data;
            break;
        }
        // The send-shop button offers the opposite shop: from a part whose UI type contains "Cash"
        // it leads to the normal shop, otherwise to the cash shop; Event_Click uses the same test.
        if(_part_data._ui_shop_type.Contains("Cash"))
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_sendshop, "GT_SendNormalShop");
        else
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_sendshop, "GT_SendCashShop");

        // Any running reward effect from the previous tab is destroyed when the tab changes.
        if (_effect != null)
            fcSingleton<fcEffectManager>.Instance.DestroyEffect(_effect);

        ResetUILabel();
        _button_table.Reposition();
    }

    /// <summary>
    /// Relies on _part_data, so it is only meaningful after ChangeScene has set it.
    /// </summary>
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.SetTilteLabel(_part_data._name);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_benefit, "GT_VIP_Benefit");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_reset, "GT_Shop_Btn_ResetItem");
    }

	/// <summary>
	/// Returning true keeps the back action inside the shop: during the reward effect, while a
	/// multi-artifact view exists, or to close the VIP window.
	/// </summary>
	public override bool OnBack()
    {
        if (_go_effect != null && _go_effect.activeSelf == true)
            return true;

        if (_multi_artifact != null)
        {
            return true;
        }

        if (_vip_window.gameObject.activeSelf == true)
        {
            _vip_window.Close();
            return true;
        }

        return false;
    }

	/// <summary>
	/// Clearing _now_type makes the next ChangeScene run fully even for the same tab, and lets the
	/// Carat fallback apply on the next open.
	/// </summary>
	public override void _CloseScene()
    {
        if(_effect != null)
            fcSingleton<fcEffectManager>.Instance.DestroyEffect(_effect);
        
        _now_type = fcE_UI_PART.None;
    }

    /// <summary>
    /// Carat tab needs the BuyCarat content switched on and a non-guest login; a guest who confirms
    /// the message is sent to account linking in the options screen. Other parts always pass.
    /// </summary>
    public bool ChageSceneCheck(fcE_UI_PART part)
    {
        if(part == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat))
        {
            if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.BuyCarat) == false)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK, null);
                return false;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_Guest", fcE_MESSAGE_BOX_TYPE.OK, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
                {
                    if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.AccountLinking);
                    }
                });
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Dispatches clicks by button name.
    /// </summary>
    void Event_Click(string strName)
    {
        if (strName == _btn_reset)
        {
            RandomShopInfo data;

            // Without random shop state for the current key there is no refresh count to price, so
            // the reset is skipped.
            if (!_random_info.TryGetValue(_random_key, out data) || data == null)
                return;

            // The price uses the next refresh number; e.g. after 2 refreshes the cost for refresh
            // 3 is asked for.
            int cost = fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCost(_random_key, data.refresh_random_shop_cnt + 1);
            fcGameText.SetText("GT_RandomItem_Reset_Contents");
            fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_PurchaseRight_Count"));
            fcGameText.Replace("{Value}", data.refresh_random_shop_cnt.ToString());
            fcGameText.Replace("{Max}", fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCount(_random_key).ToString());

            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, cost, fcE_SHOP_BUY_TYPE.Carat,
                () =>
                {
                    // The limit is checked again when the purchase is confirmed; at or above the
                    // allowed count an error is shown and no refresh request is sent.
                    if (data.refresh_random_shop_cnt >= fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCount(_random_key))
                    {
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_ResetItem_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
                        return;
                    }
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_RandomShopRefreshReq();
                }, null);

        }
        else if (strName == _btn_benefit)
        {
            _vip_window.gameObject.SetActive(true);
            _vip_window.SetData();
        }
        else if (strName == _btn_vip_tip)
        {
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_VIP_Tip"), string.Empty);
        }
        else if (strName == _btn_sendshop)
        {
            // Same "Cash" test as in ChangeScene, so the button goes where its label says.
            if (_part_data._ui_shop_type.Contains("Cash"))
            {
                ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Random));
            }
            else
            {
                ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
            }
        }
    }

    void _SetShopDataInfo()
    {
        //한번만 체크 한다. data.xml 에 데이터가 변경되면 꼭 체크해줘야 한다.
        if (_purchase_tab_list.Count > 0)
            return;

        _purchase_tab_list.Clear();
        foreach (fcDataInfoBase t in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
        {
            fcDataInfoShop data = t as fcDataInfoShop;
            if (data._active == false)
                continue;
            // Entries without a real tab (None or Count) are never listed.
            if (data._part == fcE_UI_PART.None || data._part == fcE_UI_PART.Count)
                continue;
            // Free-purchase entries are listed only when the player has a remaining count above
            // zero for that key; a missing key or zero hides them.
            if(data._shop_buy_type == fcE_SHOP_BUY_TYPE.FreePurchase)
            {
                if(fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.ContainsKey(data._key))
                {
                    if(fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list[data._key] <= 0)
                        continue;
                }
                else
                    continue;
            }

            if (_purchase_tab_list.ContainsKey(data._part) == false)
            {
                List<fcDataInfoShop> t1 = new List<fcDataInfoShop>();
                t1.Add(data);
                _purchase_tab_list.Add(data._part, t1);
            }
            else
                _purchase_tab_list[data._part].Add(data);
        }

        // Each tab's list is ordered by ascending _sort; List.Sort is not stable, so entries with
        // equal _sort have no fixed order.
        foreach (List<fcDataInfoShop> t in _purchase_tab_list.Values)
        {
            t.Sort(delegate (fcDataInfoShop x, fcDataInfoShop y)
            {
                if (x._sort < y._sort)
                    return -1;
                if (x._sort > y._sort)
                    return 1;
                return 0;
            });
        }
    }

    /// <summary>
    /// Resets the discount value to 0 before GetEvent fills it by reference, so a missing event
    /// leaves 0 rather than a stale value.
    /// </summary>
    public void SetEvent()
    {
        _event_magic_value = 0;

        _part.SetEvent(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Random),
            fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.RandomshopDiscount, ref _event_magic_value));
    }

    /// <summary>
    /// Clears the saved flag of each package key in the part (stored as the player option key plus
    /// "Package_" and the key), saves once, then drops the part so ChangeScene stops badging it.
    /// </summary>
    public void SetNotifyPakageList(fcE_UI_PART part)
    {
        List<int> shop_key_list = new List<int>();

        if (fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.TryGetValue(part, out shop_key_list) == false)
            return;

        foreach (int shop_key in shop_key_list)
        {
            fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Package_" + shop_key, false);
        }
        fcGameConfig.Save();

        fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.Remove(part);
    }

    /// <summary>
    /// Shows the reward for a purchase, either directly or after a two-second effect, depending on
    /// _GetDoEffectShopItem; _reward_shop_data must be set beforehand for the effect and popup to
    /// use it.
    /// </summary>
    public void SetRewardEffect(fcE_SHOP_SELL_TYPE type, fcRewardData data, bool mail_call = false)
    {
        _reward_data = data;
        _mail_message = mail_call;
        string add_string = string.Empty;

        if (type == fcE_SHOP_SELL_TYPE.Item)
        {
            // Items that cannot be sold get an extra line appended to the popup text.
            fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data.value, fcE_DATAINFO_TYPE.Item);

            if (item_data != null && item_data.p_is_sell_item == false)
                add_string = "\n" + fcSingleton<fcGameText>.Instance.GetText("GT_We_Purchase_Warehouse_Comment");
        }

        // Without an effect the popup is shown at once and the method ends here.
        if (_GetDoEffectShopItem() == false)
        {
            if (_reward_data != null)
            {
                if (_mail_message)
                {
                    fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(_reward_data, delegate ()
                    {
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Quest_Complete_Check", fcE_MESSAGE_BOX_TYPE.OK);
                    }, add_string);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(_reward_data, null, add_string, _reward_shop_data);
                }
                // Clearing the reward ensures the same reward is not shown twice.
                _reward_data = null;
            }
            return;
        }

        _go_effect.SetActive(true);
        // The title bar is hidden during the effect and restored by the timer callback.
        fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);

        if (_effect != null)
            fcSingleton<fcEffectManager>.Instance.DestroyEffect(_effect);

        if (_reward_shop_data != null)
        {
            // A non-empty _icon is drawn with alpha; otherwise _icon_r is drawn as opaque.
            if (_reward_shop_data._icon != string.Empty)
                fcSingleton<fcUIManager>.Instance.CreateTexture(_tex_effect, _reward_shop_data._icon, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
            else
                fcSingleton<fcUIManager>.Instance.CreateTexture(_tex_effect, _reward_shop_data._icon_r, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

            // The icon is set to its native size and then enlarged 2.5 times on every axis for the
            // effect.
            _tex_effect.MakePixelPerfect();
            _tex_effect.transform.localScale = new Vector3(_tex_effect.transform.localScale.x * 2.5f, _tex_effect.transform.localScale.y * 2.5f, _tex_effect.transform.localScale.z * 2.5f);
        }

        _effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.ShopArtifactEffect, gameObject, 100);
        
        fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ShopFreeGameble);

        // After two seconds the overlay closes and the stored reward popup opens; add_string is
        // captured here so the delayed popup keeps the warehouse line.
        fcTimer_Callback.Begin(gameObject, 2f, delegate ()
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
            _go_effect.SetActive(false);

            if (_reward_data != null)
            {
                if (_mail_message)
                {
                    fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(_reward_data, delegate ()
                    {
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Quest_Complete_Check", fcE_MESSAGE_BOX_TYPE.OK);
                    }, add_string);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(_reward_data, null, add_string, _reward_shop_data);
                }
                _reward_data = null;
            }

        });
    }

    /// <summary>
    /// Decides whether a purchase gets the effect: no shop data means no effect, and an Item sale
    /// with no random group but a positive _shop_param1 skips it; everything else plays it.
    /// </summary>
    bool _GetDoEffectShopItem()
    {
        fcDataInfoShop shopData = _reward_shop_data;

        if (shopData == null)
            return false;

        fcE_SHOP_SELL_TYPE sellType = shopData._shop_sell_type;
        switch (sellType)
        {
            case fcE_SHOP_SELL_TYPE.Item:
                {
                    //아이템 이펙트 연출 수량이 조건보다 많은 경우 PASS
                    if (shopData._random_group_key <= 0 && shopData._shop_param1 > 0)
                        return false;
                }
                break;
        }

        return true;
    }

    /// <summary>
    /// Shows the random shop UI, writes the next reset time into contents and requests the item
    /// list for the given key.
    /// </summary>
    void _SetRandomShopInfo(int random_shop_key, ref string contents)
    {
        _go_random_ui.SetActive(true);
        _random_key = (ushort)random_shop_key;

        string am_pm = string.Empty;
        string refresh_time = string.Empty;

        // Server-adjusted UTC time, reduced to seconds since midnight; e.g. 10:30:00 gives 37800.
        DateTime temp_time = DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        int current_time = temp_time.Hour * 60 * 60 + temp_time.Minute * 60 + temp_time.Second;
        // Reset hour converted to seconds; with a reset hour of 12 this is 43200, so offset_time
        // is 5400 and the shown time is local now plus 1 h 30 min.
        int reset_time = fcSingleton<fcPlayerInfo>.Instance.GetUTCTimeShopReset(_random_key) * 60 * 60;
        int offset_time = reset_time - current_time;

        DateTime  to_time = DateTime.Now.AddSeconds(offset_time);

        int hour = to_time.Hour;

        // The zero pad is decided from the 24-hour value before the hour is converted to 12-hour
        // form; e.g. 9:05 gives "09 : 05" with the AM text.
        if (to_time.Hour < 10)
            refresh_time += "0";

        if (hour > 12)
            hour -= 12;

        refresh_time += hour + " : ";

        if (to_time.Minute < 10)
            refresh_time += "0";

        refresh_time += to_time.Minute;

        // AM or PM is chosen from the unconverted 24-hour hour.
        if (to_time.Hour >= 12)      
            am_pm = fcSingleton<fcGameText>.Instance.GetText("GT_PM");
        else
            am_pm = fcSingleton<fcGameText>.Instance.GetText("GT_AM");

        fcGameText.SetText("GT_Shop_Random_Reset");
        fcGameText.Replace("{Date}", am_pm);
        fcGameText.Replace("{Time}", refresh_time);
        contents = fcGameText.p_temp_text;
        // The list request goes out after the label is set; the items arrive later through the
        // network handler.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_RandomShopListReq(_random_key);
    }

    /// <summary>
    /// Only one multi-artifact view exists at a time: an open one is closed before a new one is
    /// created and filled with the keys.
    /// </summary>
    public void ShowMultiGamble(ushort[] keys)
    {
        if (_multi_artifact != null)
        {
            _multi_artifact.Close();
        }

        _multi_artifact = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Shop_MultiArtifact>(gameObject.transform, "ShopBuyArtifact_Ani");
        _multi_artifact.SetData(keys);
    }

    /// <summary>
    /// Same as the single-array overload but also passes a count per key.
    /// </summary>
    public void ShowMultiGamble(ushort[] keys, uint[] cnt)
    {
        if (_multi_artifact != null)
        {
            _multi_artifact.Close();
        }

        _multi_artifact = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Shop_MultiArtifact>(gameObject.transform, "ShopBuyArtifact_Ani");
        _multi_artifact.SetData(keys, cnt);
    }

    /// <summary>
    /// Refreshes VIP data, then fills the point label only for the WorldBoss, Guild, DeathMatch or
    /// Mileage tab while its point UI is visible; any other tab gets an empty label.
    /// </summary>
    public void UpdatePointUI()
    {
        SetVIPData();

        string point = string.Empty;

        if (_now_type == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.WorldBoss) && _go_point.activeSelf == true)
        {
            point = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));
        }
        if (_now_type == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Guild) && _go_point.activeSelf == true)
        {
            point = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetGamePoint(fcE_ITEM_GAMEPOINT_TYPE.GuildPoint));
        }
        if (_now_type == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.DeathMatch) && _go_point.activeSelf == true)
        {
            point = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint));
        }
        if (_now_type == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Mileage) && _go_point.activeSelf == true)
        {
            point = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mileage);
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Point_Label", point);
    }

    /// <summary>
    /// With the ShowVIP content off the VIP block is hidden and nothing else changes; with it on
    /// the send-shop button is hidden and the VIP block filled.
    /// </summary>
    public void SetVIPData()
    {
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP) == false)
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "VIP", false);
            return;
        }
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_sendshop , false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "VIP", true);

        int MaxVIPLevel = fcSingleton<fcDataManager>.Instance.GetMaxVipLevel();
        int VIPLevel = fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point);
        // Next level is capped at the maximum; with max 10, level 8 gives 9 and levels 9 or 10
        // give 10.
        int NextLevel = (((VIPLevel + 1) >= MaxVIPLevel) ? MaxVIPLevel : (VIPLevel + 1));

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "VIPLevel", VIPLevel.ToString());

        int NeedVipPoint = 0;
        
        fcDataInfoVIP VIPData = fcSingleton<fcDataManager>.Instance.GetVipData(NextLevel);
        // Need stays 0 if no VIP data exists for the next level.
        if (VIPData != null)
            NeedVipPoint = VIPData._point;

        fcGameText.Reset();
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetNumberComma((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point)
            + " / " + fcSingleton<fcGameText>.Instance.GetNumberComma(NeedVipPoint));

        // At max level the bar is full and no next-step text is added.
        if (VIPLevel >= MaxVIPLevel)
        {
            _vip_progress_bar.value = 1.0f;
        }
        else
        {
            // Progress compares total points with the next level's point requirement; e.g. 1500 of
            // 2000 fills 0.75 and the text shows 500 more to reach the next level.
            float t = (float)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point / NeedVipPoint;
            _vip_progress_bar.value = t;

            fcGameText.Append("  " + fcSingleton<fcGameText>.Instance.GetText("GT_VIP_NextStep"));
            fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(NeedVipPoint - (int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point));
            fcGameText.Replace("{VIP}", NextLevel.ToString());   
        }
    

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "VIP_Contents", fcGameText.p_temp_text);
    }
}
