/*
 * Handles shop and purchase acknowledgements: reward grants, carat-for-gold and stamina exchanges,
 * in-app purchase start and consume results, the random shop, and the carat purchase list. Each
 * class decodes its packet in SetData and then either acts at once or keeps values for Update,
 * which makes the UI and manager calls, so SetData must come first. Cash purchases involve two
 * acks here. The purchase ack starts a store request through fcPurchaseManager.RequestBuy behind a
 * loading overlay. The consume ack reports the server's check, shows the matching message, and
 * tells fcPurchaseManager to consume the product in most outcomes.
 */
using System;

public class fcGM_Packet_PurchaseShopItemAck : fcGameMessage
{
    /// <summary>
    /// Starts as type None with zero count and zero value. SetData overwrites all three fields from
    /// the packet.
    /// </summary>
    fcRewardData _data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);

    public fcGM_Packet_PurchaseShopItemAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PurchaseShopItemAck packet = new fcPacket_PurchaseShopItemAck();
        packet.ByteToPacket(pData);

        _data.type = (fcE_REWARD_TYPE)packet.reward_type;
        _data.count = packet.reward_cnt;
        _data.value = packet.reward_value;
    }

    public override bool Update()
    {
        // Type None with a nonzero value is treated as a shop key. The shop data entry is looked
        // up, and if it is found, a ShopPurchase event is tracked with the entry's sell type and
        // key.
        if(_data.type == fcE_REWARD_TYPE.None && _data.value != 0) 
        {
            var shopInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(_data.value, fcE_DATAINFO_TYPE.Shop);
            if ( shopInfo != null )
            {
                fcTrackEvent.TrackEvent(
                    "ShopPurchase",
                    shopInfo._shop_sell_type.ToString(),
                    shopInfo._key.ToString(),
                    null,
                    0,
                    false
                );
            }

        }
        if (_data.type != fcE_REWARD_TYPE.None || _data.type != fcE_REWARD_TYPE.Count)
        {
            // The reward popup is given a callback that shows the GT_Quest_Complete_Check message.
            fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(
                _data,
                () =>
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Quest_Complete_Check", fcE_MESSAGE_BOX_TYPE.OK);
                }
            );

            // The shop's point display is refreshed only while the shop UI of the main scene is
            // current.
            if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
            {
                fcSingleton<fcUIManager>.Instance.p_shop_ui.UpdatePointUI();
            }
        }



        return false;
    }
}

public class fcGM_Packet_ExchangeCaratToGoldAck : fcGameMessage
{
    /// <summary>
    /// Gold and carat amounts are each kept in two parts, reward and purchase, exactly as the
    /// packet reports them.
    /// </summary>
    int _result;
    int _old_gold;
    int _reward_carat;
    int _purchase_carat;
    int _reward_gold;
    int _purchase_gold;

    public fcGM_Packet_ExchangeCaratToGoldAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ExchangeCaratToGoldAck packet = new fcPacket_ExchangeCaratToGoldAck();
        packet.ByteToPacket(pData);

        // Cash 구매 하며 얻은 계산
        _result = packet.result;
        // Gold is sampled when the ack is decoded, before Update adds the new amounts, so the
        // popup can later show the difference.
        _old_gold = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold;
        _reward_gold = packet.result_gold_reward;
        _purchase_gold = packet.result_gold_purchase;
        _reward_carat = packet.result_carat_reward;
        _purchase_carat = packet.result_carat_purchase;
    }

    public override bool Update()
    {
        if (_result == 0)
        {
            // The reward and purchase parts are added separately, for gold and then for carat.
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddGold(_reward_gold, _purchase_gold);
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddCarat(_reward_carat, _purchase_carat);

            if (fcSingleton<fcUIManager>.Instance.p_titlebar != null)
            {
                fcSingleton<fcUIManager>.Instance.p_titlebar.UpdateUI();
            }

            // The popup is shown only when the shop UI exists and its object is active. The title
            // bar refresh above runs regardless of the shop.
            if (fcSingleton<fcUIManager>.Instance.p_shop_ui != null &&
                fcSingleton<fcUIManager>.Instance.p_shop_ui.gameObject.activeSelf == true)
            {
                // The amount shown is the change in gold since SetData. Example: 1000 gold at
                // decode and 1500 after AddGold means 500 is passed as the third argument, with 0
                // as the second.
                fcRewardData data = new fcRewardData(
                    fcE_REWARD_TYPE.Gold,
                    0,
                    fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold - _old_gold
                    );
                fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(data, null, string.Empty, fcSingleton<fcUIManager>.Instance.p_shop_ui.p_reward_shop_data);
            }
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Error", fcE_MESSAGE_BOX_TYPE.OK);
        }

        return false;
    }
}

