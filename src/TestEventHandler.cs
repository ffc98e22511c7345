/*
 * Collects Soomla store events for the test screen. The constructor subscribes one handler to each
 * StoreEvents event. Only a completed market purchase changes state, by rewriting resultData,
 * which TestBuy draws as a label. Every other handler is empty, so those events are received and
 * dropped.
 */
using System.Collections.Generic;

using Soomla.Store;
using UnityEngine;

public class TestEventHandler 
{
	/// <summary>
	/// Null until the first market purchase; after that it holds the text of the latest purchase
	/// only.
	/// </summary>
	public string	resultData;


	/// <summary>
	/// The events are static, so these subscriptions outlive this object, and each new instance
	/// adds its own set. TestBuy creates an instance only when the store was not yet initialized.
	/// </summary>
	public TestEventHandler()
	{
		StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnMarketRefund += onMarketRefund;
        StoreEvents.OnItemPurchased += onItemPurchased;
        StoreEvents.OnGoodEquipped += onGoodEquipped;
        StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
        StoreEvents.OnGoodUpgrade += onGoodUpgrade;
        StoreEvents.OnBillingSupported += onBillingSupported;
        StoreEvents.OnBillingNotSupported += onBillingNotSupported;
        StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
        StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
        StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
        StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
        StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        StoreEvents.OnIabServiceStarted += onIabServiceStarted;
        StoreEvents.OnIabServiceStopped += onIabServiceStopped;
	}

	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extraInfo) {
		Debug.Log("구매 성공 : " + pvi.ItemId );
		Debug.Log ("payload : " + payload);

		// Cleared first so the label shows only this purchase: a payload line, then one "key /
		// values" line per extraInfo entry, in the dictionary's enumeration order.
		resultData = string.Empty;

		resultData += "payload : " + payload + "\n";
		foreach( string key in extraInfo.Keys)
		{
			resultData += "key : " + key + " / values : " + extraInfo[key] + "\n";
		}
    }

	public void onMarketRefund(PurchasableVirtualItem pvi) {}

	public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {}

    public void onGoodEquipped(EquippableVG good) {}

    public void onGoodUnequipped(EquippableVG good) {}

    public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {}

    public void onBillingSupported() {}

    public void onBillingNotSupported() {}

    public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {}

    public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {}

	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {}

	public void onUnexpectedErrorInStore(string message) {}

	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded){}

    public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded){}

	public void onRestoreTransactionsStarted(){}

	public void onRestoreTransactionsFinished(bool success){}

	public void onSoomlaStoreInitialized(){}

	public void onIabServiceStarted() {}

	public void onIabServiceStopped() {}
}
