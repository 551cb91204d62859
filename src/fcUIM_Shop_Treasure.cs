/*
 * Tab for treasure goods. ChangePart builds the Shop_Treasure purchase list and, when the player
 * has a remaining-package entry for this tab, shows the package list and hides the tab's notice
 * marker. Two tutorial helpers build the list with the tutorial flag set and buy an angel stone
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Shop_Treasure : fcUIPart
{
    private fcUIM_Shop_ScrollView _scrollview;
    private GameObject _go_notice;
    ///=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }
    public GameObject p_go_notice { get { return _go_notice; } set { _go_notice = value; } }
    //=========유니티 함수==========================
    #region [ 유니티 함수]
    void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);

        // The notice marker lives under the scene's tab object named after Shop_Treasure, so it
        // can be hidden from inside this panel.
        GameObject tab = fcGameObject.FindChild(p_scene.gameObject, fcE_UI_PART.Shop_Treasure.ToString());
        _go_notice = fcGameObject.FindChild(tab, "IsNotice");
        _go_notice.SetActive(false);
    }
    #endregion //유니티 함수

    #region [ 외부에서 1회 호출용 [public] ]
    public override void ChangePart()
    {
        _scrollview.CreatePurchaseItem(fcE_UI_PART.Shop_Treasure, false);

        if (fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.ContainsKey(fcE_UI_PART.Shop_Treasure))
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.SetPakageList(fcE_UI_PART.Shop_Treasure);
            p_go_notice.SetActive(false);
        }
    }
    public override void ClosePart()
    { 
    
    }

    public void SetTutorialAngelstoneGamble()
    {
        _scrollview.CreatePurchaseItem(fcE_UI_PART.Shop_Treasure, true);
    }

    /// <summary>
    /// Scans the shop table at index 20 for AngelStone entries whose first parameter equals 1. If
    /// several match, the last one in dictionary enumeration order is used. When nothing matches,
    /// no purchase request is sent.
    /// </summary>
    public void GetTutorialAngelstoneGamble()
    {
        fcDataInfoShop data = null;
        Dictionary<int, fcDataInfoBase> dic = fcSingleton<fcDataManager>.Instance._data_list[20];
        foreach (fcDataInfoBase db in dic.Values)
        {
            fcDataInfoShop tmp = db as fcDataInfoShop;
            if (tmp._shop_sell_type != fcE_SHOP_SELL_TYPE.AngelStone)
                continue;

            if (tmp._shop_param1 != 1)
                continue;

            data = tmp;
        }

        if (data != null)
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_PurchaseShopItemReq(data,0);
    }
    #endregion //외부에서 1회 호출용
}
