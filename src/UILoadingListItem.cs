using UnityEngine;

/// <summary>
/// One pooled row of a UIDraggableLoadingPanel: its object, the data index and data it shows,
/// and its neighbours in the panel's order.
/// </summary>
public class UILoadingListItem
{
	public GameObject go;

	public int listDataIndex;

	public object userData;

	public UILoadingListItem preItem;

	public UILoadingListItem nextItem;

	public GameObject ItemObject
	{
		get { return go; }
	}

	public GameObject goHandle
	{
		get { return go; }
	}

	public GameObject itemPrefab
	{
		get { return go; }
	}

	public GameObject m_pDummyGameObject
	{
		get { return go; }
	}

	public int index
	{
		get { return listDataIndex; }
	}

	public int itemIndex
	{
		get { return listDataIndex; }
	}

	public int m_index
	{
		get { return listDataIndex; }
	}

	/// <summary>
	/// Sets the data index; the row's script, when it has one, learns which item it is.
	/// </summary>
	public void SetScrollIndex(int _index)
	{
		listDataIndex = _index;
		cUIScrollLoadingListBase row = go != null ? go.GetComponent<cUIScrollLoadingListBase>() : null;
		if (row != null)
		{
			row.index = this;
		}
	}
}
