/*
 * Each time it is enabled, fills the scroll view with one StoreItemAP per entry of dicShopInfo[2],
 * passing the list position as the item's index. It then repositions the grid and resets the
 * scroll position.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreAPScrollView : MonoBehaviour
{
	public Transform		contentRoot;
	public UIGrid			grid;
	public GameObject		itemPrefab;
	
	List<GameObject> items = new List<GameObject>();
	
	// Use this for initialization
	void OnEnable()
	{
		List<Common.ShopInfo> shopInfoList = Singleton<Global>.Instance.m_shopData.dicShopInfo[ 2 ];
		int shopCnt = shopInfoList.Count;
		for( int n = 0; n < shopCnt; n++ )
		{
			GameObject item = Instantiate( this.itemPrefab ) as GameObject;
			item.transform.parent = this.contentRoot;
			Util.InitTransform( item.transform );
			item.SetActive( true );

			StoreItemAP itemAp = item.GetComponent<StoreItemAP>();
			itemAp.SetItem( n, shopInfoList[ n ] );
			
			this.items.Add( item );
		}
		
		this.grid.Reposition();
		
		gameObject.GetComponent<UIScrollView>().ResetPosition();
	}
	
	/// <summary>
	/// Destroys every spawned item and clears the list, so the next enable rebuilds from current
	/// shop data.
	/// </summary>
	void OnDisable()
	{
		
		for( int n = 0; n < this.items.Count; n++ )
		{
			Destroy( this.items[ n ] );
		}
		
		this.items.Clear();
	}
}