public class fcGM_Packet_ChargeActivityAck : fcGameMessage
{
    int _result;
    int _activity_type;
    int _update_second;
    int _reward_carat;
    int _purchase_carat;
    int _activity;

    public fcGM_Packet_ChargeActivityAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ChargeActivityAck packet = new fcPacket_ChargeActivityAck();
        packet.ByteToPacket(pData);

        // Cash 구매 하며 얻은 계산
        _result = packet.result;
        _activity_type = (int)packet.activity_type;
        _update_second = (int)packet.next_activity_update_second;
        _reward_carat = packet.carat_reward;
        _purchase_carat = packet.carat_purchase;
        _activity = (int)packet.activity;
    }

    public override bool Update()
    {
        if (_result == 0)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Comment", fcE_MESSAGE_BOX_TYPE.OK);

            fcE_STAMINA_TYPE type = (fcE_STAMINA_TYPE)_activity_type;
            // The activity type is cast to the stamina enum, and stamina time is set only for
            // values below ActivityCount. Other values still get the carat update and the title
            // bar refresh.
            if (type < fcE_STAMINA_TYPE.ActivityCount)
            {
                fcSingleton<fcPlayerInfo>.Instance.SetStaminaDateTime(_activity_type, _activity, _update_second);
            }

            // Carat is added after the success message is shown, and the title bar refresh is
            // skipped if p_titlebar is null.
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddCarat(_reward_carat, _purchase_carat);
            if (fcSingleton<fcUIManager>.Instance.p_titlebar != null)
            {
                fcSingleton<fcUIManager>.Instance.p_titlebar.UpdateUI();
            }
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Error", fcE_MESSAGE_BOX_TYPE.OK);
        }
        return false;
    }
}

public class fcGM_Packet_PurchaseCashItemAck : fcGameMessage
{
    int _result = 0;
    int _item_key = 0;
    int _payload = 0;

    public fcGM_Packet_PurchaseCashItemAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PurchaseCashItemAck packet = new fcPacket_PurchaseCashItemAck();
        packet.ByteToPacket(pData);
        
        _result = packet.result;
        _item_key = (int)packet.product_type;
        _payload = packet.payload;
    }

    public override bool Update()
    {
        // Result 1 shows the recommend-expire text, and other nonzero results return without a
        // message. Only a zero result reaches the store request.
        if (_result != 0)
        {
            // Error처리
            if (_result == 1)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
                    fcSingleton<fcGameText>.Instance.GetText("GT_RecommendExpireTime"),
                    fcE_MESSAGE_BOX_TYPE.OK
                    );
            }
            return false;
        }

        // A loading overlay, with 600 as its third argument, is shown before RequestBuy is called
        // with the product type and payload.
        fcSingleton<fcUIManager>.Instance.p_loading.Show(true, true, 600f);
        fcSingleton<fcPurchaseManager>.Instance.RequestBuy(_item_key, _payload);

        return false;
    }
}

public class fcGM_Packet_PurchaseCashItemXsollaAck : fcGameMessage
{
    int _result = 0;
    int _item_key = 0;
    int _payload = 0;
    bool _is_send_box = false;
    string _token = string.Empty;

    public fcGM_Packet_PurchaseCashItemXsollaAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PurchaseCashItemXsollaAck packet = new fcPacket_PurchaseCashItemXsollaAck();
        packet.ByteToPacket(pData);
        
        _result = packet.result;
        _item_key = (int)packet.product_type;
        _payload = packet.payload;
        _is_send_box = packet.is_send_box;
        // The token bytes are converted to a string with fcNetManager.ConvertString.
        _token = fcNetManager.ConvertString(packet.token);
    }

    /// <summary>
    /// Starts the request whatever _result holds: it shows loading and calls the four-argument
    /// RequestBuy with the token and the send-box flag.
    /// </summary>
    public override bool Update()
    {
        fcSingleton<fcUIManager>.Instance.p_loading.Show(true, true, 600f);
        fcSingleton<fcPurchaseManager>.Instance.RequestBuy(_item_key, _payload, _token, _is_send_box);
        return false;
    }
}

public class fcGM_Packet_ConsumePurchaseCashItemAck : fcGameMessage
{
    fcPacket_ConsumePurchaseCashItemAck.result_type _result = 0;
    int _item_key = 0;
    int _world_no = 0;

