/*
 * Hides this object's UISprite once TutorialMenuManager reports a tutorial touch; nothing here
 * turns it back on.
 */
using UnityEngine;

public class TutorialDisableSprite : MonoBehaviour
{
	private UISprite _sprite;
	
	private void Awake()
	{
		this._sprite = base.gameObject.GetComponent<UISprite>();
	}
	
	private void Update()
	{
		if (DontDestroy<TutorialMenuManager>.instance.GetTutorialTouch())
		{
			if ((this._sprite as Behaviour).enabled)
			{
				(this._sprite as Behaviour).enabled = false;
			}
		}
	}
}
