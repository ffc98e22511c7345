/*
 * Fills a store card from a shop entry. The icon prefab goes under m_parentIconSprite, and the
 * name, item count and table price go into three labels. Unlike StoreItemCP, it never asks
 * StoreManager for a market price.
 */
using System;
using UnityEngine;
using Common;

public class StoreItemCard : StoreItem {

    public Transform m_parentIconSprite;
    public Transform m_parentBgSprite;
    public UILabel m_nameText;
    public UILabel m_valueText;
    public UILabel m_priceText;



    public void SetItem(int index, ShopInfo shop_info)
    {

        m_index = index;
        m_shop_info = shop_info;

        string icon = shop_info._shopItemInfo.Icon;
        string bg = string.Empty;
        string name = shop_info._shopItemInfo.Name[(int)Option.Instance.m_currentLanguage];
        // The count is shown as its plain integer text, so 10 shows as "10".
        string value = shop_info._shopItemInfo.Count.ToString();
        string price = shop_info._shopItemInfo.Price.ToString();

        SetItem(icon, bg, name, value, price);

    }


    void SetItem(string icon_path, string bg_path, string name, string value, string price)
    {

        GameObject inner_sprite = null;
        GameObject bg_sprite = null;

        if (!string.IsNullOrEmpty(icon_path)) {
            // A missing icon prefab leaves m_parentIconSprite empty rather than failing.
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

        // Only the text before the first ';' is shown, so "Gem Pack;bonus" shows "Gem Pack".
        m_nameText.text = name.Split(';')[0];
        m_valueText.text = value;

        m_priceText.text = price;

    }


}
