/*
 * Singleton front end that creates the Android billing backend once and forwards calls to it,
 * turning item keys into shop rows through fcDataManager. Before Init, each call does nothing or
 * returns false or an empty string.
 */
using UnityEngine;

public class fcPurchaseManager : fcSingleton<fcPurchaseManager>
{
    public fcPurchaseManager()
    {

    }

    /// <summary>
    /// Enable runs before Init so the backend's event handlers are attached before billing starts
    /// and reports support. Repeated calls do nothing.
    /// </summary>
    public void Init()
    {
        if (_purchase != null)
            return;

        _purchase = new fcPurchaseAndroid();

        if (_purchase == null)
            return;

        _purchase.Enable();
        _purchase.Init();
    }

    /// <summary>
    /// An unknown item key is ignored. pay_load returns to the backend as the developer payload of
    /// the purchase.
    /// </summary>
    public void RequestBuy(int item_key, int pay_load, string token = null, bool sandbox = false)
    {
        if (_purchase == null)
            return;

        fcDataInfoShop buy_item = fcDataManager.Instance.GetDataInfo<fcDataInfoShop>(item_key, fcE_DATAINFO_TYPE.Shop);
        if (buy_item == null)
            return;

        _purchase.RequestBuy(buy_item, pay_load, token, sandbox);
    }

    public void Enable()
    {
        if (_purchase == null)
            return;

        _purchase.Enable();
    }

    public void Disable()
    {
        if (_purchase == null)
            return;

        _purchase.Disable();
    }

    public bool IsBilling()
    {
        if (_purchase == null)
            return false;

        return _purchase.IsBilling();
    }

    public void CheckPurchase(fcE_Billing_CheckType check_type)
    {
        if (_purchase == null)
            return;

        _purchase.CheckPurchase(check_type);
    }

    public void Update()
    {
        if (_purchase == null)
            return;

        _purchase.Update();
    }

    /// <summary>
    /// Consumes the store product of the shop row found for item_key. An unknown key does nothing.
    /// </summary>
    public void Consume(int item_key)
    {
        if (_purchase == null)
            return;

        fcDataInfoShop buy_item = fcDataManager.Instance.GetDataInfo<fcDataInfoShop>(item_key, fcE_DATAINFO_TYPE.Shop);
        if (buy_item == null)
            return;

        _purchase.Consume(buy_item);
    }

    public string GetPrice(fcDataInfoShop shop_info)
    {
        if (_purchase == null)
            return string.Empty;

        return _purchase.GetPrice(shop_info);
    }

    private fcPurchaseBase _purchase = null;
}
