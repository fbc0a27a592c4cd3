// Stand-in for the Unibill in-app purchase plugin: reads Resources/unibillInventory.json and answers every purchase unpaid (cancelled), except an item a test marked paid.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	// No purchase is ever deferred, so handlers are not kept.
	public static event Action<PurchasableItem> onPurchaseDeferred { add { } remove { } }

	private static List<PurchasableItem> items = new List<PurchasableItem>();
	private static Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();
	private static HashSet<string> paidItemIds = new HashSet<string>();

	static Unibiller()
	{
		Engine.Resetting += Clear;
	}

	private static void Clear()
	{
		onBillerReady = null;
		onTransactionsRestored = null;
		onPurchaseCancelled = null;
		onPurchaseFailed = null;
		onPurchaseCompleteEvent = null;
		items.Clear();
		purchaseCounts.Clear();
		paidItemIds.Clear();
	}

	public static PurchasableItem[] AllPurchasableItems
	{
		get { return items.ToArray(); }
	}

	public static PurchasableItem[] AllConsumablePurchasableItems
	{
		get { return items.FindAll(curr => curr.purchaseType == "Consumable").ToArray(); }
	}

	public static PurchasableItem[] AllNonConsumablePurchasableItems
	{
		get { return items.FindAll(curr => curr.purchaseType == "NonConsumable").ToArray(); }
	}

	public static void Initialise()
	{
		items.Clear();
		TextAsset tmpInventory = Resources.Load("unibillInventory.json") as TextAsset;
		if (tmpInventory == null)
		{
			Debug.LogError("Unibiller: unibillInventory.json not found");
			if (onBillerReady != null) onBillerReady(UnibillState.CRITICAL_ERROR);
			return;
		}
		// Parsing is synchronous and onBillerReady fires before Initialise returns, unlike the
		// store-backed plugin, which answers later.
		using (JsonDocument tmpDoc = JsonDocument.Parse(tmpInventory.text))
		{
			foreach (JsonElement curr in tmpDoc.RootElement.GetProperty("purchasableItems").EnumerateArray())
			{
				items.Add(new PurchasableItem(curr));
			}
		}
		Debug.Log("Unibiller: ready with " + items.Count + " items");
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(PurchasableItem pItem, string pDeveloperPayload = "")
	{
		if (!items.Contains(pItem))
		{
			Debug.LogWarning("Unibiller: " + pItem.Id + " is not in the loaded inventory");
			if (onPurchaseFailed != null) onPurchaseFailed(pItem);
			return;
		}
		if (!paidItemIds.Contains(pItem.Id) && !paidItemIds.Contains(pItem.LocalId))
		{
			Debug.Log("Unibiller: purchase of " + pItem.Id + " not paid");
			if (onPurchaseCancelled != null) onPurchaseCancelled(pItem);
			return;
		}
		// Counts live only in memory and are cleared on reset, so unlike Unibill's stored purchase
		// record they start at zero each run.
		purchaseCounts[pItem.Id] = GetPurchaseCount(pItem) + 1;
		Debug.Log("Unibiller: purchase of " + pItem.Id + " paid (marked by a test)");
		if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new PurchaseEvent(pItem));
	}

	/// <summary>
	/// Restores nothing yet reports success, where Unibill would replay owned non-consumables from
	/// the store.
	/// </summary>
	public static void restoreTransactions()
	{
		Debug.Log("Unibiller: restoreTransactions, nothing to restore");
		if (onTransactionsRestored != null) onTransactionsRestored(true);
	}

	public static int GetPurchaseCount(PurchasableItem pItem)
	{
		int tmpCount;
		return purchaseCounts.TryGetValue(pItem.Id, out tmpCount) ? tmpCount : 0;
	}

	// Test hook: purchases of this item (Unibill id or store product id) complete from now on.
	public static void MarkPaidForTest(string pItemId)
	{
		paidItemIds.Add(pItemId);
	}
}
