// Replacement for NGUI: UIScrollView moves its content inside its panel's clip rectangle, glides, and springs back within bounds (changed NGUI: virtual members, mScroll panel, mTrueBounds).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public bool restrictWithinPanel = true;

	protected Transform mTrans;
	protected UIPanel mScroll;
	protected bool mCalculatedBounds;
	protected Bounds mTrueBounds;
	protected bool mPressed;

	// Content bounds in the scroll view's own space: the widgets under it, hidden placeholders included.
	public virtual Bounds bounds
	{
		get
		{
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				mTrueBounds = CalculateContentBounds();
			}
			return mTrueBounds;
		}
	}

	public virtual void Awake()
	{
		mTrans = transform;
		mScroll = GetComponent<UIPanel>();
		if (mScroll == null) mScroll = gameObject.AddComponent<UIPanel>();
	}

	public virtual void Start()
	{
	}

	public virtual void OnDestroy()
	{
	}

	// Places the content for the current scroll position; the base has nothing to place.
	public virtual void UpdatePosition()
	{
	}

	public virtual void MoveRelative(Vector3 relative)
	{
		mTrans.localPosition += relative;
		mScroll.clipOffset = new Vector2(mScroll.clipOffset.x - relative.x, mScroll.clipOffset.y - relative.y);
	}

	// 0..1 across the content: (0, 0) shows its top-left, (1, 1) its bottom-right.
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Bounds b = bounds;
		float viewW = mScroll.mRect.z - mScroll.padding.x * 2f;
		float viewH = mScroll.mRect.w - mScroll.padding.y * 2f;
		float cx = mScroll.mRect.x + mScroll.clipOffset.x;
		float cy = mScroll.mRect.y + mScroll.clipOffset.y;
		float wantX = Lerp(b.min.x + viewW * 0.5f, b.max.x - viewW * 0.5f, x);
		float wantY = Lerp(b.max.y - viewH * 0.5f, b.min.y + viewH * 0.5f, y);
		MoveRelative(new Vector3(cx - wantX, cy - wantY, 0f));
	}

	public void ResetPosition()
	{
		mCalculatedBounds = false;
		SetDragAmount(0f, 0f, false);
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	public void Press(bool pressed)
	{
		mPressed = pressed;
		if (pressed)
		{
			DisableSpring();
			mScroll.currentMomentum = Vector3.zero;
		}
		else if (restrictWithinPanel)
		{
			RestrictWithinBounds(false);
		}
	}

	// A wheel turn of delta glides the content by delta times the view's length, along its longer side.
	public void Scroll(float delta)
	{
		Bounds b = bounds;
		bool horizontal = b.max.x - b.min.x > mScroll.mRect.z && b.max.y - b.min.y <= mScroll.mRect.w;
		if (horizontal) mScroll.currentMomentum += new Vector3(delta * mScroll.mRect.z, 0f, 0f);
		else mScroll.currentMomentum += new Vector3(0f, -delta * mScroll.mRect.w, 0f);
	}

	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = bounds;
		Vector3 offset = mScroll.CalculateConstrainOffset(b.min, b.max);
		if (offset.magnitude < 0.01f) return false;
		if (instant) MoveRelative(offset);
		else SpringPanel.Begin(mScroll.gameObject, mTrans.localPosition + offset, 13f, null);
		return true;
	}

	void Update()
	{
		Vector3 momentum = mScroll.currentMomentum;
		if (mPressed || (momentum.x == 0f && momentum.y == 0f && momentum.z == 0f)) return;
		float share = Mathf.Clamp01(Time.deltaTime * 9f);
		Vector3 step = momentum * share;
		mScroll.currentMomentum = momentum - step;
		MoveRelative(step);
		if (mScroll.currentMomentum.magnitude < 0.01f)
		{
			mScroll.currentMomentum = Vector3.zero;
			if (restrictWithinPanel) RestrictWithinBounds(false);
		}
	}

	Bounds CalculateContentBounds()
	{
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
		Bounds b = new Bounds(mTrans.InverseTransformPoint(widgets[0].worldCorners[0]), Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			foreach (Vector3 corner in w.worldCorners) b.Encapsulate(mTrans.InverseTransformPoint(corner));
		}
		return b;
	}

	static float Lerp(float a, float b, float t)
	{
		return a + (b - a) * Mathf.Clamp01(t);
	}
}
