/*
 * Whenever it is enabled, hides each child UITexture and adds a new TweenAlpha that fades it from
 * 0 to 1 over one second, after a one-second delay.
 */
using UnityEngine;

public class BossMapLineTween : MonoBehaviour
{
	void OnEnable()
	{
		foreach(Transform child in transform)
		{
			UITexture texture = child.GetComponent<UITexture>();
			if(texture != null)
			{
				texture.alpha = 0.0f;
				TweenAlpha tweenAlpha = child.gameObject.AddComponent<TweenAlpha>();
				tweenAlpha.from = 0.0f;
				tweenAlpha.to = 1.0f;
				tweenAlpha.duration = 1.0f;
				tweenAlpha.delay = 1.0f;
				tweenAlpha.ResetToBeginning();
				tweenAlpha.PlayForward();
			}
		}
	}
}
