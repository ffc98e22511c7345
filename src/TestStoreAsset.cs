/*
 * Store catalog for the test scene: one single-use good, cp_6, bought through the market with
 * product id cp_6 and price 0. It has no currencies, packs or categories, and its version is 0.
 */
using UnityEngine;

using Soomla.Store;

public class TestStoreAsset : IStoreAssets
{
	public const string cp_6_id	   = "cp_6";

	public static VirtualGood cp_6 = new SingleUseVG("cp_6", "cp_6 Description", "cp_6", new PurchaseWithMarket("cp_6", 0d));

	public int GetVersion() 
	{
		return 0;
	}
	
	public VirtualCurrency[] GetCurrencies() 
	{
		return new VirtualCurrency[0];
	}
	
	public VirtualGood[] GetGoods()
	{
		return new VirtualGood[] {cp_6};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks()
	{	
		return new VirtualCurrencyPack[0];
	}
	public VirtualCategory[] GetCategories() 
	{
		return new VirtualCategory[0];
	}
}
