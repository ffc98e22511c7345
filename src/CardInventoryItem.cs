/*
 * Grid item whose card icon ChangeIndexDelegate fills for each list index.
 */
using UnityEngine;

public class CardInventoryItem : cUIScrollListBase
{
	public CardIconSimple m_cardIcon;
}
