/*
 * Fills one store tile from a shop entry. It spawns the icon prefab under _innerIcon, shows the
 * first ';' part of the name as the title, and writes the price into _textAmount. Items with
 * SaleType 1 show StoreManager's market price as dollars; all others show the table price.
 */
using UnityEngine;

public class StoreItemCP : StoreItem {

    public Transform _innerIcon;
    public Transform _badge;
    public UILabel _textTitle;
    public UILabel _textAmount;



    public void SetItem(int index, Common.ShopInfo shop_info) {
    
        m_index = index;
        m_shop_info = shop_info;

        string icon = shop_info._shopItemInfo.Icon;
        string bg = string.Empty;
        string name = shop_info._shopItemInfo.Name[(int)Option.Instance.m_currentLanguage];
        string amount = shop_info._shopItemInfo.Count.ToString();
        string price = shop_info._shopItemInfo.Price.ToString();
        if (m_shop_info._shopItemInfo.SaleType == 1) {
            float localePrice = StoreManager.Instance.GetPrice(shop_info._itemInfo.PriceID);
            // A market price of 1.99 becomes "$1.99", always with two decimals, and a sku
            // StoreManager doesn't list shows "$0.00".
            price = string.Format("${0:0.00}", localePrice);
        }

		SetItem(icon, bg, name, amount, price);
    }



    void SetItem(string inner_icon, string bg_icon, string name, string amount, string price)
    {

        GameObject inner_sprite = null;
        GameObject bg_sprite = null;

        if (!string.IsNullOrEmpty(inner_icon)) {
            // Resources.Load gives null for a missing icon, and in that case no icon is added.
            inner_sprite = Resources.Load("UI/Prefabs/StoreIcon/" + inner_icon) as GameObject;
            if (inner_sprite != null) {
                GameObject item_sprite = Instantiate(inner_sprite) as GameObject;
                item_sprite.transform.parent = _innerIcon;
                Util.InitTransform(item_sprite.transform);
            }
        }

        if (!string.IsNullOrEmpty(bg_icon)) {
            // Badge prefabs come from the StoreBadge folder and load only for a non-empty name.
            bg_sprite = Resources.Load("UI/Prefabs/StoreBadge/" + bg_icon) as GameObject;
            if (bg_sprite != null) {
                GameObject item_sprite = Instantiate(bg_sprite) as GameObject;
                item_sprite.transform.parent = _badge;
                Util.InitTransform(item_sprite.transform);
            }
        }

        _textTitle.text = name.Split(';')[0];
        _textAmount.text = price;

    }


}