    public fcGM_Packet_ConsumePurchaseCashItemAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ConsumePurchaseCashItemAck packet = new fcPacket_ConsumePurchaseCashItemAck();
        packet.ByteToPacket(pData);

        _result = (fcPacket_ConsumePurchaseCashItemAck.result_type)packet.result;
        _item_key = (int)packet.product_type;
        _world_no = (int)packet.world_no;
    }

    public override bool Update()
    {
        // consume decides whether fcPurchaseManager.Consume runs at the end. It is set in every
        // case except invalid_app_id and incorrect_world_no, which leave the product unconsumed.
        bool consume = false;

        // The shop entry is looked up by product type before the switch. It may be null, and only
        // the success case uses it.
        var info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(_item_key, fcE_DATAINFO_TYPE.Shop);

        switch (_result)
        {
            case fcPacket_ConsumePurchaseCashItemAck.result_type.success:
                consume = true;

                // shopType stays None when no shop entry is found, which sends the success path to
                // the mailbox prompt.
                fcE_SHOP_SELL_TYPE shopType = fcE_SHOP_SELL_TYPE.None;
                if (info != null)
                {
                    shopType = info._shop_sell_type;
                    if (info != null)
                    {
                        var productId = info._android_product;
                        var currency = "KRW";
                        var purchaseAmount = info._shop_buy_value;
                        // Purchase tracking uses the entry's Android product id, the fixed
                        // currency string and the shop buy value.
                        fcTrackEvent.TrackPurchase(productId, currency, purchaseAmount);
                    }
                }

                // JumpingBox purchases reconnect the chat server at once. When the player presses
                // OK, they also reconnect to the load balancer for the current world and recheck
                // the account block. Other products instead offer to switch to the mailbox on OK.
                if (shopType == fcE_SHOP_SELL_TYPE.JumpingBox)
                {
                    fcSingleton<fcPlayerInfo>.Instance.ReconnetChatServer();

                    // 캐쉬 아이템 처리 성공 정보를 표시하고 각지 서버로 재접속한다.
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Complete_Cash"), fcE_MESSAGE_BOX_TYPE.OK,
                        (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
                        {
                            if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                            {
                                fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(fcSingleton<fcPlayerInfo>.Instance.p_world_no);
                                fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.CheckBlockAccount(true);
                            }
                        }
                    );
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Complete_Cash_YesNo", fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
                        (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
                        {
                            if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                            {
                                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_MailBox);
                            }
                        }
                    );
                }
                break;
            case fcPacket_ConsumePurchaseCashItemAck.result_type.invalid_app_id:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Cash_Consume_Error_invalid_app_id",
                        fcE_MESSAGE_BOX_TYPE.OK);
                break;
            case fcPacket_ConsumePurchaseCashItemAck.result_type.invalid_token:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.invalid_payload:
                consume = true;
                {
                    string noText = fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Cash_Consume_Error");

                    // The numeric value of _result is appended in parentheses after the localized
                    // text.
                    noText = noText + "(" + ((int)_result).ToString() + ")";
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(noText, fcE_MESSAGE_BOX_TYPE.OK);
                }
                break;
            case fcPacket_ConsumePurchaseCashItemAck.result_type.incorrect_world_no:
                {
                    // The text key is built from the world number, for example GT_WorldName_3 for
                    // world 3. If the returned text is empty, the number itself is used, and the
                    // name then replaces {Value} in the error text.
                    string worldName = fcSingleton<fcGameText>.Instance.GetText("GT_WorldName_" + _world_no.ToString(), false);
                    if (worldName.Length == 0)
                    {
                        worldName = _world_no.ToString();
                    }
                    string errorText = fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Cash_Consume_Error_incorrect_world_no");
                    errorText = errorText.Replace("{Value}", worldName);
                    errorText = errorText.Replace("{Value}", worldName);
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(errorText, fcE_MESSAGE_BOX_TYPE.OK);
                }
                break;
            case fcPacket_ConsumePurchaseCashItemAck.result_type.db_error:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.consume_error:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.exception:
                consume = true;
                {
                    string noText = fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Cash_Consume_Error_Customer");

                    noText = noText + "(" + ((int)_result).ToString() + ")";
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(noText, fcE_MESSAGE_BOX_TYPE.OK);
                }
                break;
            // These results show no message but still consume the product.
            case fcPacket_ConsumePurchaseCashItemAck.result_type.cancelled_token:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.different_product_id:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.consumed_token:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.used_payload:
            case fcPacket_ConsumePurchaseCashItemAck.result_type.expired_payload:
                consume = true;
                break;
            // Any result not listed above is consumed without a message.
            default:
                consume = true;
                break;
        }

        if (consume == true)
        {
            fcSingleton<fcPurchaseManager>.Instance.Consume(_item_key);
        }
        return false;
    }
}

