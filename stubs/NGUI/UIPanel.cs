// Replacement for NGUI: UIPanel keeps depth, alpha, render order and its clip rectangle (changed NGUI: mRect, padding, currentMomentum).
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
	}

	float mAlpha = 1f;

	public int depth;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int sortingOrder;

	// Clip rectangle in the panel's space: centre (x, y) and size (z, w).
	public Vector4 mRect = new Vector4(0f, 0f, 300f, 200f);
	// Soft edge inside the clip rectangle, on each side.
	public Vector2 padding;
	// Moves the clip rectangle with the content, so it stays put on screen.
	public Vector2 clipOffset;
	// Glide still to be travelled by the scroll view on this panel.
	public Vector3 currentMomentum;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Vector4 baseClipRegion
	{
		get { return mRect; }
		set { mRect = value; }
	}

	// Bottom-left, top-left, top-right, bottom-right of the clip rectangle, in world space.
	public Vector3[] worldCorners
	{
		get
		{
			float cx = mRect.x + clipOffset.x;
			float cy = mRect.y + clipOffset.y;
			float x = mRect.z * 0.5f;
			float y = mRect.w * 0.5f;
			Transform t = cachedTransform;
			return new Vector3[]
			{
				t.TransformPoint(new Vector3(cx - x, cy - y, 0f)),
				t.TransformPoint(new Vector3(cx - x, cy + y, 0f)),
				t.TransformPoint(new Vector3(cx + x, cy + y, 0f)),
				t.TransformPoint(new Vector3(cx + x, cy - y, 0f)),
			};
		}
	}

	// The move that brings content spanning min..max (panel space) into the view: content larger
	// than the view must cover it, smaller content sits at the view's top-left.
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		float viewW = mRect.z - padding.x * 2f;
		float viewH = mRect.w - padding.y * 2f;
		float left = mRect.x + clipOffset.x - viewW * 0.5f;
		float top = mRect.y + clipOffset.y + viewH * 0.5f;
		float right = left + viewW;
		float bottom = top - viewH;
		float dx = 0f;
		float dy = 0f;
		if (max.x - min.x <= viewW || min.x > left) dx = left - min.x;
		else if (max.x < right) dx = right - max.x;
		if (max.y - min.y <= viewH || max.y < top) dy = top - max.y;
		else if (min.y > bottom) dy = bottom - min.y;
		return new Vector3(dx, dy, 0f);
	}
}
