/*
 * Shows the level-up package shop item together with its quest list. RefleshUI loads the shop
 * entry named by a key in the other data and writes a contents text that holds the sell value and
 * the carat total of every level-up package quest reward. It then sets the price label and
 * currency sprite, updates the overlay, and rebuilds the quest scroll view. A click on the
 * purchase button checks that carat sales are on and that the package was not already bought, then
 * opens the purchase dialog; its confirm callback sends a cash or a shop purchase request. _data
 * is only assigned in RefleshUI.
 */
using UnityEngine;

public class fcUIM_Reward_PartLevelUpPackageQuest : MonoBehaviour
{
    private const string _btn_purchase = "Btn_Purchase";

    private fcUIM_Quest_ScrollView  _scr;
    public  fcUIM_Quest_ScrollView  p_scr
    {
        get
        {
            return _scr;
        }

        set
        {
            _scr = value;
        }
    }

    /// <summary>
    /// Overlay object that UpdateUI shows while the quest manager reports the package as not
    /// purchased.
    /// </summary>
    private GameObject              _go_bisble;
    private fcDataInfoShop          _data;

    void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_purchase, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_Quest_ScrollView>(this.gameObject, "ScrollView", ref _scr);
        _go_bisble = fcGameObject.FindChild(this.gameObject, "Disble");

        this.ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Title_Label", "GT_LevelUpPackage_Title");
    }

    public void RefleshUI()
    {
        // Every later line of this method reads fields of _data without a null check, so the key
        // must resolve to a shop entry.
        _data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(fcSingleton<fcDataManager>.Instance._other_data._package_levelup_shop_key, fcE_DATAINFO_TYPE.Shop);

        // fcGameText works on one shared temporary text. SetText loads the template, each Replace
        // edits it in place, and p_temp_text is read last, so these four calls must stay in this
        // order.
        fcGameText.SetText("GT_LevelUpPackage_Contents");
        fcGameText.Replace( "{Carat}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_sell_value));
        fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(this._GetTotalCarat()));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Contents_Label", fcGameText.p_temp_text, false);

        // Real-money items show the price string from the purchase manager; every other buy type
        // shows its numeric buy value.
        string szText = (_data._shop_buy_type == fcE_SHOP_BUY_TYPE.Purchase) ? fcSingleton<fcPurchaseManager>.Instance.GetPrice(_data) : fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_buy_value);
        fcGameObject.FindChild(this.gameObject, "BuyTex").GetComponent<UISprite>().spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType(_data._shop_buy_type, _data._point_type);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Buy_Label", szText, false);

        this.UpdateUI();

        _scr.CreateItem(fcE_SUB_QUEST_TYPE.LevelUpPackage, UIWidget.Pivot.Top);
    }

    private void Event_Click(string strName)
    {
        if (_btn_purchase == strName)
        {
            // BM 판매 종료 체크
            if (! fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.BuyCarat))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            // 구매리스트에 해당 아이템이 있으면 진행 불가 아이디값은 다를 수 있어서 키값으로 구분
            if (fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.ContainsKey(_data._key))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_SoldOut", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if (_data != null)
            {
                if (_data._shop_buy_type == fcE_SHOP_BUY_TYPE.Purchase)
                {
                    // For real-money purchases the dialog receives the price string and its
                    // confirm sends a cash item request with the shop key; for other buy types it
                    // receives the numeric value and sends a shop item request.
                    fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase"),
                                                                         fcSingleton<fcPurchaseManager>.Instance.GetPrice(_data),
                                                                         _data._shop_buy_type,
                                                                         () => { fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_PurchaseCashItemReq(_data._key); },
                                                                         null);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase"),
                                                                         _data._shop_buy_value,
                                                                         _data._shop_buy_type,
                                                                         delegate() { fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_PurchaseShopItemReq(_data, 0); },
                                                                         null);
                }
            }
        }
    }

    public void UpdateUI()
    {
        // The overlay is active exactly when GetLevelUpPackagePurchase returns false.
        _go_bisble.SetActive(fcSingleton<fcQuestManager>.Instance.GetLevelUpPackagePurchase() ? false : true);
    }

    /// <summary>
    /// Adds up the reward count of every level-up package quest; for example, quests rewarding 100,
    /// 200 and 300 give 600. The dictionary indexer throws KeyNotFoundException when no level-up
    /// package entry exists.
    /// </summary>
    private int _GetTotalCarat()
    {
        int result = 0;

        var datas = fcSingleton<fcDataManager>.Instance._other_data.p_quests[fcE_SUB_QUEST_TYPE.LevelUpPackage];
        foreach (fcDataInfoQuest item in datas.Values)
        {
            result += item.reward_data.count;
        }

        return result;
    }
}
