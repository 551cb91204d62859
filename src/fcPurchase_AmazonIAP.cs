/*
 * Runs in-app purchases through the Amazon IAP v2 SDK for shop entries whose buy type is Purchase.
 * Init registers the purchase and product-data listeners, then queries the store for the SKUs of
 * active Purchase entries; the product-data reply fills a key-to-price map read by GetPrice and
 * IsBilling. RequestBuy remembers the payload and starts a purchase, and the purchase reply maps
 * the SKU back to a shop key and sends a consume request to the game server, or holds it in fields
 * for CheckPurchase when not connected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using com.amazon.device.iap.cpt;

/// <summary>
/// 아마존 In app Purchase
/// </summary>
public class fcPurchase_AmazonIAP : fcPurchaseBase
{ 
    /// <summary>
    /// Set when a successful purchase could not be sent because the network was down; CheckPurchase
    /// clears it after sending.
    /// </summary>
    bool _is_success_cash = false;
    int _key = 0;
    string _receipt_data = string.Empty;
    /// <summary>
    /// Payload from the latest RequestBuy; it goes with whichever purchase reply arrives next, so
    /// overlapping purchases share one value.
    /// </summary>
    int _pay_load = 0;
    float _price = 0;
    /// <summary>
    /// Maps shop item key to the store's price string; stays empty until product data arrives,
    /// which keeps IsBilling false.
    /// </summary>
    Dictionary<int, string> _price_container = new Dictionary<int, string>();
    /// <summary>
    /// 이벤트 리스너 설정
    /// </summary>
	public override void Init ()
	{
        Init_AmazonIAP();

        var dic_data = fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop];
        List<string> lst_product = new List<string>();

        foreach (fcDataInfoBase info in dic_data.Values)
		{   
            fcDataInfoShop buy_item = info as fcDataInfoShop;
            if (buy_item == null)
                continue;
            if (buy_item._shop_buy_type != fcE_SHOP_BUY_TYPE.Purchase)
                continue;
            if (buy_item._active == false)
                continue;
            lst_product.Add(buy_item._amazon_product);
		}

        //아마존 스토어에 등록된 상품 데이터(Sku id) 요청            
        GetProductData(lst_product);
	}
    /// <summary>
    /// 아이템 구매 요청
    /// </summary>
    /// <param name="buy_item"></param>
	public override void RequestBuy (fcDataInfoShop buy_item, int pay_load)
	{
        // The payload is stored before the async purchase starts so PurchaseResponseListener can
        // attach it to the consume request.
        _pay_load = pay_load;
        Purchase(buy_item._amazon_product);
	}
    /// <summary>
    /// 인앱 기능 활성화
    /// </summary>
	public override void Enable ()
	{
		
	}
    /// <summary>
    /// 인앱 기능 비활성화
    /// </summary>
	public override void Disable ()
	{
		
	} 
	public override bool IsBilling ()
	{
        // True once at least one price has been loaded from the store.
        return _price_container.Count > 0;
	}
	public override void CheckPurchase (fcE_Billing_CheckType check_type)
	{
        // Besides Login_Game, an enum value of 0 also triggers the resend.
        if (check_type == fcE_Billing_CheckType.Login_Game || check_type == 0)
        {
            if (_is_success_cash)
            {
                _is_success_cash = false;
                //구매 확인 패킷 전송    
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_ConsumePurchaseCashItemReq(_key, _receipt_data, _pay_load, "USD", _price, string.Empty);

                // _is_success_cash was already reset, so a later check sends nothing until a new
                // offline purchase is stored; these lines just clear the held values.
                _key = 0;
                _receipt_data = string.Empty;
                _pay_load = 0;
                _price = 0;
            }
        }
	}
	public override string GetPrice (fcDataInfoShop buy_item)
	{
        string price_string = string.Empty;
        
        if (_price_container.TryGetValue(buy_item._key, out price_string))
		{
            return price_string;
		}

		return string.Empty;
	}

    /// <summary>
    /// 아마존 SDK 이벤트 리스너 추가
    /// 구매 요청 응답, Sku 데이터 요청 응답 리스너 추가
    /// </summary>
    private void Init_AmazonIAP()
    {
        IAmazonIapV2 amazonIAP = AmazonIapV2Impl.Instance;                
        //구매 요청에 대한 응답 리스너 추가
        amazonIAP.AddPurchaseResponseListener(PurchaseResponseListener);        
        //Sku 데이터 요청에 대한 응답 리스너 추가
        amazonIAP.AddGetProductDataResponseListener(GetProductDataResponseListener);
    }
    private void GetUserData()
    { 
        IAmazonIapV2 amazonIAP = AmazonIapV2Impl.Instance;
        RequestOutput requestOutput = amazonIAP.GetUserData();        
    }
    /// <summary>
    /// 상품 구매 요청 (InputData : input.json)
    /// </summary>
    /// <param name="str_sku"></param>
    private void Purchase(string str_sku)
    {
        IAmazonIapV2 amazonIAP = AmazonIapV2Impl.Instance;
        SkuInput inputData = new SkuInput();
        inputData.Sku = str_sku;

        RequestOutput requestOutput = amazonIAP.Purchase(inputData);        
    }
    /// <summary>
    /// 아마존 상점의 상품 데이터 요청
    /// </summary>
    private void GetProductData(List<string> lst_product_id)
    {
        IAmazonIapV2 amazonIAP = AmazonIapV2Impl.Instance;
        SkusInput inputData = new SkusInput();
        inputData.Skus = lst_product_id;
        
        RequestOutput requestOutput = amazonIAP.GetProductData(inputData);
    }
    /// <summary>
    /// 상품 구매 요청에 대한 응답 리스너 (SccessPurchaseResponse : response.json)
    /// 결제 확인 패킷
    /// </summary>
    /// <param name="response"></param>
    private void PurchaseResponseListener(PurchaseResponse response)
    {
        // Show(false, ...) is called on the loading panel for every reply, before the status
        // check, so failed replies reach it too.
        if(fcSingleton<fcUIManager>.Instance.p_loading != null)
        {
            fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false, 5f);
        }
        
        // Any status other than the exact string SUCCESSFUL ends handling with nothing sent.
        if (response.Status != "SUCCESSFUL")
            return;

        //구매 성공 !!
        var dic_data = fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop];
        int key = 0;
        
        // Matches the receipt's SKU to a shop key; unlike Init, inactive entries are not skipped
        // here.
        foreach (fcDataInfoBase info in dic_data.Values)
		{   
            fcDataInfoShop buy_item = info as fcDataInfoShop;
            if (buy_item == null)
                continue;

            if (buy_item._shop_buy_type != fcE_SHOP_BUY_TYPE.Purchase)
                continue;

            if (buy_item._amazon_product == response.PurchaseReceipt.Sku)
            {
                key = buy_item._key;
                break;
            }
		}
        // Key 0 means no match was found, so an entry whose own key is 0 can never be matched.
        if (key == 0)
            return;

        string price_string = string.Empty;
        // Without a loaded price for the key, the purchase is not reported to the server.
        if (_price_container.TryGetValue(key, out price_string))
		{
            try
            {   
                // A price string that float.Parse cannot read throws, and the empty catch drops
                // the purchase without any report.
                float price_usdCoat = float.Parse(price_string);

                if (fcSingleton<fcNetManager>.Instance.IsConnected())
                {
                    //구매 확인 패킷 전송       
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_ConsumePurchaseCashItemReq(key, response.PurchaseReceipt.ReceiptId, _pay_load, "USD", price_usdCoat, string.Empty);
                }
                else
                {
                    // Only one pending purchase is kept; a second one while disconnected
                    // overwrites this one.
                    _key = key;
                    _receipt_data = response.PurchaseReceipt.ReceiptId;
                    _is_success_cash = true;
                    _price = price_usdCoat;
                }            
            }
            catch (System.Exception)
            {
            }
		}
    }

    /// <summary>
    /// Sku 데이터 요청에 대한 응답 리스너 (ProductJson : productData.json)
    /// </summary>
    /// <param name="response"></param>
    private void GetProductDataResponseListener(GetProductDataResponse response)
    {
        IDictionary<string, ProductData> productMap = response.ProductDataMap;        

        //한번만 데이터를 세팅
        if (productMap.Count > 0 && _price_container.Count == 0)
        {
            var dic_data = fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop];
            
            //Purchase key container
            foreach (fcDataInfoBase info in dic_data.Values)
			{   
                fcDataInfoShop buy_item = info as fcDataInfoShop;
                if (buy_item == null)
                    continue;

                if (buy_item._shop_buy_type != fcE_SHOP_BUY_TYPE.Purchase)
                    continue;

                if (buy_item._active == false)
                    continue;

                // Skips keys already added so two shop entries sharing a key do not make Add
                // throw.
                if (_price_container.ContainsKey(buy_item._key))
                    continue;
                    
                // SKUs the store did not return get no price, so GetPrice returns empty for them.
                if (productMap.ContainsKey(buy_item._amazon_product))
                {
                    _price_container.Add(buy_item._key, productMap[buy_item._amazon_product].Price);
                }             
			}
        }
    }
}
