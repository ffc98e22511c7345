using UnityEngine;

/// <summary>
/// Base for store entries: list position and shop data that the buy popup reads.
/// </summary>
public class StoreItem : MonoBehaviour
{
	int m_index;
	public bool isEnable = true;
	Common.ShopInfo m_shopInfo;
	
	public int      Index    { get{ return this.m_index; }   set{ this.m_index = value;} } 
	public Common.ShopInfo  ShopInfo    { get{ return this.m_shopInfo; }    set{ this.m_shopInfo = value; } }
}
