/*
 * On every enable, rewinds and plays forward each UITweener on this object, and also on its
 * children when isIncludeChildren is set.
 */
using UnityEngine;

public class TweenResetPlay : MonoBehaviour
{
	public bool isIncludeChildren;
	
	void OnEnable()
	{
		UITweener[] tweens = null;
		if(!isIncludeChildren)
		{
			tweens = GetComponents<UITweener>();
		}
		else
		{
			tweens = GetComponentsInChildren<UITweener>();
		}
		
		foreach(UITweener t in tweens)
		{
			t.ResetToBeginning();
			t.PlayForward();
		}
	}
}
