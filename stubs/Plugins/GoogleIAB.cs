// Plain stand-in for the Google Play billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo). Billing is supported and the inventory lists the SKUs asked for with no
// purchases; a purchase or consumption answers unpaid, unless a test's own call set Paying.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId { get; set; }
}

public class GoogleSkuInfo
{
	public string productId { get; set; }
	public string price { get; set; }
}

public static class GoogleIAB
{
	/// <summary>Whether the store takes the payment: false, unless a test sets it.</summary>
	public static bool Paying;
	/// <summary>The SKUs asked to be bought, in order.</summary>
	public static readonly List<string> Purchases = new List<string>();

	public static void init(string publicKey) { Host.Later(GoogleIABManager.BillingSupported); }

	public static void queryInventory(string[] skus)
	{
		Host.Later(() => GoogleIABManager.InventoryQueried(new List<GooglePurchase>(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList()));
	}

	public static void purchaseProduct(string sku)
	{
		Purchases.Add(sku);
		bool paid = Paying;
		Host.Later(() => GoogleIABManager.Purchased(sku, paid));
	}

	public static void consumeProduct(string sku)
	{
		bool paid = Paying;
		Host.Later(() => GoogleIABManager.Consumed(sku, paid));
	}
}

public static class GoogleIABManager
{
	public static event Action<string> billingNotSupportedEvent;
	public static event Action billingSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

	internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }

	internal static void InventoryQueried(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }

	internal static void Purchased(string sku, bool paid)
	{
		if (paid) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else purchaseFailedEvent?.Invoke("unpaid: " + sku);
	}

	internal static void Consumed(string sku, bool paid)
	{
		if (paid) consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else consumePurchaseFailedEvent?.Invoke("unpaid: " + sku);
	}
}
