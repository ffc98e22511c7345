// Replacement for NGUI: UIWidget keeps colour, alpha and size, and reports its corners in world space.
using UnityEngine;

public class UIWidget : UIRect
{
	public Color color = Color.white;
	int mWidth = 100;
	int mHeight = 100;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	// Bottom-left, top-left, top-right, bottom-right, the rectangle centred on the widget's transform.
	public Vector3[] worldCorners
	{
		get
		{
			float x = mWidth * 0.5f;
			float y = mHeight * 0.5f;
			Transform t = cachedTransform;
			return new Vector3[]
			{
				t.TransformPoint(new Vector3(-x, -y, 0f)),
				t.TransformPoint(new Vector3(-x, y, 0f)),
				t.TransformPoint(new Vector3(x, y, 0f)),
				t.TransformPoint(new Vector3(x, -y, 0f)),
			};
		}
	}

	// Snaps the widget to whole units; sprites and textures also take their source's size.
	public virtual void MakePixelPerfect()
	{
		Transform t = cachedTransform;
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}

	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
		{
			box.size = new Vector3(mWidth, mHeight, box.size.z);
		}
	}
}
