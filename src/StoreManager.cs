/*
 * Opens the store after making sure market prices are fresh. OpenStore fetches the Google shop
 * goods JSON when none is cached or the cache is over five minutes old by server time, parses it
 * into ProductInfo records, and then requests the shop list. The shop list reply opens the store
 * popup on the saved tab. GetPrice reads its prices from the parsed records.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using JsonFx.Json;
using Common;


public class StoreManager : DontDestroy<StoreManager> {

	
	/// <summary>
	/// These classes mirror the fields of the shop goods JSON, which JsonFx matches by name, so
	/// renaming a field stops it being filled.
	/// </summary>
	public class ProductInfo
    {
        public string packageName;
        public string sku;
        public string status;
        public PriceInfo defaultPrice;
        public Prices prices;
    }

    public class Prices
    {
        public PriceInfo KR;
        public PriceInfo US;
    }

    public class PriceInfo
    {
        public string priceMicros;
        public string currency;
    }

    public class InAppProductInfo
    {
        public List<ProductInfo> inappproduct;
    }



    /// <summary>
    /// This stays null until the first shop goods reply, so GetPrice expects OpenStore to have run.
    /// </summary>
    private InAppProductInfo m_shopItemPriceInfo;
    private int m_startTabIndex;

    private string m_shop_goods;
    private DateTime m_shop_goods_time;


    void SetPriceInfo(string data)
    {   
        m_shopItemPriceInfo = JsonReader.Deserialize<InAppProductInfo>(data);
    }
    
    public string GetPriceApple(string sku)
    {
        string price = string.Empty;

        return price;
    }


    public float GetPrice(string sku)
    {
        float price = 0;

        for (int i = 0; i < m_shopItemPriceInfo.inappproduct.Count; i++) {
            if (m_shopItemPriceInfo.inappproduct[i].sku.Equals(sku)) {
                // priceMicros holds millionths of a unit, so "1990000" becomes 1.99. Only the US
                // price is read, and an unknown sku returns 0.
                price = float.Parse(m_shopItemPriceInfo.inappproduct[i].prices.US.priceMicros) * 0.000001f;
                break;
            }
        }

        return price;
    }



    public void OpenStore(int tabIndex = 0)
    {
        if (PopupManager.Instance.IsOpenedPopup())
        {
            return;
        }

        // The tab is kept for OnResShopList, which opens the store on it once the requests return.
        m_startTabIndex = tabIndex;

        if (m_shop_goods == null) {
            ReqGoogleShopGoods();
        }
        else {
            TimeSpan timeSpan = Global.Instance.NowServerTime - m_shop_goods_time;
            Debug.Log("timeSpan.TotalMinutes;" + timeSpan.TotalMinutes);
            // A cache fetched 4 minutes ago is reused, and one fetched 6 minutes ago is fetched
            // again.
            if (timeSpan.TotalMinutes > 5) {
                ReqGoogleShopGoods();
            }
            else {
                
                ReqShopList();
            }
        }

    }


    void ReqGoogleShopGoods()
    {
        SendPacket.Instance.ReqGoogleShopGoods(OnResGoogleShopGoods);
    }

    bool OnResGoogleShopGoods(object value)
    {
        m_shop_goods = (string)value;
        m_shop_goods_time = Global.Instance.NowServerTime;

        SetPriceInfo(m_shop_goods);

        ReqShopList();

        return true;
    }



    void ReqShopList()
    {
        SendPacket.Instance.ReqShopList(OnResShopList);
    }

    bool OnResShopList(object value)
    {
        PopupManager.Instance.OpenStore(m_startTabIndex);

        // During the first TCG tutorial, opening the store moves a menu tutorial that is waiting
        // in its MESSAGE state on to its next step.
        if (Option.Instance.m_isPlayedTutorialTCG == false &&
            TutorialMenuManager.Instance != null &&
            TutorialMenuManager.Instance.m_state == TutorialMenuManager.eTutorialMenuManagerState.MESSAGE) {
            TutorialMenuManager.Instance.TutorialNextState();
        }

        return true;
    }

    
}
