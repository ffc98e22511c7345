/*
 * Base for store entries. It holds the entry's list position and its ShopInfo, which m_shop_info
 * and ShopInfo both read and write.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour
{
	protected int m_index;
	public bool isEnable = true;
	Common.ShopInfo m_shopInfo;
	protected Common.ShopInfo m_shop_info { get{ return this.m_shopInfo; } set{ this.m_shopInfo = value; } }
	
	public int      Index    { get{ return this.m_index; }   set{ this.m_index = value;} } 
	public Common.ShopInfo  ShopInfo    { get{ return this.m_shopInfo; }    set{ this.m_shopInfo = value; } }
}
