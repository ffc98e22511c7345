using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll view over many rows with only the visible ones made: Init makes (or reuses) enough
/// copies of itemPrefab to fill the view plus one line, and as the content moves each copy takes
/// the index of the line coming into view; the delegate fills it. A line holds m_dimension rows,
/// each line m_itemLenth long along the scroll direction. Rows are named "prefab:index".
/// </summary>
public class UIDraggablePanel2 : UIScrollView
{
	public enum EArrangement
	{
		Vertical,
		Horizontal,
	}

	public delegate void ChangeIndexDelegate(UIListItem item, int index);

	public EArrangement arrangement;

	public GameObject itemPrefab;

	public int m_dimension = 1;

	public float m_itemLenth = 100f;

	private List<UIListItem> m_items = new List<UIListItem>();

	private int m_count;

	private ChangeIndexDelegate m_onChangeIndex;

	public Vector3 currentMomentum
	{
		get { return mScroll.currentMomentum; }
		set { mScroll.currentMomentum = value; }
	}

	private bool vertical
	{
		get { return arrangement == EArrangement.Vertical; }
	}

	/// <summary>
	/// The view's length along the scroll direction and across it.
	/// </summary>
	private float viewLength
	{
		get { return vertical ? mScroll.mRect.w - mScroll.padding.y * 2f : mScroll.mRect.z - mScroll.padding.x * 2f; }
	}

	private float viewAcross
	{
		get { return vertical ? mScroll.mRect.z - mScroll.padding.x * 2f : mScroll.mRect.w - mScroll.padding.y * 2f; }
	}

	private int lineCount
	{
		get { return (m_count + m_dimension - 1) / m_dimension; }
	}

	/// <summary>
	/// The whole content, made or not: lines from the view's start edge, as wide as the view.
	/// </summary>
	public override Bounds bounds
	{
		get
		{
			float length = Mathf.Max(lineCount * m_itemLenth, viewLength);
			Vector3 center = new Vector3(mScroll.mRect.x, mScroll.mRect.y, 0f);
			Vector3 size;
			if (vertical)
			{
				center.y += viewLength * 0.5f - length * 0.5f;
				size = new Vector3(viewAcross, length, 0f);
			}
			else
			{
				center.x += length * 0.5f - viewLength * 0.5f;
				size = new Vector3(length, viewAcross, 0f);
			}
			return new Bounds(center, size);
		}
	}

	/// <summary>
	/// Shows count rows from the line of startIndex; rows left over from an earlier Init are
	/// reused, spare ones removed.
	/// </summary>
	public void Init(int count, int startIndex, ChangeIndexDelegate onChangeIndex)
	{
		if (mScroll == null)
		{
			Awake();
		}
		m_count = count;
		m_onChangeIndex = onChangeIndex;
		mCalculatedBounds = false;
		int lines = Mathf.CeilToInt(viewLength / m_itemLenth) + 1;
		int rowCount = Mathf.Min(count, lines * m_dimension);
		while (m_items.Count < rowCount)
		{
			GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
			if (go.GetComponent<UIDragScrollView>() == null)
			{
				go.AddComponent<UIDragScrollView>().scrollView = this;
			}
			UIListItem listItem = new UIListItem();
			listItem.item = go;
			m_items.Add(listItem);
		}
		while (m_items.Count > rowCount)
		{
			Object.Destroy(m_items[m_items.Count - 1].item);
			m_items.RemoveAt(m_items.Count - 1);
		}
		for (int i = 0; i < m_items.Count; i++)
		{
			m_items[i].index = -1;
		}
		// Back to the start, then on to the line of startIndex.
		base.MoveRelative(new Vector3(mScroll.clipOffset.x, mScroll.clipOffset.y, 0f));
		MoveRelative(Offset(startIndex / m_dimension * m_itemLenth));
	}

	public override void MoveRelative(Vector3 relative)
	{
		base.MoveRelative(relative);
		UpdateRows();
	}

	/// <summary>
	/// Gives each row the index of its place from the first line in view, and refreshes the rows
	/// whose index changed; rows past the last index are hidden.
	/// </summary>
	private void UpdateRows()
	{
		if (m_items.Count == 0)
		{
			return;
		}
		float scrolled = vertical ? -mScroll.clipOffset.y : mScroll.clipOffset.x;
		int rowLines = (m_items.Count + m_dimension - 1) / m_dimension;
		int firstLine = Mathf.Clamp(Mathf.FloorToInt(scrolled / m_itemLenth), 0, Mathf.Max(0, lineCount - rowLines));
		for (int i = 0; i < m_items.Count; i++)
		{
			UIListItem listItem = m_items[i];
			int index = firstLine * m_dimension + i;
			if (listItem.index == index)
			{
				continue;
			}
			listItem.index = index;
			listItem.item.name = (itemPrefab != null ? itemPrefab.name : "Item") + ":" + index;
			if (index >= m_count)
			{
				listItem.item.SetActive(false);
				continue;
			}
			listItem.item.transform.localPosition = Place(index);
			m_onChangeIndex(listItem, index);
		}
	}

	/// <summary>
	/// Centre of a row's cell: its line along the scroll direction, its place in the line across.
	/// </summary>
	private Vector3 Place(int index)
	{
		float across = viewAcross / m_dimension;
		float a = (index % m_dimension + 0.5f) * across - viewAcross * 0.5f;
		Vector3 start = new Vector3(mScroll.mRect.x, mScroll.mRect.y, 0f) + Offset(viewLength * 0.5f);
		Vector3 along = Offset(-((index / m_dimension) + 0.5f) * m_itemLenth);
		return start + along + (vertical ? new Vector3(a, 0f, 0f) : new Vector3(0f, -a, 0f));
	}

	/// <summary>
	/// A distance toward the view's start edge: up for vertical lists, left for horizontal ones.
	/// </summary>
	private Vector3 Offset(float distance)
	{
		return vertical ? new Vector3(0f, distance, 0f) : new Vector3(-distance, 0f, 0f);
	}
}
