/*
 * Stores the Card a sub-list entry stands for, exposed through the card property.
 */
using UnityEngine;

public class TCGSubListItem : MonoBehaviour {

	public Card m_subListCard;

	public Card card { get { return m_subListCard; } set { m_subListCard = value; } }
}
