// Stand-in for Prime31's Google In-App Billing plugin (GoogleIAB, GoogleIABManager; the plugin is not shipped): a billing
// stand-in that answers unpaid - billing is supported, the inventory is empty, purchases and consumes fail - unless a test
// sets GoogleIAB.StandInPaidSkus before a fresh install: that install's store then lists those products and pays for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GoogleIAB
{
	// Set by a test only (never by a setting); taken by the next init, so one install is paid and the next is unpaid again.
	public static List<GoogleSkuInfo> StandInPaidSkus;

	public static void init(string publicKey)
	{
		GoogleIABManager.Paid = StandInPaidSkus ?? new List<GoogleSkuInfo>();
		StandInPaidSkus = null;
		GoogleIABManager.AnswerInit();
	}

	public static void queryInventory(string[] skus) => GoogleIABManager.AnswerQueryInventory();
	public static void purchaseProduct(string sku, string developerPayload) => GoogleIABManager.AnswerPurchase(sku, developerPayload);
	public static void consumeProduct(string sku) => GoogleIABManager.AnswerConsume(sku);
}

public class GoogleIABManager : MonoBehaviour
{
	const string Unpaid = "unpaid: billing stand-in";
	const int ResponseError = 6;

	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static List<GoogleSkuInfo> Paid = new List<GoogleSkuInfo>();

	internal static void AnswerInit() => billingSupportedEvent?.Invoke();
	internal static void AnswerQueryInventory() => queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>(Paid));

	internal static void AnswerPurchase(string sku, string payload)
	{
		if (!Paid.Exists(x => x.productId == sku))
			purchaseFailedEvent?.Invoke(Unpaid, ResponseError);
		else
			purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku, orderId = "GPA.stand-in." + payload, purchaseToken = Guid.NewGuid().ToString("N"), developerPayload = payload });
	}

	internal static void AnswerConsume(string sku)
	{
		if (!Paid.Exists(x => x.productId == sku))
			consumePurchaseFailedEvent?.Invoke(Unpaid);
		else
			consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
	}
}

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased }

	public string productId { get; set; }
	public string orderId { get; set; }
	public string purchaseToken { get; set; }
	public string developerPayload { get; set; }
	public GooglePurchaseState purchaseState { get; set; }
}

public class GoogleSkuInfo
{
	public string productId { get; set; }
	public string price { get; set; }
	public string priceCurrencyCode { get; set; }
	public long priceAmountMicros { get; set; }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) => Debug.Log(obj is IEnumerable items && !(obj is string) ? "[" + string.Join(", ", items.Cast<object>()) + "]" : obj);
	}
}
