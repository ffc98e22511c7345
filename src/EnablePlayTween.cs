/*
 * Gathers UITweener components at Awake, from this object and, if includeChild is set, from all
 * its descendants, then replays each one from its start whenever the object is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnablePlayTween : MonoBehaviour
{
	List<UITweener> tweenList = new List<UITweener>();
	public bool includeChild = true;

	void Awake()
	{
		for (int i = 0; i < transform.GetComponents<UITweener>().Length;i++)
		{
			tweenList.Add(transform.GetComponents<UITweener>()[i]);
		}
		if (includeChild)
		{
			FindTween(gameObject);
		}

	}

	void FindTween(GameObject _child)
	{
		foreach (Transform child in _child.transform)
		{
			for (int i = 0; i < child.GetComponents<UITweener>().Length; i++)
			{
				tweenList.Add(child.GetComponents<UITweener>()[i]);
			}
			FindTween(child.gameObject);
		}
	}
	
	void OnEnable ()
	{
		for (int i = 0; i < tweenList.Count; i++)
		{
			// Tweeners destroyed after Awake stay in the list but compare equal to null in Unity,
			// so they are skipped.
			if (tweenList[i] != null)
            {
				tweenList[i].ResetToBeginning();
				tweenList[i].PlayForward();
			}
		}
	}
}