public class fcGM_Packet_RandomShopListAck : fcGameMessage
{
    int _shop_key = 0;
    public fcGM_Packet_RandomShopListAck()
    {
    }

    /// <summary>
    /// Stores the given random shop info in the shop UI at index shop_type. _shop_key is set only
    /// when the shop UI exists and is active, and otherwise stays 0.
    /// </summary>
    public fcGM_Packet_RandomShopListAck(int shop_type, RandomShopInfo random_shop_info)
    {
        if ( fcSingleton<fcUIManager>.Instance.p_shop_ui != null &&
                fcSingleton<fcUIManager>.Instance.p_shop_ui.gameObject.activeSelf == true)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_info[shop_type] = random_shop_info;
            _shop_key = shop_type;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RandomShopListAck packet = new fcPacket_RandomShopListAck();
        packet.ByteToPacket(pData);

        // The decoded info is stored only in an active shop UI, but _shop_key is set in every
        // case, so Update refreshes using the packet's shop type.
        if (fcSingleton<fcUIManager>.Instance.p_shop_ui != null &&
                fcSingleton<fcUIManager>.Instance.p_shop_ui.gameObject.activeSelf == true)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_info[(int)packet.shop_type] = packet.random_shop_info;
        }
        _shop_key = (int)packet.shop_type;
    }

    public override bool Update()
    {
        // The refresh runs only while the shop UI type is current and the shop UI exists. It sets
        // the VIP data first, then the random items for _shop_key.
        if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop &&
            fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.SetVIPData();
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.SetRandomItem(_shop_key);
        }
        return false;
    }
}

public class fcGM_Packet_RandomShopPurchaseAck : fcGameMessage
{
    /// <summary>
    /// Marks the slot at index as sold out directly from the constructor when the shop UI is
    /// current. SetData does the same with the packet's index, and Update does nothing.
    /// </summary>
    public fcGM_Packet_RandomShopPurchaseAck(int index)
    {
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop &&
            fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.SoldOutItem(index);
        }
    }
    public fcGM_Packet_RandomShopPurchaseAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RandomShopPurchaseAck packet = new fcPacket_RandomShopPurchaseAck();
        packet.ByteToPacket(pData);

        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop &&
            fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.SoldOutItem(packet.index);
        }


        
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_RandomShopRefreshAck : fcGameMessage
{
    public fcGM_Packet_RandomShopRefreshAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        // The refresh ack is decoded and then discarded, and no state is updated.
        fcPacket_RandomShopRefreshAck packet = new fcPacket_RandomShopRefreshAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_RandomShopExpandSlotAck : fcGameMessage
{
    public fcGM_Packet_RandomShopExpandSlotAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        // As with the refresh ack, the expand-slot packet is decoded and no state changes.
        fcPacket_RandomShopExpandSlotAck packet = new fcPacket_RandomShopExpandSlotAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_CaratPurchaseInfoListAck : fcGameMessage
{
    public fcGM_Packet_CaratPurchaseInfoListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CaratPurchaseInfoListAck packet = new fcPacket_CaratPurchaseInfoListAck();
        packet.ByteToPacket(pData);

        // Loops over product_count entries and adds each nonzero product type that is not already
        // in the list, so this packet adds no duplicates and no zeros. Example: [3,0,3,5] against
        // an empty list adds 3, then 5.
        for(int i = 0; i < packet.product_count; i++)
        {
            if(!fcSingleton<fcPlayerInfo>.Instance.p_carat_purchase_list.Contains(packet.product_type[i]))
            {
                if(packet.product_type[i] != 0)
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_carat_purchase_list.Add(packet.product_type[i]);
                }
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_AddCaratPurchaseInfoAck : fcGameMessage
{
    public fcGM_Packet_AddCaratPurchaseInfoAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_AddCaratPurchaseInfoAck packet = new fcPacket_AddCaratPurchaseInfoAck();
        packet.ByteToPacket(pData);

        // Adds a single product type if it is missing, without the zero check that the list ack
        // applies.
        if (!fcSingleton<fcPlayerInfo>.Instance.p_carat_purchase_list.Contains(packet.product_type))
        {
            fcSingleton<fcPlayerInfo>.Instance.p_carat_purchase_list.Add(packet.product_type);
        }
    }

    public override bool Update()
    {
        // The shop's carat display is refreshed only while the shop UI of the main scene is
        // current.
        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.UpdateCaratUI();
        }
        return false;
    }
}
