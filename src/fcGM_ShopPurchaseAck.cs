/// <summary>
/// Keeps the free-purchase counts and package purchase records in fcPlayerInfo in step with the
/// server, and refreshes the shop UI. List messages clear their collections when the start flag is
/// set and then upsert each entry, so a list split across several packets builds up. Update
/// messages upsert a single entry. A package goes to the continue key list when the shop table
/// marks it as continue, and otherwise to a dictionary from product type to remaining time. Most of
/// the work happens in SetData, and UI refreshes run only while the shop UI is open in the main
/// scene.
/// </summary>
public class fcGM_FreePurchaseListAck : fcGameMessage
{
    public fcGM_FreePurchaseListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_FreePurchaseListAck packet = new fcPacket_FreePurchaseListAck();
        packet.ByteToPacket(pData);

        // Only a packet with start set clears the list, so later packets of the same list add to
        // it.
        if (packet.start)
            fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.Clear();

        for (int i = 0; i < packet.free_product_count; ++i)
        {
            FreePurchaseInfo free_info = packet.free_product_info[i];

            // Removing an existing key before Add stops a repeated product type from throwing, and
            // the last count received wins.
            if (fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.ContainsKey(free_info.free_product_type))
                fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.Remove(free_info.free_product_type);

            fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.Add(free_info.free_product_type, free_info.free_product_cnt);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_UpdateFreePurchaseAck : fcGameMessage
{
    /// <summary>
    /// Product type of the single entry that this packet updates.
    /// </summary>
    private int _key = 0;

    public fcGM_UpdateFreePurchaseAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdateFreePurchaseAck packet = new fcPacket_UpdateFreePurchaseAck();
        packet.ByteToPacket(pData);

        _key = packet.free_product_info.free_product_type;

        // Adds a new product type, or overwrites the count of one already present.
        if (!fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.ContainsKey(_key))
            fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.Add(_key, packet.free_product_info.free_product_cnt);
        else
            fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list[_key] = packet.free_product_info.free_product_cnt;
    }

    public override bool Update()
    {
        // The timer is refreshed only while the shop UI is open in the main scene.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
                fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.UpDateTimer();            
        }
        return false;
    }

}

public class fcGM_PackagePurchaseListAck : fcGameMessage
{
    public fcGM_PackagePurchaseListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PackagePurchaseListAck packet = new fcPacket_PackagePurchaseListAck();
        packet.ByteToPacket(pData);

        // Both collections are cleared together, because each product is recorded in only one of
        // them.
        if (packet.start)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.Clear();
            fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Clear();
        }

        for (int i = 0; i < packet.package_purchase_cnt; ++i)
        {
            PackagePurchaseInfo package_info = packet.package_purchase_info[i];

            fcDataInfoShop shop = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(package_info.product_type, fcE_DATAINFO_TYPE.Shop);

            // A product missing from the shop table is skipped in list packets.
            if (shop == null)
                continue;

            // Continue products store their table key once in the key list; all other products map
            // product type to remain_time.
            if (shop._is_continue > 0)
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Contains(shop._key))
                    fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Remove(shop._key);

                fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Add(shop._key);
            }
            else
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.ContainsKey(package_info.product_type))
                    fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.Remove(package_info.product_type);

                fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.Add(package_info.product_type, package_info.remain_time);
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_UpdatePackagePurchaseAck : fcGameMessage
{
    public fcGM_UpdatePackagePurchaseAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdatePackagePurchaseAck packet = new fcPacket_UpdatePackagePurchaseAck();
        packet.ByteToPacket(pData);

        // 상점에서 구매한지 팝업을 띄운다
        bool isPopPopup = true;

        fcDataInfoShop shop_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(packet.package_purchase_info.product_type, fcE_DATAINFO_TYPE.Shop);

        if (shop_info != null)
        {
            // These sell types suppress the completion popup. A continue product still shows it,
            // and so does a product missing from the table, because isPopPopup stays true.
            if (shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.CashPackage ||
               shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.SkipCardExpand ||
               shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.Gold ||
               shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.AngelStone ||
               shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.Item ||
               shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.Artifact
                )
            {
                isPopPopup = false;
            }

            if (shop_info._is_continue > 0)
                isPopPopup = true;
        }

        if (isPopPopup)
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Complete_Cash", fcE_MESSAGE_BOX_TYPE.OK, null);

        // A product missing from the shop table is recorded as a non-continue package.
        if (shop_info != null && shop_info._is_continue > 0)
        {
            // Removing before Add keeps the product type in the key list only once.
            if (fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Contains(packet.package_purchase_info.product_type))
                fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Remove(packet.package_purchase_info.product_type);

            fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Add(packet.package_purchase_info.product_type);
        }
        else
        {
            // Adds the product's remaining time, or overwrites the time already stored for it.
            if (!fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.ContainsKey(packet.package_purchase_info.product_type))
                fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.Add(packet.package_purchase_info.product_type, packet.package_purchase_info.remain_time);
            else
                fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list[packet.package_purchase_info.product_type] = packet.package_purchase_info.remain_time;
        }

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
            {
                // A once-only product clears p_reward_shop_data.
                if (shop_info != null && shop_info._is_once)
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.p_reward_shop_data = null;

                // SoldRandomItem reopens the current shop page, p_now_type, so that it redraws.
                if (shop_info != null && shop_info._shop_sell_type == fcE_SHOP_SELL_TYPE.SoldRandomItem)
                {
                    // NGUI Update
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcUIManager>.Instance.p_shop_ui.p_now_type);
                }
            }
        }

        // The package list is saved after every update, whether or not the shop is open.
        fcSingleton<fcUserConfig>.Instance.SavePackageList();
    }

    public override bool Update()
    {
        // Update only refreshes labels, because SetData has already changed the records.
        fcSingleton<fcPlayerInfo>.Instance.UpdateLabel();
        return false;
    }
}

public class fcGM_ArtifacePurchaseMultiAck : fcGameMessage
{
    public fcGM_ArtifacePurchaseMultiAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ArtifacePurchaseMultiAck packet = new fcPacket_ArtifacePurchaseMultiAck();
        packet.ByteToPacket(pData);

        // The results are shown only while the shop UI is open in the main scene; otherwise this
        // message has no visible effect.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
                if (fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ShowMultiGamble(packet.item_key);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_ItemPurchaseMultiAck : fcGameMessage
{
    public fcGM_Packet_ItemPurchaseMultiAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ItemPurchaseMultiAck packet = new fcPacket_ItemPurchaseMultiAck();
        packet.ByteToPacket(pData);

        // Same condition as the artifact multi-purchase, but item counts are passed along with the
        // keys.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
                if (fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ShowMultiGamble(packet.item_key, packet.item_cnt);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_JumpingBoxPurchaseCashAck : fcGameMessage
{
    public fcGM_Packet_JumpingBoxPurchaseCashAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_JumpingBoxPurchaseCashAck packet = new fcPacket_JumpingBoxPurchaseCashAck();
        packet.ByteToPacket(pData);

        // The hero level is set from the packet in any scene, but sold-out marking needs the shop
        // UI to be open in the main scene.
        fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level = packet.level;

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
                if (fcSingleton<fcUIManager>.Instance.p_shop_ui != null)
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.SetSoldOut(packet.product_type);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
