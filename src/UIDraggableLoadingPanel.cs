/*
 * A recycling scroll list on top of NGUI's scroll view: it keeps only enough row GameObjects to
 * fill the visible area plus one spare line, and as the panel moves it rotates rows between the
 * ends of rowList and rebinds them to data entries through the onChangeIndex callback. Data lives
 * in rowDict under contiguous keys 0..templateIndex-1, while rowList holds the live rows in
 * ascending data order, also linked through preItem/nextItem. Two hidden template copies are
 * placed at the first and last cell so their widget bounds define the scrollable extent. One of
 * the Init overloads must run first; every drag, spring or move then ends in
 * UpdateCurrentPosition, which rebinds rows for the new offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDraggableLoadingPanel : UIScrollView
{
	/// <summary>
	/// Vertical lays cells in rows of itemStepInLine columns and scrolls along y; Horizontal lays
	/// them in columns of itemStepInLine rows and scrolls along x.
	/// </summary>
	public enum EArrangement
	{
		Vertical,
		Horizontal,
	}

	/// <summary>
	/// Records which end the data pending in rowListTmp is added to when AddItemDelay runs.
	/// </summary>
	private enum AddPos
	{
		None,
		Head,
		Tail,
	}

	/// <summary>
	/// Called whenever a row is bound to a data entry, with the row and that entry's rowDict value;
	/// the caller fills the row's visuals here.
	/// </summary>
	public delegate void ChangeIndexDelegate(UILoadingListItem item, object data);

	public delegate void HeadScrollEndDelegate();

	public delegate void TailScrollEndDelegate();

	public UIDraggableLoadingPanel.EArrangement arrangement;

	public float cellWidth;

	public float cellHeight;

	/// <summary>
	/// Cells across the non-scrolling axis: columns in Vertical, rows in Horizontal. It is used as
	/// a divisor in RePosTemplate and MovePosHeadTemplate, so it must not be zero.
	/// </summary>
	public int itemStepInLine;

	/// <summary>
	/// Instantiated once for each pooled row by the Init overloads.
	/// </summary>
	public GameObject rowPrefab;

	/// <summary>
	/// Copied twice by SetTemplate to make the bounds markers; if it is null, SetTemplate returns
	/// early and firstTrans/lastTrans stay null.
	/// </summary>
	public GameObject templatePrefab;

	/// <summary>
	/// Total number of data entries, reset to rowDict.Count by Init, RemoveItem and AddItemDelay;
	/// every clamp on a data index uses it as the upper limit.
	/// </summary>
	private int templateIndex;

	/// <summary>
	/// Hidden markers at the first and last cell, whose bounds the scroll view is constrained to;
	/// EnableHeadLoading and EnableTailLoading also show them as loading indicators.
	/// </summary>
	private Transform firstTrans;

	private Transform lastTrans;

	private UIDraggableLoadingPanel.AddPos addPos;

	/// <summary>
	/// Pool size: visible cells plus one spare line. For example, Vertical with itemStepInLine 3,
	/// clip height 500 and cellHeight 100 gives 3*(5+1)=18 rows.
	/// </summary>
	private int boundCount;

	/// <summary>
	/// headEnded and tailEnded latch so each end callback fires only once; OnCompleteAddItem, Reset
	/// and RePos clear them.
	/// </summary>
	private bool headEnded;

	private bool tailEnded;

	private UIDraggableLoadingPanel.ChangeIndexDelegate onChangeIndex;

	private UIDraggableLoadingPanel.HeadScrollEndDelegate onScrollHeadEnd;

	private UIDraggableLoadingPanel.TailScrollEndDelegate onScrollTailEnd;

	/// <summary>
	/// Panel position captured in Start; every scroll offset is measured from it.
	/// </summary>
	private Vector3 initPos = Vector3.zero;

	/// <summary>
	/// The offset (initPos minus the current position) seen by the previous UpdateCurrentPosition,
	/// compared with the new one to find the scroll direction.
	/// </summary>
	private Vector3 lastMovePos = Vector3.zero;

	private List<UILoadingListItem> rowList = new List<UILoadingListItem>();

	/// <summary>
	/// Data entries keyed by list position; it is rebuilt after removals and head insertions so the
	/// keys stay contiguous from 0.
	/// </summary>
	private Dictionary<int, object> rowDict = new Dictionary<int, object>();

	/// <summary>
	/// Data handed to AddItemList, waiting for AddItemDelay.
	/// </summary>
	private List<object> rowListTmp = new List<object>();

	private UILoadingListItem headItem
	{
		get
		{
			UILoadingListItem result;
			if (this.rowList.Count <= 0)
			{
				result = null;
			}
			else
			{
				result = this.rowList[0];
			}
			return result;
		}
	}

	private UILoadingListItem tailItem
	{
		get
		{
			UILoadingListItem result;
			if (this.rowList.Count <= 0)
			{
				result = null;
			}
			else
			{
				result = this.rowList[this.rowList.Count - 1];
			}
			return result;
		}
	}

	/// <summary>
	/// Vertical: the fixed itemStepInLine. Horizontal: how many cell widths cover the clip width
	/// (mRect.z), rounded up.
	/// </summary>
	private int itemPerLine
	{
		get
		{
			int result;
			if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
			{
				result = this.itemStepInLine;
			}
			else
			{
				result = Mathf.CeilToInt(this.mScroll.mRect.z / this.cellWidth);
			}
			return result;
		}
	}

	/// <summary>
	/// Vertical: how many cell heights cover the clip height (mRect.w), rounded up. Horizontal: the
	/// fixed itemStepInLine.
	/// </summary>
	private int lineItemCount
	{
		get
		{
			int result;
			if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
			{
				result = Mathf.CeilToInt(this.mScroll.mRect.w / this.cellHeight);
			}
			else
			{
				result = this.itemStepInLine;
			}
			return result;
		}
	}

	/// <summary>
	/// Computes the markers' bounds in panel space on first use and caches them in the base class's
	/// fields; SetTemplate overwrites that cache directly.
	/// </summary>
	public Bounds templateBounds
	{
		get
		{
			if (!this.mCalculatedBounds)
			{
				this.mCalculatedBounds = true;
				this.mTrueBounds = UIDraggableLoadingPanel.CalculateRelativeWidgetBounds2(this.mTrans, this.firstTrans, this.lastTrans);
			}
			return this.mTrueBounds;
		}
	}

	public override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Position is recorded after base.Start so that UpdateCurrentPosition measures offsets from
	/// the starting layout.
	/// </summary>
	public override void Start()
	{
		base.Start();
		this.initPos = this.mTrans.localPosition;
		this.lastMovePos = this.mTrans.localPosition;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Destroys the pooled row objects and clears the data.
		this.Reset();
	}

	/// <summary>
	/// Returns the pool list itself, so changes made through it alter the panel's own state.
	/// </summary>
	public List<UILoadingListItem> GetItemList()
	{
		return this.rowList;
	}

	/// <summary>
	/// Rebinds from scratch: every index is mapped to itself as the data, the markers are placed,
	/// and up to boundCount rows are created for indices 0, 1, 2 and so on, each linked to the one
	/// before it. With 10 entries and a boundCount of 18, only 10 rows are made.
	/// </summary>
	public void Init(int _dataCount, UIDraggableLoadingPanel.ChangeIndexDelegate _changeIndex)
	{
		this.Reset();
		this.onChangeIndex = _changeIndex;
		this.templateIndex = _dataCount;
		for (int k = 0; k < _dataCount; k++)
		{
			this.rowDict.Add(k, k);
		}
		this.SetTemplate(_dataCount, null);
		this.rowList.Clear();
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			this.boundCount = this.itemPerLine * (this.lineItemCount + 1);
		}
		else
		{
			this.boundCount = (this.itemPerLine + 1) * this.lineItemCount;
		}
		int makeCount = Mathf.Min(_dataCount, this.boundCount);
		GameObject go = null;
		UILoadingListItem preUITableList = null;
		for (int i = 0; i < makeCount; i++)
		{
			go = NGUITools.AddChild(base.gameObject, this.rowPrefab);
			go.SetActive(true);
			// Rows without a drag forwarder get one, so dragging a row scrolls this panel.
			if (go.GetComponent<UIDragScrollView>() == null)
			{
				UIDragScrollView dragScroll = go.AddComponent<UIDragScrollView>();
				dragScroll.scrollView = this;
			}
			UILoadingListItem item = new UILoadingListItem();
			item.go = go;
			item.SetScrollIndex(i);
			this.rowList.Add(item);
			item.preItem = preUITableList;
			item.nextItem = null;
			if (preUITableList != null)
			{
				preUITableList.nextItem = item;
			}
			preUITableList = item;
			// The data passed is the boxed index, the same value stored in rowDict.
			this.onChangeIndex(item, i);
		}
		this.UpdatePosition();
	}

	/// <summary>
	/// Like the count-based Init, but binds real data objects, also stores the head and tail end
	/// callbacks, and finishes with the base ResetPosition.
	/// </summary>
	public void Init(List<object> _dictLD, UIDraggableLoadingPanel.ChangeIndexDelegate _changeIndex, UIDraggableLoadingPanel.HeadScrollEndDelegate _headScrollEnd, UIDraggableLoadingPanel.TailScrollEndDelegate _tailScrollEnd)
	{
		this.onChangeIndex = _changeIndex;
		this.onScrollHeadEnd = _headScrollEnd;
		this.onScrollTailEnd = _tailScrollEnd;
		this.templateIndex = _dictLD.Count;
		this.SetTemplate(this.templateIndex, null);
		// Reset runs after the markers are placed, so the panel snaps back to initPos and rows
		// from any earlier Init are destroyed before new ones are made.
		this.Reset();
		for (int i = 0; i < _dictLD.Count; i++)
		{
			this.rowDict.Add(i, _dictLD[i]);
		}
		int makeCount = this.CalculateMakeCount(this.templateIndex);
		GameObject go = null;
		UILoadingListItem preUITableList = null;
		for (int j = 0; j < makeCount; j++)
		{
			go = NGUITools.AddChild(base.gameObject, this.rowPrefab);
			if (go.GetComponent<UIDragScrollView>() == null)
			{
				UIDragScrollView dragScroll = go.AddComponent<UIDragScrollView>();
				dragScroll.scrollView = this;
			}
			go.SetActive(true);
			UILoadingListItem item = new UILoadingListItem();
			item.go = go;
			item.SetScrollIndex(j);
			item.userData = _dictLD[j];
			this.rowList.Add(item);
			item.preItem = preUITableList;
			item.nextItem = null;
			if (preUITableList != null)
			{
				preUITableList.nextItem = item;
			}
			preUITableList = item;
			this.onChangeIndex(item, this.rowDict[j]);
		}
		this.UpdatePosition();
		this.ResetPosition();
	}

	/// <summary>
	/// Builds the list, then springs it toward the given index.
	/// </summary>
	public void Init(int _dataCount, int _moveToIdx, UIDraggableLoadingPanel.ChangeIndexDelegate _changeIndex)
	{
		this.Init(_dataCount, _changeIndex);
		this.SetMove(_moveToIdx);
	}

	/// <summary>
	/// Recomputes boundCount from the current clip size and returns the smaller of it and the data
	/// count.
	/// </summary>
	private int CalculateMakeCount(int _dataCnt)
	{
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			this.boundCount = this.itemPerLine * (this.lineItemCount + 1);
		}
		else
		{
			this.boundCount = (this.itemPerLine + 1) * this.lineItemCount;
		}
		return Mathf.Min(_dataCnt, this.boundCount);
	}

	/// <summary>
	/// Springs the panel past its constrained position by _SetMoveIndex cell heights (Vertical) or
	/// cell widths (Horizontal). Index 4 with cellHeight 100 moves it 400 up. The strength of 1000
	/// makes the move nearly instant, and index 0 leaves the panel where it is.
	/// </summary>
	private void SetMove(int _SetMoveIndex)
	{
		if (_SetMoveIndex == 0)
		{
			return;
		}
		Vector3 vector = this.mScroll.CalculateConstrainOffset(this.templateBounds.min, this.templateBounds.max);
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			SpringPanel.Begin(this.mScroll.gameObject, this.mTrans.localPosition + vector + new Vector3(0f, this.cellHeight * (float)_SetMoveIndex, 0f), 1000f, new SpringPanel.OnFinished(this.OnFinishMove));
		}
		else
		{
			SpringPanel.Begin(this.mScroll.gameObject, this.mTrans.localPosition + vector + new Vector3(-this.cellWidth * (float)_SetMoveIndex, 0f, 0f), 1000f, new SpringPanel.OnFinished(this.OnFinishMove));
		}
	}

	/// <summary>
	/// Once the spring stops, the rows are rebound for the final offset before the press is
	/// released.
	/// </summary>
	private void OnFinishMove()
	{
		this.UpdateCurrentPosition();
		base.Press(false);
	}

	/// <summary>
	/// Both movement overrides rebind rows after the base class has moved the panel.
	/// </summary>
	public override void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		base.SetDragAmount(x, y, updateScrollbars);
		this.UpdateCurrentPosition();
	}

	public override void MoveRelative(Vector3 relative)
	{
		base.MoveRelative(relative);
		this.UpdateCurrentPosition();
	}

	/// <summary>
	/// Moves one line of rows (itemPerLine in Vertical, lineItemCount in Horizontal) from the end
	/// of rowList to the front and relinks them, stopping when one row remains. It only reorders
	/// the rows; SetIndexHeadtoTail must then assign their indices.
	/// </summary>
	public void TailToHead()
	{
		int makeCount;
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			makeCount = this.itemPerLine;
		}
		else
		{
			makeCount = this.lineItemCount;
		}
		for (int i = 0; i < makeCount; i++)
		{
			UILoadingListItem tail = this.tailItem;
			if (tail == null)
			{
				break;
			}
			if (tail == this.headItem)
			{
				break;
			}
			if (tail.preItem != null)
			{
				tail.preItem.nextItem = null;
			}
			tail.nextItem = this.headItem;
			tail.preItem = null;
			this.headItem.preItem = tail;
			this.rowList.RemoveAt(this.rowList.Count - 1);
			this.rowList.Insert(0, tail);
		}
	}

	/// <summary>
	/// Mirror of TailToHead: one line of rows moves from the front to the end, and
	/// SetIndexTailtoHead then assigns their indices.
	/// </summary>
	public void HeadToTail()
	{
		int makeCount;
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			makeCount = this.itemPerLine;
		}
		else
		{
			makeCount = this.lineItemCount;
		}
		for (int i = 0; i < makeCount; i++)
		{
			UILoadingListItem head = this.headItem;
			if (head == null)
			{
				break;
			}
			if (head == this.tailItem)
			{
				break;
			}
			// The head is not the tail here, so with consistent links it has a nextItem.
			head.nextItem.preItem = null;
			head.nextItem = null;
			head.preItem = this.tailItem;
			this.tailItem.nextItem = head;
			this.rowList.RemoveAt(0);
			this.rowList.Insert(this.rowList.Count, head);
		}
	}

	/// <summary>
	/// Creates the two markers once, then places them for the current templateIndex (the field,
	/// which must already be set), refreshes the cached bounds and springs the panel into the
	/// constrained area. With no callback, the spring uses strength 13 and finishes in
	/// UpdateCurrentPosition; with a callback, it uses strength 100.
	/// </summary>
	private void SetTemplate(int _dataCount, SpringPanel.OnFinished _onfinish = null)
	{
		if (this.templatePrefab == null)
		{
			return;
		}
		if (this.firstTrans == null)
		{
			GameObject ld_first = NGUITools.AddChild(base.gameObject, this.templatePrefab);
			ld_first.SetActive(false);
			this.firstTrans = ld_first.transform;
			this.firstTrans.name = "first rect";
		}
		if (this.lastTrans == null)
		{
			GameObject ld_last = NGUITools.AddChild(base.gameObject, this.templatePrefab);
			ld_last.SetActive(false);
			this.lastTrans = ld_last.transform;
			this.lastTrans.name = "last rect";
		}
		this.RePosTemplate();
		// The markers stay inactive; CalculateRelativeWidgetBounds2 still counts their widgets
		// because it includes inactive children.
		this.firstTrans.gameObject.SetActive(false);
		this.lastTrans.gameObject.SetActive(false);
		this.mCalculatedBounds = true;
		this.mTrueBounds = UIDraggableLoadingPanel.CalculateRelativeWidgetBounds2(this.mTrans, this.firstTrans, this.lastTrans);
		Vector3 vector = this.mScroll.CalculateConstrainOffset(this.templateBounds.min, this.templateBounds.max);
		if (_onfinish == null)
		{
			SpringPanel.Begin(this.mScroll.gameObject, this.mTrans.localPosition + vector, 13f, new SpringPanel.OnFinished(this.UpdateCurrentPosition));
		}
		else
		{
			SpringPanel.Begin(this.mScroll.gameObject, this.mTrans.localPosition + vector, 100f, _onfinish);
		}
	}

	private void RePosTemplate()
	{
		// xLT and yLT give the centre of the top-left cell: the left clip edge plus half a cell,
		// and the top clip edge (adjusted by padding.y) minus half a cell.
		float xLT = this.mScroll.mRect.x - (this.mScroll.mRect.z - this.cellWidth) * 0.5f;
		float yLT = this.mScroll.mRect.y + (this.mScroll.mRect.w - this.cellHeight + this.mScroll.padding.y) * 0.5f;
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			this.firstTrans.localPosition = new Vector3(xLT, yLT + this.cellHeight, 0f);
			// The first marker sits one row above the first cell. The last sits in the last
			// column, templateIndex/itemStepInLine rows down; with 10 entries and 3 per line that
			// is row 3, where index 9 lies.
			this.lastTrans.localPosition = new Vector3(xLT + (float)(this.itemStepInLine - 1) * this.cellWidth, yLT - this.cellHeight * (float)(this.templateIndex / this.itemStepInLine), 0f);
		}
		else
		{
			this.firstTrans.localPosition = new Vector3(xLT, yLT, 0f);
			this.lastTrans.localPosition = new Vector3(xLT + this.cellWidth * (float)(this.templateIndex / this.itemStepInLine), yLT - (float)(this.itemStepInLine - 1) * this.cellHeight, 0f);
		}
	}

	/// <summary>
	/// Used after entries are prepended, and works on y only: it moves the panel down by the added
	/// rows less one cell and sets momentum to match. With 6 added, 3 per line and cellHeight 100,
	/// the shift is 200 and y becomes initPos.y+100. It then rebinds rows and ends the loading
	/// state.
	/// </summary>
	private void MovePosHeadTemplate(int _headDictIndex)
	{
		this.DisableSpring();
		float _num = this.cellHeight * (float)(_headDictIndex / this.itemStepInLine);
		this.mTrans.localPosition = new Vector3(this.mTrans.localPosition.x, this.initPos.y + _num - this.cellHeight, 0f);
		this.mScroll.currentMomentum = new Vector2(0f, -_num + this.cellHeight);
		this.UpdateCurrentPosition();
		this.OnCompleteAddItem();
	}

	/// <summary>
	/// Used after entries are appended: it rebinds rows, re-places the markers around the longer
	/// data, ends the loading state, then springs the panel up one cellHeight while rebinding on
	/// every spring update.
	/// </summary>
	private void MovePosTailTemplate(int _tailBoundIndex)
	{
		this.UpdateCurrentPosition();
		this.SetTemplate(_tailBoundIndex, new SpringPanel.OnFinished(this.OnCompleteAddItem));
		this.OnCompleteAddItem();
		Vector3 _Pos = this.mTrans.localPosition;
		_Pos.y += this.cellHeight;
		SpringPanel.Begin(this.mScroll.gameObject, _Pos, 13f, null, new SpringPanel.OnUpdate(this.UpdateCurrentPosition));
	}

	private void OnCompleteAddItem()
	{
		this.EnableCollier(true);
		this.headEnded = false;
		this.tailEnded = false;
	}

	/// <summary>
	/// Core recycler. The offset is initPos minus the current position. In Vertical, a rising
	/// offset.y means earlier data is coming into view, so the head is rebound; otherwise the tail
	/// is. When no rebind is needed and the end of the list is inside the panel, the matching end
	/// callback fires once. Horizontal uses x and has no end callbacks.
	/// </summary>
	public void UpdateCurrentPosition()
	{
		if (this.headItem == null || this.tailItem == null)
		{
			return;
		}
		Vector3 datOffset = this.initPos - this.mTrans.localPosition;
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			bool upDirection = datOffset.y > this.lastMovePos.y;
			int add = this.itemPerLine;
			// Without vertical movement nothing changes, and lastMovePos is left as it is.
			if (datOffset.y == this.lastMovePos.y)
			{
				return;
			}
			if (upDirection)
			{
				// First visible index. offset.y -350, cellHeight 100 and 3 per line give
				// (int)3.5*3 = 9.
				int temp = (int)(-datOffset.y / this.cellHeight) * add;
				temp = Mathf.Clamp(temp, 0, this.templateIndex - add);
				// Rebinding happens only when the head moves and the pool still fits below the
				// last entry. Rotating one line is enough because SetIndexHeadtoTail reassigns
				// every row from temp onward.
				if (this.headItem.listDataIndex != temp && temp <= this.templateIndex - this.rowList.Count)
				{
					this.TailToHead();
					this.SetIndexHeadtoTail(temp);
					this.UpdatePosition();
				}
				else if (this.headItem.listDataIndex < 1 && this.restrictWithinPanel && this.onScrollHeadEnd != null && !this.headEnded && this.IsContainPanel(this.headItem.go.GetComponent<UIWidget>(), true))
				{
					this.headEnded = true;
					this.onScrollHeadEnd();
					UnityEngine.Debug.Log("Top End Scroll!!");
				}
			}
			else
			{
				// Last index of the lowest visible row. offset.y -350, clip height 500, cellHeight
				// 100 and 3 per line give ceil(8.5)*3-1 = 26.
				int temp2 = Mathf.CeilToInt((-datOffset.y + this.mScroll.mRect.w) / this.cellHeight) * add - 1;
				temp2 = Mathf.Clamp(temp2, 0, this.templateIndex - 1);
				// temp2 >= rowList.Count keeps the lowest assigned index, temp2-Count+1, at 1 or
				// above.
				if (this.tailItem.listDataIndex != temp2 && temp2 >= this.rowList.Count)
				{
					this.HeadToTail();
					this.SetIndexTailtoHead(temp2);
					this.UpdatePosition();
				}
				else if (temp2 + 1 > this.tailItem.listDataIndex && this.restrictWithinPanel && this.onScrollTailEnd != null && !this.tailEnded && this.IsContainPanel(this.tailItem.go.GetComponent<UIWidget>(), false))
				{
					this.tailEnded = true;
					this.onScrollTailEnd();
					UnityEngine.Debug.Log("Down End Scroll!!");
				}
			}
		}
		else
		{
			bool upDirection2 = datOffset.x > this.lastMovePos.x;
			int add2 = this.lineItemCount;
			if (!upDirection2)
			{
				// In Horizontal, a falling offset.x means earlier columns are coming into view;
				// this is the first visible index, one column of lineItemCount cells at a time.
				int temp3 = (int)(datOffset.x / this.cellWidth) * add2;
				temp3 = Mathf.Clamp(temp3, 0, this.templateIndex - add2);
				if (this.headItem != null && this.headItem.listDataIndex != temp3 && temp3 <= this.templateIndex - this.rowList.Count)
				{
					this.TailToHead();
					this.SetIndexHeadtoTail(temp3);
					this.UpdatePosition();
				}
			}
			else
			{
				// Last index of the rightmost visible column.
				int temp4 = Mathf.CeilToInt((datOffset.x + this.mScroll.mRect.z) / this.cellWidth) * add2 - 1;
				temp4 = Mathf.Clamp(temp4, 0, this.templateIndex - 1);
				if (this.tailItem != null && this.tailItem.listDataIndex != temp4 && temp4 >= this.rowList.Count)
				{
					this.HeadToTail();
					this.SetIndexTailtoHead(temp4);
					this.UpdatePosition();
				}
			}
		}
		// Stored for the next call's direction test.
		this.lastMovePos = datOffset;
	}

	/// <summary>
	/// Gives the rows, from head to tail, data indices _delta, _delta+1 and so on, rebinding only
	/// rows whose index changed. _delta+Count-1 must be below templateIndex, or the rowDict lookup
	/// throws KeyNotFoundException.
	/// </summary>
	public void SetIndexHeadtoTail(int _delta)
	{
		UILoadingListItem item = null;
		int index = -1;
		for (int i = 0; i < this.rowList.Count; i++)
		{
			index = i + _delta;
			item = this.rowList[i];
			if (item.listDataIndex != index)
			{
				item.SetScrollIndex(index);
				item.userData = this.rowDict[index];
				this.onChangeIndex(item, this.rowDict[index]);
			}
		}
	}

	/// <summary>
	/// Gives the rows, from tail to head, indices _tail, _tail-1 and so on; _tail-Count+1 must not
	/// be negative.
	/// </summary>
	public void SetIndexTailtoHead(int _tail)
	{
		UILoadingListItem item = null;
		int index = -1;
		int length = this.rowList.Count;
		for (int i = 0; i < length; i++)
		{
			index = _tail - i;
			item = this.rowList[length - i - 1];
			if (item.listDataIndex != index)
			{
				item.SetScrollIndex(index);
				item.userData = this.rowDict[index];
				this.onChangeIndex(item, this.rowDict[index]);
			}
		}
	}

	/// <summary>
	/// Places each row from its own data index. In Vertical, row = index/itemPerLine and column =
	/// remainder; index 7 with 3 per line gives row 2, column 1, at xLT+cellWidth and
	/// yLT-2*cellHeight. Horizontal swaps the roles, so quotient selects the column along x. Each
	/// object is also renamed after its index.
	/// </summary>
	public override void UpdatePosition()
	{
		float xLT = this.mScroll.mRect.x - (this.mScroll.mRect.z - this.cellWidth) * 0.5f;
		float yLT = this.mScroll.mRect.y + (this.mScroll.mRect.w - this.cellHeight + this.mScroll.padding.y) * 0.5f;
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			int itemPerLine = this.itemPerLine;
			for (int i = 0; i < this.rowList.Count; i++)
			{
				Transform t = this.rowList[i].go.transform;
				Vector3 pos = Vector3.zero;
				int quotient = this.rowList[i].listDataIndex / itemPerLine;
				int divisor = this.rowList[i].listDataIndex - itemPerLine * quotient;
				pos.x += xLT + (float)divisor * this.cellWidth;
				// Subtracting -yLT+quotient*cellHeight from zero gives yLT-quotient*cellHeight.
				pos.y -= -yLT + (float)quotient * this.cellHeight;
				t.localPosition = pos;
				t.name = string.Format("item index:{0}", this.rowList[i].listDataIndex);
			}
		}
		else
		{
			int lineItemCount = this.lineItemCount;
			for (int j = 0; j < this.rowList.Count; j++)
			{
				Transform t2 = this.rowList[j].go.transform;
				Vector3 pos2 = Vector3.zero;
				int quotient2 = this.rowList[j].listDataIndex / lineItemCount;
				int divisor2 = this.rowList[j].listDataIndex - lineItemCount * quotient2;
				pos2.x += xLT + (float)quotient2 * this.cellWidth;
				pos2.y -= -yLT + (float)divisor2 * this.cellHeight;
				t2.localPosition = pos2;
				t2.name = string.Format("item index:{0}", this.rowList[j].listDataIndex);
			}
		}
	}

	/// <summary>
	/// Same layout as UpdatePosition, but in Vertical the rows at or after the removed index start
	/// one cellHeight lower and spring up into place. Colliders stay off until OnRemoveFinish,
	/// which runs at once for rows before the removed index and on spring finish for the rest;
	/// Horizontal places rows without animation.
	/// </summary>
	private void UpdatePositionAddTween(int _DestroyedIndex)
	{
		this.EnableCollier(false);
		float xLT = this.mScroll.mRect.x - (this.mScroll.mRect.z - this.cellWidth) * 0.5f;
		float yLT = this.mScroll.mRect.y + (this.mScroll.mRect.w - this.cellHeight + this.mScroll.padding.y) * 0.5f;
		if (this.arrangement == UIDraggableLoadingPanel.EArrangement.Vertical)
		{
			int itemPerLine = this.itemPerLine;
			for (int i = 0; i < this.rowList.Count; i++)
			{
				Transform t = this.rowList[i].go.transform;
				Vector3 pos = Vector3.zero;
				int quotient = this.rowList[i].listDataIndex / itemPerLine;
				int divisor = this.rowList[i].listDataIndex - itemPerLine * quotient;
				pos.x += xLT + (float)divisor * this.cellWidth;
				pos.y -= -yLT + (float)quotient * this.cellHeight;
				if (_DestroyedIndex <= this.rowList[i].listDataIndex)
				{
					Vector3 __posEndTmp = pos;
					pos.y -= this.cellHeight;
					t.localPosition = pos;
					SpringPosition.Begin(t.gameObject, __posEndTmp, 13f, new SpringPosition.OnFinished(this.OnRemoveFinish));
				}
				else
				{
					t.localPosition = pos;
					this.OnRemoveFinish();
				}
				t.name = string.Format("item index:{0}", this.rowList[i].listDataIndex);
			}
		}
		else
		{
			int lineItemCount = this.lineItemCount;
			for (int j = 0; j < this.rowList.Count; j++)
			{
				Transform t2 = this.rowList[j].go.transform;
				Vector3 pos2 = Vector3.zero;
				int quotient2 = this.rowList[j].listDataIndex / lineItemCount;
				int divisor2 = this.rowList[j].listDataIndex - lineItemCount * quotient2;
				pos2.x += xLT + (float)quotient2 * this.cellWidth;
				pos2.y -= -yLT + (float)divisor2 * this.cellHeight;
				t2.localPosition = pos2;
				t2.name = string.Format("item index:{0}", this.rowList[j].listDataIndex);
			}
			this.OnRemoveFinish();
		}
	}

	/// <summary>
	/// Re-places the markers for the new templateIndex and re-enables touch.
	/// </summary>
	private void OnRemoveFinish()
	{
		this.RePosTemplate();
		this.EnableCollier(true);
	}

	/// <summary>
	/// Drops the entry and renumbers the rest 0..n-1 in the dictionary's enumeration order. It
	/// unlinks the row, closes the gap in the following rows' indices, then destroys or recycles
	/// the removed row. Example: rows 5..22 with 30 entries left, remove 10: rows 11..22 become
	/// 10..21, and the removed row is appended as 22.
	/// </summary>
	public void RemoveItem(UILoadingListItem _removeItem)
	{
		this.DisableSpring();
		this.rowDict.Remove(_removeItem.listDataIndex);
		int index = _removeItem.listDataIndex;
		Dictionary<int, object> tmpDictLD = new Dictionary<int, object>();
		tmpDictLD.Clear();
		foreach (int tkey in this.rowDict.Keys)
		{
			tmpDictLD.Add(tkey, this.rowDict[tkey]);
		}
		int i = 0;
		this.rowDict.Clear();
		using (Dictionary<int, object>.ValueCollection.Enumerator enumerator2 = tmpDictLD.Values.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				object value = enumerator2.Current;
				this.rowDict.Add(i, value);
				i++;
			}
		}
		this.templateIndex = this.rowDict.Count;
		if (_removeItem.preItem != null)
		{
			_removeItem.preItem.nextItem = _removeItem.nextItem;
		}
		if (_removeItem.nextItem != null)
		{
			_removeItem.nextItem.preItem = _removeItem.preItem;
		}
		UILoadingListItem next = _removeItem.nextItem as UILoadingListItem;
		int temIndex = _removeItem.listDataIndex;
		// Each following row takes the index its predecessor had, set directly on listDataIndex,
		// and is rebound.
		while (next != null)
		{
			int temIndex2 = next.listDataIndex;
			next.listDataIndex = temIndex;
			next.userData = this.rowDict[temIndex];
			this.onChangeIndex(next, this.rowDict[temIndex]);
			temIndex = temIndex2;
			next = (next.nextItem as UILoadingListItem);
		}
		UILoadingListItem beforeTail = this.tailItem;
		this.rowList.Remove(_removeItem);
		// With fewer entries than the pool holds, the row is no longer needed and is destroyed.
		if (this.templateIndex < this.boundCount)
		{
			UnityEngine.Object.DestroyImmediate(_removeItem.go);
		}
		else if ((_removeItem == beforeTail && this.headItem.listDataIndex > 0) || this.tailItem.listDataIndex >= this.templateIndex - 1)
		{
			this.headItem.preItem = _removeItem;
			_removeItem.nextItem = this.headItem;
			_removeItem.preItem = null;
			_removeItem.listDataIndex = this.headItem.listDataIndex - 1;
			_removeItem.userData = this.rowDict[_removeItem.listDataIndex];
			this.rowList.Insert(0, _removeItem);
			this.onChangeIndex(_removeItem, this.rowDict[_removeItem.listDataIndex]);
			Vector3 vector = this.mScroll.CalculateConstrainOffset(this.templateBounds.min, this.templateBounds.max);
			SpringPanel.Begin(this.mScroll.gameObject, this.mTrans.localPosition + vector, 13f, new SpringPanel.OnFinished(this.UpdateCurrentPosition));
		}
		else
		{
			this.tailItem.nextItem = _removeItem;
			_removeItem.preItem = this.tailItem;
			_removeItem.nextItem = null;
			_removeItem.listDataIndex = this.tailItem.listDataIndex + 1;
			_removeItem.userData = this.rowDict[_removeItem.listDataIndex];
			this.rowList.Add(_removeItem);
			this.onChangeIndex(_removeItem, this.rowDict[_removeItem.listDataIndex]);
		}
		this.UpdatePositionAddTween(index);
	}

	/// <summary>
	/// Destroys every row, clears the data and the pending list, returns the panel to initPos with
	/// no momentum, and clears the end latches. The marker objects are kept.
	/// </summary>
	public void Reset()
	{
		this.DisableSpring();
		for (int i = 0; i < this.rowList.Count; i++)
		{
			UILoadingListItem tmpItem = this.rowList[i];
			UnityEngine.Object.DestroyImmediate(tmpItem.go);
		}
		this.rowDict.Clear();
		this.rowList.Clear();
		this.rowListTmp.Clear();
		this.mTrans.localPosition = this.initPos;
		this.mScroll.currentMomentum = Vector2.zero;
		this.headEnded = false;
		this.tailEnded = false;
	}

	public void AddItem(int _userDataIdx)
	{
	}

	/// <summary>
	/// Keeps a reference to the caller's list and the target end, then runs AddItemDelay one second
	/// later through Invoke by method name, so renaming that method stops the call. A second call
	/// within that second replaces the pending data.
	/// </summary>
	public void AddItemList(List<object> __AddUserDatas, bool _top)
	{
		this.rowListTmp = __AddUserDatas;
		if (_top)
		{
			this.addPos = UIDraggableLoadingPanel.AddPos.Head;
		}
		else
		{
			this.addPos = UIDraggableLoadingPanel.AddPos.Tail;
		}
		base.Invoke("AddItemDelay", 1f);
	}

	/// <summary>
	/// Head: rowDict is rebuilt with the new entries first and the old after them, so the old
	/// indices shift up by the added count. A pool smaller than now needed is rebuilt from scratch;
	/// otherwise the view is shifted. Tail: entries are appended after the existing keys.
	/// </summary>
	private void AddItemDelay()
	{
		this.firstTrans.gameObject.SetActive(false);
		this.lastTrans.gameObject.SetActive(false);
		if (this.addPos == UIDraggableLoadingPanel.AddPos.Head)
		{
			List<object> tmpDictLD = new List<object>();
			tmpDictLD.Clear();
			using (Dictionary<int, object>.ValueCollection.Enumerator enumerator = this.rowDict.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					object value = enumerator.Current;
					tmpDictLD.Add(value);
				}
			}
			this.rowDict.Clear();
			int index = 0;
			for (int i = 0; i < this.rowListTmp.Count; i++)
			{
				this.rowDict.Add(index, this.rowListTmp[i]);
				index++;
			}
			for (int j = 0; j < tmpDictLD.Count; j++)
			{
				this.rowDict.Add(index, tmpDictLD[j]);
				index++;
			}
			this.templateIndex = this.rowDict.Count;
			if (this.rowList.Count < this.CalculateMakeCount(this.templateIndex))
			{
				this.ResetFromCurrentDict();
			}
			else
			{
				this.MovePosHeadTemplate(this.rowListTmp.Count);
			}
		}
		else
		{
			int index2 = this.rowDict.Count;
			for (int k = 0; k < this.rowListTmp.Count; k++)
			{
				this.rowDict.Add(index2, this.rowListTmp[k]);
				index2++;
			}
			this.templateIndex = this.rowDict.Count;
			this.MovePosTailTemplate(this.templateIndex);
		}
	}

	/// <summary>
	/// rowDict is copied out first because Init's Reset clears it; the stored callbacks are reused.
	/// </summary>
	private void ResetFromCurrentDict()
	{
		List<object> ld_dictLD = new List<object>();
		ld_dictLD.Clear();
		using (Dictionary<int, object>.ValueCollection.Enumerator enumerator = this.rowDict.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				object value = enumerator.Current;
				ld_dictLD.Add(value);
			}
		}
		this.Init(ld_dictLD, this.onChangeIndex, this.onScrollHeadEnd, this.onScrollTailEnd);
	}

	/// <summary>
	/// Returns bounds in tr's local space that cover the four world corners of every UIWidget under
	/// self and under end, inactive ones included. If either transform is null or has no widgets,
	/// the result is zero bounds at the origin.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds2(Transform tr, Transform self, Transform end)
	{
		if (self == null || end == null)
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		UIWidget[] sc = self.GetComponentsInChildren<UIWidget>(true);
		UIWidget[] ec = end.GetComponentsInChildren<UIWidget>(true);
		if (sc.Length == 0 || ec.Length == 0)
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		Vector3 minV = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 maxV = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		Matrix4x4 toLocal = tr.worldToLocalMatrix;
		bool isFind = false;
		int fSize = sc.Length;
		for (int i = 0; i < fSize; i++)
		{
			UIWidget w = sc[i];
			Vector3[] sides = w.worldCorners;
			for (int j = 0; j < 4; j++)
			{
				Vector3 v = toLocal.MultiplyPoint3x4(sides[j]);
				maxV = Vector3.Max(v, maxV);
				minV = Vector3.Min(v, minV);
			}
			isFind = true;
		}
		fSize = ec.Length;
		for (int i = 0; i < fSize; i++)
		{
			UIWidget w = ec[i];
			Vector3[] sides = w.worldCorners;
			for (int j = 0; j < 4; j++)
			{
				Vector3 v = toLocal.MultiplyPoint3x4(sides[j]);
				maxV = Vector3.Max(v, maxV);
				minV = Vector3.Min(v, minV);
			}
			isFind = true;
		}
		if (isFind)
		{
			Bounds b = new Bounds(minV, Vector3.zero);
			b.Encapsulate(maxV);
			return b;
		}
		return new Bounds(Vector3.zero, Vector3.zero);
	}

	/// <summary>
	/// Compares the absolute panel-local y of NGUI corners, where index 0 is bottom-left and 1 is
	/// top-left. For the tail it is true when the panel's bottom lies farther out than the item's
	/// bottom; for the head, when the panel's top lies farther out than the item's top.
	/// </summary>
	private bool IsContainPanel(UIWidget item, bool head)
	{
		Transform p = this.mScroll.cachedTransform;
		Vector3[] panelWorldCorners = this.mScroll.worldCorners;
		Vector3[] itemWorldCorners = item.worldCorners;
		float tValueWu = Mathf.Abs(p.InverseTransformPoint(panelWorldCorners[0]).y);
		float tValueWd = Mathf.Abs(p.InverseTransformPoint(panelWorldCorners[1]).y);
		float tValueIu = Mathf.Abs(p.InverseTransformPoint(itemWorldCorners[0]).y);
		float tValueId = Mathf.Abs(p.InverseTransformPoint(itemWorldCorners[1]).y);
		if (!head)
		{
			if (tValueWu > tValueIu)
			{
				return true;
			}
		}
		else if (tValueWd > tValueId)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows a marker as a loading indicator and turns off row colliders so rows cannot be touched
	/// while loading.
	/// </summary>
	public void EnableHeadLoading()
	{
		this.firstTrans.gameObject.SetActive(true);
		this.EnableCollier(false);
	}

	public void EnableTailLoading()
	{
		this.lastTrans.gameObject.SetActive(true);
		this.EnableCollier(false);
	}

	/// <summary>
	/// Hides both markers; touch, the end latches and the press state are restored one frame later.
	/// </summary>
	public void DisableLoading()
	{
		this.firstTrans.gameObject.SetActive(false);
		this.lastTrans.gameObject.SetActive(false);
		base.StartCoroutine(this.RePos());
	}

	private IEnumerator RePos()
	{
		yield return 0;
		this.EnableCollier(true);
		this.headEnded = false;
		this.tailEnded = false;
		this.Press(false);
		yield break;
	}

	/// <summary>
	/// Toggles every BoxCollider under each pooled row; GetComponentsInChildren without true skips
	/// inactive children.
	/// </summary>
	private void EnableCollier(bool flag)
	{
		for (int i = 0; i < this.rowList.Count; i++)
		{
			BoxCollider[] boxs = this.rowList[i].go.GetComponentsInChildren<BoxCollider>();
			if (boxs != null)
			{
				for (int j = 0; j < boxs.Length; j++)
				{
					boxs[j].enabled = flag;
				}
			}
		}
	}
}
