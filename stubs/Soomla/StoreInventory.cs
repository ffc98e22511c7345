// Stand-in for the Soomla store: buying answers unpaid (start, then cancel) unless a test paid the next purchase.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		static string paidOrderId;

		// Test hook: the next market purchase goes through as order orderId; only tests call it.
		public static void PayNextPurchase(string orderId)
		{
			paidOrderId = orderId;
		}

		public static void BuyItem(string itemId)
		{
			BuyItem(itemId, string.Empty);
		}

		public static void BuyItem(string itemId, string payload)
		{
			VirtualItem found;
			PurchasableVirtualItem pvi = null;
			if (SoomlaStore.Items.TryGetValue(itemId ?? string.Empty, out found))
			{
				pvi = found as PurchasableVirtualItem;
			}
			PurchaseWithMarket market = pvi == null ? null : pvi.PurchaseType as PurchaseWithMarket;
			if (market == null)
			{
				StoreEvents.OnUnexpectedErrorInStore("no market item: " + itemId);
				return;
			}
			StoreEvents.OnMarketPurchaseStarted(pvi);
			string orderId = paidOrderId;
			paidOrderId = null;
			if (orderId == null)
			{
				StoreEvents.OnMarketPurchaseCancelled(pvi);
				return;
			}
			string receipt = JsonConvert.SerializeObject(new Dictionary<string, object>
			{
				{ "orderId", orderId },
				{ "productId", market.MarketItem.ProductId },
				{ "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
				{ "purchaseState", 0 },
				{ "developerPayload", payload },
			});
			Dictionary<string, string> extraInfo = new Dictionary<string, string>
			{
				{ "orderId", orderId },
				{ "originalJson", receipt },
			};
			StoreEvents.OnMarketPurchase(pvi, payload, extraInfo);
			StoreEvents.OnItemPurchased(pvi, payload);
		}
	}
}
