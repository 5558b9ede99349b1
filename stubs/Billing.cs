// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, Prime31.Utils): a plain
// replacement that answers unpaid. Nothing is owned unless a test puts its product into GoogleIAB.owned.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase {
	public string productId;
	public override string ToString() { return productId; }
}

public class GoogleSkuInfo {
	public string productId;
	public override string ToString() { return productId; }
}

public class GoogleIAB {
	/// <summary>The products bought; only a test's own call adds to it.</summary>
	public static List<string> owned = new List<string>();

	public static void init(string publicKey) {
		Debug.Log("billing: init");
	}

	public static void queryInventory(string[] skus) {
		Debug.Log("billing: queryInventory");
		GoogleIABManager.QueryInventory(owned.Select(id => new GooglePurchase { productId = id }).ToList(),
			skus.Select(id => new GoogleSkuInfo { productId = id }).ToList());
	}

	public static void purchaseProduct(string sku, string developerPayload) {
		Debug.Log("billing: purchaseProduct " + sku);
		// Reports the result within this call: success only for a product already in owned,
		// otherwise a failure with the text "unpaid" and code 1. The plug-in itself answers later,
		// once the store replies.
		GoogleIABManager.Purchase(sku, owned.Contains(sku));
	}
}

public class GoogleIABManager {
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
#pragma warning disable 67
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore 67

	internal static void QueryInventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}

	internal static void Purchase(string sku, bool paid) {
		if (paid && purchaseSucceededEvent != null)
			purchaseSucceededEvent(new GooglePurchase { productId = sku });
		else if (!paid && purchaseFailedEvent != null)
			purchaseFailedEvent("unpaid", 1);
	}
}

namespace Prime31 {
	public class Utils {
		public static void logObject(object obj) {
			Debug.Log(obj is IEnumerable ? string.Join(", ", ((IEnumerable)obj).Cast<object>()) : obj);
		}
	}
}
