/*
 * Runs a store popup with tabbed pages. Start initializes PopupStoreBuy and opens the tab in the
 * static m_startTabIndex. Tab clicks and the AP and CP shortcuts all go through SetActive, which
 * shows the page and button at one index and hides the rest. Clicking an enabled item opens the
 * buy popup, and while the TCG tutorial has not been played, buying or closing advances it.
 */
using UnityEngine;

public class PopupStore : MonoBehaviour {
    public GameObject[] m_contentList;

    public GameObject[] m_buttonList;

    /// <summary>
    /// Static, so it can be set before the popup opens; nothing here resets it, so the last value
    /// carries over to later openings.
    /// </summary>
    public static int m_startTabIndex = 0;	//Tab index to be open if it does not exist find StoreManager

    void TestDataAdd(System.Collections.Generic.List<Common.ShopInfo> toChargeItemList,
        byte tclass, string desc, string title, string subTitle, uint value1, uint value2, string w_start, string w_end, byte freetype = 0)
    {
        Common.ShopInfo item = new Common.ShopInfo();
        item.m_ShopData.tclass = tclass;
        item.m_ShopData.desc = desc;
        item.m_ShopData.title.Add(title);
        item.m_ShopData.title.Add(subTitle);
        item.m_ShopData.value1 = value1;
        item.m_ShopData.value2 = value2;
        item.m_ShopData.wstart = Util.DateTimeParse(w_start);
        item.m_ShopData.wend = Util.DateTimeParse(w_end);
        toChargeItemList.Add(item);

        item.m_ShopData.freetype = freetype;

        if (tclass == 2)
            item.m_ShopData.recommend = 1;
    }

    void Start ()
    {
        PopupStoreBuy.Initialize();
        SetActive(m_startTabIndex);
    }

    // 버튼 이벤트
    public void OnClick_Tab(GameObject obj)
    {
		// The tab object's name holds the index after a colon, so "Tab:1" opens index 1; a name
		// with no colon throws.
		string[] split = obj.name.Split(':');
		int index = int.Parse(split[1]);

        SetActive(index);
	}

    public void OnClick_ChargeAP()
    {
        // The AP page sits at index 2 and the CP page at index 3 of both arrays.
        SetActive(2);
    }

    public void OnClick_ChargeCP()
    {
        SetActive(3);
    }

    public void OnClick_Option()
    {
        DontDestroy<PopupManager>.Instance.OpenOption();
    }

    public void OnClick_Close()
    {
        DontDestroy<PopupManager>.Instance.ClosePopup();

        if (!Singleton<Option>.Instance.m_isPlayedTutorialTCG)
            DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
    }

    public void OnClick_StoreItem(StoreItem storeItem)
    {
        if (storeItem.isEnable)
        {
            DontDestroy<PopupManager>.Instance.OpenStoreBuy(storeItem);

            if (!Singleton<Option>.Instance.m_isPlayedTutorialTCG)
                DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
        }
    }

    /// <summary>
    /// An index outside both arrays, such as -1, hides every page and every button.
    /// </summary>
    public void SetActive(int index)
    {
        for (int i = 0; i < m_contentList.Length; i++)
        {
            if (i == index)
                m_contentList[i].SetActive(true);
            else
                m_contentList[i].SetActive(false);
        }

        for (int i = 0; i < m_buttonList.Length; i++)
        {
            if (i == index)
                m_buttonList[i].SetActive(true);
            else
                m_buttonList[i].SetActive(false);
        }
    }
}
