/*
 * Bridges Unibiller's global purchase events to per-purchase callbacks. initialize subscribes the
 * handlers and starts Unibiller, and purchases are accepted only after onBillerReady reports
 * success. Each pending purchase is stored by product id until a complete, failed, cancelled or
 * refunded event for that id runs its callback and removes the entry. So each id has at most one
 * pending purchase at a time. Restore results are forwarded to StoreManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreUtil
{
	private bool isInitialized = false;
	/// <summary>
	/// Pending purchases keyed by product id; an entry lives from initiatePurchase until the first
	/// result event for that id.
	/// </summary>
	private Dictionary<string, CustomPurchaseEvent> purchases = new Dictionary<string, CustomPurchaseEvent>();

	public StoreUtil()
	{
	}

	public void initialize()
	{
		// initialize should run once, since each call adds another set of handlers to the static
		// events.
		Unibiller.onPurchaseCancelled += onPurchaseCancelled;
		Unibiller.onPurchaseComplete += onPurchaseComplete;
		Unibiller.onPurchaseFailed += onPurchaseFailed;
		Unibiller.onPurchaseRefunded += onPurchaseRefunded;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onBillerReady += onInitialised;
		Unibiller.Initialise();
	}

	private void onInitialised (UnibillState result)
	{
		// SUCCESS_WITH_ERRORS still counts as ready; any other state leaves purchasing disabled.
		isInitialized = result == UnibillState.SUCCESS_WITH_ERRORS || result == UnibillState.SUCCESS;
	}

	private void onPurchaseCancelled(PurchasableItem purchasableItem)
	{
		// Events for ids that were not started through this instance are ignored.
		if (purchases.ContainsKey (purchasableItem.Id)) {
			if(purchases[purchasableItem.Id].onPurchaseCancelled != null){
				purchases[purchasableItem.Id].onPurchaseCancelled(purchasableItem);
			}

			purchases.Remove(purchasableItem.Id);
		}
	}

	private void onPurchaseComplete(PurchasableItem purchasableItem)
	{
		if (purchases.ContainsKey (purchasableItem.Id)) {
			if(purchases[purchasableItem.Id].onPurchaseComplete != null){
				purchases[purchasableItem.Id].onPurchaseComplete(purchasableItem);
			}
			
			purchases.Remove(purchasableItem.Id);
		}
	}

	private void onPurchaseFailed(PurchasableItem purchasableItem)
	{
		if (purchases.ContainsKey (purchasableItem.Id)) {
			if(purchases[purchasableItem.Id].onPurchaseFailed != null){
				purchases[purchasableItem.Id].onPurchaseFailed(purchasableItem);
			}
			
			purchases.Remove(purchasableItem.Id);
		}
	}

	private void onPurchaseRefunded(PurchasableItem purchasableItem)
	{
		if (purchases.ContainsKey (purchasableItem.Id)) {
			// initiatePurchaseAction sets no refund handler, so for its purchases this only clears
			// the pending entry.
			if(purchases[purchasableItem.Id].onPurchaseRefunded != null){
				purchases[purchasableItem.Id].onPurchaseRefunded(purchasableItem);
			}
			
			purchases.Remove(purchasableItem.Id);
		}
	}

	public void initiatePurchase(string purchasableId, CustomPurchaseEvent purchaseEvent)
	{
		// Before the biller is ready, the request is dropped silently: no entry is stored and no
		// callback ever runs.
		if (!isInitialized)
			return;
		// A second request for an id that is still pending is ignored, and its purchaseEvent is
		// never called.
		if (!purchases.ContainsKey (purchasableId)) {
			purchases.Add(purchasableId, purchaseEvent);
			
			Unibiller.initiatePurchase(purchasableId, string.Empty);
		}
	}

	/// <summary>
	/// Adapts plain Actions to CustomPurchaseEvent. complete and failed are invoked without null
	/// checks, so callers must pass both; canceled is optional.
	/// </summary>
	public void initiatePurchaseAction(string purchasableId, Action complete, Action failed, Action canceled = null)
	{
		initiatePurchase (purchasableId, new CustomPurchaseEvent () {
			onPurchaseComplete = delegate(PurchasableItem purchasableItem) {
				complete();
			},
			onPurchaseCancelled = delegate(PurchasableItem purchasableItem) {
				if(canceled != null){
					canceled();
				}
			},
			onPurchaseFailed = delegate(PurchasableItem purchasableItem) {
				failed();
			},
		});
	}

	/// <summary>
	/// Restores bypass the pending map and go straight to the StoreManager singleton.
	/// </summary>
	private void onTransactionsRestored(bool result)
	{
		CustomUnitySingletonPersistent<StoreManager>.Instance.onTransactionsRestored (result);
	}
}
