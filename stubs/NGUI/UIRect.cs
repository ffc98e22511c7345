// Replacement for NGUI: UIRect, the base of widgets and panels (cached transform, alpha).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	Transform mCachedTransform;

	public Transform cachedTransform
	{
		get
		{
			if (mCachedTransform == null) mCachedTransform = transform;
			return mCachedTransform;
		}
	}

	public abstract float alpha { get; set; }
}
