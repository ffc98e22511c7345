// Replacement for NGUI: TypewriterEffect reveals its label's text a few characters at a time; Finish shows all of it.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	UILabel mLabel;
	string mFullText;
	int mShown;
	float mTime;

	// Starts again from the first character of the label's current text on the next frame.
	public void ResetToBeginning()
	{
		mFullText = null;
		mShown = 0;
		mTime = 0f;
		enabled = true;
	}

	public void Finish()
	{
		if (mFullText == null) return;
		mShown = mFullText.Length;
		Show();
	}

	void Update()
	{
		if (mLabel == null) mLabel = GetComponent<UILabel>();
		if (mLabel == null) return;
		if (mFullText == null)
		{
			if (mShown < 0) return;
			mFullText = mLabel.text;
			mShown = 0;
			mTime = 0f;
		}
		mTime += Time.deltaTime;
		float perChar = charsPerSecond > 0 ? 1f / charsPerSecond : 0f;
		while (mShown < mFullText.Length && mTime >= perChar)
		{
			mShown++;
			mTime -= perChar;
		}
		Show();
	}

	void Show()
	{
		if (mLabel == null) mLabel = GetComponent<UILabel>();
		if (mLabel == null) return;
		mLabel.text = mFullText.Substring(0, mShown);
		if (mShown >= mFullText.Length)
		{
			mFullText = null;
			mShown = -1;
			EventDelegate.Execute(onFinished);
		}
	}
}
