// Stand-in for the Amazon In-App Purchasing v2 plugin (com.amazon.device.iap.cpt; the plugin is not shipped): a billing
// stand-in that answers unpaid - no products, and every purchase answers FAILED.
using System.Collections.Generic;

namespace com.amazon.device.iap.cpt
{
	public delegate void PurchaseResponseDelegate(PurchaseResponse eventName);
	public delegate void GetProductDataResponseDelegate(GetProductDataResponse eventName);

	public interface IAmazonIapV2
	{
		RequestOutput GetUserData();
		RequestOutput Purchase(SkuInput skuInput);
		RequestOutput GetProductData(SkusInput skusInput);
		void AddPurchaseResponseListener(PurchaseResponseDelegate responseDelegate);
		void AddGetProductDataResponseListener(GetProductDataResponseDelegate responseDelegate);
	}

	public class AmazonIapV2Impl : IAmazonIapV2
	{
		PurchaseResponseDelegate purchaseListeners;
		GetProductDataResponseDelegate productDataListeners;

		AmazonIapV2Impl() { }

		public static IAmazonIapV2 Instance { get; } = new AmazonIapV2Impl();

		public RequestOutput GetUserData() => new RequestOutput();

		public RequestOutput Purchase(SkuInput skuInput)
		{
			purchaseListeners?.Invoke(new PurchaseResponse { Status = "FAILED" });
			return new RequestOutput();
		}

		public RequestOutput GetProductData(SkusInput skusInput)
		{
			productDataListeners?.Invoke(new GetProductDataResponse { ProductDataMap = new Dictionary<string, ProductData>() });
			return new RequestOutput();
		}

		public void AddPurchaseResponseListener(PurchaseResponseDelegate responseDelegate) => purchaseListeners += responseDelegate;
		public void AddGetProductDataResponseListener(GetProductDataResponseDelegate responseDelegate) => productDataListeners += responseDelegate;
	}

	public class SkuInput
	{
		public string Sku { get; set; }
	}

	public class SkusInput
	{
		public List<string> Skus { get; set; }
	}

	public class RequestOutput
	{
	}

	public class PurchaseResponse
	{
		public string Status { get; set; }
		public PurchaseReceipt PurchaseReceipt { get; set; }
	}

	public class PurchaseReceipt
	{
		public string Sku { get; set; }
		public string ReceiptId { get; set; }
	}

	public class GetProductDataResponse
	{
		public Dictionary<string, ProductData> ProductDataMap { get; set; }
	}

	public class ProductData
	{
		public string Price { get; set; }
	}
}
