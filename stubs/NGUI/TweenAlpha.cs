// Replacement for NGUI: TweenAlpha tweens the alpha of the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	public float value
	{
		get { return Rect() != null ? mRect.alpha : 1f; }
		set { if (Rect() != null) mRect.alpha = value; }
	}

	UIRect Rect()
	{
		if (mRect == null) mRect = GetComponent<UIRect>();
		return mRect;
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from + (to - from) * factor;
	}
}
