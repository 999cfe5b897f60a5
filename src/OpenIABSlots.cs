using System.Collections.Generic;
using UnityEngine;
using OnePF;
using ru.dalmetra;

/// <summary>
/// The game's side of in-app billing: the shown prices, purchases, and the player credited when
/// the store reports one paid.
/// </summary>
public class OpenIABSlots : MonoBehaviour
{
	public static Dictionary<string, string> formatted_prices = new Dictionary<string, string>();

	void Awake()
	{
		foreach (KeyValuePair<string, Price> product in World.priceManager.prices)
			formatted_prices[product.Key] = product.Value.cost;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
	}

	void OnDestroy()
	{
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
	}

	public static void purchaseProduct(string sku)
	{
		OpenIAB.purchaseProduct(sku);
	}

	void OnPurchaseSucceeded(string sku)
	{
		World.player.on_purchase(sku, World.priceManager.prices[sku]);
	}

	void OnPurchaseFailed(string sku)
	{
		if (Utils.debug)
			Debug.Log("purchase failed: " + sku);
	}
}
