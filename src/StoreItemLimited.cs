/*
 * Shows a limited-time store tile in one of two modes. The ShopInfo overload shows a regular
 * limited item with m_defaultGameobject visible. The tbl_shop_period overload finds the matching
 * ShopInfo by item id, takes the count from the period entry, shows the time left until its end
 * and switches to m_inAppGameobject. Both modes feed the same private SetItem, which spawns the
 * icon and fills the labels.
 */
using System;
using UnityEngine;
using Common;
using account;

public class StoreItemLimited : StoreItem {

    public GameObject m_defaultGameobject;
    public GameObject m_inAppGameobject;

    public Transform m_parentIconSprite;
    public Transform m_parentBgSprite;
    public UILabel m_nameText;
    public UILabel m_valueText;
    public UILabel m_priceText;
    public UILabel m_nextTimeText;
    public bool _isChangeNextTimeText;



    public void SetItem(int index, ShopInfo shop_info)
    {

        m_index = index;
        m_shop_info = shop_info;

        string icon = shop_info._shopItemInfo.Icon;
        string bg = string.Empty;
        string name = shop_info._shopItemInfo.Name[(int)Option.Instance.m_currentLanguage];
        string value = shop_info._shopItemInfo.Count.ToString();
        string price = shop_info._shopItemInfo.Price.ToString();
        // Regular items have no end time, so the time label is left blank.
        string remaintime = string.Empty;

        SetItem(icon, bg, name, value, price, remaintime);
        m_defaultGameobject.SetActive(true);
        m_inAppGameobject.SetActive(false);

    }


    public void SetItem(int index, tbl_shop_period shop_period)
    {
        ShopInfo shop_info = null;
        // The loop runs over every entry without stopping, so if several share the id, the last
        // one is used.
        for (int i = 0; i < Global.Instance.m_shopData.conShop.Count; i++) {
            if (Global.Instance.m_shopData.conShop[i]._shopItemInfo.id == shop_period.ShopItemID) {
                shop_info = Global.Instance.m_shopData.conShop[i];
            }
        }

        m_index = index;
        m_shop_info = shop_info;

        string icon = shop_info._shopItemInfo.Icon;
        string bg = string.Empty;
        string name = shop_info._shopItemInfo.Name[(int)Option.Instance.m_currentLanguage];
        // The count shown is the period entry's ItemCount, not the count in the shop table.
        string value = shop_period.ItemCount.ToString();
        string price = shop_info._shopItemInfo.Price.ToString();
        string remaintime = GetRemainTime(shop_period.EndTime);
        
        SetItem(icon, bg, name, value, price, remaintime);
        m_defaultGameobject.SetActive(false);
        m_inAppGameobject.SetActive(true);
    }


    string GetRemainTime(DateTime endtime)
    {
        string remain = string.Empty;

        // Picks the largest whole unit left: 1 day 3 hours shows the day text with 1, 5 hours 20
        // minutes shows the hour text with 5, and 45 minutes shows the minute text with 45.
        TimeSpan t = endtime - Global.Instance.NowServerTime;
        if (t.Days > 0) {
            remain = Util.StringFormat(DesignText.Instance.GetText(255), t.Days);
        }
        else if (t.Hours > 0) {
            remain = Util.StringFormat(DesignText.Instance.GetText(256), t.Hours);
        }
        else {
            // The minute text is used under one hour and also once the end time has passed, when
            // t.Minutes is zero or negative.
            remain = Util.StringFormat(DesignText.Instance.GetText(257), t.Minutes);
        }

        return remain;
    }



    void SetItem(string icon_path, string bg_path, string name, string value, string price, string remaintime)
    {

        GameObject inner_sprite = null;
        GameObject bg_sprite = null;

        if (!string.IsNullOrEmpty(icon_path)) {
            inner_sprite = Resources.Load("UI/Prefabs/StoreIcon/" + icon_path) as GameObject;
            if (inner_sprite != null) {
                GameObject item_sprite = Instantiate(inner_sprite) as GameObject;
                item_sprite.transform.parent = m_parentIconSprite;
                Util.InitTransform(item_sprite.transform);
            }
        }

        if (!string.IsNullOrEmpty(bg_path)) {
            bg_sprite = Resources.Load("UI/Prefabs/StoreBadge/" + bg_path) as GameObject;
            if (bg_sprite != null) {
                GameObject item_sprite = Instantiate(bg_sprite) as GameObject;
                item_sprite.transform.parent = m_parentBgSprite;
                Util.InitTransform(item_sprite.transform);
            }
        }

        m_nameText.text = name.Split(';')[0];
        m_valueText.text = value;

        m_priceText.text = price;
        // An empty remaintime clears m_nextTimeText, so regular items show no countdown.
        m_nextTimeText.text = remaintime;
    }
}
