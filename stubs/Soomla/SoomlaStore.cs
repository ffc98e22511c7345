// Stand-in for the Soomla store: keeps the store assets it was given; there is no billing service behind it.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, VirtualItem> Items = new Dictionary<string, VirtualItem>();

		public static bool Initialized { get; private set; }

		public static bool Initialize(IStoreAssets storeAssets)
		{
			if (Initialized)
			{
				return false;
			}
			Items.Clear();
			foreach (VirtualCurrency item in storeAssets.GetCurrencies()) Items[item.ItemId] = item;
			foreach (VirtualGood item in storeAssets.GetGoods()) Items[item.ItemId] = item;
			foreach (VirtualCurrencyPack item in storeAssets.GetCurrencyPacks()) Items[item.ItemId] = item;
			Initialized = true;
			StoreEvents.OnSoomlaStoreInitialized();
			return true;
		}
	}
}
