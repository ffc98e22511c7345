using UnityEngine;

/// <summary>
/// One pooled row of a UIDraggablePanel2: its object and the data index it shows now.
/// </summary>
public class UIListItem
{
	public GameObject item;

	public int index = -1;

	public GameObject cachedGameObject
	{
		get { return item; }
	}

	public GameObject cachedObject
	{
		get { return item; }
	}

	public GameObject goHandle
	{
		get { return item; }
	}
}
