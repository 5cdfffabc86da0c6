/*
 * Persistent singleton that turns purchase requests for cars, level skips and ad removal into
 * StoreUtil purchases. It applies each success to DataManager and reports it to AnalyticsManager.
 * A failure spawns failedPanel when one is assigned and calls the optional failure callback.
 * Cancellations pass no callback, so callers hear nothing. Restore results arrive from StoreUtil
 * through onTransactionsRestored, which reapplies owned cars and the ad flag.
 */
using System;
using UnityEngine;

public class StoreManager : CustomUnitySingletonPersistent<StoreManager>
{
	public GameObject failedPanel;

	StoreUtil storeUtil = new StoreUtil();

	void Start()
	{
		storeUtil.initialize ();
	}

	public void onTransactionsRestored(bool result)
	{
		if (result == false)
			return;
		
		// Checks product suffixes 2 to 5 and maps them to car indices 1 to 4 with i - 1, matching
		// BuyCar, where index 1 buys suffix 2; suffix 1 is never checked.
		for(int i = 2; i < 6;i++)
		{
			if(Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById("com.calnenia.skill3dparkingradioactiverumble.car" + i)) > 0){
				CustomSingleton<DataManager>.Instance.buyNewCar(i - 1);
			}
		}

		// Ads stay allowed only when the remove-ads item has no recorded purchase, so a restore
		// can also switch ads back on.
		CustomSingleton<DataManager>.Instance.persistentObject.allowAds = Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById("com.calnenia.skill3dparkingradioactiverumble.removeads")) <= 0;
	}

	public void BuyCar(int index, Action callBackComplete, Action callBackFailed = null)
	{
		// index is zero-based, while the analytics labels and the product id use index + 1; for
		// example, index 0 buys the id ending in car1 and calls buyNewCar(0).
		AnalyticsManager.gua.sendEventHit("PurchaseHitCar", "Car"+(index+1), "Car" + (index + 1), 1);
		storeUtil.initiatePurchaseAction ("com.calnenia.skill3dparkingradioactiverumble.car" + (index + 1), delegate() {
			CustomSingleton<DataManager>.Instance.buyNewCar (index);
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.sendTransaction("PurchaseCar", "BuyNewCar" + (index + 1), "Pack" + (index + 1), 1, 1, 0.99, 0.29);
			callBackComplete ();
		}, delegate() {
			if(failedPanel != null){
				// Each failure spawns a fresh copy of the panel.
				Instantiate(failedPanel);
			}
			if (callBackFailed != null) {
				callBackFailed();
			}
		});
	}

	public void BuySkipLevel(int packIndex, int levelIndex, Action callBackComplete, Action callBackFailed = null)
	{
		AnalyticsManager.sendEventHit("PurchaseHitSkipLevel", "Pack" + packIndex, "Level" + levelIndex, 1);
		// Every level shares one skip-level product id; pack and level only label the analytics
		// events.
		storeUtil.initiatePurchaseAction ("com.calnenia.skill3dparkingradioactiverumble.skiplevel", delegate() {
			CustomSingleton<DataManager>.Instance.onPurchase();
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.sendTransaction("PurchaseSkipLevel", "BuySkipLevelSKU_Pack"+packIndex+"_Level"+levelIndex, "Pack" + packIndex + "_Level" + levelIndex, 1, 1, 0.99, 0.29);
			callBackComplete ();
		}, delegate() {
			if(failedPanel != null){
				Instantiate(failedPanel);
			}
			if (callBackFailed != null) {
				callBackFailed();
			}
		});
	}

	public void BuyRemoveAds(Action callBackComplete, Action callBackFailed = null)
	{
		AnalyticsManager.sendEventHit ("PurchaseHitRemoveAds", "PurchaseHitRemoveAds", null, 1);
		storeUtil.initiatePurchaseAction ("com.calnenia.skill3dparkingradioactiverumble.removeads", delegate() {
			// allowAds is cleared before onPurchase runs, so onPurchase sees the flag already
			// false.
			CustomSingleton<DataManager>.Instance.persistentObject.allowAds = false;
			CustomSingleton<DataManager>.Instance.onPurchase();
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.sendTransaction("PurchaseRemoveAds", "PurchaseRemoveAdsSKU", "PurchaseRemoveAds", 1, 1, 0.99, 0.29);
			callBackComplete ();
		}, delegate() {
			if(failedPanel != null){
				Instantiate(failedPanel);
			}
			if (callBackFailed != null) {
				callBackFailed();
			}
		});
	}
}
