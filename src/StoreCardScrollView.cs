/*
 * Each time it is enabled, builds one StoreItemCard per entry of dicShopInfo[0], indexed by list
 * position, then lays out the grid and resets scrolling. OnDisable destroys the items, so every
 * enable rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreCardScrollView : MonoBehaviour
{
	public Transform contentRoot;
	public UIGrid	grid;
	public GameObject itemPrefab;
	List<GameObject> items = new List<GameObject>();
	
	// Use this for initialization
	void OnEnable()
	{
		List<Common.ShopInfo> shopInfoList = Singleton<Global>.Instance.m_shopData.dicShopInfo[0];
		int nShopCount = shopInfoList.Count;
		for (int i = 0; i < nShopCount; i++)
		{
			GameObject item = Instantiate(itemPrefab) as GameObject;
			item.transform.parent = contentRoot;
			Util.InitTransform(item.transform);
			item.SetActive(true);
			StoreItemCard storeItemCard = item.GetComponent<StoreItemCard>();
			storeItemCard.SetItem(i, shopInfoList[i]);
			// Names each copy after the prefab plus its index; a prefab named Item gives Item0,
			// Item1, and so on.
			item.name = itemPrefab.transform.name + i;
			items.Add(item);
		}
		grid.Reposition();
		gameObject.GetComponent<UIScrollView>().ResetPosition();
	}
	
	void OnDisable()
	{
		for (int i = 0; i < items.Count; i++)
		{
			Destroy(items[ i ]);
		}
		items.Clear();
	}
}
