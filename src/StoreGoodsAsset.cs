/*
 * Describes the character shop to the Soomla store as single-use goods bought through the market;
 * it offers no currencies, packs or categories.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
using Common;

public class StoreGoodsAsset : IStoreAssets {

    VirtualGood[] virtualGoods;
    


    public StoreGoodsAsset()
    {
        
        // Built from the character shop list, so the shop data and StoreManager prices must be
        // loaded before construction.
        List<ShopInfo> _shoplist = Global.Instance.m_shopData.dicShopInfo[(byte)Define.ShopType.SHOP_CHARACTER];
        virtualGoods = new VirtualGood[_shoplist.Count];

        for (int i = 0; i < _shoplist.Count; i++) {

            // Only the text before the first ';' of the current-language name becomes the title,
            // so "Knight;extra" gives "Knight".
            string[] names = _shoplist[i]._shopItemInfo.Name[(int)Option.Instance.m_currentLanguage].Split(';');
            string title = names[0];
            string productId = _shoplist[i]._itemInfo.PriceID;
            // The market price comes from StoreManager and is 0 for a product id it does not list.
            float price = StoreManager.Instance.GetPrice(productId);

            virtualGoods[i] = new SingleUseVG(
                        title,		                                // name
                        _shoplist[i]._shopItemInfo.id.ToString(),	// description
                        productId,                                  // item id
                        new PurchaseWithMarket(productId, price)
                    );

        }


    }

    public int GetVersion() {
        return 0;
    }

    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[] { };
    }

    public VirtualGood[] GetGoods() {
        return virtualGoods;
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[] { };
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[] { };
    }
}
