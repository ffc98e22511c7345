/*
 * Fills the limited-shop scroll list whenever it is enabled and empties it when it is disabled.
 * Refresh first clears any old tiles. It then clones the item prefab once per limited shop entry
 * and once per period entry, sets each up through StoreItemLimited and tracks it in m_itemlist.
 * Finally it lays out the grid and resets the scroll position.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

public class StoreLimitedScrollView : SingletonMonoBehaviour<StoreLimitedScrollView> {

    public Transform m_parentTransform;
    public UIGrid m_Grid;
    public GameObject m_StoreItemCP;

    /// <summary>
    /// Holds every tile spawned by Refresh, so that Clear can destroy them.
    /// </summary>
    private List<GameObject> m_itemlist = new List<GameObject>();



    public void Clear()
    {
        for (int i = 0; i < m_itemlist.Count; i++) {
            Destroy(m_itemlist[i]);
        }

        m_itemlist.Clear();
    }

    public void Refresh()
    {

        if (m_itemlist.Count > 0) {
            Clear();
        }

        List<ShopInfo> _shoplist = Global.Instance.m_shopData.dicShopInfo[(byte)Define.ShopType.SHOP_LIMITED];
        int count = _shoplist.Count;
        for (int i = 0; i < count; i++) {
            GameObject gameobj = Instantiate(m_StoreItemCP) as GameObject;
            gameobj.transform.parent = m_parentTransform;
            Util.InitTransform(gameobj.transform);
            gameobj.SetActive(true);
            StoreItemLimited data = gameobj.GetComponent<StoreItemLimited>();
            data.SetItem(i, _shoplist[i]);
            m_itemlist.Add(gameobj);
        }

        List<account.tbl_shop_period> _inAppShopperiodlist = Global.Instance.m_shopData.periodShop;
        count = _inAppShopperiodlist.Count;
        // Period tiles restart their index at 0, so the same index can appear on both a regular
        // tile and a period tile.
        for (int i = 0; i < count; i++) {
            GameObject gameobj = Instantiate(m_StoreItemCP) as GameObject;
            gameobj.transform.parent = m_parentTransform;
            Util.InitTransform(gameobj.transform);
            gameobj.SetActive(true);
            StoreItemLimited data = gameobj.GetComponent<StoreItemLimited>();
            data.SetItem(i, _inAppShopperiodlist[i]);
            data._isChangeNextTimeText = false;
            m_itemlist.Add(gameobj);
        }


        // The grid is repositioned only after all tiles are parented, so they are laid out in a
        // single pass before the scroll view resets.
        m_Grid.Reposition();
        GetComponent<UIScrollView>().ResetPosition();
    }



    void OnEnable()
    {
        Refresh();
    }


    void OnDisable()
    {
        Clear();
    }

}
