// Stand-in for the billing plugin (Unibiller): a store that answers every purchase unpaid.
using System;
using System.Collections.Generic;

namespace Unibill.Impl {
	public enum BillingPlatform { GooglePlay, iOS_AppStore, AmazonAppstore }
}

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem {
	public string Id { get; private set; }

	public PurchasableItem(string id) {
		Id = id;
	}
}

public static class Unibiller {
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseRefunded;
	public static event Action<bool> onTransactionsRestored;

	public static Unibill.Impl.BillingPlatform BillingPlatform;

	/// <summary>For tests only: when true, purchases succeed and are counted.</summary>
	public static bool testPurchasesSucceed;

	static Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
	static Dictionary<string, int> counts = new Dictionary<string, int>();

	public static void Initialise() {
		// Reports SUCCESS at once, on the calling thread, with no store connection and whatever
		// the platform or item set.
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string id, string payload) {
		PurchasableItem item = GetPurchasableItemById(id);
		if (!testPurchasesSucceed) {
			if (onPurchaseFailed != null) onPurchaseFailed(item);
			return;
		}
		counts[id] = GetPurchaseCount(item) + 1;
		if (onPurchaseComplete != null) onPurchaseComplete(item);
	}

	public static void restoreTransactions() {
		if (onTransactionsRestored != null) onTransactionsRestored(true);
	}

	public static PurchasableItem GetPurchasableItemById(string id) {
		if (!items.ContainsKey(id)) items[id] = new PurchasableItem(id);
		return items[id];
	}

	public static int GetPurchaseCount(PurchasableItem item) {
		int count;
		counts.TryGetValue(item.Id, out count);
		return count;
	}

	internal static void Reset() {
		onBillerReady = null;
		onPurchaseComplete = onPurchaseCancelled = onPurchaseFailed = onPurchaseRefunded = null;
		onTransactionsRestored = null;
		counts.Clear();
		items.Clear();
		testPurchasesSucceed = false;
		BillingPlatform = Unibill.Impl.BillingPlatform.GooglePlay;
	}
}
