/*
 * Google Play billing backend built on Prime31's GoogleIAB plugin. Enable subscribes the private
 * handlers to the plugin's events, and Init starts billing. The billing-supported event sets
 * _is_billing and queries inventory for every active purchasable shop item. The inventory result
 * fills _price_container once and replays owned purchases to the server. Purchase results are
 * matched to shop rows by Android product id and reported through fcNetManager packets. GetPrice
 * and IsBilling read the cached prices.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Prime31;

public class fcPurchaseAndroid : fcPurchaseBase
{
    /// <summary>
    /// Store price for one shop item, keyed by the shop _key in _price_container.
    /// </summary>
    private class fcPurchaseData
    {
        public fcPurchaseData(string currency, long micro_price, string display_price)
        {
            _currency = currency;
            _micro_price = micro_price;
            _display_price = display_price;

            // Example: 1,990,000 micros times 0.000001 gives 1.99. The math is done in double and
            // then narrowed to float.
            double micro = micro_price;
            double fSinglePrice = micro * 0.000001f;
            _single_price = (float)fSinglePrice;
        }

        public string               _currency = string.Empty;
        public long                 _micro_price = 0;
        public float                _single_price = 0.0f;
        public string               _display_price = string.Empty;
    }

    public fcPurchaseAndroid() : base()
    {

    }

    /// <summary>
    /// Handlers must already be attached through Enable, or the billing-supported event that starts
    /// the first inventory query is missed.
    /// </summary>
    public override void Init()
    {
        GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
    }

    public override void RequestBuy(fcDataInfoShop buy_item, int pay_load, string token = null, bool sandbox = false)
    {
        GoogleIAB.purchaseProduct(buy_item._android_product, pay_load.ToString());
    }

    /// <summary>
    /// Pair each Enable with a Disable. A second Enable without Disable adds every handler again,
    /// so each event would run twice.
    /// </summary>
    public override void Enable()
    {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    public override void Disable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Becomes true only after an inventory query has filled the price table, not when billing is
    /// first reported as supported.
    /// </summary>
    public override bool IsBilling()
    {
        return (_price_container.Count > 0);
    }

    /// <summary>
    /// Event_Item checks are limited to one per 3 seconds of real time, which timeScale does not
    /// affect. Login_Game checks always run and do not reset that timer. Other check types are
    /// ignored.
    /// </summary>
    public override void CheckPurchase(fcE_Billing_CheckType check_type)
    {
        if (check_type == fcE_Billing_CheckType.Event_Item)
        {
            if(Time.realtimeSinceStartup - _fLastCheckTime < 3.0f)
            { 
                return;
            }

            _fLastCheckTime = Time.realtimeSinceStartup;
            _CheckPurchase();
        }
        else if (check_type == fcE_Billing_CheckType.Login_Game)
        {
            _CheckPurchase();
        }
    }

    public override void Consume(fcDataInfoShop buy_item)
    {
        GoogleIAB.consumeProduct(buy_item._android_product);
    }

    /// <summary>
    /// Setting the flag first is needed because _CheckPurchase returns early while _is_billing is
    /// false.
    /// </summary>
    private void billingSupportedEvent()
    {
        _is_billing = true;

        _CheckPurchase();
    }

    private void billingNotSupportedEvent(string error)
    {

    }

    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // 캐쉬 가격 체크.
        if (skus.Count > 0)
        {
            // Prices are loaded only while the table is empty. Later queries never refresh or add
            // prices.
            if (_price_container.Count == 0)
            {
                Dictionary<int, fcDataInfoBase> data_table = fcDataManager.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop];
                foreach (fcDataInfoBase info_base in data_table.Values)
                {
                    fcDataInfoShop product_buy_data = info_base as fcDataInfoShop;
                    if (product_buy_data == null)
                        continue;

                    if (product_buy_data._shop_buy_type != fcE_SHOP_BUY_TYPE.Purchase)
                        continue;

                    if (!product_buy_data._active)
                        continue;

                    if (_price_container.ContainsKey(product_buy_data._key))
                        continue;

                    // The first SKU whose productId equals the row's Android product id supplies
                    // the currency, micro price and formatted price.
                    foreach (GoogleSkuInfo sku_info in skus)
                    {
                        if (sku_info.productId == product_buy_data._android_product)
                        {
                            _price_container.Add(product_buy_data._key, new fcPurchaseData(sku_info.priceCurrencyCode, sku_info.priceAmountMicros, sku_info.price));
                            break;
                        }
                    }
                }
            }
        }

        // 구매 후 인증 못 받은 경우가 있을 수 있으니 체크하고 진행.
        if (purchases.Count > 0)
        {
            // Purchases not in the Purchased state are consumed and dropped. Purchased ones go
            // through the normal success path, so the server receives them again.
            foreach (GooglePurchase purchase in purchases)
            {
                if (purchase.purchaseState != GooglePurchase.GooglePurchaseState.Purchased)
                {
                    GoogleIAB.consumeProduct(purchase.productId);
                    continue;
                }

                purchaseSucceededEvent(purchase);
            }
        }
        
    }

    private void queryInventoryFailedEvent(string error)
    {
        
    }

    private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
    }

    /// <summary>
    /// Hides the loading UI. Only when the network is connected does it look up the matching shop
    /// row and send the consume request. Unlike the price scan, this lookup does not check _active.
    /// </summary>
    private void purchaseSucceededEvent(GooglePurchase purchase)
    {
        if (fcUIManager.Instance.p_loading != null)
            fcUIManager.Instance.p_loading.Show(false);

        if (fcNetManager.Instance.IsConnected())
        {
            Dictionary<int, fcDataInfoBase> data_table = fcDataManager.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop];
            int item_key = 0;
            foreach (fcDataInfoBase info_base in data_table.Values)
            {
                fcDataInfoShop product_buy_data = info_base as fcDataInfoShop;
                if (product_buy_data == null)
                    continue;

                if (product_buy_data._shop_buy_type != fcE_SHOP_BUY_TYPE.Purchase)
                    continue;

                if (product_buy_data._android_product == purchase.productId)
                {
                    item_key = product_buy_data._key;
                    break;
                }
            }

            // A key of 0 means no Purchase-type row matched the product id, and nothing is sent.
            if (item_key == 0)
                return;

            fcPurchaseData purchase_data = null;
            // A packet is sent only if a price was cached for the item. The developer payload is
            // the pay_load string from RequestBuy, parsed back to an int.
            if (_price_container.TryGetValue(item_key, out purchase_data))
                fcNetManager.Instance.m_packetHandler_Shop.Packet_ConsumePurchaseCashItemReq(item_key, purchase.purchaseToken, int.Parse(purchase.developerPayload), purchase_data._currency, purchase_data._single_price, purchase.orderId);
        }
    }

    /// <summary>
    /// Hides the loading UI and, if connected, tells the server the purchase failed.
    /// </summary>
    private void purchaseFailedEvent(string error, int response)
    {
        if (fcUIManager.Instance.p_loading != null)
            fcUIManager.Instance.p_loading.Show(false);

        if (fcNetManager.Instance.IsConnected())
        {
            fcNetManager.Instance.m_packetHandler_Shop.Packet_FailPurchaseCashItemReq();
        }
    }


    private void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
    }

    private void consumePurchaseFailedEvent(string error)
    {
    }

    /// <summary>
    /// Collects the Android product ids of active Purchase-type rows, skipping empty ids, and
    /// queries the store for them. Example: ids "a" and "b" become "a,b" and then { "a", "b" }.
    /// </summary>
    private void _CheckPurchase()
    {
        if (_is_billing == false)
            return;

        Dictionary<int, fcDataInfoBase> data_table = fcDataManager.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop];
        string str_item = string.Empty;
        foreach (fcDataInfoBase info_base in data_table.Values)
        {
            fcDataInfoShop product_buy_data = info_base as fcDataInfoShop;
            if (product_buy_data == null)
                continue;

            if (product_buy_data._shop_buy_type != fcE_SHOP_BUY_TYPE.Purchase)
                continue;

            if (!product_buy_data._active)
                continue;

            if (product_buy_data._android_product.Length == 0)
                continue;

            if (str_item.Length > 0)
            {
                str_item += ",";
            }

            str_item += product_buy_data._android_product;
        }

        string[] product_array = str_item.Split(',');
        GoogleIAB.queryInventory(product_array);
    }

    /// <summary>
    /// Returns the store-formatted price string. It is empty until inventory has loaded or if the
    /// item has no matching SKU.
    /// </summary>
    public override string GetPrice(fcDataInfoShop buy_item)
    {
        fcPurchaseData purchase_data = null;
        if (_price_container.TryGetValue(buy_item._key, out purchase_data))
            return purchase_data._display_price;

        return string.Empty;
    }

    /// <summary>
    /// Real-time stamp of the last throttled Event_Item check.
    /// </summary>
    private float _fLastCheckTime = 0.0f;
    private bool _is_billing = false;
    private Dictionary<int, fcPurchaseData> _price_container = new Dictionary<int, fcPurchaseData>();
}
