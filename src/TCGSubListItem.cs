using UnityEngine;

public class TCGSubListItem : MonoBehaviour {

	/// <summary>
	/// Card carried by this list entry.
	/// </summary>
	public Card m_subListCard;
}
