using UnityEngine;

/// <summary>
/// Base of the row scripts of a UIDraggableLoadingPanel: the row's own item, which the row hands
/// back to the panel to remove itself.
/// </summary>
public class cUIScrollLoadingListBase : MonoBehaviour
{
	public UILoadingListItem index;

	public UILoadingListItem myIndex
	{
		get { return index; }
	}

	public UILoadingListItem m_pItemObject
	{
		get { return index; }
	}

	public UILoadingListItem indexCount
	{
		get { return index; }
	}
}
