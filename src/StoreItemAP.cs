/*
 * Fills one store entry's icon, name and price from a ShopInfo. The public SetItem records the
 * index and info, then passes derived strings to a private overload that loads prefabs from
 * Resources and sets the labels.
 */
using UnityEngine;

public class StoreItemAP : StoreItem {
	public Transform	iconRoot;
	public Transform	badgeRoot;
	public UILabel		nameLabel;
	public UILabel		priceLabel;

	public void SetItem( int index, Common.ShopInfo shopInfo )
	{
		this.Index = index;
		this.ShopInfo = shopInfo;
		
		string iconName = this.ShopInfo.data.iconName;
		// The only caller passes an empty badge name, so the overload's badge branch is skipped.
		string badgeName = string.Empty;
		string name = this.ShopInfo.data.names[ (int)Singleton<Option>.Instance.m_currentLanguage ];
		string count = this.ShopInfo.data.count.ToString();
		string price = this.ShopInfo.data.Price.ToString();

		SetItem( iconName, badgeName, name, count, price );
	}

	void SetItem( string iconName, string  badgeName, string name, string count, string price )
	{
		GameObject iconPrefab = null;
		GameObject badgePrefab = null;

		if( !string.IsNullOrEmpty( iconName ) )
		{
			iconPrefab = Resources.Load( "UI/Prefabs/StoreIcon/" + iconName ) as GameObject;
			if( iconPrefab != null )
			{
				GameObject icon = Instantiate( iconPrefab ) as GameObject;
				
				icon.transform.parent = this.iconRoot;
				
				Util.InitTransform( icon.transform );
			}
		}
		
		if( !string.IsNullOrEmpty( badgeName ) )
		{
			badgePrefab = Resources.Load( "UI/Prefabs/StoreBadge/" + badgeName ) as GameObject;
			
			if( badgePrefab != null )
			{
				GameObject badge = Instantiate( badgePrefab ) as GameObject;
				
				badge.transform.parent = this.badgeRoot;
				
				Util.InitTransform( badge.transform );
			}
		}
		
		// Uses the text before the first ';', so "a;b" shows "a".
		this.nameLabel.text = name.Split(';')[ 0 ];
		this.priceLabel.text = price;
	}
}
