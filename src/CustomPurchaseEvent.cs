using System;
using UnityEngine;

/// <summary>
/// The callbacks StoreUtil keeps for one pending purchase; unset ones are null.
/// </summary>
public class CustomPurchaseEvent
{
	public Action<PurchasableItem> onPurchaseComplete;
	public Action<PurchasableItem> onPurchaseCancelled;
	public Action<PurchasableItem> onPurchaseFailed;
	public Action<PurchasableItem> onPurchaseRefunded;
}
