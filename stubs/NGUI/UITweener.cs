// Replacement for NGUI: UITweener moves a value from its start to its end over duration after delay, frame by frame, forward or back, and calls back at the end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mAmountPerDelta = 1f;
	bool mStarted;
	float mDelayLeft;

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	public void Play(bool forward)
	{
		mAmountPerDelta = forward ? 1f : -1f;
		enabled = true;
	}

	// Back to where the current direction starts, with the delay to wait again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mAmountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	void Update()
	{
		float delta = Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
		}
		mFactor += duration > 0f ? mAmountPerDelta * delta / duration : mAmountPerDelta;
		if (style == Style.Loop && (mFactor > 1f || mFactor < 0f))
		{
			mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mAmountPerDelta = -mAmountPerDelta;
		}
		bool finished = style == Style.Once && (mFactor >= 1f || mFactor <= 0f);
		Sample(mFactor, finished);
		if (finished)
		{
			mFactor = Mathf.Clamp01(mFactor);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}
